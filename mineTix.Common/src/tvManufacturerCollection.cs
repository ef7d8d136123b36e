/*
 * Keeps tvManufacturer items in order behind typed wrappers over CollectionBase's inner list.
 * Contains, IndexOf and Remove match by reference, because tvManufacturer does not override
 * Equals, while IsNew matches by ManufacturerName.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace mineTix.Common
{
     public class tvManufacturerCollection : System.Collections.CollectionBase
    {
        public tvManufacturerCollection()
        {
        }

        public tvManufacturer this[int index]
        {
            get
            {
                return (tvManufacturer)List[index];
            }
            set
            {
                List[index] = value;
            }
        }

        /// <summary>
        /// Returns the zero-based position of the new item; for example, it returns 2 when two
        /// items are already held.
        /// </summary>
        public int Add(tvManufacturer item)
        {
            return List.Add(item);
        }

        public void Insert(int index, tvManufacturer item)
        {
            List.Insert(index, item);
        }

        public void Remove(tvManufacturer item)
        {
            List.Remove(item);
        }

        public int IndexOf(tvManufacturer item)
        {
            return List.IndexOf(item);
        }

        public bool Contains(tvManufacturer item)
        {
            return List.Contains(item);
        }

        /// <summary>
        /// The string comparison is ordinal and case-sensitive, so "Ab" counts as new when only
        /// "AB" is held. An empty list returns true without reading item.
        /// </summary>
        public bool IsNew(tvManufacturer item)
        {
            for (int i = 0; i < List.Count; i++)
            {
                if (this[i].ManufacturerName == item.ManufacturerName)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
