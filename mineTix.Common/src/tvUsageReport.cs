/*
 * Stores usage report switches, two timer settings and a timer number, and converts them to and
 * from a versioned binary form. ToBytes writes a 16-bit marker, the version byte and the five
 * fields, and UsageReportGet reads from the version byte onward.
 */
using System.Linq;
using System.IO;

namespace mineTix.Common
{
    public class tvUsageReport
    {
        #region CONSTANTS
        /// <summary>
        /// Only version 1 exists; UsageReportGet recognises no other value.
        /// </summary>
        private const byte VERSION = 1;
        #endregion

        #region PRIVATE
        private bool _enableReport;
        private bool _enableTimer;
        private int _timerSettins1;
        private int _timerSettins2;
        private int _timerNumber;
        #endregion

        public tvUsageReport()
        {
            _timerNumber = 0;
        }

        public bool EnableReport
        {
            get { return _enableReport; }
            set { _enableReport = value; }
        }

        public bool EnableTimer
        {
            get { return _enableTimer; }
            set { _enableTimer = value; }
        }

        public int TimerSettins1
        {
            get { return _timerSettins1; }
            set { _timerSettins1 = value; }
        }
        public int TimerSettins2
        {
            get { return _timerSettins2; }
            set { _timerSettins2 = value; }
        }
        public int TimerNumber
        {
            get { return _timerNumber; }
            set { _timerNumber = value; }
        }

        /// <summary>
        /// Field order must match UsageReportGetFromBinaryReaderV1: after a 16-bit marker and the
        /// version byte come two one-byte bools and three four-byte ints, 17 bytes in all.
        /// </summary>
        public byte[] ToBytes()
        {
            //used to convert the usage report to bytes
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            bw.Write((short)30368);
            bw.Write(VERSION);
            bw.Write(_enableReport);
            bw.Write(_enableTimer);
            bw.Write(_timerSettins1);
            bw.Write(_timerSettins2);
            bw.Write(_timerNumber);

            //finally return the usage report in a byte array
            byte[] usage = ms.ToArray();

            //close the binary writer and the memory stream
            bw.Close();
            ms.Close();

            //return the usage report byte array
            return usage;
        }

        /// <summary>
        /// The caller must already have read the marker. An unrecognised version returns a default
        /// instance with everything false or zero rather than null, and nothing past the version
        /// byte is read.
        /// </summary>
        public static tvUsageReport UsageReportGet(ref BinaryReader br)
        {
            tvUsageReport u = new tvUsageReport();

            switch (br.ReadByte())
            {
                case 1:
                    u = UsageReportGetFromBinaryReaderV1(ref br);
                    break;
            }

            return u;
        }

        private static tvUsageReport UsageReportGetFromBinaryReaderV1(ref BinaryReader br)
        {
            tvUsageReport u = new tvUsageReport();
            u.EnableReport = br.ReadBoolean();
            u.EnableTimer = br.ReadBoolean();
            u.TimerSettins1 = br.ReadInt32();
            u.TimerSettins2 = br.ReadInt32();
            u.TimerNumber = br.ReadInt32();

            return u;
        }


    }
}
