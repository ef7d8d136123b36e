/*
 * Holds one node of a facility hierarchy (project, location, building, group and room names) and
 * converts it to and from a versioned binary record. Each name-taking constructor sets the level
 * to match the deepest name it receives. The int overloads also set the internal identity, which
 * is otherwise -1. ToBytes writes a short marker, a version byte and then the fields. FacilityGet
 * starts at the version byte and picks the reader for that version, so the caller must consume the
 * marker first, as tvFacilityCollection does.
 */
using System.Linq;
using System.IO;

namespace mineTix.Common
{
    public class tvFacility : tvObjectBase, tvObjectInterface
    {
        /// <summary>
        /// Version byte written by ToBytes. FacilityGet needs a case for this value; without one,
        /// records written at this version read back as null.
        /// </summary>
        private const byte VERSION = 3;

        private int _serverId;
        /// <summary>
        /// Stays -1 unless an int-taking constructor or the setter supplies a value.
        /// </summary>
        private int _internalIdentity;
        private string _project;
        private string _location;
        private string _building;
        private string _group;
        private string _room;
        /// <summary>
        /// The name-taking constructors set this to the deepest name given. The parameterless and
        /// int-only constructors, and the V1 and V2 readers, leave it at the enum's default value.
        /// </summary>
        private tvFacilityLevel _level;
        /// <summary>
        /// Both counts are only stored, copied out and serialized here; nothing in this class
        /// computes them.
        /// </summary>
        private int _childNodeCount;
        private int _facilityNameCount;

        /// <summary>
        /// The binary readers use this constructor and then assign the fields they read through the
        /// setters.
        /// </summary>
        public tvFacility()
        {
            _objectType = tvObjectType.tvFacility;
            _internalIdentity = -1;
            _childNodeCount = 0;
        }

        public tvFacility(string project)
        {
            _objectType = tvObjectType.tvFacility;
            _level = tvFacilityLevel.Project;
            _project = project;
            _internalIdentity = -1;
            _childNodeCount = 0;
        }

        public tvFacility(string project, string location)
        {
            _objectType = tvObjectType.tvFacility;
            _level = tvFacilityLevel.Location;
            _project = project;
            _location = location;
            _internalIdentity = -1;
            _childNodeCount = 0;
        }

        public tvFacility(string project, string Location, string Building)
        {
            _objectType = tvObjectType.tvFacility;
            _level = tvFacilityLevel.Building;
            _project = project;
            _location = Location;
            _building = Building;
            _internalIdentity = -1;
            _childNodeCount = 0;
        }

        public tvFacility(string Project, string Location, string Building, string Group)
        {
            _objectType = tvObjectType.tvFacility;
            _level = tvFacilityLevel.Group;
            _project = Project;
            _location = Location;
            _building = Building;
            _group = Group;
            _internalIdentity = -1;
            _childNodeCount = 0;
        }

        public tvFacility(string Project, string Location, string Building, string Group, string Room)
        {
            _level = tvFacilityLevel.Room;
            _project = Project;
            _location = Location;
            _building = Building;
            _group = Group;
            _room = Room;
            _internalIdentity = -1;
            _childNodeCount = 0;
        }

        public tvFacility(int internalidentity)
        {
            _objectType = tvObjectType.tvFacility;
            _internalIdentity = internalidentity;
            _childNodeCount = 0;
        }

        public tvFacility(int internalidentity, string project)
        {
            _objectType = tvObjectType.tvFacility;
            _level = tvFacilityLevel.Project;
            _project = project;
            _internalIdentity = internalidentity;
            _childNodeCount = 0;
        }

        public tvFacility(int internalidentity, string project, string location)
        {
            _objectType = tvObjectType.tvFacility;
            _level = tvFacilityLevel.Location;
            _project = project;
            _location = location;
            _internalIdentity = internalidentity;
            _childNodeCount = 0;
        }

        public tvFacility(int internalidentity, string Project, string Location, string Building)
        {
            _objectType = tvObjectType.tvFacility;
            _level = tvFacilityLevel.Building;
            _project = Project;
            _location = Location;
            _building = Building;
            _internalIdentity = internalidentity;
            _childNodeCount = 0;
        }

        public tvFacility(int internalidentity, string Project, string Location, string Building, string Group)
        {
            _objectType = tvObjectType.tvFacility;
            _level = tvFacilityLevel.Group;
            _project = Project;
            _location = Location;
            _building = Building;
            _group = Group;
            _internalIdentity = internalidentity;
            _childNodeCount = 0;
        }

        public tvFacility(int internalidentity, string Project, string Location, string Building, string Group, string Room)
        {
            _level = tvFacilityLevel.Room;
            _project = Project;
            _location = Location;
            _building = Building;
            _group = Group;
            _room = Room;
            _internalIdentity = internalidentity;
            _childNodeCount = 0;
        }

        /// <summary>
        /// Copies server id, identity, level and the five names. ChildNodeCount and
        /// FacilityNameCount are not copied, so they are zero in the new object.
        /// </summary>
        public tvFacility(tvFacility facility)
        {
            _objectType = tvObjectType.tvFacility;
            _serverId = facility.ServerId;
            _internalIdentity = facility.InternalIdentity;
            _level = facility.FacilityLevel;
            _project = facility.Project;
            _location = facility.Location;
            _building = facility.Building;
            _group = facility.Group;
            _room = facility.Room;
        }

