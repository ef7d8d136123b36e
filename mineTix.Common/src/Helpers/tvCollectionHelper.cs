using System;
using System.Collections.ObjectModel;
using System.IO;

namespace mineTix.Common.Helpers
{
    /// <summary>
    /// Writers and readers for the generic collections that have no collection class of their own.
    /// Each writer puts out the collection's class marker, an Int16 count and then every item's own
    /// bytes (which start with the item's marker). Each reader expects the collection marker to be
    /// consumed already and starts at the count.
    /// </summary>
    public class tvCollectionHelper
    {
        public tvCollectionHelper()
        {
        }

        #region tvViewColumn
        public static byte[] ToBytes(Collection<tvViewColumn> columns)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            bw.Write((short)tvClassTypeShort.tvViewColumnCollection);
            bw.Write((short)columns.Count);
            foreach (tvViewColumn column in columns)
            {
                bw.Write(column.ToBytes());
            }

            byte[] var = ms.ToArray();
            bw.Close();
            ms.Close();
            return var;
        }

        public static Collection<tvViewColumn> ViewColumnCollectionGet(ref BinaryReader br)
        {
            Collection<tvViewColumn> columns = new Collection<tvViewColumn>();
            int count = br.ReadInt16();

            for (int i = 0; i < count; i++)
            {
                br.ReadInt16(); // item class marker
                columns.Add(tvViewColumn.ViewColumnGet(ref br));
            }

            return columns;
        }
        #endregion

        #region tvIPRange
        public static byte[] ToBytes(Collection<tvIPRange> ranges)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            bw.Write((short)tvClassTypeShort.tvIPRangeCollection);
            bw.Write((short)ranges.Count);
            foreach (tvIPRange range in ranges)
            {
                bw.Write(range.ToBytes());
            }

            byte[] var = ms.ToArray();
            bw.Close();
            ms.Close();
            return var;
        }

        public static Collection<tvIPRange> IPRangeCollectionGet(ref BinaryReader br)
        {
            Collection<tvIPRange> ranges = new Collection<tvIPRange>();
            int count = br.ReadInt16();

            for (int i = 0; i < count; i++)
            {
                br.ReadInt16(); // item class marker
                ranges.Add(tvIPRange.IPRangeGet(ref br));
            }

            return ranges;
        }
        #endregion
    }
}
