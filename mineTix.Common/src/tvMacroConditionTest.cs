using System;
using System.IO;
using Microsoft.Win32;

namespace mineTix.Common
{
    /// <summary>
    /// Class representing one test of a condition class.
    /// </summary>
    public class tvMacroConditionTest
    {
        private const byte VERSION = 0x01;

        private string _deviceName;
        private string _commandName;
        private string _optionName;
        private tvDeviceCommand _command;
        private tvMacroConditionType _condition;

        public tvMacroConditionTest()
        {
        }

        public tvMacroConditionTest(tvMacroConditionTest condition)
        {
            _deviceName = condition.DeviceName;
            _commandName = condition.CommandName;
            _optionName = condition.OptionName;
            // Command must be non-null in the source, since it is copied rather than shared.
            _command = new tvDeviceCommand(condition.Command);
            _condition = condition.ConditionType;
        }

        /// <summary>
        /// The name of the device or script library.
        /// </summary>
        public string DeviceName
        {
            get { return _deviceName; }
            set { _deviceName = value; }
        }

        /// <summary>
        /// The name of the command or script name.
        /// </summary>
        public string CommandName
        {
            get { return _commandName; }
            set { _commandName = value; }
        }

        /// <summary>
        /// The name of the option.
        /// </summary>
        public string OptionName
        {
            get { return _optionName; }
            set { _optionName = value; }
        }

        /// <summary>
        /// The command to send to the device to run the test.
        /// </summary>
        public tvDeviceCommand Command
        {
            get { return _command; }
            set { _command = value; }
        }

        /// <summary>
        /// Type of condition between return and option value (=, !=, <, <=, >, >=).
        /// </summary>
        public tvMacroConditionType ConditionType
        {
            get { return _condition; }
            set { _condition = value; }
        }

        /// <summary>
        /// String to use when displaying Test in forms and reports.
        /// </summary>
        public string TestConditionDisplay
        {
            get
            {
                return _deviceName + " / " + _commandName + " " + ConditionTypeDisplay + " " + _optionName;
            }
        }

        /// <summary>
        /// Converts the instance of the class to Bytes.
        /// </summary>
        /// <returns></returns>
        public byte[] ToBytes()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            // Device stream form: command header, a one-byte value length, the value bytes, then
            // the condition byte; a value longer than 255 bytes has its length truncated by the
            // byte cast.
            bw.Write(_command.Header);
            bw.Write((Byte)_command.Value.Length);
            bw.Write(_command.Value);
            bw.Write((Byte)_condition);

            byte[] data = ms.ToArray();
            bw.Close();
            ms.Close();
            return data;
        }

        /// <summary>
        /// Converts the instance of the class to Bytes.
        /// </summary>
        /// <returns></returns>
        public byte[] ToBytes_a()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            // File form: class tag, version, three length-prefixed strings, the nested device
            // command in its own file form, then the condition byte. The reader expects this exact
            // order.
            bw.Write((Int16)tvClassTypeShort.tvMacroConditionTest);
            bw.Write(VERSION);

            // BinaryWriter throws on a null string, so all three names must be set before saving.
            bw.Write(_deviceName);
            bw.Write(_commandName);
            bw.Write(_optionName);

            bw.Write(_command.ToBytes_a());
            bw.Write((Byte)_condition);

            byte[] data = ms.ToArray();
            bw.Close();
            ms.Close();
            return data;
        }

        /// <summary>
        /// Gets a tvMacroConditionTest from the input file.
        /// </summary>
        /// <param name="br"></param>
        /// <returns></returns>
        public static tvMacroConditionTest MacroConditionTestGet(ref BinaryReader br)
        {
            tvMacroConditionTest test = new tvMacroConditionTest();

            // An unknown version matches no case and returns an empty test with a null Command,
            // leaving the reader at an unknown position.
            Byte fileVersion = br.ReadByte();
            switch (fileVersion)
            {
                case VERSION:
                    {
                        test = tvMacroConditionTest.MacroConditionTestGetFromBinaryReaderV1(ref br);
                        break;
                    }
            }
            return test;
        }

        /// <summary>
        /// Gets a tvMacroConditionTest from the input file.
        /// </summary>
        /// <param name="br"></param>
        /// <returns></returns>
        private static tvMacroConditionTest MacroConditionTestGetFromBinaryReaderV1(ref BinaryReader br)
        {
            tvMacroConditionTest test = new tvMacroConditionTest();

            test.DeviceName = br.ReadString();
            test.CommandName = br.ReadString();
            test.OptionName = br.ReadString();

            // Need to read a DeviceCommand.
            br.ReadInt16();   // Advance past type
            test.Command = tvDeviceCommand.DeviceCommandGet(ref br);
            test.ConditionType = (tvMacroConditionType)br.ReadByte();
            return test;
        }

        /// <summary>
        /// String to use when displaying Condition Type in forms and reports.
        /// </summary>
        private String ConditionTypeDisplay
        {
            get
            {
                // A condition type outside the six listed values displays as an empty operator.
                String result = String.Empty;
                switch (_condition)
                {
                    case tvMacroConditionType.Equals:
                        result = "=";
                        break;
                    case tvMacroConditionType.GreaterThan:
                        result = ">";
                        break;
                    case tvMacroConditionType.GreaterThanOrEqual:
                        result = ">=";
                        break;
                    case tvMacroConditionType.LessThan:
                        result = "<";
                        break;
                    case tvMacroConditionType.LessThanOrEqual:
                        result = "<=";
                        break;
                    case tvMacroConditionType.NotEquals:
                        result = "!=";
                        break;
                }
                return result;
            }
        }
    }
}
