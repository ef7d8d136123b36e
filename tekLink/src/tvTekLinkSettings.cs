/*
 * Holds the last-opened file path and converts it to and from a versioned binary layout: a 16-bit
 * marker, a version byte, then the path as a length-prefixed string.
 */
using System;
using System.Linq;
using System.IO;

namespace tekLink
{
    public class tvTekLinkSettings
    {
        const byte VERSION = 1;

        private string _lastFileOpened;

        public tvTekLinkSettings()
        {
            _lastFileOpened = string.Empty;
        }
        
        public string LastFileOpened
        {
            get { return _lastFileOpened; }
            set { _lastFileOpened = value; }
        }
        /// <summary>
        /// The order of marker, version and path here must match what Open and SettingsGet read
        /// back. BinaryWriter prefixes the string with its UTF-8 byte length as a 7-bit encoded
        /// integer.
        /// </summary>
        public byte[] ToBytes()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            bw.Write((System.Int16)0x71C0);
            bw.Write((System.Byte)VERSION);
            bw.Write(this._lastFileOpened);
            byte[] buffer = ms.ToArray();

            bw.Close();
            ms.Close();
            return buffer;
        }

        /// <summary>
        /// Expects the reader to be positioned just after the marker. It reads the version byte and
        /// dispatches on it, returning null for unknown versions.
        /// </summary>
        public static tvTekLinkSettings SettingsGet(ref BinaryReader br)
        {
            tvTekLinkSettings rValue = null;
            switch (br.ReadByte())
            {
                case 0x01:
                    rValue = SettingsGetFromBinaryReaderV1(ref br);
                    break;
                default:
                    break;
            }
            return rValue;
        }

        /// <summary>
        /// The version 1 layout holds only the path string.
        /// </summary>
        public static tvTekLinkSettings SettingsGetFromBinaryReaderV1(ref BinaryReader br)
        {
            tvTekLinkSettings rValue = new tvTekLinkSettings
            {
                LastFileOpened = br.ReadString()
            };
            return rValue;
        }
    }
}
