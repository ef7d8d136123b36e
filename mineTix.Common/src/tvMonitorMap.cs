using System.IO;

namespace mineTix.Common
{
    /// <summary>
    /// An added data structure designed to replace the older rename
    /// and rebase monitor columns functionality.
    /// </summary>
    public class tvMonitorMap
    {
        /// <summary>
        /// Written after the boundary marker and checked by MonitorMapGet; only version 1 can be
        /// read back.
        /// </summary>
        private const byte VERSION = 1;

        private string _monitorSerialNumber;
        private tvMonitorColumnCollection _monitorColumns;

        public tvMonitorMap()
        {
            this._monitorSerialNumber = string.Empty;
            this._monitorColumns = new tvMonitorColumnCollection();
        }
        public tvMonitorMap(string serialNumber)
        {
            this._monitorSerialNumber = serialNumber;
            this._monitorColumns = new tvMonitorColumnCollection();
        }
        /// <summary>
        /// Each column is copied, so later edits to the passed collection do not reach this map.
        /// </summary>
        public tvMonitorMap(string monitorSerialNumber, tvMonitorColumnCollection monitorColumns)
        {
            this._monitorSerialNumber = monitorSerialNumber;
            this._monitorColumns = new tvMonitorColumnCollection();
            foreach (tvMonitorColumn item in monitorColumns)
            {
                this._monitorColumns.Add(new tvMonitorColumn(item));
            }
        }
        /// <summary>
        /// Shares the source's column collection instead of copying it, so edits to columns through
        /// either map show in both.
        /// </summary>
        public tvMonitorMap(tvMonitorMap item)
        {
            this._monitorSerialNumber = item.MonitorSerialNumber;
            this._monitorColumns = item.MonitorColumns;
        }
        public string MonitorSerialNumber
        {
            get { return _monitorSerialNumber; }
            set { _monitorSerialNumber = value; }
        }
        public tvMonitorColumnCollection MonitorColumns
        {
            get { return _monitorColumns; }
            set { _monitorColumns = value; }

        }
        /// <summary>
        /// Layout is boundary short, version byte, length-prefixed serial number, then the column
        /// collection bytes. The reader expects this exact order.
        /// </summary>
        public byte[] ToBytes()
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(stream);

            // start boundary
            bw.Write((short)0x5380);
            // write version byte
            bw.Write((byte)VERSION);
            bw.Write(_monitorSerialNumber);
            bw.Write(_monitorColumns.ToBytes());
            byte[] buffer = stream.ToArray();
            // The buffer is taken before closing because closing the writer also closes the
            // stream.
            bw.Close();
            stream.Close();
            
            return buffer;
        }
        /// <summary>
        /// Expects the reader just past the boundary short, at the version byte. Returns null for
        /// any unknown version, leaving the reader after that byte.
        /// </summary>
        public static tvMonitorMap MonitorMapGet(ref System.IO.BinaryReader br)
        {
            tvMonitorMap map = null;

            byte version = br.ReadByte(); // version
            if (version == 1)
            {
               map = MonitorMapGetFromBinaryReaderV1(ref br);
            }
            return map;
        }

        #region Map Functions
        /// <summary>
        /// Maps the name passed in mappedTo to the same name for columnToMap.MonitorReference
        /// After a map is made, columnToMap.GetNameString should return the string "MappedTo".
        /// </summary>
        /// <param name="columnToMap">Matching monitor reference columns will now be labelled as "mappedTo".</param>
        /// <param name="mappedTo">Name to be assigned over the matching monitor reference name.</param>
        /// <returns>Returns true if a map for the monitor reference was already established prior to this function call.</returns>
        public bool MapToColumn(tvMonitorColumn columnToMap, string mappedTo)
        {
            // Clears any other column already holding mappedTo before assigning it, so a name is
            // held by at most one column. Clearing stops at the match, so duplicates further on
            // are kept.
            bool success = false;
            for (int i = 0; i < _monitorColumns.Count; i++)
            {
                // if the mappedTo name matches an existing, make it equal nothing.
                if (mappedTo == _monitorColumns[i].MappedTo)
                {
                    _monitorColumns[i].MappedTo = string.Empty;
                }

                // if the column to map is the same as an established map, 
                // merely update the mappedTo and break out of the loop.
                if (columnToMap == _monitorColumns[i])
                {
                    _monitorColumns[i].MappedTo = mappedTo;
                    success = true;
                    break;
                }
            }
            // If we did not find a matching map, create a new one.
            if (success == false)
            {
                tvMonitorColumn newItem = new tvMonitorColumn(columnToMap);
                newItem.MappedTo = mappedTo;
                _monitorColumns.Add(newItem);
            }
            return success;
        }
        /// <summary>
        /// Clears a previously established map.
        /// </summary>
        /// <param name="mappedTo">The name of the column in this map that matches the column to be 
        /// removed from this map.  GetNameString should return mappedTo in the column passed in.</param>
        /// <returns>Always returns false.</returns>
        public bool MapClear(string mappedTo)
        {
            bool success = false;
            for (int i = 0; i < _monitorColumns.Count; i++)
            {
                if (mappedTo == _monitorColumns[i].MappedTo)
                {
                    _monitorColumns.RemoveAt(i);
                    break;
                }
            }
            return success;
        }
        /// <summary>
        /// Copy the items in "columns" into this map's monitor column collection.
        /// </summary>
        /// <param name="columns">Columns to copy into this map.</param>
        /// <returns>Always returns false.</returns>
        public bool MapApply(tvMonitorColumnCollection columns)
        {
            bool success = false;
            // Replaces the whole collection; an empty input leaves the map with no columns.
            this._monitorColumns.Clear();
            foreach (tvMonitorColumn item in columns)
            {
                this._monitorColumns.Add(new tvMonitorColumn(item));
            }
            return success;
        }
        #endregion 

        #region BinaryReader Helpers
        private static tvMonitorMap MonitorMapGetFromBinaryReaderV1(ref System.IO.BinaryReader br)
        {
            tvMonitorMap map = new tvMonitorMap();
            map.MonitorSerialNumber = br.ReadString();

            // Skips the boundary short that starts the column collection, without checking its
            // value.
            short columnBoundary = br.ReadInt16();
            map.MonitorColumns = tvMonitorColumnCollection.MonitorColumnCollectionGet(ref br);
            return map;
        }
        #endregion
    }
}
