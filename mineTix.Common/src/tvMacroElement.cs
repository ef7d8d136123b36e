using System;
using System.IO;

namespace mineTix.Common
{
    /// <summary>
    /// Container for DeviceCommands that can appear within a Macro.
    /// </summary>
    public class tvMacroElement : IMacroElement
    {
        /// <summary>
        /// Byte offsets into the device stream header used by PortIndex, CommandIndex and
        /// CommandOptionIndex.
        /// </summary>
        private const byte VERSION = 0x01;
        private const int PORT_HEADER_INDEX = 1;
        private const int COMMAND_HEADER_INDEX = 3;
        private const int COMMANDOPTION_HEADER_INDEX = 4;

        private tvMacroElementType _elementType;
        private String _portName;
        private String _commandName;
        private String _commandOptionName;
        private byte[] _macroData;

        public tvMacroElement()
        {
        }

        /// <summary>
        /// Create a tvMacroElement from a DeviceCommand.
        /// </summary>
        /// <param name="command"></param>
        public tvMacroElement(tvDeviceCommand command)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            _elementType = tvMacroElementType.ScriptCommand;

            _portName = command.PortName;
            _commandName = command.Name;

            // Device stream is the header followed by the value bytes, or by a zeroed placeholder
            // sized from the header's third byte when there is no value.
            bw.Write(command.Header);

            if (command.ValueStream != null)
            {
                bw.Write(command.ValueStream);
            }
            else
            {
                // Must be a command that has no value extension
                if (command.Header[2] == 'B')
                {
                    // Get On/Off
                    command.ValueStream = new byte[1];
                    bw.Write(command.ValueStream);
                }
                else if (command.Header[2] == 'I' || command.Header[2] == 'E')
                {
                    // Get an Int16
                    command.ValueStream = new byte[2];
                    bw.Write(command.ValueStream);
                }
            }

            _commandOptionName = command.ValueString;
            _macroData = ms.ToArray();
            bw.Close();
            ms.Close();
        }

