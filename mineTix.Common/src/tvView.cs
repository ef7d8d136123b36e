using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.IO;

using mineTix.Common.Helpers;

namespace mineTix.Common
{
    #region tvView

    /// <summary>
    /// A named set of columns. ToBytes writes a start marker, the version, the name, a column
    /// marker, a 16-bit column count and then each column's bytes.
    /// </summary>
    public class tvView
    {
        #region CONSTANTS
        private const tvClassTypeShort _classType = tvClassTypeShort.tvView;
        private const byte VERSION = 1;
        #endregion

        #region PRIVATE
        private string _viewName;
        private Collection<tvViewColumn> _columns;
        #endregion

        public tvView()
        {
            _viewName = string.Empty;
            _columns = new Collection<tvViewColumn>();
        }

        public tvView(string viewName)
        {
            _viewName = viewName;
            _columns = new Collection<tvViewColumn>();
        }

        /// <summary>
        /// Keeps the given collection itself without copying it, so later changes to either one
        /// show up in both.
        /// </summary>
        public tvView(string viewName, Collection<tvViewColumn> monitorColumns)
        {
            _viewName = viewName;
            _columns = monitorColumns;
        }

        /// <summary>
        /// Copies each column, so editing the copy does not change the source view.
        /// </summary>
        public tvView(tvView item)
        {
            _viewName = item.ViewName;
            _columns = new Collection<tvViewColumn>();

            foreach (tvViewColumn c in item.ViewColumns)
            {
                tvViewColumn column = new tvViewColumn(c);
                _columns.Add(column);
            }
        }

        public tvView(tvView item, string viewName)
        {
            _viewName = viewName;
            _columns = new Collection<tvViewColumn>();

            foreach (tvViewColumn c in item.ViewColumns)
            {
                tvViewColumn column = new tvViewColumn(c);
                _columns.Add(column);
            }
        }

        #region Accessor properties
        public string ViewName
        {
            get { return _viewName; }
            set { _viewName = value; }
        }

        public Collection<tvViewColumn> ViewColumns
        {
            get { return _columns; }
            set { _columns = value; }
        }
        #endregion

        #region ToBytes
        public byte[] ToBytes()
        {
            //create a memory stream and a binary writer
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            //insert any saved data into the memory stream
            bw.Write((short)30208);
            bw.Write((byte)VERSION);
            bw.Write(_viewName);
            bw.Write((short)30352);
            // The count is written as a 16-bit short. A view with more than 32767 columns would
            // not round-trip.
            bw.Write((short)_columns.Count);
            if (_columns.Count > 0)
            {
                foreach (tvViewColumn r in _columns)
                {
                    bw.Write(r.ToBytes());
                }
            }

            //create the return byte array
            byte[] var = ms.ToArray();

            //close the binary writer and the memory stream
            bw.Close();
            ms.Close();

            //return the byte array
            return var;
        }

        /// <summary>
        /// Expects the view start marker to be consumed already, as ViewCollectionGet does, so the
        /// reader is on the version byte. An unknown version returns an empty unnamed view.
        /// </summary>
        public static tvView ViewGet(ref BinaryReader br)
        {
            tvView output = new tvView();

            switch (br.ReadByte())
            {
                case (VERSION):
                    output.ViewName = br.ReadString();
                    br.ReadInt16();//column collection start marker
                    output.ViewColumns = tvCollectionHelper.ViewColumnCollectionGet(ref br);
                    break;
            }

            return output;
        }
        #endregion

        #region control members
        /// <summary>
        /// Added a column to the view columns if it is not already found
        /// </summary>
        /// <param name="column">tvViewColumn - new column to be added</param>
        /// <returns>bool - true if not found and added</returns>
        public bool ColumnAppend(tvViewColumn column)
        {
            bool hasBeenAdded = false;

            if (ColumnFind(column) == null)
            {//only add if this column has not been found
                tvViewColumn newColumn = new tvViewColumn(column);
                _columns.Add(newColumn);
                hasBeenAdded = true;
            }

            return hasBeenAdded;
        }

        /// <summary>
        /// Removes a column if found in the view columns
        /// </summary>
        /// <param name="columnToRemove">column to be removed</param>
        /// <returns>true if column removed false if not found</returns>
        public bool ColumnRemove(tvViewColumn columnToRemove)
        {
            tvViewColumn foundColumn = ColumnFind(columnToRemove);

            if (foundColumn != null)
                _columns.Remove(foundColumn);

            return (foundColumn != null);
        }

        /// <summary>
        /// Returns the column if found.
        /// </summary>
        /// <param name="columnToFind">Column to find</param>
        /// <returns>the column with the same name, null if not found</returns>
        private tvViewColumn ColumnFind(tvViewColumn columnToFind)
        {
            tvViewColumn foundColumn = null;

            foreach (tvViewColumn c in _columns)
            {
                if (columnToFind.ColumnName == c.ColumnName)
                {
                    foundColumn = c;
                    break;
                }
            }

            return foundColumn;
        }
        #endregion

    }


    #endregion

    #region tvViewCollection
    public class tvViewCollection : CollectionBase
    {
        public tvViewCollection()
        {
        }

        /// <summary>
        /// Copies every view and its columns deeply.
        /// </summary>
        public tvViewCollection(tvViewCollection tvc)
        {
            foreach (tvView v in tvc)
            {
                tvView item = new tvView(v);
                Add(item);
            }
        }

        public tvView this[int index]
        {
            get { return (tvView)List[index]; }
            set { List[index] = value; }
        }

        public int Add(tvView item)
        {
            return List.Add(item);
        }

        public void Insert(int index, tvView item)
        {
            List.Insert(index, item);
        }

        public void Remove(tvView item)
        {
            List.Remove(item);
        }

        public int IndexOf(tvView item)
        {
            return List.IndexOf(item);
        }

        public bool Contains(tvView item)
        {
            return List.Contains(item);
        }

        /// <summary>
        /// Each view's bytes carry their own start marker, which ViewCollectionGet checks before
        /// reading that view.
        /// </summary>
        public byte[] ToBytes()
        {
            //create memory stream and binary writer
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            //save count and all views
            bw.Write((short)30224);
            bw.Write((short)List.Count);
            foreach (tvView r in List)
            {
                bw.Write(r.ToBytes());
            }

            //create byte array
            byte[] var = ms.ToArray();

            //close binary writer the memorys tream
            bw.Close();
            ms.Close();

            //return the byte array
            return var;
        }

        /// <summary>
        /// Expects the collection marker to be consumed already, so the reader is on the count.
        /// Reading stops at the first entry that does not begin with the view marker, and the views
        /// read so far are returned.
        /// </summary>
        public static tvViewCollection ViewCollectionGet(ref BinaryReader br)
        {
            tvViewCollection views = new tvViewCollection();
            int count = br.ReadInt16();

            for (int i = 0; i < count; i++)
            {
                if (br.ReadInt16() != 30208)
                {
                    break;
                }
                else
                {
                    views.Add(tvView.ViewGet(ref br));
                }
            }

            return views;
        }
    }

    #endregion
}
