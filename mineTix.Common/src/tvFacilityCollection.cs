/*
 * Keeps an ordered list of tvFacility objects on top of CollectionBase and builds one from a
 * binary stream. FacilityCollectionGet reads a 16-bit count. For each entry it checks a 16-bit
 * marker before handing the same reader to tvFacility.FacilityGet, which continues from the
 * version byte.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace mineTix.Common
{
    public class tvFacilityCollection : System.Collections.CollectionBase
    {
        public tvFacilityCollection()
        {
        }

        public tvFacility this[int index]
        {
            get
            {
                return (tvFacility)List[index];
            }
            set
            {
                List[index] = value;
            }
        }

        public int Add(tvFacility item)
        {
            return List.Add(item);
        }

        public void Insert(int index, tvFacility item)
        {
            List.Insert(index, item);
        }

        public void Remove(tvFacility item)
        {
            List.Remove(item);
        }

        public int IndexOf(tvFacility item)
        {
            return List.IndexOf(item);
        }

        public bool Contains(tvFacility item)
        {
            return List.Contains(item);
        }


        #region Binary Writer / Reader
        public static tvFacilityCollection FacilityCollectionGet(ref BinaryReader br)
        {
            tvFacilityCollection collection = new tvFacilityCollection();
            int count = br.ReadInt16();
            for (int i = 0; i < count; i++)
            {
                int facilityIdentifier = br.ReadInt16();
                // A marker other than 14976 ends the loop early. The collection can then hold
                // fewer items than the count, and the reader is left just past that marker.
                if (facilityIdentifier != 14976)
                {
                    break;
                }

                // FacilityGet returns null for an unknown version, and CollectionBase's validation
                // throws ArgumentNullException when a null item is added.
                collection.Add(tvFacility.FacilityGet(ref br));
            }
            return collection;
        }

        #endregion
    }
}