        /// <summary>
        /// Create a tvMacroElement from a DeviceCommandOption.
        /// </summary>
        /// <param name="commandOption"></param>
        public tvMacroElement(tvDeviceCommandOption commandOption)
        {
            _elementType = tvMacroElementType.ScriptCommandOption;

            _portName = commandOption.PortName;
            _commandName = commandOption.CommandName;

            _commandOptionName = commandOption.Name;
            // The option header is copied so later changes to the option do not alter this
            // element's data.
            _macroData = new byte[commandOption.Header.Length];
            Array.Copy(commandOption.Header, _macroData, commandOption.Header.Length);
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="element"></param>
        public tvMacroElement(tvMacroElement element)
        {
            _elementType = element.ElementType;
            _portName = element.PortName;
            _commandName = element.CommandName;
            _commandOptionName = element.CommandOptionName;
            byte[] data = element.ToBytes();
            // With no option name and more than 6 bytes, bytes 6 and 5 are swapped before the
            // little-endian conversion, so the two bytes are read as a big-endian value: bytes
            // 5=0x01 and 6=0x2C give 300.
            if (_commandOptionName == "" && data.Length > 6)
            {
                int index = BitConverter.ToInt16(new Byte[] { data[6], data[5] }, 0);
                _commandOptionName = index.ToString();
            }
            _macroData = new byte[data.Length];
            Array.Copy(data, _macroData, data.Length);
        }

        /// <summary>
        /// A copy constructor given the bytes in an array.
        /// </summary>
        /// <param name="portName"></param>
        /// <param name="commandName"></param>
        /// <param name="commandOption"></param>
        /// <param name="scriptData"></param>
        public tvMacroElement(string portName, string commandName, string commandOptionName, byte[] scriptData)
        {
            _elementType = tvMacroElementType.ScriptCommandOption;
            _portName = portName;
            _commandName = commandName;
            _commandOptionName = commandOptionName;
            // The array is stored without copying, so the caller and this element share it.
            _macroData = scriptData;
        }

        /// <summary>
        /// Get or Set the type of Element this IMacroElement container.
        /// </summary>
        public tvMacroElementType ElementType
        {
            get { return _elementType; }
            set { _elementType = value; }
        }

        /// <summary>
        /// Get or Set the name of the port this element was created for.
        /// </summary>
        public String PortName
        {
            get { return _portName; }
            set { _portName = value; }
        }

        /// <summary>
        /// Get or Set the index of the port this element was created for.
        /// </summary>
        public Int32 PortIndex
        {
            // These index properties need MacroData to reach at least the given offset, or they
            // throw.
            get { return (int)_macroData[PORT_HEADER_INDEX]; }
        }

        /// <summary>
        /// Get or Set the name of the command.
        /// </summary>
        public String CommandName
        {
            get { return _commandName; }
            set { _commandName = value; }
        }

        /// <summary>
        /// Get or Set the index of the Command.
        /// </summary>
        public Int32 CommandIndex
        {
            get { return (int)this.MacroData[COMMAND_HEADER_INDEX]; }
        }

        /// <summary>
        /// Get or Set the index of the CommandOption.
        /// </summary>
        public Int32 CommandOptionIndex
        {
            get { return (int)this.MacroData[COMMANDOPTION_HEADER_INDEX]; }
        }

        /// <summary>
        /// Get or Set the name of the CommandOption.
        /// </summary>
        public String CommandOptionName
        {
            get { return _commandOptionName; }
            set { _commandOptionName = value; }
        }

        /// <summary>
        /// Get or Set the macro data for this software-sequence Element.
        /// </summary>
        public byte[] MacroData
        {
            get { return _macroData; }
            set { _macroData = value; }
        }

        /// <summary>
        /// String for display on form and on reports.
        /// </summary>
        public String MacroDisplay
        {
            get { return _portName + " / " + _commandName + " / " + _commandOptionName; }
        }

        /// <summary>
        /// Converts the instance of the class to Bytes.
        /// </summary>
        /// <returns></returns>
        public byte[] ToBytes()
        {
            return _macroData;
        }

        /// <summary>
        /// Converts the instance of the class to Bytes.
        /// This method is to just meet the interface requirements of tvMacroElement.
        /// </summary>
        /// <param name="offset"></param>
        /// <returns></returns>
        public byte[] ToBytes(int offset)
        {
            return this.ToBytes();
        }

        /// <summary>
        /// Converts the instance of the class to Bytes.
        /// </summary>
        /// <returns></returns>
        public byte[] ToBytes_a()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            bw.Write((Int16)tvClassTypeShort.tvMacroElement);
            bw.Write(VERSION);

            bw.Write((byte)_elementType);

            // PortName is written without a null check, so it must be set; command and option
            // names are replaced with empty strings when null.
            bw.Write(_portName);
            if (_commandName == null) _commandName = String.Empty;
            bw.Write(_commandName);

            // The option name is written only for ScriptCommandOption elements, and the reader
            // depends on the same rule to stay aligned.
            if (_elementType == tvMacroElementType.ScriptCommandOption)
            {
                if (_commandOptionName == null) _commandOptionName = String.Empty;
                bw.Write(_commandOptionName);
            }

            // The data length is stored in one byte, so MacroData over 255 bytes does not read
            // back correctly.
            bw.Write((Byte)_macroData.Length);
            bw.Write(_macroData);

            byte[] data = ms.ToArray();
            bw.Close();
            ms.Close();
            return data;
        }

        /// <summary>
        /// Gets a tvMacroElement from the input file.
        /// </summary>
        /// <param name="br"></param>
        /// <returns></returns>
        public static tvMacroElement MacroElementGet(ref BinaryReader br)
        {
            tvMacroElement element = new tvMacroElement();

            // An unknown version returns an empty element and consumes nothing past the version
            // byte.
            Byte fileVersion = br.ReadByte();
            switch (fileVersion)
            {
                case VERSION:
                    {
                        element = tvMacroElement.MacroElementGetFromBinaryReaderV1(ref br);
                        break;
                    }
            }

            return element;
        }

        /// <summary>
        /// Gets a tvMacroElement from the input file.
        /// </summary>
        /// <param name="br"></param>
        /// <returns></returns>
        private static tvMacroElement MacroElementGetFromBinaryReaderV1(ref BinaryReader br)
        {
            tvMacroElement element = new tvMacroElement();

            element.ElementType = (tvMacroElementType)br.ReadByte();
            element.PortName = br.ReadString();
            element.CommandName = br.ReadString();

            if (element.ElementType == tvMacroElementType.ScriptCommandOption)
            {
                element.CommandOptionName = br.ReadString();
            }
            else
            {
                element.CommandOptionName = String.Empty;
            }

            int len = (int)br.ReadByte();
            element.MacroData = br.ReadBytes(len);
            // For streams starting with 'F' the option name read from the file is overwritten with
            // byte 5 as a decimal string; an empty MacroData throws here.
            if (element.MacroData[0] == 'F')
            {
                // Need to get the option name
                element.CommandOptionName = element.MacroData[5].ToString();
            }

            return element;
        }
    }
}
