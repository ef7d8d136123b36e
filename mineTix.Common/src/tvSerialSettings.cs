/*
 * Stores serial line settings and moves them between three forms: a versioned binary record, a
 * packed settings byte decoded by SetProtocol, and six-byte control commands built from the baud
 * rate or from a combined protocol byte. ToBytes writes an Int16 marker, a version byte and five
 * Int32 enum values. SerialSettingsGet starts at the version byte, so the caller must read the
 * marker first.
 */
using System;
using System.IO;
using mineTix.Common.SerialCommunication;

namespace mineTix.Common
{
    public class tvSerialSettings
    {
        /// <summary>
        /// Written by ToBytes and compared on read; a record carrying any other version makes
        /// SerialSettingsGet return null.
        /// </summary>
        private const byte VERSION = 1;

        // Private members.
        private tvSerialProtocol _protocol;
        private tvSerialSpeed _baudRate = tvSerialSpeed.Baud009600;
        private tvSerialDataBits _dataBits = tvSerialDataBits.DataBits8;
        /// <summary>
        /// Protocol and parity have no initializer, so a new instance starts at the value 0 of
        /// their enum types.
        /// </summary>
        private tvSerialParity _parity;
        private tvSerialStopBits _stopBits = tvSerialStopBits.StopBits1;
        public tvSerialSettings()
        {	// Nothing right now.

        }  // tvSerialSettings()

        // Public Methods
        // Properties
        public tvSerialProtocol SerialProtocol
        { get { return _protocol; } set { _protocol = value; } }
        public tvSerialSpeed BaudRate
        { get { return _baudRate; } set { _baudRate = value; } }
        public tvSerialDataBits DataBits
        { get { return _dataBits; } set { _dataBits = value; } }
        public tvSerialParity Parity
        { get { return _parity; } set { _parity = value; } }
        public tvSerialStopBits StopBits
        { get { return _stopBits; } set { _stopBits = value; } }

        // Conversion Methods
        public byte[] ToBytes()
        {
            MemoryStream stream1 = new MemoryStream();
            BinaryWriter writer1 = new System.IO.BinaryWriter(stream1);
            writer1.Write((Int16)(0x6c40));
            writer1.Write((byte)VERSION);
            // This order must match the read order in SerialSettingsGetFromBinaryReaderV1:
            // protocol, baud rate, data bits, parity, stop bits.
            writer1.Write((Int32)_protocol);
            writer1.Write((Int32)_baudRate);
            writer1.Write((Int32)_dataBits);
            writer1.Write((Int32)_parity);
            writer1.Write((Int32)_stopBits);
            byte[] returnBytes = stream1.ToArray();
            writer1.Close();
            stream1.Close();
            return returnBytes;
        } // ToBytes()

        public static tvSerialSettings SerialSettingsGet(ref BinaryReader br)
        {
            tvSerialSettings returnPasscodeSettings = null;

            byte tempVersion = br.ReadByte();
            if (tempVersion == VERSION)
            {
                returnPasscodeSettings = SerialSettingsGetFromBinaryReaderV1(ref br);
            } // if(tempVersion...

            return returnPasscodeSettings;
        }

        private static tvSerialSettings SerialSettingsGetFromBinaryReaderV1(ref BinaryReader br)
        {
            tvSerialSettings newPasscodeSetting = new tvSerialSettings();

            newPasscodeSetting.SerialProtocol = (tvSerialProtocol)(br.ReadInt32());
            newPasscodeSetting.BaudRate = (tvSerialSpeed)(br.ReadInt32());
            newPasscodeSetting.DataBits = (tvSerialDataBits)(br.ReadInt32());
            newPasscodeSetting.Parity = (tvSerialParity)(br.ReadInt32());
            newPasscodeSetting.StopBits = (tvSerialStopBits)(br.ReadInt32());

            return newPasscodeSetting;
        }

        public void SetProtocol(int settings)
        {
            // Each mask covers two bits of the settings byte. Example: 0x4C gives 0 for protocol
            // (RS232C), 0x0C for data bits (8), 0x00 for parity (None) and 0x40 for stop bits
            // (one).
            int protocolMask = 0x03, dataMask = 0x0C, parityMask = 0x30, stopBit = 0xC0;

            // A value of 2 in bits 0 to 1 matches no case and leaves the current protocol
            // unchanged.
            switch (protocolMask & settings)
            {
                case 0: _protocol = tvSerialProtocol.RS232C; break;
                case 1: _protocol = tvSerialProtocol.RS422_485; break;
                case 3: _protocol = tvSerialProtocol.RS485_2Wire; break;
            }

            // Only 0x08 (7 bits) and 0x0C (8 bits) are decoded; 0x00 and 0x04 keep the current
            // value.
            switch (dataMask & settings)
            {
                case (0x08): _dataBits = tvSerialDataBits.DataBits7; break;
                case (0x0C): _dataBits = tvSerialDataBits.DataBits8; break;
            }

            // The value 0x20 in bits 4 to 5 matches no case, so parity is kept.
            switch (parityMask & settings)
            {
                case (0x00): _parity = tvSerialParity.None; break;
                case (0x10): _parity = tvSerialParity.Odd; break;
                case (0x30): _parity = tvSerialParity.Even; break;
            }

            // A value of 0x00 or 0x80 in bits 6 to 7 leaves the stop bits as they were.
            switch (stopBit & settings)
            {
                case 0x40: _stopBits = tvSerialStopBits.StopBits1; break;
                case 0xC0: _stopBits = tvSerialStopBits.StopBits2; break;
            }
        }

        public byte BaudRateToDefinition()
        {
            // Keeps only the low eight bits of the baud enum's numeric value.
            return (byte)(_baudRate);
        }

        public byte[] BaudRateToControl()
        {
          // The six bytes are the letter R, 0, the letter C, 0, 0, and then the baud byte.
          byte[] defCode =  { (byte)'R', (byte)0x00, (byte)'C', (byte)0x00, (byte)0x00, (byte)(BaudRateToDefinition()) };
          return defCode;
        }

        public byte ProtocolToDefinition()
        {
            // Adds the numeric values of protocol, data bits, parity and stop bits, leaving out
            // the baud rate, and truncates the sum to one byte.
            byte protocoldef = (byte)(0x00 + (byte)_protocol + (byte)_dataBits + (byte)_parity + (byte)_stopBits);

            return (byte)protocoldef;
        }

        public byte[] ProtocolToControl()
        {
            // Has the same shape as BaudRateToControl, but it starts with D and has 1 in the fifth
            // byte before the protocol byte.
            byte[] defCode = { (byte)'D', (byte)0x00, (byte)'C', (byte)0x00, (byte)0x01, (byte)(ProtocolToDefinition()) };
            return defCode;
        }
    }
}
