using System;
using System.IO;

namespace mineTix.Common
{
    /// <summary>
    /// Container that contains a Wait Command.
    /// </summary>
    public class tvMacroElementWait : IMacroElement
    {
        private const byte VERSION = 0x01;

        private Int32 _waitTime;

        public tvMacroElementWait()
        {
        }

        public tvMacroElementWait(Int32 waitTime)
        {
            _waitTime = waitTime;
        }

        public tvMacroElementWait(tvMacroElementWait wait)
        {
            _waitTime = wait.WaitTime;
        }

        public Int32 WaitTime
        {
            get { return _waitTime; }
            set { _waitTime = value; }
        }

        public tvMacroElementType ElementType
        {
            get { return tvMacroElementType.ScriptWait; }
        }

        /// <summary>
        /// String for display on form and on reports.
        /// </summary>
        public String MacroDisplay
        {
            // WaitTime counts tenths of a second; the display adds "00" to show milliseconds, so
            // 15 shows as "Wait 1500 (ms)".
            get { return "Wait " + _waitTime.ToString() + "00 (ms)"; }
        }

        /// <summary>
        /// Converts the instance of the class to Bytes.
        /// </summary>
        /// <returns></returns>
        public byte[] ToBytes()
        {
            // The 'W' is followed by the wait as a big-endian 16-bit value: 300 gives 0x01, 0x2C.
            // Values above 65535 lose their high bits.
            byte[] waitBytes = new byte[3];
            waitBytes[0] = (byte)'W';
            if (_waitTime < 256)
            {
                waitBytes[1] = (byte)0;
                waitBytes[2] = (byte)_waitTime;
            }
            else
            {
                waitBytes[1] = (byte)(_waitTime / 256);
                waitBytes[2] = (byte)(_waitTime - (waitBytes[1] * 256));
            }
            return waitBytes;
        }

        /// <summary>
        /// Converts the instance of the class to Bytes.
        /// </summary>
        /// <returns></returns>
        public byte[] ToBytes_a()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            bw.Write((Int16)tvClassTypeShort.tvMacroElementWait);
            bw.Write(VERSION);

            // The file stores the full 32-bit wait, while the device stream keeps only 16 bits.
            bw.Write(_waitTime);

            byte[] data = ms.ToArray();
            bw.Close();
            ms.Close();
            return data;
        }

        /// <summary>
        /// Gets a tvMacroElementWait from the input file.
        /// </summary>
        /// <param name="br"></param>
        /// <returns></returns>
        public static tvMacroElementWait MacroElementWaitGet(ref BinaryReader br)
        {
            tvMacroElementWait wait = new tvMacroElementWait();

            // An unknown version leaves WaitTime at 0.
            Byte fileVersion = br.ReadByte();
            switch (fileVersion)
            {
                case VERSION:
                    {
                        wait.WaitTime = br.ReadInt32();
                        break;
                    }
            }

            return wait;
        }
    }
}
