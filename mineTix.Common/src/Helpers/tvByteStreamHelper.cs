using System;
using System.IO;

namespace mineTix.Common.Helpers
{
    /// <summary>
    /// Turns the transmit, receive and feedback text of a driver command into the bytes sent to or
    /// expected from the device. Every printable character stands for its own ASCII byte. A
    /// backslash starts an escape: \r is carriage return (0x0D), \n is line feed (0x0A), \\ is the
    /// backslash itself and \xHH is the byte with the two hex digits HH. For example "PWR ON\r" is
    /// the seven bytes 50 57 52 20 4F 4E 0D, and "\x02ON\x03" is 02 4F 4E 03.
    /// </summary>
    public class tvByteStreamHelper
    {
        #region Static Methods

        /// <summary>
        /// Empty text gives an empty array. Text that IsValid refuses throws a FormatException.
        /// </summary>
        public static byte[] GetByteStream(string text)
        {
            byte[] stream = parse(text);
            if (stream == null)
            {
                throw new FormatException("Invalid byte stream: " + text);
            }
            return stream;
        }

        /// <summary>
        /// True when every character is printable ASCII and every backslash starts one of the
        /// escapes \r, \n, \\ or \xHH. Empty text is valid.
        /// </summary>
        public static bool IsValid(string text)
        {
            return parse(text) != null;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns null for text that breaks the syntax.
        /// </summary>
        private static byte[] parse(string text)
        {
            MemoryStream ms = new MemoryStream();
            int i = 0;
            while (i < text.Length)
            {
                char c = text[i];
                if (c < 0x20 || c > 0x7E)
                {
                    return null;
                }
                if (c != '\\')
                {
                    ms.WriteByte((byte)c);
                    i++;
                    continue;
                }
                if (i + 1 >= text.Length)
                {
                    return null;
                }
                switch (text[i + 1])
                {
                    case 'r':
                        ms.WriteByte(0x0D);
                        i += 2;
                        break;
                    case 'n':
                        ms.WriteByte(0x0A);
                        i += 2;
                        break;
                    case '\\':
                        ms.WriteByte((byte)'\\');
                        i += 2;
                        break;
                    case 'x':
                        if (i + 3 >= text.Length || !Uri.IsHexDigit(text[i + 2]) || !Uri.IsHexDigit(text[i + 3]))
                        {
                            return null;
                        }
                        ms.WriteByte((byte)((Uri.FromHex(text[i + 2]) * 16) + Uri.FromHex(text[i + 3])));
                        i += 4;
                        break;
                    default:
                        return null;
                }
            }
            return ms.ToArray();
        }

        #endregion
    }
}
