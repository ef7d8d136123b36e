using System;
using System.Collections;

namespace mineTix.Common
{
    /// <summary>
    /// Class representing a list of tvMailSubjectNormal.
    /// </summary>
    public class tvMailSubjectNormalCollection : CollectionBase
    {
        /// <summary>
        /// The constructor for tvMailSubjectNormalCollection.
        /// </summary>
        public tvMailSubjectNormalCollection()
        {
        }

        /// <summary>
        /// An Indexer that returns an item at the specified Index.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public tvMailSubjectNormal this[int index]
        {
            get
            {
                return (tvMailSubjectNormal)List[index];
            }
            set
            {
                List[index] = value;
            }
        }

        /// <summary>
        /// Initial implementation of List Add method.
        /// </summary>
        /// <param name="item">The item to add.</param>
        /// <returns>Status of the Adding</returns>
        public int Add(tvMailSubjectNormal item)
        {
            return List.Add(item);
        }

        /// <summary>
        /// Initial implementation of List Insert method.
        /// </summary>
        /// <param name="index">The index where new item is placed</param>
        /// <param name="item">The item to be added</param>
        public void Insert(int index, tvMailSubjectNormal item)
        {
            List.Insert(index, item);
        }

        /// <summary>
        /// Initial implementation of List Remove method.
        /// </summary>
        /// <param name="item">The item to be removed.</param>
        public void Remove(tvMailSubjectNormal item)
        {
            // Remove and Contains use object equality, unlike IsNew, which compares the subject
            // text.
            List.Remove(item);
        }

        /// <summary>
        /// Initial implementation of IndexOf List Remove method.
        /// </summary>
        /// <param name="item">Item inquiring about.</param>
        /// <returns>The item</returns>
        public int IndexOf(tvMailSubjectNormal item)
        {
            return List.IndexOf(item);
        }

        /// <summary>
        /// Initial implementation of Contains List Remove method.
        /// </summary>
        /// <param name="item">Item inquiring about.</param>
        /// <returns>True if item is in List</returns>
        public bool Contains(tvMailSubjectNormal item)
        {
            return List.Contains(item);
        }

        /// <summary>
        /// Checks to see if a tvMailSubjectNormal is in this collection.
        /// </summary>
        /// <param name="item">Item inquiring about.</param>
        /// <returns>True if item is in List</returns>
        public bool IsNew(tvMailSubjectNormal item)
        {
            // Compares subject text by value, so a different object with the same text counts as
            // already present; a null item throws.
            for (int index = 0; index < List.Count; index++)
            {
                if (this[index].MailSubjectNormal == item.MailSubjectNormal)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
