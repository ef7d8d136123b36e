/*
 * Builds facility records that place a location, building, group and room in a hierarchy, and
 * writes collections of them out as table rows. The class is a lazily created singleton reached
 * through Instance. GetFacility overloads return a standalone facility, while NewFacility
 * overloads also append the new facility to a caller-supplied collection and return null when any
 * supplied level is empty. SaveToXML and SaveInDataTable copy the four level names of each
 * facility into one DataRow apiece, either into an XML file shaped by a schema file or into the
 * project data set's Facilities table.
 */
using System.Data;
using System.Xml;

namespace mineTix.Common.DataService
{
    public class tvDataServiceFacility
    {
        /// <summary>
        /// Holds the single instance; stays null until Instance is first read.
        /// </summary>
        private static tvDataServiceFacility _instance;
        /// <summary>
        /// Private, so instances come only through Instance.
        /// </summary>
        private tvDataServiceFacility(){}

        public static tvDataServiceFacility Instance
        {
            get
            {
                // Created on first access and reused on every later read.
                if (_instance == null)
                {
                    _instance = new tvDataServiceFacility();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Returns a new, empty collection; nothing is loaded into it.
        /// </summary>
        public tvFacilityCollection getFacilities() {
            tvFacilityCollection facilities = new tvFacilityCollection();
            return facilities;
        }

        /// <summary>
        /// Builds a location-level facility with a fresh identity; it is not added to any
        /// collection.
        /// </summary>
        public tvFacility GetFacility(string location) {
            tvFacility facility = new tvFacility();
            facility.FacilityLevel = tvFacilityLevel.Location;
            facility.InternalIdentity = tvFacilityIdentityService.Instance.getFacilityIdentity();
            facility.Location = location;
            return facility;
        }

        /// <summary>
        /// Each block sets the level and draws a new identity, overwriting those of the block
        /// before. The result therefore has level Building and the identity from the second call,
        /// while Location and Building both stay set.
        /// </summary>
        public tvFacility GetFacility(string location, string building)
        {
            tvFacility facility = new tvFacility();
            facility.FacilityLevel = tvFacilityLevel.Location;
            facility.InternalIdentity = tvFacilityIdentityService.Instance.getFacilityIdentity();
            facility.Location = location;

            facility.FacilityLevel = tvFacilityLevel.Building;
            facility.InternalIdentity = tvFacilityIdentityService.Instance.getFacilityIdentity();
            facility.Building = building;

            return facility;
        }

        /// <summary>
        /// Same layering as the two-level overload: three identities are drawn in turn, and the
        /// facility ends at level Group holding the last one.
        /// </summary>
        public tvFacility GetFacility(string location, string building, string group)
        {
            tvFacility facility = new tvFacility();
            facility.FacilityLevel = tvFacilityLevel.Location;
            facility.InternalIdentity = tvFacilityIdentityService.Instance.getFacilityIdentity();
            facility.Location = location;

            facility.FacilityLevel = tvFacilityLevel.Building;
            facility.InternalIdentity = tvFacilityIdentityService.Instance.getFacilityIdentity();
            facility.Building = building;

            facility.FacilityLevel = tvFacilityLevel.Group;
            facility.InternalIdentity = tvFacilityIdentityService.Instance.getFacilityIdentity();
            facility.Group = group;

            return facility;
        }

        /// <summary>
        /// Ends at level Room; four identities are drawn, but the property keeps only the last,
        /// together with all four names.
        /// </summary>
        public tvFacility GetFacility(string location, string building, string group, string room)
        {
            tvFacility facility = new tvFacility();
            facility.FacilityLevel = tvFacilityLevel.Location;
            facility.InternalIdentity = tvFacilityIdentityService.Instance.getFacilityIdentity();
            facility.Location = location;

            facility.FacilityLevel = tvFacilityLevel.Building;
            facility.InternalIdentity = tvFacilityIdentityService.Instance.getFacilityIdentity();
            facility.Building = building;

            facility.FacilityLevel = tvFacilityLevel.Group;
            facility.InternalIdentity = tvFacilityIdentityService.Instance.getFacilityIdentity();
            facility.Group = group;

            facility.FacilityLevel = tvFacilityLevel.Room;
            facility.InternalIdentity = tvFacilityIdentityService.Instance.getFacilityIdentity();
            facility.Room = room;

            return facility;
        }

        /// <summary>
        /// Adds a facility to the given collection only when location is non-empty; an empty
        /// location returns null and leaves the collection unchanged. A null location throws on the
        /// Length check.
        /// </summary>
        public tvFacility NewFacility(ref tvFacilityCollection facilities, string location) {
            if (location.Length > 0) {
                tvFacility facility = new tvFacility(tvFacilityIdentityService.Instance.getFacilityIdentity(), null, location);
                facilities.Add(facility);
                return facility;
            }
            return null;
        }

        /// <summary>
        /// Every level must be non-empty; the first empty one returns null without drawing an
        /// identity or touching the collection.
        /// </summary>
        public tvFacility NewFacility(ref tvFacilityCollection facilities, string location, string building)
        {
            if (location.Length > 0) {
                if (building.Length > 0) {
                    tvFacility facility = new tvFacility(tvFacilityIdentityService.Instance.getFacilityIdentity(), null, location, building);
                    facilities.Add(facility);
                    return facility;
                }
                return null;
            }
            else {
                return null;
            }
        }

        public tvFacility NewFacility(ref tvFacilityCollection facilities, string location, string building, string group)
        {
            if (location.Length > 0) {
                if (building.Length > 0) {
                    if (group.Length > 0) {
                        tvFacility facility = new tvFacility(tvFacilityIdentityService.Instance.getFacilityIdentity(), null, location, building, group);
                        facilities.Add(facility);
                        return facility;
                    }
                    return null;
                }
                return null;
            }
            else {
                return null;
            }
        }

        /// <summary>
        /// Example: with room "" and the other three set, the innermost check returns null and
        /// nothing is added.
        /// </summary>
        public tvFacility NewFacility(ref tvFacilityCollection facilities, string location, string building, string group, string room)
        {
            if (location.Length > 0) {
                if (building.Length > 0) {
                    if (group.Length > 0) {
                        if (room.Length > 0) {
                            tvFacility facility = new tvFacility(tvFacilityIdentityService.Instance.getFacilityIdentity(), null, location, building, group, room);
                            facilities.Add(facility);
                            return facility;
                        }
                        return null;
                    }                   
                    return null;
                }
                return null;
            }
            else {
                return null;
            }
        }

        //Save
        public void SaveToXML( tvFacilityCollection facilities, string filePathName )
        {
            DataTable dt = new DataTable();
            // The columns written below come from Facilities.xsd in the application's base
            // directory, so that file must be present or reading the schema throws.
            dt.ReadXmlSchema(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Facilities.xsd"));
            
            // One row per facility, in collection order.
            for( int i = 0; i < facilities.Count; i++ )
            {
                DataRow dr = dt.NewRow();
                dr["Location"] = facilities[i].Location;
                dr["Building"] = facilities[i].Building;
                dr["Group"] = facilities[i].Group;
                dr["Room"] = facilities[i].Room; 
                dt.Rows.Add( dr );
             }
            // Marks the new rows as unchanged before they are written out.
            dt.AcceptChanges();
                
            XmlTextWriter xmlWriter;
            // A null encoding makes the writer use its default UTF-8, and an existing file at the
            // path is overwritten.
            xmlWriter = new XmlTextWriter( filePathName, null );
            xmlWriter.Formatting = System.Xml.Formatting.Indented;
            dt.WriteXml( xmlWriter );
            xmlWriter.Close();
        }

        /// <summary>
        /// Appends rows to the data set's existing Facilities table and returns that same table, so
        /// the data set itself is changed; the DataTable created on the first line is replaced at
        /// once. If the data set has no table of that name, the indexer yields null and NewRow
        /// throws.
        /// </summary>
        public DataTable SaveInDataTable(tvFacilityCollection facilities, DataSet projectDataSet)
        {
            DataTable dt = new DataTable();
            dt = projectDataSet.Tables["Facilities"];

            for (int i = 0; i < facilities.Count; i++)
            {
                DataRow dr = dt.NewRow();
                dr["Location"] = facilities[i].Location;
                dr["Building"] = facilities[i].Building;
                dr["Group"] = facilities[i].Group;
                dr["Room"] = facilities[i].Room;
                dt.Rows.Add(dr);
            }
            // Commits the added rows, and any changes already pending in the table, so they all
            // read as unchanged.
            dt.AcceptChanges();

            return dt;
            
        }
    
    }
}
