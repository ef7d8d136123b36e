/*
 * Represents one error as a number and a message and converts it to and from binary. ToBytes
 * writes an Int16 payload-type header, a version byte, the number as an Int32 and the message as a
 * length-prefixed string. ErrorGet is called after the header has been read and reads the rest.
 */
using System;
using System.IO;

namespace mineTix.Common
{
    public class tvError
    {
        #region private variables
        private const byte VERSION = 1;

        private int _errorNumber;
        private string _errorMessage;
        #endregion


        /// <summary>
        /// Leaves the number at 0, while the message-only constructor uses 1.
        /// </summary>
        public tvError()
        {
            this._errorMessage = String.Empty;
        }

        public tvError(string errorMessage)
        {
            this._errorNumber = 1;
            this._errorMessage = errorMessage;
        }
        public tvError(string errorMessage, int errorNumber)
        {
            this._errorNumber = errorNumber;
            this._errorMessage = errorMessage;
        }

        #region properties
        public int errorNumber { get { return _errorNumber; } set { _errorNumber = value; } }
        public string errorMessage { get { return _errorMessage; } set { _errorMessage = value; } }
        #endregion

        #region service functions
        public byte[] ToBytes()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            bw.Write((Int16)baseConfigPayloadTypes.TVERROR);
            bw.Write((byte)VERSION);
            bw.Write(_errorNumber);
            bw.Write(_errorMessage);

            byte[] bytes = ms.ToArray();

            bw.Close();
            ms.Close();

            return bytes;
        }

        /// <summary>
        /// Returns null for any version byte other than 1, leaving the reader just past that byte.
        /// </summary>
        public static tvError ErrorGet(ref BinaryReader br)
        {
            byte version = br.ReadByte();
            tvError rv = null;
            if (version == 1)
            {
                rv = ErrorGetFromBinaryReaderVersion1(ref br);
            }
            return rv;
        }

        private static tvError ErrorGetFromBinaryReaderVersion1(ref BinaryReader br)
        {
            // Initializer members run in written order, so the number is read before the message,
            // matching ToBytes.
            return new tvError()
            {
                _errorNumber = br.ReadInt32(),
                _errorMessage = br.ReadString(),
            };
        }

        private static tvError ErrorGetFromBinaryReaderVersion2(ref BinaryReader br)
        {
            return new tvError()
            {
                _errorNumber = br.ReadInt32(),
                _errorMessage = br.ReadString(),
            };
        }
        #endregion
    }
}