        /// <summary>
        /// Returns tvFacility as a constant rather than reading _objectType, so it gives the same
        /// answer whichever constructor built the object.
        /// </summary>
        public override tvObjectType objectType
        {
            get
            {
                return tvObjectType.tvFacility;
            }
        }


        public int ServerId {
            get { return _serverId; }
            set { _serverId = value; }
        }

        public int InternalIdentity
        {
            get { return _internalIdentity; }
            set { _internalIdentity = value; }
        }

        public string Project
        {
            get { return _project; }
            set { _project = value; }
        }

        public string Location
        {
            get { return _location; }
            set { _location = value; }
        }

        public string Building
        {
            get { return _building; }
            set { _building = value; }
        }

        public string Group
        {
            get { return _group; }
            set { _group = value; }
        }

        public string Room
        {
            get { return _room; }
            set { _room = value; }
        }

        public tvFacilityLevel FacilityLevel
        {
            get { return _level; }
            set { _level = value; }
        }

        public int ChildNodeCount
        {
            get { return _childNodeCount; }
            set { _childNodeCount = value; }
        }

        public int FacilityNameCount
        {
            get { return _facilityNameCount; }
            set { _facilityNameCount = value; }
        }

        /// <summary>
        /// Layout: short marker 14976, version byte, then the fields in the order written. The V2
        /// reader consumes them in this order, so any change here needs a new VERSION and a
        /// matching reader. Version 3 adds FacilityLevel after the version 2 fields.
        /// </summary>
        public byte[] ToBytes()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            bw.Write((short)14976);
            bw.Write(VERSION);

            bw.Write(_serverId);
            bw.Write(_internalIdentity);
            // BinaryWriter.Write(string) throws on null, so a null name field is written as an
            // empty string.
            bw.Write(_project ?? string.Empty);
            bw.Write(_location ?? string.Empty);
            bw.Write(_building ?? string.Empty);
            bw.Write(_group ?? string.Empty);
            bw.Write(_room ?? string.Empty);
            bw.Write(_childNodeCount);
            bw.Write(_facilityNameCount);
            // The level goes last because the version 3 case in FacilityGet runs the V2 reader for
            // everything before it and then reads this one int.
            bw.Write((int)_level);

            // ToArray copies the bytes out before the writer and stream are closed. The record is
            // 2 marker bytes, 1 version byte, two 4-byte ints, the five length-prefixed strings
            // and three more 4-byte ints.
            byte[] ba = ms.ToArray();

            bw.Close();
            ms.Close();

            return ba;
        }

        /// <summary>
        /// Reads from the version byte onward, so the short marker must already have been read. A
        /// version with no case returns null rather than throwing.
        /// </summary>
        public static tvFacility FacilityGet(ref BinaryReader br)
        {
            tvFacility facility = null;

            byte version = br.ReadByte();

            switch (version)
            {
                // Version 1 records have no project string. Project stays null and the level stays
                // at its default.
                case 1:
                    facility = FacilityGetFromBinaryReaderV1(ref br);
                    break;

                case 2:
                    facility = FacilityGetFromBinaryReaderV2(ref br);
                    break;

                case 3:
                    // Version 3 is the version 2 layout plus one trailing int holding the level,
                    // read here once the V2 fields are consumed.
                    facility = FacilityGetFromBinaryReaderV2(ref br);
                    facility.FacilityLevel = (tvFacilityLevel)br.ReadInt32();
                    break;
            }

            return facility;
        }

        /// <summary>
        /// Reads server id, identity, four names (location to room) and the two counts in that
        /// order; no project string comes before location in this version.
        /// </summary>
        private static tvFacility FacilityGetFromBinaryReaderV1(ref BinaryReader br)
        {
            int serverId = br.ReadInt32();
            int internalIdentity = br.ReadInt32();
            string location = br.ReadString();
            string building = br.ReadString();
            string group = br.ReadString();
            string room = br.ReadString();
            int childNodeCount = br.ReadInt32();
            int facilityNameCount = br.ReadInt32();

            tvFacility node = new tvFacility();
            node.ServerId = serverId;
            node.InternalIdentity = internalIdentity;
            node.Location = location;
            node.Building = building;
            node.Group = group;
            node.Room = room;
            node.ChildNodeCount = childNodeCount;
            node.FacilityNameCount = facilityNameCount;

            return node;
        }

        /// <summary>
        /// Matches the field order written by ToBytes at version 2, which version 3 extends.
        /// </summary>
        private static tvFacility FacilityGetFromBinaryReaderV2(ref BinaryReader br)
        {
            int serverId = br.ReadInt32();
            int internalIdentity = br.ReadInt32();
            // project
            string project = br.ReadString();
            string location = br.ReadString();
            string building = br.ReadString();
            string group = br.ReadString();
            string room = br.ReadString();
            int childNodeCount = br.ReadInt32();
            int facilityNameCount = br.ReadInt32();

            // Strings come back exactly as written. A name that was null before ToBytes therefore
            // returns as an empty string, not null.
            tvFacility node = new tvFacility();
            node.ServerId = serverId;
            node.InternalIdentity = internalIdentity;
            node.Project = project;
            node.Location = location;
            node.Building = building;
            node.Group = group;
            node.Room = room;
            node.ChildNodeCount = childNodeCount;
            node.FacilityNameCount = facilityNameCount;

            return node;
        }
    }
}
