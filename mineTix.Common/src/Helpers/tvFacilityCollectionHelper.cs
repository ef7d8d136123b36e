/*
 * Looks up, adds or updates, and filters tvFacility records held in a tvFacilityCollection that
 * the caller supplies. Every lookup matches on InternalIdentity with a linear scan that returns
 * the first matching index, or -1 when there is none. The public update adds the record when its
 * identity is absent; otherwise it copies the four name fields onto the stored entry. The filter
 * reads the reference's name at its FacilityLevel from the stored entry with the same identity. It
 * then keeps the records that share that name and the reference's names at every level above it.
 * One shared instance is reached through Instance, which creates it on first read.
 */
namespace mineTix.Common.Helpers
{
    public class tvFacilityCollectionHelper
    {
        #region Singleton
        /// <summary>
        /// Set on the first read of Instance; the private constructor means no other code can
        /// create an object.
        /// </summary>
        private static tvFacilityCollectionHelper _instance;
        private tvFacilityCollectionHelper() { }

        public static tvFacilityCollectionHelper Instance {
            get
            {
                if (_instance == null)
                {
                    _instance = new tvFacilityCollectionHelper();
                }
                return _instance;
            }
        }

        #endregion

        #region Methods

        public tvFacility GetFacilityById(ref tvFacilityCollection facilities, int identity)
        {
            // Expects the identity to be present in the collection; the index comes from the
            // first-match scan.
            int intFacilityIndex = getFacilityIndexByInternalIdentity(ref facilities, identity);
            // Wraps the stored entry in a new tvFacility through its constructor, so the caller
            // gets a different object reference from the one held in the collection.
            return new tvFacility(facilities[intFacilityIndex]);
        }

        public void FacilityUpdate(ref tvFacilityCollection facilities, tvFacility source)
        {
            
            int index = getFacilityIndexByInternalIdentity(ref facilities, source.InternalIdentity);

            if (index == -1)
            {
                // Appends the source object itself; no new tvFacility is created here.
                facilities.Add(source);
            }
            else
            {
                // An existing entry keeps its position and object; only its Location, Building,
                // Group and Room are overwritten.
                FacilityUpdate(ref facilities, source, index);
            }
        }

        public tvFacilityCollection GetFacilitiesByFacility(ref tvFacilityCollection facilities, ref tvFacility facilityreference)
        {
            // Stays empty when no entry has the reference's identity; the second loop then
            // compares the records' names against this empty value.
            string facilityName = string.Empty;

            // The loop has no break, so when several entries share the identity, the last one's
            // name wins. The name comes from the stored entry, not from the reference object.
            for(int i = 0; i < facilities.Count; i++)
            {
                if (facilities[i].InternalIdentity == facilityreference.InternalIdentity)
                {
                    // A FacilityLevel outside these four cases leaves facilityName unchanged.
                    switch(facilityreference.FacilityLevel)
                    {
                        case tvFacilityLevel.Location:
                            {
                                facilityName = facilities[i].Location;
                                break;
                            }
                        case tvFacilityLevel.Building:
                            {
                                facilityName = facilities[i].Building;
                                break;
                            }
                        case tvFacilityLevel.Group:
                            {
                                facilityName = facilities[i].Group;
                                break;
                            }
                        case tvFacilityLevel.Room:
                            {
                                facilityName = facilities[i].Room;
                                break;
                            }
                    }
                }
            }

            tvFacilityCollection results = new tvFacilityCollection();

            foreach(tvFacility record in facilities)
            {
                // Upper-level names come from the reference itself; only the name at the chosen
                // level comes from the stored entry. Example: level Building, reference Location
                // "North", stored Building "B2" keeps records with Location "North" and Building
                // "B2", with any Group and Room. A level outside these four cases adds nothing, so
                // the result is empty.
                switch(facilityreference.FacilityLevel)
                {
                    case tvFacilityLevel.Location:
                        {
                            if(record.Location == facilityName)
                            {
                                results.Add(record);
                            }
                            break;
                        }
                    case tvFacilityLevel.Building:
                        {
                            if(record.Location == facilityreference.Location && record.Building == facilityName)
                            {
                                results.Add(record);
                            }
                            break;
                        }
                    case tvFacilityLevel.Group:
                        {
                            if(record.Location == facilityreference.Location && record.Building == facilityreference.Building && record.Group == facilityName)
                            {
                                results.Add(record);
                            }
                            break;
                        }
                    case tvFacilityLevel.Room:
                        {
                            if (record.Location == facilityreference.Location && record.Building == facilityreference.Building && record.Group == facilityreference.Group && record.Room == facilityName)
                            {
                                results.Add(record);
                            }
                            break;
                        }
                }
            }

            return results;
        }

        /// <summary>
        /// Leaves InternalIdentity and every other field of the stored entry as they are.
        /// </summary>
        private void FacilityUpdate(ref tvFacilityCollection facilities, tvFacility source, int index)
        {
            facilities[index].Location = source.Location;
            facilities[index].Building = source.Building;
            facilities[index].Group = source.Group;
            facilities[index].Room = source.Room;
        }

        /// <summary>
        /// Returns the index of the first entry whose InternalIdentity equals identity, or -1 if
        /// none matches or the collection is empty.
        /// </summary>
        private int getFacilityIndexByInternalIdentity(ref tvFacilityCollection facilities, int identity)
        {
            int intIndex = -1;

            for (int i = 0; i < facilities.Count; i++)
            {
                if (facilities[i].InternalIdentity == identity)
                {
                    intIndex = i;
                    break;
                }
            }

            return intIndex;
        }

        #endregion
    }
}
