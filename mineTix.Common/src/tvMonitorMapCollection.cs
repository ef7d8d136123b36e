using System;
using System.Collections.Generic;
using System.IO;

namespace mineTix.Common
{
    /// <summary>
    /// A collection of maps meant to rename and rebase monitor columns parsed
    /// from the column header monitor reference names.
    /// </summary>
    public class tvMonitorMapCollection : System.Collections.CollectionBase
    {
        /// <summary>
        /// Holds one map per monitor serial number, saved and loaded as a single block.
        /// </summary>
        public tvMonitorMapCollection() : base()
        {
        }
        /// <summary>
        /// Copies each map and its columns, so the new collection shares no maps with the source.
        /// </summary>
        public tvMonitorMapCollection(tvMonitorMapCollection tvmc) 
        {
            foreach (tvMonitorMap item in tvmc)
            {
                tvMonitorMap newItem = new tvMonitorMap(item.MonitorSerialNumber, item.MonitorColumns);
                this.Add(newItem);
            }
        }
        public tvMonitorMap this[int index]
        {
            get { return (tvMonitorMap)List[index]; }
            set { List[index] = (tvMonitorMap)value; }
        }
        public int Add(tvMonitorMap item)
        {
            return List.Add(item);
        }
        public void Insert(int index, tvMonitorMap item)
        {
            List.Insert(index, item);
        }
        public void Remove(tvMonitorMap item)
        {
            List.Remove(item);
        }
        public int IndexOf(tvMonitorMap item)
        {
            return List.IndexOf(item);
        }
        public bool Contains(tvMonitorMap item)
        {
            return List.Contains(item);
        }
        public byte[] ToBytes()
        {
            MemoryStream newStream = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(newStream);
            
            // start boundary
            bw.Write((short)0x5390);
            // collection count
            bw.Write((short)List.Count);

            foreach (tvMonitorMap map in List)
            {
                    // Each map writes its own boundary and version, which MonitorMapCollectionGet
                    // checks.
                    bw.Write(map.ToBytes());
            }

            byte[] buffer = newStream.ToArray();
            bw.Close();
            newStream.Close();

            return buffer;
        }
        /// <summary>
        /// Pulls the tvMonitorMapCollection in from the BinaryReader.
        /// This will pull in the whole collection.
        /// Expects the BinaryReader object to be at the start position of the collection.
        /// </summary>
        /// <param name="br">BinaryReader loaded with data.</param>
        /// <returns>tvMonitorMapCollection</returns>
        public static tvMonitorMapCollection MonitorMapCollectionGet(ref System.IO.BinaryReader br)
        {
            tvMonitorMapCollection collection = new tvMonitorMapCollection();
            int count = br.ReadInt16();
            for (int i = 0; i < count; i++)
            {
                short boundary = br.ReadInt16();
                // Stops at the first map without its boundary, returning only the maps read so
                // far.
                if (boundary != 0x5380)
                {
                    break;
                }

                // A map of unknown version comes back null and is not added.
                tvMonitorMap item = tvMonitorMap.MonitorMapGet(ref br);
                if (item != null)
                {
                    collection.Add(item);
                }
            }
            return collection;
        }
    }
}
