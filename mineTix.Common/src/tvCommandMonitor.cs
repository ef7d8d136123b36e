/*
 * Holds a five-byte header, an option index and a text label, and writes them as a versioned
 * binary block. ToBytes writes a block id, a version byte, the header, the option index and the
 * length-prefixed label. CommandMonitorGet reads that layout back from a reader positioned at the
 * block id. It consumes the id without checking it and only understands version 0x01.
 */
namespace mineTix.Common
{
    using System;
    using System.IO;

    public class tvCommandMonitor
    {
        /// <summary>
        /// Version byte that ToBytes writes and the only one CommandMonitorGet accepts.
        /// </summary>
        private const byte VERSION = 0x01;

        private byte _optionIndex;

        private string _commandOption;

        /// <summary>
        /// Starts as five bytes, but the Header setter can replace it with an array of any length;
        /// ToBytes writes whatever it holds, while the reader always takes back exactly five.
        /// </summary>
        private byte[] _header = new byte[5];

        public tvCommandMonitor()
        {
        }

        public tvCommandMonitor(byte[] header, byte option, string commandLabel)
        {
            // Copies exactly five bytes, so a shorter source array throws and any extra bytes are
            // dropped.
            Array.Copy(header, _header, _header.Length);
            _optionIndex = option;
            _commandOption = commandLabel;
        }

        public tvCommandMonitor(tvCommandMonitor command)
        {
            Array.Copy(command.Header, _header, _header.Length);
            _optionIndex = command.OptionIndex;
            _commandOption = command.CommandOption;
        }

        #region Accessor Methods

        public byte[] Header
        {
            get { return _header; }
            set { _header = value; }
        }

        public byte OptionIndex
        {
            get { return _optionIndex; }
            set { _optionIndex = value; }
        }

        public string CommandOption
        {
            get { return _commandOption; }
            set { _commandOption = value; }
        }
        #endregion


        #region Public Methods

        public byte[] ToBytes()
        {
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);

            // Written as a little-endian Int16 ahead of the version; CommandMonitorGet skips it
            // without comparing.
            var dblockID = (short) 0x2000;
            writer.Write(dblockID);
            writer.Write(VERSION);
            writer.Write(_header);
            writer.Write(_optionIndex);
            // BinaryWriter writes the string with a 7-bit encoded length prefix, which ReadString
            // expects; a null CommandOption makes this write throw.
            writer.Write(_commandOption);

            var bytes = stream.ToArray();

            writer.Close();
            stream.Close();

            return bytes;
        }

        public static tvCommandMonitor CommandMonitorGet(ref BinaryReader br)
        {
            tvCommandMonitor command = null;

            br.ReadInt16();
            var version = br.ReadByte();
            // Any other version returns null, leaving the reader just past the version byte.
            if (version == 0x01)
                command = CommandMonitorGetFromBinaryReaderV1(ref br);

            return command;
        }


        #endregion


        #region Private Methods

        private static tvCommandMonitor CommandMonitorGetFromBinaryReaderV1(ref BinaryReader br)
        {
            // Fields are read in the same order ToBytes wrote them after the version byte.
            var description = new tvCommandMonitor
            {
                Header = br.ReadBytes(5),
                OptionIndex = br.ReadByte(),
                CommandOption = br.ReadString()
            };

            return description;
        }

        #endregion
    }
}
