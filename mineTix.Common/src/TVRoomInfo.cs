/*
 * Holds numbered room information lines and a typed list of them. The list adds a duplicate check
 * that matches entries by their line text alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace mineTix.Common
{
    public class tvRoomInfo
    {
        private int _roomInfoNumber;
        private string _roomInfoLine;

        /// <summary>
        /// Defaults to number 0 and an empty line rather than null.
        /// </summary>
        public tvRoomInfo()
        {
            this._roomInfoNumber = 0;
            this._roomInfoLine = String.Empty;
        }
        public tvRoomInfo(int roomInfoNumber, string roomInfoLine)
        {
            this._roomInfoNumber = roomInfoNumber;
            this._roomInfoLine = roomInfoLine;
        }
        /// <summary>
        /// Copies both fields; sharing the string is harmless because strings are immutable.
        /// </summary>
        public tvRoomInfo(tvRoomInfo item)
        {
            this._roomInfoNumber = item.RoomInfoNumber;
            this._roomInfoLine = item.RoomInfoLine;
        }

        public int RoomInfoNumber {
            get { return this._roomInfoNumber; }
            set { this._roomInfoNumber = value; }
        }
        public string RoomInfoLine
        {
            get { return this._roomInfoLine; }
            set { this._roomInfoLine = value; }
        }
    }
    public class tvRoomInfoCollection : System.Collections.CollectionBase
    {
        public tvRoomInfoCollection()
        {
        }

        #region "Generic List Members"
        public tvRoomInfo this[int index]
        {
            get { return ((tvRoomInfo)List[index]); }
            set { List[index] = value; }
        }
        public int Add(tvRoomInfo item)
        {
            return (List.Add(item));
        }
        public void Insert(int index, tvRoomInfo item)
        {
            List.Insert(index, item);
        }
        public void Remove(tvRoomInfo item)
        {
            List.Remove(item);
        }
        public int IndexOf(tvRoomInfo item)
        {
            return (List.IndexOf(item));
        }
        public bool Contains(tvRoomInfo item)
        {
            return (List.Contains(item));
        }
        #endregion

        /// <summary>
        /// Linear scan using string equality on RoomInfoLine only, ignoring the number, so (1, "A")
        /// is not new when (2, "A") is present. An empty list returns true.
        /// </summary>
        public bool IsNew(tvRoomInfo item)
        {
            for (int i = 0; i < this.List.Count; i++)
            {
                if (this[i].RoomInfoLine == item.RoomInfoLine)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
