/*
 * Typed list of tvDeviceBase objects built on CollectionBase: each member passes straight through
 * to the underlying List, and the indexer casts what it reads back to tvDeviceBase.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace mineTix.Common.Driver
{
    public class tvDeviceBaseCollection : CollectionBase
    {
        public tvDeviceBaseCollection()
        {
            
        }
        public tvDeviceBase this[int index]
        {
            get { return (tvDeviceBase)List[index]; }
            set { List[index] = value; }
        }

        public int Add(tvDeviceBase item)
        {
            return (List.Add(item));
        }

        public void Insert(int index, tvDeviceBase item)
        {
            List.Insert(index, item);
        }

        public void Remove(tvDeviceBase item)
        {
            List.Remove(item);
        }

        public int IndexOf(tvDeviceBase item)
        {
            return List.IndexOf(item);
        }

        /// <summary>
        /// Matching uses Equals, which for tvDeviceBase as shown is reference equality, so a
        /// separate object with the same settings is not found.
        /// </summary>
        public bool Contains(tvDeviceBase item)
        {
            return List.Contains(item);
        }
    }

}
