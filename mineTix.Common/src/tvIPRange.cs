/*
 * Describes an IPv4 address block to scan, together with the patrol port, pass code and monitor
 * settings that go with it, and walks through the block one address at a time. The first two
 * octets are fixed. The third runs from Octet3 to Octet3Limit, and within each third-octet value
 * the fourth runs from DhcpRangeBegin to DhcpRangeEnd. BeginAddress and EndAddress are built from
 * those fields, and setting them only updates octets. A scan calls SetCurrentToStart, then reads
 * GetCurrentIPAddress and calls NextCurrentIPAddress until it returns false. ToBytes writes a
 * marker and version 4, and IPRangeGet reads versions 1 to 4 starting at the version byte.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;

namespace mineTix.Common
{
    public class tvIPRange
    {
        /// <summary>
        /// Version written by ToBytes; IPRangeGet needs a matching case to read it back.
        /// </summary>
        private const byte VERSION = 4;

        private const int DEFAULT_TEKPATROL_PORT = 5070;
        private const int DEFAULT_TEKCONTROL_PORT = 5072;
        private const int DEFAULT_PASSCODE = 6373;
        private const int DEFAULT_RANGESTART = 1;
        private const int DEFAULT_RANGEEND = 254;


        private string _description;

        private int _portPatrol;
        private int _passCode;
        private bool _useDefaultPassCode;

        /// <summary>
        /// TimeOut is not written by ToBytes, so every range read back through IPRangeGet has this
        /// default of 2.
        /// </summary>
        private int _timeOut = 2;
        private int _monitorCount;

        private int _octet1;
        private int _octet2;
        private int _octet3;
        /// <summary>
        /// Inclusive last third-octet value. Scanning and Count both treat this block as the final
        /// one.
        /// </summary>
        private int _octet3Limit;

        /// <summary>
        /// Inclusive fourth-octet bounds. They apply to every third-octet block, not just the first
        /// or the last.
        /// </summary>
        private int _dhcpRangeBegin = DEFAULT_RANGESTART;
        private int _dhcpRangeEnd = DEFAULT_RANGEEND;

        private int _patrolPortRangeStart;
        private int _patrolPortRangeEnd;

        /// <summary>
        /// Scan cursor. It has no meaning until SetCurrentToStart runs, and it is neither copied by
        /// the copy constructor nor serialized.
        /// </summary>
        private int _currentOctet3;
        private int _currentOctet4;


        /// <summary>
        /// Starts true. It is not copied by the copy constructor and is not serialized, so copies
        /// and records read back always start true.
        /// </summary>
        public bool isChecked = true;

        public tvIPRange()
        {
            _portPatrol = DEFAULT_TEKPATROL_PORT;
            _passCode = DEFAULT_PASSCODE;
            _monitorCount = 0;
            _description = string.Empty;
            _patrolPortRangeStart = 0;
            _patrolPortRangeEnd = 0;
        }

        /// <summary>
        /// Copies every configured field except isChecked and the scan cursor, so a copy must call
        /// SetCurrentToStart before scanning.
        /// </summary>
        public tvIPRange(tvIPRange range)
        {
            _description = range.Description;

            _portPatrol = range.PortPatrol;
            _passCode = range.PassCode;
            _useDefaultPassCode = range.UseDefaultPassCode;                        

            _timeOut = range.TimeOut;
            _monitorCount = range.MonitorCount;

            _octet1 = range.Octet1;
            _octet2 = range.Octet2;
            _octet3 = range.Octet3;
            _octet3Limit = range.Octet3Limit;
            _dhcpRangeBegin = range.DhcpRangeBegin;
            _dhcpRangeEnd = range.DhcpRangeEnd;

            _patrolPortRangeStart = range.PatrolPortRangeStart;
            _patrolPortRangeEnd = range.PatrolPortRangeEnd;
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public int Octet1
        {
            get { return _octet1; }
            set { _octet1 = value; }
        }

        public int Octet2
        {
            get { return _octet2; }
            set { _octet2 = value; }
        }

        public int Octet3
        {
            get { return _octet3; }
            set { _octet3 = value; }
        }

        public int Octet3Limit
        {
            get { return _octet3Limit; }
            set { _octet3Limit = value; }
        }

        public int DhcpRangeBegin
        {
            get { return _dhcpRangeBegin; }
            set { _dhcpRangeBegin = value; }
        }

        public int DhcpRangeEnd
        {
            get { return _dhcpRangeEnd; }
            set { _dhcpRangeEnd = value; }
        }

        /// <summary>
        /// The getter builds octet1.octet2.octet3.DhcpRangeBegin. The setter keeps only the first
        /// three parts, so the fourth part given is ignored and DhcpRangeBegin is unchanged.
        /// </summary>
        public string BeginAddress
        {
            get { return GetStartIPAddress(); }
            set { SetStartIPNetwork(value); }
        }

        /// <summary>
        /// The getter builds octet1.octet2.Octet3Limit.DhcpRangeEnd. The setter keeps only the
        /// third part, as Octet3Limit, so octets 1 and 2 always come from BeginAddress.
        /// </summary>
        public string EndAddress
        {
            get { return GetEndIPAddress(); }
            set { SetEndIPNetwork(value); }
        }

        public int PortPatrol
        {
            get { return _portPatrol; }
            set { _portPatrol = value; }
        }

        /// <summary>
        /// While UseDefaultPassCode is true the getter returns 6373 whatever was set. The stored
        /// value is still kept, and it is what ToBytes writes.
        /// </summary>
        public int PassCode
        {
            get 
            {
                int val = _passCode;
                if (_useDefaultPassCode)
                {
                    val = 6373;
                }
                return val;
            }
            set { _passCode = value; }
        }

        public bool UseDefaultPassCode
        {
            get { return _useDefaultPassCode; }
            set { _useDefaultPassCode = value; }
        }

        public int TimeOut
        {
            get { return _timeOut; }
            set { _timeOut = value; }
        }

        public int MonitorCount
        {
            get { return _monitorCount; }
            set { _monitorCount = value; }
        }

        /// <summary>
        /// StartRange and EndRange read and write the same fields as DhcpRangeBegin and
        /// DhcpRangeEnd.
        /// </summary>
        public int StartRange
        {
            get { return _dhcpRangeBegin; }
            set { _dhcpRangeBegin = value; }
        }

        public int EndRange
        {
            get { return _dhcpRangeEnd; }
            set { _dhcpRangeEnd = value; }
        }

        public int PatrolPortRangeStart
        {
            get { return _patrolPortRangeStart; }
            set { _patrolPortRangeStart = value; }
        }

        public int PatrolPortRangeEnd
        {
            get { return _patrolPortRangeEnd; }
            set { _patrolPortRangeEnd = value; }
        }

        public static tvIPRange Parse(string ipAddress)
        {
            tvIPRange range = new tvIPRange();

            string[] oc = ipAddress.Split('.');
            string addr = String.Empty;
            // With fewer than four parts, addr stays empty and the setters receive ".1" and
            // ".254". Those have too few parts, so every octet stays 0.
            if (oc.Length > 3)
            {
                addr = oc[0] + "." + oc[1] + "." + oc[2];
            }
            
            range.BeginAddress = addr + "." + DEFAULT_RANGESTART.ToString();
            range.EndAddress = addr + "." + DEFAULT_RANGEEND.ToString();

            return range;
        }

        /// <summary>
        /// Example: Octet3 1, Octet3Limit 1 and bounds 1 to 254 give x = 256 and y = 509, so the
        /// count is 509 - 256 + 1 = 254 addresses.
        /// </summary>
        public int Count()
        {
            int x = (Octet3 * 255) + DhcpRangeBegin;
            int y = (Octet3Limit * 255) + DhcpRangeEnd;
            return (y - x) + 1;
        }

        public byte[] ToBytes()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            // IPRangeGet starts at the version byte, so the reading side must consume this short
            // marker first.
            bw.Write((short)17408);
            bw.Write(VERSION);

            bw.Write(_portPatrol);
            // Writes the stored code, not the PassCode getter, so a range with UseDefaultPassCode
            // on keeps its own code in the record.
            bw.Write(_passCode);
            bw.Write(_useDefaultPassCode);
            bw.Write(_monitorCount);
            bw.Write(_description);

            // The octets and DHCP bounds follow as ints in the order the V4 reader expects, and
            // the patrol port range comes last.
            bw.Write(_octet1);
            bw.Write(_octet2);
            bw.Write(_octet3);
            bw.Write(_octet3Limit);
            bw.Write(_dhcpRangeBegin);
            bw.Write(_dhcpRangeEnd);

            bw.Write(_patrolPortRangeStart);
            bw.Write(_patrolPortRangeEnd);

            byte[] ba = ms.ToArray();

            bw.Close();
            ms.Close();

            return ba;
        }

        #region Scanner Routines

        /// <summary>
        /// Places the cursor on the first address of the range. It must run before
        /// GetCurrentIPAddress or NextCurrentIPAddress give meaningful results.
        /// </summary>
        public void SetCurrentToStart()
        {
            _currentOctet3 = _octet3;
            _currentOctet4 = _dhcpRangeBegin;
        }

        public string GetCurrentIPAddress()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(_octet1);
            sb.Append(".");
            sb.Append(_octet2);
            sb.Append(".");
            sb.Append(_currentOctet3);
            sb.Append(".");
            sb.Append(_currentOctet4);

            return sb.ToString();
        }

        /// <summary>
        /// Returns false when the cursor is already on the last address and leaves it there, so the
        /// caller should read the current address before advancing. Example: with Octet3 1,
        /// Octet3Limit 2 and bounds 1 to 254, the cursor steps .1.1 to .1.254, jumps to .2.1, and
        /// returns false at .2.254.
        /// </summary>
        public bool NextCurrentIPAddress()
        {
            bool next = true;

            if (_currentOctet4 <= _dhcpRangeEnd)
            {
                if (_currentOctet4 < _dhcpRangeEnd)
                {
                    _currentOctet4++;
                }
                else if (_currentOctet3 < _octet3Limit)
                {
                    _currentOctet3++;
                    _currentOctet4 = _dhcpRangeBegin;
                }
                else
                {
                    next = false;
                }
            }

            return next;
        }

        #endregion

        #region Binary Writer / Reader
        /// <summary>
        /// Starts at the version byte. An unknown version returns the default range created here
        /// rather than null.
        /// </summary>
        public static tvIPRange IPRangeGet(ref BinaryReader br)
        {
            tvIPRange range = new tvIPRange();

            byte version = br.ReadByte();

            switch (version)
            {
                case 1:
                    range = IPRangeGetFromBinaryReaderV1(ref br);
                    break;

                case 2:
                    range = IPRangeGetFromBinaryReaderV2(ref br);
                    break;

                case 3:
                    range = IPRangeGetFromBinaryReaderV3(ref br);
                    break;

                case 4:
                    range = IPRangeGetFromBinaryReaderV4(ref br);
                    break;
            }

            return range;
        }
        
        private static tvIPRange IPRangeGetFromBinaryReaderV1(ref System.IO.BinaryReader br)
        {
            tvIPRange range = new tvIPRange();

            // Version 1 stores addresses as strings and passes them through the setters. Only
            // octets 1 to 3 of the begin address and octet 3 of the end address are kept, and the
            // DHCP bounds and UseDefaultPassCode stay at their defaults.
            range.BeginAddress = br.ReadString();
            range.EndAddress = br.ReadString();
            range.PortPatrol = br.ReadInt32();  // port patrol
            br.ReadInt32();                     // port control (not used in this version)
            range.PassCode = br.ReadInt32();
            range.MonitorCount = br.ReadInt32();
            range.Description = br.ReadString();

            return range;
        }

        private static tvIPRange IPRangeGetFromBinaryReaderV2(ref System.IO.BinaryReader br)
        {
            tvIPRange range = new tvIPRange();

            range.BeginAddress = br.ReadString();
            range.EndAddress = br.ReadString();
            range.PortPatrol = br.ReadInt32();  // port patrol
            br.ReadInt32();                     // port control (not used in this version)
            range.PassCode = br.ReadInt32();
            range.MonitorCount = br.ReadInt32();
            range.Description = br.ReadString();
            // Version 2 stores the bounds as strings. Int32.Parse throws FormatException if either
            // one is not a whole number.
            range.StartRange = Int32.Parse(br.ReadString());
            range.EndRange = Int32.Parse(br.ReadString());

            return range;
        }

        private static tvIPRange IPRangeGetFromBinaryReaderV3(ref System.IO.BinaryReader br)
        {
            tvIPRange range = new tvIPRange();

            range.PortPatrol = br.ReadInt32();
            range.PassCode = br.ReadInt32();
            range.UseDefaultPassCode = br.ReadBoolean();
            range.MonitorCount = br.ReadInt32();
            range.Description = br.ReadString();

            int o1 = br.ReadInt32();     // range octet_1
            int o2 = br.ReadInt32();     // range octet_2
            int o3 = br.ReadInt32();     // range octet_3
            int l3 = br.ReadInt32();     // range limit octet_3
            range.StartRange = br.ReadInt32();
            range.EndRange = br.ReadInt32();

            // These strings only feed the octet setters, so the trailing ".1" has no effect; the
            // DHCP bounds were already set from StartRange and EndRange above.
            string ipBegin = o1.ToString() + "." + o2.ToString() + "." + o3.ToString() + ".1";
            string ipEnd = o1.ToString() + "." + o2.ToString() + "." + l3.ToString() + ".1";
            range.BeginAddress = ipBegin;
            range.EndAddress = ipEnd;

            return range;
        }

        private static tvIPRange IPRangeGetFromBinaryReaderV4(ref System.IO.BinaryReader br)
        {
            tvIPRange range = new tvIPRange();

            range.PortPatrol = br.ReadInt32();
            range.PassCode = br.ReadInt32();
            range.UseDefaultPassCode = br.ReadBoolean();
            range.MonitorCount = br.ReadInt32();
            range.Description = br.ReadString();

            int o1 = br.ReadInt32();     // range octet_1
            int o2 = br.ReadInt32();     // range octet_2
            int o3 = br.ReadInt32();     // range octet_3
            int l3 = br.ReadInt32();     // range limit octet_3
            range.StartRange = br.ReadInt32();
            range.EndRange = br.ReadInt32();

            // The patrol port range after the DHCP bounds is the only difference between version 4
            // and version 3.
            range.PatrolPortRangeStart = br.ReadInt32();
            range.PatrolPortRangeEnd = br.ReadInt32();

            string ipBegin = o1.ToString() + "." + o2.ToString() + "." + o3.ToString() + ".1";
            string ipEnd = o1.ToString() + "." + o2.ToString() + "." + l3.ToString() + ".1";
            range.BeginAddress = ipBegin;
            range.EndAddress = ipEnd;

            return range;
        }

        #endregion

        #region Private Methods

        private string GetStartIPAddress()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(_octet1);
            sb.Append(".");
            sb.Append(_octet2);
            sb.Append(".");
            sb.Append(_octet3);
            sb.Append(".");
            sb.Append(_dhcpRangeBegin);

            return sb.ToString();
        }

        /// <summary>
        /// Needs at least four dot-separated parts; with fewer, nothing changes. Int32.Parse throws
        /// on a non-numeric part, and any earlier octets may already have been assigned by then.
        /// </summary>
        private void SetStartIPNetwork(string ipAddress)
        {
            string[] oc = ipAddress.Split('.');
            if (oc.Length > 3)
            {
                _octet1 = Int32.Parse(oc[0]);
                _octet2 = Int32.Parse(oc[1]);
                _octet3 = Int32.Parse(oc[2]);
            }
        }

        private string GetEndIPAddress()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(_octet1);
            sb.Append(".");
            sb.Append(_octet2);
            sb.Append(".");
            sb.Append(_octet3Limit);
            sb.Append(".");
            sb.Append(_dhcpRangeEnd);

            return sb.ToString();
        }

        /// <summary>
        /// As with the start address, fewer than four parts leaves Octet3Limit unchanged, and a
        /// non-numeric third part throws.
        /// </summary>
        private void SetEndIPNetwork(string ipAddress)
        {
            string[] oc = ipAddress.Split('.');
            if (oc.Length > 3)
            {
                _octet3Limit = Int32.Parse(oc[2]);
            }
        }

        #endregion
    }
}
