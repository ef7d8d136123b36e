using System;
using System.Globalization;
using System.Text;

namespace mineTix.Common.Helpers
{
    /// <summary>
    /// Word, checksum and value conversions for packets and command values. Words are big-endian
    /// (high byte first) unless a caller asks for the low byte first. Used through the static
    /// methods and through the single Instance.
    /// </summary>
    public class tvByteArrayHelper
    {
        #region Singleton
        private static tvByteArrayHelper _instance;
        private tvByteArrayHelper() { }

        public static tvByteArrayHelper Instance {
            get
            {
                if (_instance == null)
                {
                    _instance = new tvByteArrayHelper();
                }
                return _instance;
            }
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Two bytes, high byte first: 300 gives 0x01, 0x2C. Only the low 16 bits are kept.
        /// </summary>
        public static byte[] GetWordFromInteger(int value)
        {
            return new byte[] { (byte)(value >> 8), (byte)value };
        }

        /// <summary>
        /// With lowByteFirst the two bytes are swapped: 300 gives 0x2C, 0x01.
        /// </summary>
        public static byte[] GetWordFromInteger(int value, bool lowByteFirst)
        {
            if (lowByteFirst)
            {
                return new byte[] { (byte)value, (byte)(value >> 8) };
            }
            return GetWordFromInteger(value);
        }

        /// <summary>
        /// Writes the big-endian word into the first two bytes of the buffer.
        /// </summary>
        public static void SetWordFromInteger(ref byte[] buffer, int value)
        {
            buffer[0] = (byte)(value >> 8);
            buffer[1] = (byte)value;
        }

        /// <summary>
        /// Reads the big-endian word in the first two bytes of the buffer.
        /// </summary>
        public static int GetIntegerFromWord(ref byte[] buffer)
        {
            return (buffer[0] * 256) + buffer[1];
        }

        /// <summary>
        /// Stores the checksum of every byte before the last one in the last byte.
        /// </summary>
        public static void SetChecksum(ref byte[] buffer)
        {
            buffer[buffer.Length - 1] = GetChecksum(ref buffer, buffer.Length);
        }

        /// <summary>
        /// The checksum of a packet of the given length: the 8-bit sum of its bytes except the last
        /// one, which is the checksum slot.
        /// </summary>
        public static byte GetChecksum(ref byte[] buffer, int length)
        {
            int sum = 0;
            for (int i = 0; i < length - 1; i++)
            {
                sum += buffer[i];
            }
            return (byte)sum;
        }

        /// <summary>
        /// Month, day and two-digit year, the order in which a date value is shown: "03/15/2024"
        /// gives 3, 15, 24.
        /// </summary>
        public static byte[] GetDate(string value)
        {
            DateTime date = DateTime.Parse(value, CultureInfo.InvariantCulture);
            return new byte[] { (byte)date.Month, (byte)date.Day, (byte)(date.Year % 100) };
        }

        /// <summary>
        /// The text's bytes, in the encoding a string value is shown with.
        /// </summary>
        public static byte[] GetByteArrayFromString(string value)
        {
            return Encoding.UTF8.GetBytes(value);
        }

        /// <summary>
        /// A byte string is written in the same text form as a driver command's transmit text.
        /// </summary>
        public static byte[] GetByteArrayFromByteString(string value)
        {
            return tvByteStreamHelper.GetByteStream(value);
        }

        #endregion

        #region Methods

        public byte[] getWord(int value)
        {
            return GetWordFromInteger(value);
        }

        /// <summary>
        /// Writes the big-endian word at buffer[offset] and buffer[offset + 1].
        /// </summary>
        public void setWord(int value, int offset, ref byte[] buffer)
        {
            buffer[offset] = (byte)(value >> 8);
            buffer[offset + 1] = (byte)value;
        }

        /// <summary>
        /// Reads the big-endian word at buffer[offset].
        /// </summary>
        public int getInteger(ref byte[] buffer, int offset)
        {
            return (buffer[offset] * 256) + buffer[offset + 1];
        }

        /// <summary>
        /// Reads one byte as a signed value: 0xFB gives -5.
        /// </summary>
        public int GetIntegerSigned(ref byte[] buffer, int offset)
        {
            return (sbyte)buffer[offset];
        }

        #endregion
    }
}
