/*
 * Holds the settings of one view grid column and writes them to bytes, or reads them back. ToBytes
 * writes a 2-byte class marker, the version byte, the name and heading, five Int32 values (number,
 * sort type, sort rank, column type, width) and a bool. ViewColumnGet reads the same fields in the
 * same order. The caller must read the marker before calling it. All fields are open to change
 * through the properties, so a column can be edited after it is read.
 */
using System;
using System.IO;

namespace mineTix.Common
{
    /// <summary>
    /// One grid column of a view: the key it is found by (ColumnName, which tvMonitorColumn.MappedTo
    /// points at), its heading, position, sort, renderer type and width. ToBytes writes a class
    /// marker, the version and the fields; ViewColumnGet reads from the version on.
    /// </summary>
    public class tvViewColumn
    {
        #region CONSTANTS
        private const tvClassTypeShort _classType = tvClassTypeShort.tvViewColumn;
        /// <summary>
        /// ToBytes and ViewColumnGet depend on the field order that goes with this value, so the
        /// two must change together.
        /// </summary>
        private const byte VERSION = 1;
        #endregion

        #region PRIVATE
        private string _columnName;
        private string _columnHeadingName;
        private int _columnNumber;
        private tvSortType _sortType;
        private int _sortRank;
        private tvMonitorGridColumnType _columnType;
        private int _columnWidth;
        private bool _inverted;
        #endregion

        /// <summary>
        /// Empty strings rather than null, because BinaryWriter.Write(string) throws on null and
        /// ToBytes writes both names.
        /// </summary>
        public tvViewColumn()
        {
            _columnName = string.Empty;
            _columnHeadingName = string.Empty;
            _columnNumber = 0;
            _sortType = tvSortType.None;
            _sortRank = 0;
            _columnType = tvMonitorGridColumnType.Text;
            _columnWidth = 0;
            _inverted = false;
        }

        /// <summary>
        /// Copies every field through the properties. A null column throws NullReferenceException
        /// on the first read.
        /// </summary>
        public tvViewColumn(tvViewColumn column)
        {
            _columnName = column.ColumnName;
            _columnHeadingName = column.ColumnHeadingName;
            _columnNumber = column.ColumnNumber;
            _sortType = column.SortType;
            _sortRank = column.SortRank;
            _columnType = column.ColumnType;
            _columnWidth = column.ColumnWidth;
            _inverted = column.Inverted;
        }

        /// <summary>
        /// Leaves column number and sort rank at 0, sorting at None and inverted off.
        /// </summary>
        public tvViewColumn(string columnName, string headingName, tvMonitorGridColumnType columnType, int columnWidth)
            : this(columnName, headingName, 0, tvSortType.None, 0, columnType, columnWidth, false)
        {
        }

        public tvViewColumn(string columnName, string headingName, int columnNumber, tvSortType sortType, int sortRank, tvMonitorGridColumnType columnType, int columnWidth, bool inverted)
        {
            _columnName = columnName;
            _columnHeadingName = headingName;
            _columnNumber = columnNumber;
            _sortType = sortType;
            _sortRank = sortRank;
            _columnType = columnType;
            _columnWidth = columnWidth;
            _inverted = inverted;
        }

        #region Accessor properties
        public string ColumnName
        {
            get { return _columnName; }
            set { _columnName = value; }
        }

        public string ColumnHeadingName
        {
            get { return _columnHeadingName; }
            set { _columnHeadingName = value; }
        }

        public int ColumnNumber
        {
            get { return _columnNumber; }
            set { _columnNumber = value; }
        }

        public tvSortType SortType
        {
            get { return _sortType; }
            set { _sortType = value; }
        }

        public int SortRank
        {
            get { return _sortRank; }
            set { _sortRank = value; }
        }

        public tvMonitorGridColumnType ColumnType
        {
            get { return _columnType; }
            set { _columnType = value; }
        }

        public int ColumnWidth
        {
            get { return _columnWidth; }
            set { _columnWidth = value; }
        }

        public bool Inverted
        {
            get { return _inverted; }
            set { _inverted = value; }
        }

        /// <summary>
        /// The column type as shown in the column lists.
        /// </summary>
        public string ColumnTypeDisplay
        {
            // An enum value with no defined name shows as its number.
            get { return _columnType.ToString(); }
        }
        #endregion

        #region ToBytes
        /// <summary>
        /// For example, name "Id" and heading "ID" give 2 (marker) + 1 (version) + 3 + 3 (each
        /// string is a 1-byte length and 2 characters) + 20 (five Int32) + 1 (bool), which is 30
        /// bytes.
        /// </summary>
        public byte[] ToBytes()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            bw.Write((short)_classType);
            bw.Write((byte)VERSION);
            // BinaryWriter writes each string as a 7-bit encoded length prefix, then UTF-8 bytes,
            // which ReadString reverses.
            bw.Write(_columnName);
            bw.Write(_columnHeadingName);
            bw.Write(_columnNumber);
            // Both enums are stored as their Int32 values.
            bw.Write((int)_sortType);
            bw.Write(_sortRank);
            bw.Write((int)_columnType);
            bw.Write(_columnWidth);
            bw.Write(_inverted);

            byte[] var = ms.ToArray();

            bw.Close();
            ms.Close();

            return var;
        }

        /// <summary>
        /// Expects the class marker to be consumed already, so the reader is on the version byte.
        /// An unknown version returns an empty column.
        /// </summary>
        public static tvViewColumn ViewColumnGet(ref BinaryReader br)
        {
            tvViewColumn output = new tvViewColumn();

            // The first byte read is the version. It chooses the layout of everything that
            // follows.
            switch (br.ReadByte())
            {
                case (VERSION):
                    output.ColumnName = br.ReadString();
                    output.ColumnHeadingName = br.ReadString();
                    output.ColumnNumber = br.ReadInt32();
                    // The casts do not check range, so an undefined number is kept as it is.
                    output.SortType = (tvSortType)br.ReadInt32();
                    output.SortRank = br.ReadInt32();
                    output.ColumnType = (tvMonitorGridColumnType)br.ReadInt32();
                    output.ColumnWidth = br.ReadInt32();
                    output.Inverted = br.ReadBoolean();
                    break;
            }

            // For an unknown version only the version byte has been read, so the reader stays
            // before the rest of that column's bytes.
            return output;
        }
        #endregion
    }
}
