/*
 * Serializes report filters (a serial number, a monitor name and a port selection) and lists of
 * them with BinaryWriter, and rebuilds them from a BinaryReader. Each filter record starts with
 * the 16-bit marker 24096, and each list starts with 24112 followed by a 16-bit count. Writers
 * emit their markers themselves. Readers expect the caller to have consumed the marker already:
 * the list reader checks each 24096 before passing the reader on to the filter reader.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace mineTix.Common
{
    public class tvReportFilter
    {
        /// <summary>
        /// Format version written after the record marker; the reader parses the rest of a record
        /// only when the stored byte equals this value.
        /// </summary>
        private const byte VERSION = 1;
        /// <summary>
        /// Left null by the parameterless constructor, so it must be assigned before ToBytes or the
        /// copy constructor, both of which dereference it.
        /// </summary>
        private tvPortSelectorCollection _selection;
        private string _serialNumber = string.Empty;
        private string _monitorName = string.Empty;

        public tvReportFilter()
        {
        }
        /// <summary>
        /// Builds a new collection holding a new tvPortSelector per source item, so adding or
        /// removing entries on the copy does not change the source's list.
        /// </summary>
        public tvReportFilter(tvReportFilter filter)
        {
            this._serialNumber = filter.SerialNumber;
            this._monitorName = filter.MonitorName;

            this._selection = new tvPortSelectorCollection();
            foreach (tvPortSelector item in filter.Selection)
            {
                this._selection.Add(new tvPortSelector(item));
            }
        }
        public string SerialNumber
        {
            get { return _serialNumber; }
            set { _serialNumber = value; }
        }
        public string MonitorName
        {
            get { return _monitorName; }
            set { _monitorName = value; }
        }

        public tvPortSelectorCollection Selection
        {
            get { return this._selection; }
            set { this._selection = value; }
        }

        public string MonitorDisplay
        {
            // For example, name "Hall" and serial "42" give "Hall (42)".
            get { return this._monitorName + " (" + this._serialNumber + ")"; }
        }
        public byte[] ToBytes()
        {
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            System.IO.BinaryWriter bw = new System.IO.BinaryWriter(ms);
            // Record layout: marker 24096, version byte, serial and name as length-prefixed
            // strings, then the selection's own bytes.
            bw.Write((short)24096);
            bw.Write(VERSION);
            bw.Write(this._serialNumber);
            bw.Write(this._monitorName);
            bw.Write(this._selection.ToBytes());
            byte[] b = ms.ToArray();

            bw.Close();
            ms.Close();

            return b;
        }
        public static tvReportFilter ReportFilterGet(ref System.IO.BinaryReader br)
        {
            tvReportFilter filter = new tvReportFilter();
            // The 24096 marker has already been read by the caller; any other version yields a
            // default filter and nothing further is read.
            if (br.ReadByte() == VERSION)
            {
                filter = ReportFilterGetFromBinaryReaderV1(ref br);
            }
            return filter;
        }
        private static tvReportFilter ReportFilterGetFromBinaryReaderV1(ref System.IO.BinaryReader br)
        {
            tvReportFilter filter = new tvReportFilter();
            filter.SerialNumber = br.ReadString();
            filter.MonitorName = br.ReadString();
            // Discards a 16-bit value that sits between the monitor name and the selection data
            // before the selection is parsed.
            br.ReadInt16();
            filter.Selection = tvPortSelectorCollection.PortSelectorCollectionGet(ref br);
            return filter;
        }
    }
    public class tvReportFilterCollection : System.Collections.CollectionBase
    {
        public tvReportFilterCollection()
        {
        }

        #region "Generic List Members"
        public tvReportFilter this[int index]
        {
            get { return ((tvReportFilter)List[index]); }
            set { List[index] = value; }
        }
        public int Add(tvReportFilter item)
        {
            return (List.Add(item));
        }
        public void Insert(int index, tvReportFilter item)
        {
            List.Insert(index, item);
        }
        public void Remove(tvReportFilter item)
        {
            List.Remove(item);
        }
        public int IndexOf(tvReportFilter item)
        {
            return (List.IndexOf(item));
        }
        public bool Contains(tvReportFilter item)
        {
            return (List.Contains(item));
        }
        #endregion
        public byte[] ToBytes()
        {
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            System.IO.BinaryWriter bw = new System.IO.BinaryWriter(ms);
            bw.Write((short)24112);
            // The count is cast to short, matching the 16-bit count that the reader loops on.
            bw.Write((short)this.List.Count);
            foreach (tvReportFilter item in this.List)
            {
                bw.Write(item.ToBytes());
            }
            byte[] b = ms.ToArray();

            bw.Close();
            ms.Close();

            return b;
        }

        public static tvReportFilterCollection ReportFilterCollectionGet(ref System.IO.BinaryReader br)
        {
            tvReportFilterCollection collection = new tvReportFilterCollection();
            // The stream must already be past the 24112 list marker, because this method does not
            // read it.
            short cnt = br.ReadInt16();
            for (int i = 0; i < cnt; i++)
            {
                // An entry whose marker is not 24096 is skipped without reading its body, but it
                // still counts toward cnt.
                if (br.ReadInt16() == 24096)
                {
                    collection.Add(tvReportFilter.ReportFilterGet(ref br));
                }
            }
            return collection;
        }
    }
}
