using System;
using System.IO;

namespace mineTix.Common
{
    /// <summary>
    /// Date on which a one-off schedule runs, with a full year. ToBytes is the 3-byte device form
    /// (month, day, year - 2000); ToBytes_a is the tagged file form that ScheduleDateGet reads
    /// back. The value never changes after construction, so schedules may share one instance.
    /// </summary>
    public class tvScheduleDate
    {
        private const byte VERSION = 1;
        int _month;
        int _day;
        int _year;

        /// <summary>
        /// Starts at 1/1/2000, the first date the device form can hold.
        /// </summary>
        public tvScheduleDate()
        {
            _month = 1;
            _day = 1;
            _year = 2000;
        }

        public tvScheduleDate(int month, int day, int year)
        {
            _month = month;
            _day = day;
            _year = year;
        }

        /// <summary>
        /// Compact device form: month, day and the year offset from 2000, one byte each.
        /// </summary>
        public byte[] ToBytes()
        {
            return new byte[] { (byte)_month, (byte)_day, (byte)(_year - 2000) };
        }

        /// <summary>
        /// File form: class marker, version, month and day as bytes, then the full year as Int32.
        /// The reader skips the marker and starts at the version.
        /// </summary>
        public byte[] ToBytes_a()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            bw.Write((short)tvClassTypeShort.tvScheduleDate);
            bw.Write(VERSION);
            bw.Write((byte)_month);
            bw.Write((byte)_day);
            bw.Write(_year);
            byte[] b = ms.ToArray();
            bw.Close();
            ms.Close();
            return b;
        }

        /// <summary>
        /// Expects the marker to be consumed already, so the reader is on the version byte. An
        /// unknown version gives the default date.
        /// </summary>
        public static tvScheduleDate ScheduleDateGet(ref BinaryReader br)
        {
            tvScheduleDate date = new tvScheduleDate();

            switch (br.ReadByte())
            {
                case VERSION:
                    date._month = br.ReadByte();
                    date._day = br.ReadByte();
                    date._year = br.ReadInt32();
                    break;
            }

            return date;
        }

        /// <summary>
        /// Two digits each for month, day and the year offset from 2000, e.g. "120324".
        /// </summary>
        public override string ToString()
        {
            return _month.ToString().PadLeft(2, '0') + _day.ToString().PadLeft(2, '0') + (_year - 2000).ToString().PadLeft(2, '0');
        }

        public static bool operator ==(tvScheduleDate a, tvScheduleDate b)
        {
            if (Object.ReferenceEquals(a, b))
                return true;
            if (((object)a == null) || ((object)b == null))
                return false;
            return (a._month == b._month) && (a._day == b._day) && (a._year == b._year);
        }

        public static bool operator !=(tvScheduleDate a, tvScheduleDate b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return this == (obj as tvScheduleDate);
        }

        public override int GetHashCode()
        {
            return (_year * 13 + _month) * 32 + _day;
        }
    }
}
