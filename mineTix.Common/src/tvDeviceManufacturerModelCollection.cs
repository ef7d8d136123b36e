/*
 * Wraps CollectionBase as a list typed to tvDeviceManufacturerModel, with indexer, add, insert,
 * remove and lookup, and no binary reading or writing.
 */
using System;
using System.Collections;

using mineTix.Common.Driver;

namespace mineTix.Common
{
    /// <summary>
    /// Summary description for tvDeviceManufacturerModelCollection.
    /// </summary>
    public class tvDeviceManufacturerModelCollection : CollectionBase
    {
        #region Construction / Destruction
        public tvDeviceManufacturerModelCollection()
        {
        }
        #endregion

        #region Properties
        public tvDeviceManufacturerModel this[int index]
        {
            get
            {
                return (tvDeviceManufacturerModel)List[index];
            }

            set
            {
                List[index] = value;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Returns the new item's index; CollectionBase throws ArgumentNullException for a null
        /// item.
        /// </summary>
        public int Add(tvDeviceManufacturerModel item)
        {
            return List.Add(item);
        }
        /// <summary>
        /// index must be from 0 to Count; inserting at Count appends.
        /// </summary>
        public void Insert(int index, tvDeviceManufacturerModel item)
        {
            List.Insert(index, item);
        }
        /// <summary>
        /// CollectionBase throws ArgumentException when the item is not in the list.
        /// </summary>
        public void Remove(tvDeviceManufacturerModel item)
        {
            List.Remove(item);
        }
        public int IndexOf(tvDeviceManufacturerModel item)
        {
            return List.IndexOf(item);
        }
        /// <summary>
        /// Lookup uses Equals, which tvDeviceManufacturerModel does not override, so a separate
        /// object with identical values is not found.
        /// </summary>
        public bool Contains(tvDeviceManufacturerModel item)
        {
            return List.Contains(item);
        }
        #endregion
    }
}
