/*
 * Wraps CollectionBase as a list typed to device settings, so the indexer casts each stored item
 * back to that type and the other methods pass straight to the underlying list. Unlike the error
 * collection, adding keeps duplicates and has no size limit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

namespace mineTix.Common
{
    public class tvDeviceSettingsCollection : System.Collections.CollectionBase
    {
        public tvDeviceSettingsCollection()
        { }
        public tvDeviceSettings this[int index]
        {
            get { return (tvDeviceSettings)List[index]; }
            set { List[index] = value; }
        }
        public int Add(tvDeviceSettings item)
        {
            return List.Add(item);
        }
        public void Insert(int index, tvDeviceSettings item)
        {
            List.Insert(index, item);
        }
        public void Remove(tvDeviceSettings item)
        {
            List.Remove(item);
        }
        public int IndexOf(tvDeviceSettings item)
        {
            return List.IndexOf(item);
        }
        public bool Contains(tvDeviceSettings item)
        {
            return List.Contains(item);
        }
    }
}
