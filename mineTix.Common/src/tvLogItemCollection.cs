/*
 * Keeps tvLogItem objects in order on top of CollectionBase, adding typed access over its untyped
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace mineTix.Common
{
    public class tvLogItemCollection : System.Collections.CollectionBase
    {
        #region constructor
        public tvLogItemCollection()
        {
        }
        #endregion

        #region properties
        public tvLogItem this[int index]
        {
            get
            {
                return (tvLogItem)List[index];
            }
            set
            {
                List[index] = value;
            }
        }

        #endregion


        #region public methods
        /// <summary>
        /// Going through List runs CollectionBase's validation, which throws ArgumentNullException
        /// for a null item. On success Add returns the new item's index.
        /// </summary>
        public int Add(tvLogItem item)
        {
            return List.Add(item);
        }

        public void Insert(int index, tvLogItem item)
        {
            List.Insert(index, item);
        }

        /// <summary>
        /// Throws ArgumentException when the item is not in the list. Remove, IndexOf and Contains
        /// rely on tvLogItem's Equals, which it does not override, so they match by reference.
        /// </summary>
        public void Remove(tvLogItem item)
        {
            List.Remove(item);
        }

        public int IndexOf(tvLogItem item)
        {
            return List.IndexOf(item);
        }

        public bool Contains(tvLogItem item)
        {
            return List.Contains(item);
        }
        #endregion

    }
}
