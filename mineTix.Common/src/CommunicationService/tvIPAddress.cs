using System;

namespace mineTix.Common.CommunicationService
{
    public class tvIPAddress
    {
        private int _part1;
        private int _part2;
        private int _part3;
        private int _part4;
        /// <summary>
        /// Set only by the string constructors and not updated by Add or Add2, so the &lt;= and
        /// &gt;= operators compare values from construction time, while ipAddressNumber reflects
        /// increments.
        /// </summary>
        private uint totalValue;

        public tvIPAddress()
        { }

        public tvIPAddress(string ipAddress)
        {
            try
            {
                string[] parts = ipAddress.Split('.');
                _part1 = int.Parse(parts[0]);
                totalValue = (UInt32)(_part1 << 24);
                _part2 = int.Parse(parts[1]);
                totalValue += (UInt32)(_part2 << 16);
                _part3 = int.Parse(parts[2]);
                totalValue += (UInt32)(_part3 << 8);
                _part4 = int.Parse(parts[3]);
                totalValue += (UInt32)_part4;
            }
            catch
            {
                _part1 = 0;
                _part2 = 0;
                _part3 = 0;
                _part4 = 0;
                totalValue = 0;
            }
        }

        public tvIPAddress(string ipAddress, string start)
        {
            try
            {
                string[] parts = ipAddress.Split('.');
                _part1 = int.Parse(parts[0]);
                totalValue = (UInt32)(_part1 << 24);
                _part2 = int.Parse(parts[1]);
                totalValue += (UInt32)(_part2 << 16);
                _part3 = int.Parse(parts[2]);
                totalValue += (UInt32)(_part3 << 8);
                _part4 = int.Parse(start);
                totalValue += (UInt32)_part4;
            }
            catch
            {
            _part1 = 0;
            _part2 = 0;
            _part3 = 0;
            _part4 = 0;
            totalValue = 0;
            }
        }

        public string ipAddress
        {
            get
            {
                return _part1.ToString() + "." + _part2.ToString() + "." +
                       _part3.ToString() + "." + _part4.ToString();
            }
        }

        public void Add()
        {
            _part4++;
            if (_part4 >= 256)
            {
                _part3++;
                if (_part3 >= 256)
                {
                    _part2++;
                    if (_part2 >= 256)
                    {
                        _part1++;
                        if(_part1 >= 256)
                        { _part1 = 0;}
                    }
                }
            }
            _part1 &= 255;
            _part2 &= 255;
            _part3 &= 255;
            _part4 &= 255;
        }

        public void Add2(int start)
        {
            _part4 = start;
            _part3++;
            if (_part3 >= 256)
            {
                _part2++;
                if (_part2 >= 256)
                {
                    _part1++;
                    if (_part1 >= 256)
                    { _part1 = 0; }
                }
            }
            _part1 &= 255;
            _part2 &= 255;
            _part3 &= 255;
            _part4 &= 255;
        }

        public uint ipAddressStart(int start)
        {
            int p1 = _part1 * 16777216;
            uint p2 = (UInt32)(_part2 * 65536);
            uint p3 = (UInt32)(_part3 * 256);
            uint p4 = (UInt32)start;

            return ((uint)p1 + p2 + p3 + p4);
        }

        public static bool operator <=(tvIPAddress tvIP1, tvIPAddress tvIP2)
        { return tvIP1.totalValue <= tvIP2.totalValue; }

        public static bool operator >=(tvIPAddress tvIP1, tvIPAddress tvIP2)
        { return tvIP1.totalValue >= tvIP2.totalValue; }

        public uint ipAddressNumber()
        {
            int p1 = _part1 * 16777216;
            uint p2 = (UInt32)(_part2 * 65536);
            uint p3 = (UInt32)(_part3 * 256);
            uint p4 = (UInt32)_part4;

            return ((uint)p1 + p2 + p3 + p4);
        }

        public int ipAddressPart4()
        { return _part4; }
    }
}
