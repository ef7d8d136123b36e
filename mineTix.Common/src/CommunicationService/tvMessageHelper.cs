/*
 * Translates between monitor objects and the byte records a monitor exchanges over UDP. The
 * builders turn single commands, host settings or a whole template into records through
 * tvServerCommandHelper, and getMessageClient wraps each record in a tvUDPMessageClient, choosing
 * the operation from the first byte. getHostRecords yields a fixed-order list that serves both as
 * a full stream and as a record-by-record comparison between two monitors. The parsers walk a
 * reply from offset 2, guarded by isRecord, and dispatch on header bytes to fill a
 * tvMonitorActive, growing its macro, schedule and list collections as indexes arrive.
 * SetCommandsStatus only fills commands the monitor already holds, such as those SetPorts builds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using mineTix.Common.Helpers;

namespace mineTix.Common.CommunicationService
{
    /// <summary>
    /// Builds the messages sent to a monitor and reads its replies, through the record form of
    /// tvServerCommandHelper: a 5-byte header, a length byte at offset 5 and the data from offset 6.
    /// A reply read by the parsers starts with a length word, then its records follow one another.
    /// Used through the single Instance.
    /// </summary>
    public class tvMessageHelper
    {
        #region Server Info Layout

        /// <summary>
        /// The getServerInfo reply has the shape of the getLocationAll, getDeviceAll and
        /// getControlAll replies: a big-endian length word counting the whole reply, then records.
        /// Its records have the header 'I', 0, 0, field, 1:
        /// field 0 serial number (text), 1 model number (1 byte), 2 hardware version (1 byte),
        /// 3 software version (text, such as "4.05"), 4 protocol version (1 byte),
        /// 5 MAC address (text). Text is a length byte and ASCII characters; one 0x00 byte is empty.
        /// </summary>
        private const int FIRST_RECORD = 2;
        /// <summary>
        /// Compared with the first header byte; records with any other first byte are passed over
        /// by the info parsers.
        /// </summary>
        private const byte INFO_RECORD = (byte)'I';
        /// <summary>
        /// The field constants are compared with header byte 3, so each identifies one info record
        /// within an 'I' reply.
        /// </summary>
        private const byte INFO_SERIAL_NUMBER = 0;
        private const byte INFO_MODEL_NUMBER = 1;
        private const byte INFO_HARDWARE_VERSION = 2;
        private const byte INFO_SOFTWARE_VERSION = 3;
        private const byte INFO_PROTOCOL_VERSION = 4;
        private const byte INFO_MAC_ADDRESS = 5;

        #endregion

        #region Singleton
        /// <summary>
        /// Created on the first read of Instance and returned by every later read; the private
        /// constructor leaves Instance as the only way to get one.
        /// </summary>
        private static tvMessageHelper _instance;
        private tvMessageHelper() { }

        public static tvMessageHelper Instance {
            get
            {
                // The null test is what makes creation lazy: no object exists until a caller first
                // asks for one.
                if (_instance == null)
                {
                    _instance = new tvMessageHelper();
                }
                return _instance;
            }
        }

        #endregion

        #region Message Builders

        /// <summary>
        /// The special command carries no value; the record is built by tvServerCommandHelper and
        /// sent as a control or a location update according to its first byte.
        /// </summary>
        public tvUDPMessageClient GetMessageClientSpecial(string commandName)
        {
            return getMessageClient(new tvServerCommandHelper().GetMonitorCommandSpecial(commandName));
        }

        /// <summary>
        /// Same as the one-argument form, with a text value passed through to the record builder.
        /// </summary>
        public tvUDPMessageClient GetMessageClientSpecial(string commandName, string commandValue)
        {
            return getMessageClient(new tvServerCommandHelper().GetMonitorCommandSpecial(commandName, commandValue));
        }

        /// <summary>
        /// Same again, with a DateTime value for commands that set a date or time on the monitor.
        /// </summary>
        public tvUDPMessageClient GetMessageClientSpecial(string commandName, DateTime commandValue)
        {
            return getMessageClient(new tvServerCommandHelper().GetMonitorCommandSpecial(commandName, commandValue));
        }

        public tvUDPMessageClient GetMessageErrorsClear()
        {
            // Clearing errors is just the special command of that name with no value.
            return GetMessageClientSpecial("Clear Errors");
        }

        /// <summary>
        /// The named host setting with a two-byte value.
        /// </summary>
        public tvUDPMessageClient GetMessageClient(string commandName, int commandValue)
        {
            // The last argument, false, is passed through to MonitorCommandGet as given; the
            // record is then routed by its first byte like every other.
            return getMessageClient(new tvServerCommandHelper().MonitorCommandGet(commandName, commandValue, false));
        }

        /// <summary>
        /// The command's header, value length and value.
        /// </summary>
        public tvUDPMessageClient GetMessageClient(ref tvDeviceCommand command)
        {
            // The command serialises itself; the resulting record decides through getMessageClient
            // whether this is a control or a location update.
            return getMessageClient(command.ToBytes());
        }

        public tvUDPMessageClient GetMessageClientMailSend(int index)
        {
            // Without a flag, the normal message list is used rather than the security one.
            return GetMessageClientMailSend(false, index);
        }

        /// <summary>
        /// The same record as the mail options of the host port: message slot index with value 1.
        /// </summary>
        public tvUDPMessageClient GetMessageClientMailSend(bool isSecurity, int index)
        {
            // The flag picks one of two host settings; index is the message slot within that list.
            string commandName = isSecurity ? "Message Security" : "Message Normal";
            // A value of 1 is always sent with the slot, matching what the host port's mail
            // options write.
            return getMessageClient(new tvServerCommandHelper().MonitorCommandGet(commandName, index, 1));
        }

        /// <summary>
        /// The same record as the "Run Macro" options of the host port.
        /// </summary>
        public tvUDPMessageClient GetMessageClientMacroExecute(int index)
        {
            // Executing a macro uses the "Macro Data" record for that slot with value 1, not the
            // macro's stored steps.
            return getMessageClient(new tvServerCommandHelper().MonitorCommandGet("Macro Data", index, 1));
        }

        /// <summary>
        /// Every host setting of the template, one record after another, as sent with
        /// setServerFile.
        /// </summary>
        public byte[] GetHostStream(ref tvMonitorPhantom monitor)
        {
            // A phantom monitor is not a tvMonitorActive, so its stream has no "Enable Lockout"
            // record and is one record shorter than an active monitor's with the same lists.
            return joinRecords(getHostRecords(monitor));
        }

        public byte[] GetHostStream(ref tvMonitorActive monitor)
        {
            // The active form includes the lockout record; both forms concatenate the records with
            // no separators or length word.
            return joinRecords(getHostRecords(monitor));
        }

        /// <summary>
        /// One message for each host setting whose record differs between source and target, then
        /// SaveAndReset when there was any; isDSSave tells whether that save was added.
        /// </summary>
        public tvUDPMessageClientCollection GetMessageClientCollection(ref tvMonitorActive target, ref tvMonitorActive source, ref bool isDSSave)
        {
            // Starts empty; if nothing differs, the caller receives an empty collection and
            // isDSSave is false.
            tvUDPMessageClientCollection messages = new tvUDPMessageClientCollection();
            List<byte[]> targetRecords = getHostRecords(target);
            List<byte[]> sourceRecords = getHostRecords(source);

            // Comparison is by position, so it only means "same setting" while both lists have the
            // same shape; a HostInformation, HostLinks, message, macro or schedule list of
            // different length shifts every later record, and those later records then compare
            // against other settings and are sent.
            for (int i = 0; i < sourceRecords.Count; i++)
            {
                // Records beyond the end of the target's list are always sent; records the target
                // has beyond the source's list are never sent or cleared.
                if (i >= targetRecords.Count || !sourceRecords[i].SequenceEqual(targetRecords[i]))
                {
                    messages.Add(getMessageClient(sourceRecords[i]));
                }
            }

            // isDSSave is overwritten on every call, whatever the caller passed in.
            isDSSave = (messages.Count > 0);
            if (isDSSave)
            {
                // The save message goes last, after every changed setting, so the monitor saves
                // only once all updates have been queued.
                messages.Add(GetMessageClientSpecial("SaveAndReset"));
            }
            return messages;
        }

        #endregion

        #region Reply Parsers

        /// <summary>
        /// A fresh monitor, so any field the reply leaves out keeps the new object's default.
        /// </summary>
        public tvMonitorActive GetMonitorFromInfoMessage(byte[] message)
        {
            tvMonitorActive monitor = new tvMonitorActive();
            SetMonitorFromInfoMessage(ref monitor, message);
            return monitor;
        }

        /// <summary>
        /// Sets the fields of the getServerInfo reply (see Server Info Layout); other records are
        /// skipped.
        /// </summary>
        public void SetMonitorFromInfoMessage(ref tvMonitorActive monitor, byte[] message)
        {
            // One helper serves every record read in the loop; getString and ByteGet read the
            // value at the record's offset.
            tvServerCommandHelper helper = new tvServerCommandHelper();
            // Skips the two-byte length word; unlike GetSerialNumberFromMessage, this parser does
            // not check that word against the message length.
            int pos = FIRST_RECORD;
            // Stops at the first position where a whole record no longer fits, so trailing bytes
            // shorter than a record are ignored silently.
            while (isRecord(message, pos))
            {
                // Only the first header byte is checked; bytes 1, 2 and 4 of an 'I' header are not
                // compared with the 0, 0, 1 the layout describes.
                if (message[pos] == INFO_RECORD)
                {
                    // Byte 3 is the field number; field numbers other than 0 to 5 fall through the
                    // switch and the record is skipped.
                    switch (message[pos + 3])
                    {
                        case INFO_SERIAL_NUMBER:
                            monitor.SerialNumber = helper.getString(ref message, pos);
                            break;
                        case INFO_MODEL_NUMBER:
                            monitor.ModelNumber = helper.ByteGet(ref message, pos);
                            break;
                        case INFO_HARDWARE_VERSION:
                            monitor.HardwareVersion = helper.ByteGet(ref message, pos);
                            break;
                        case INFO_SOFTWARE_VERSION:
                            monitor.SoftwareVersion = helper.getString(ref message, pos);
                            break;
                        case INFO_PROTOCOL_VERSION:
                            monitor.ProtocolVersion = helper.ByteGet(ref message, pos);
                            break;
                        case INFO_MAC_ADDRESS:
                            monitor.MACAddress = helper.getString(ref message, pos);
                            break;
                    }
                }
                // Moves to the next record: 5 header bytes, the length byte, then that many data
                // bytes. A record at 2 with length 4 puts the next one at 12.
                pos += 6 + message[pos + 5];
            }
        }

        /// <summary>
        /// The serial number record of a getServerInfo reply, or "" for any reply without one.
        /// </summary>
        public string GetSerialNumberFromMessage(byte[] message)
        {
            // The length check runs before the word is read, so a message shorter than two bytes
            // cannot be read past its end; a word that disagrees with the real length makes the
            // whole reply count as "no serial number".
            if (message.Length < FIRST_RECORD || tvByteArrayHelper.GetIntegerFromWord(ref message) != message.Length)
            {
                return string.Empty;
            }
            // The loop is the same walk as SetMonitorFromInfoMessage but returns on the first
            // serial record instead of reading every field.
            int pos = FIRST_RECORD;
            while (isRecord(message, pos))
            {
                // Both the record type and the field number must match; other 'I' records and
                // other types are stepped over.
                if (message[pos] == INFO_RECORD && message[pos + 3] == INFO_SERIAL_NUMBER)
                {
                    return new tvServerCommandHelper().getString(ref message, pos);
                }
                // Same step as the other parsers: header, length byte and data.
                pos += 6 + message[pos + 5];
            }
            return string.Empty;
        }

        /// <summary>
        /// Reads the getLocationAll records into the monitor, each header mapped back to the
        /// setting the tvServerCommandHelper header table writes it for. Unknown records are
        /// skipped. False when a record runs past the end of the message.
        /// </summary>
        public bool GetMonitor(ref tvMonitorActive monitor, byte[] message)
        {
            // Each record's text is read only inside the case that uses it, so records of unknown
            // type are skipped without being read.
            tvServerCommandHelper helper = new tvServerCommandHelper();
            // The length word is not checked here; the return value instead reports whether the
            // records end exactly at the end of the message.
            int pos = FIRST_RECORD;
            while (isRecord(message, pos))
            {
                // Byte 3 is the list index for room links and the field index for 'R' 'F' records;
                // other cases ignore it.
                byte index = message[pos + 3];
                // The first header byte selects the record family; 'S' records are handed whole to
                // setServerField, which reads its own index.
                switch ((char)message[pos])
                {
                    case 'L':
                        monitor.Location = helper.getString(ref message, pos);
                        break;
                    case 'B':
                        monitor.Building = helper.getString(ref message, pos);
                        break;
                    case 'G':
                        monitor.Group = helper.getString(ref message, pos);
                        break;
                    case 'R':
                        // For 'R' records, byte 2 picks room name, room link or location field;
                        // any other byte 2 leaves the monitor unchanged.
                        if (message[pos + 2] == (byte)'N')
                        {
                            monitor.RoomName = helper.getString(ref message, pos);
                        }
                        else if (message[pos + 2] == (byte)'L')
                        {
                            // Links are stored at their header index, padding HostLinks with empty
                            // strings when the index is past its end.
                            setListItem(monitor.HostLinks, index, helper.getString(ref message, pos));
                        }
                        else if (message[pos + 2] == (byte)'F')
                        {
                            // Location fields, host information lines, schedule names and macro
                            // names all share the 'R' 'F' form and are told apart only by index.
                            setLocationField(ref monitor, index, helper.getString(ref message, pos));
                        }
                        break;
                    case 'S':
                        // The helper and message are passed on so setServerField can read text,
                        // bytes, booleans, schedules and macros from the same position.
                        setServerField(ref monitor, helper, ref message, pos);
                        break;
                }
                pos += 6 + message[pos + 5];
            }
            // True only when the last whole record ends on the last byte: a message of just the
            // two-byte word gives true, an empty message gives false (pos 2 against length 0), and
            // a trailing partial record gives false even though every whole record was applied.
            return (pos == message.Length);
        }

        /// <summary>
        /// Rebuilds the monitor's ports from the getDeviceAll records, the information records the
        /// drivers write: a command is 'D', port, type, command index, 0, name; an option is 'D',
        /// port, option type ('O' or a lower-case letter), command index, option index, name, and
        /// belongs to the command with that index on that port.
        /// </summary>
        public bool SetPorts(ref tvMonitorActive monitor, byte[] message)
        {
            tvServerCommandHelper helper = new tvServerCommandHelper();
            // Ports are rebuilt from nothing, so an earlier host port or earlier commands are
            // gone; an early false return leaves the ports partly rebuilt.
            monitor.Ports.Clear();
            int pos = FIRST_RECORD;
            while (isRecord(message, pos))
            {
                // The header is copied so that each command or option keeps its own five bytes,
                // independent of the message array.
                byte[] header = new byte[5];
                Array.Copy(message, pos, header, 0, 5);
                // The name is read for every record, command or option, before deciding which it
                // is.
                string name = helper.getString(ref message, pos);

                // Ports are found by the number in header byte 1; the first record for a number
                // creates the port, so ports appear in the order their first records arrive.
                int portIndex = monitor.Ports.IndexOfPort(header[1]);
                if (portIndex < 0)
                {
                    // A new port is named from its number, for example port 3 becomes "Port 3".
                    portIndex = monitor.Ports.Add(new tvPort("Port " + header[1], header[1]));
                }
                tvPort port = monitor.Ports[portIndex];

                // Option records are marked by 'O' or a lower-case letter in byte 2; every other
                // byte 2 makes a command.
                if (header[2] == (byte)'O' || char.IsLower((char)header[2]))
                {
                    tvDeviceCommand command = null;
                    // The loop has no break, so if several commands on the port share index byte
                    // 3, the option goes to the last of them.
                    foreach (tvDeviceCommand c in port.Commands)
                    {
                        if (c.Header[3] == header[3])
                        {
                            command = c;
                        }
                    }
                    // An option whose command has not yet appeared on that port ends parsing with
                    // false; options therefore have to follow their command in the reply.
                    if (command == null)
                    {
                        return false;
                    }
                    // The option keeps its full header and is told its command and port names so
                    // it can be found or shown without walking back up the tree.
                    tvDeviceCommandOption option = new tvDeviceCommandOption(name, header);
                    option.CommandName = command.Name;
                    option.PortName = port.PortName;
                    command.Options.Add(option);
                }
                else
                {
                    // A command is added even if the port already has one with the same index;
                    // nothing here removes duplicates.
                    tvDeviceCommand command = new tvDeviceCommand(name, header);
                    command.PortName = port.PortName;
                    port.Commands.Add(command);
                }
                pos += 6 + message[pos + 5];
            }
            // As in GetMonitor, true only when the records end exactly at the message end.
            return (pos == message.Length);
        }

        /// <summary>
        /// Gives each getControlAll record's value to the command with the same header.
        /// </summary>
        public void SetCommandsStatus(ref tvMonitorActive monitor, byte[] message)
        {
            int pos = FIRST_RECORD;
            while (isRecord(message, pos))
            {
                byte[] header = new byte[5];
                Array.Copy(message, pos, header, 0, 5);
                // Lookup is by the full five-byte header; a record whose header matches no command
                // is skipped, so its value is lost.
                tvDeviceCommand command = monitor.DeviceCommandGet(header);
                if (command != null)
                {
                    // The value is a new array of exactly the record's data length; a zero length
                    // gives an empty value rather than none.
                    byte[] value = new byte[message[pos + 5]];
                    Array.Copy(message, pos + 6, value, 0, value.Length);
                    command.Value = value;
                }
                // Records are never counted here, and a trailing partial record is ignored with no
                // result to report it.
                pos += 6 + message[pos + 5];
            }
        }

        /// <summary>
        /// Puts the host port first in the monitor's ports, replacing an older one (whose command
        /// values it keeps): the host commands for its model, the mail commands with its messages
        /// and "Run Macro" with its macro names.
        /// </summary>
        public void SetPortHost(ref tvMonitorActive monitor)
        {
            tvServerCommandHelper helper = new tvServerCommandHelper();
            // Port number 0 and the name "Host" are what later calls use to recognise this port at
            // the front of the list.
            tvPort host = new tvPort("Host", 0);
            // The host commands depend on the model number, so a monitor whose info reply has not
            // been read gets the commands for its default model.
            foreach (IDeviceCommand command in helper.HostCommands(monitor.ModelNumber))
            {
                host.Commands.Add(command);
            }
            // The mail commands carry the monitor's current message lists as their options.
            host.Commands.Add(helper.HostCommandMailSendNormal(monitor.MessagesNormal));
            host.Commands.Add(helper.HostCommandMailSendSecurity(monitor.MessagesSecurity));
            // Macro names are gathered in slot order, so option i of "Run Macro" refers to macro
            // slot i + 1.
            string[] macroNames = new string[monitor.Macros.Count];
            for (int i = 0; i < macroNames.Length; i++)
            {
                macroNames[i] = monitor.Macros[i].MacroName;
            }
            // MaxMacros is passed alongside the names; how it limits the options is decided by the
            // helper.
            host.Commands.Add(helper.HostCommandMacroRun(macroNames, monitor.MaxMacros));

            // An older host port is recognised only when it sits at index 0 with the name "Host";
            // one anywhere else is not replaced and a second one is inserted.
            if (monitor.Ports.Count > 0 && monitor.Ports[0].PortName == "Host")
            {
                // The values read for the older host port's commands stay.
                foreach (tvDeviceCommand command in host.Commands)
                {
                    foreach (tvDeviceCommand older in monitor.Ports[0].Commands)
                    {
                        // Values are matched by command name; a new command with no older namesake
                        // keeps the value the helper gave it.
                        if (older.Name == command.Name)
                            command.Value = older.Value;
                    }
                }
                // Replacing in place keeps every other port at its position.
                monitor.Ports[0] = host;
            }
            else
            {
                // Inserting at 0 moves every existing port up by one index.
                monitor.Ports.Insert(0, host);
            }
        }

        /// <summary>
        /// Hex pairs separated by spaces, such as "0A 01 FF".
        /// </summary>
        public string GetString(byte[] message)
        {
            // BitConverter gives "0A-01-FF" and the dashes become spaces; an empty array gives an
            // empty string.
            return BitConverter.ToString(message).Replace('-', ' ');
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// A record beginning with 'D' is a control update, anything else a location update.
        /// </summary>
        private tvUDPMessageClient getMessageClient(byte[] record)
        {
            // Only the first byte is inspected, so an empty record would throw here rather than be
            // sent.
            if (record[0] == 0x44)
            {
                return new tvUDPMessageClient(tvServerOperationalCommand.setControlOne, record);
            }
            return new tvUDPMessageClient(tvServerOperationalCommand.setLocationOne, record);
        }

        /// <summary>
        /// True when a whole record (header, length byte and data) starts at pos.
        /// </summary>
        private bool isRecord(byte[] message, int pos)
        {
            // The first test makes reading the length byte at pos + 5 valid; the second ensures
            // the data fits. At pos 2 in a 10-byte message with length byte 3, 2 + 6 + 3 = 11 is
            // past 10, so no record.
            return (pos + 6 <= message.Length) && (pos + 6 + message[pos + 5] <= message.Length);
        }

        private byte[] joinRecords(List<byte[]> records)
        {
            // Records are written back to back in list order; an empty list gives an empty array.
            MemoryStream ms = new MemoryStream();
            foreach (byte[] record in records)
            {
                ms.Write(record, 0, record.Length);
            }
            return ms.ToArray();
        }

        /// <summary>
        /// One record per host setting, always in the same order, so two monitors' lists can be
        /// compared item by item.
        /// </summary>
        private List<byte[]> getHostRecords(tvMonitorStandard m)
        {
            tvServerCommandHelper helper = new tvServerCommandHelper();
            // The list order below is the order used both for streams and for comparing two
            // monitors, so adding or moving a record changes both.
            List<byte[]> records = new List<byte[]>();

            // Plain text settings come first, each as one record built from the setting name and
            // value.
            records.Add(helper.MonitorCommandGet("Location", m.Location));
            records.Add(helper.MonitorCommandGet("Building", m.Building));
            records.Add(helper.MonitorCommandGet("Group", m.Group));
            records.Add(helper.MonitorCommandGet("Room Name", m.RoomName));
            records.Add(helper.MonitorCommandGet("Monitor Name", m.Name));
            records.Add(helper.MonitorCommandGet("Monitor File Name", m.DriverFileName));
            records.Add(helper.MonitorCommandGet("Monitor Asset Number", m.MonitorAssetNumber));
            records.Add(helper.MonitorCommandGet("Device Manufacturer", m.DeviceManufacturer));
            records.Add(helper.MonitorCommandGet("Device Model", m.DeviceModelNumber));
            records.Add(helper.MonitorCommandGet("Device Serial Number", m.DeviceSerialNumber));
            records.Add(helper.MonitorCommandGet("Device Asset Number", m.DeviceAssetNumber));
            records.Add(helper.MonitorCommandGet("Device 2 Manufacturer", m.Device2Manufacturer));
            records.Add(helper.MonitorCommandGet("Device 2 Model", m.Device2ModelNumber));
            records.Add(helper.MonitorCommandGet("Device 2 Serial Number", m.Device2SerialNumber));
            records.Add(helper.MonitorCommandGet("Device 2 Asset Number", m.Device2AssetNumber));
            records.Add(helper.MonitorCommandGet("Device 3 Manufacturer", m.Device3Manufacturer));
            records.Add(helper.MonitorCommandGet("Device 3 Model", m.Device3ModelNumber));
            records.Add(helper.MonitorCommandGet("Device 3 Serial Number", m.Device3SerialNumber));
            records.Add(helper.MonitorCommandGet("Device 3 Asset Number", m.Device3AssetNumber));
            records.Add(helper.MonitorCommandGet("Device 4 Manufacturer", m.Device4Manufacturer));
            records.Add(helper.MonitorCommandGet("Device 4 Model", m.Device4ModelNumber));
            records.Add(helper.MonitorCommandGet("Device 4 Serial Number", m.Device4SerialNumber));
            records.Add(helper.MonitorCommandGet("Device 4 Asset Number", m.Device4AssetNumber));
            records.Add(helper.MonitorCommandGet("Device 5 Manufacturer", m.Device5Manufacturer));
            records.Add(helper.MonitorCommandGet("Device 5 Model", m.Device5ModelNumber));
            records.Add(helper.MonitorCommandGet("Device 5 Serial Number", m.Device5SerialNumber));
            records.Add(helper.MonitorCommandGet("Device 5 Asset Number", m.Device5AssetNumber));
            records.Add(helper.MonitorCommandGet("Device 6 Manufacturer", m.Device6Manufacturer));
            records.Add(helper.MonitorCommandGet("Device 6 Model", m.Device6ModelNumber));
            records.Add(helper.MonitorCommandGet("Device 6 Serial Number", m.Device6SerialNumber));
            records.Add(helper.MonitorCommandGet("Device 6 Asset Number", m.Device6AssetNumber));
            records.Add(helper.MonitorCommandGet("Purchase Date", m.PurchaseDate));
            records.Add(helper.MonitorCommandGet("Install Date", m.InstallDate));
            records.Add(helper.MonitorCommandGet("Installer", m.Installer));
            records.Add(helper.MonitorCommandGet("Warranty Date", m.WarrantyDate));
            // Host information lines are numbered from 0, while messages, macros and schedules
            // below are numbered from 1.
            for (int i = 0; i < m.HostInformation.Count; i++)
            {
                // A null list entry is sent as empty text, so a null and an empty line give the
                // same record.
                records.Add(helper.MonitorCommandGet("Room Information", i, (string)m.HostInformation[i] ?? string.Empty));
            }
            for (int i = 0; i < m.HostLinks.Count; i++)
            {
                records.Add(helper.MonitorCommandGet("Room Link", i, (string)m.HostLinks[i] ?? string.Empty));
            }

            // Network settings follow the room lists; their position therefore moves when those
            // list lengths change.
            records.Add(helper.MonitorCommandGet("IP Address", m.IPAddressInternal));
            records.Add(helper.MonitorCommandGet("Subnet", m.Subnet));
            records.Add(helper.MonitorCommandGet("Gateway", m.Gateway));
            // Ports and the pass code are written as two-byte values, matching the two-byte reads
            // getInteger makes.
            records.Add(helper.MonitorCommandGet("TekPatrol Port", false, m.PortPatrol, 2));
            records.Add(helper.MonitorCommandGet("TekControl Port", false, m.PortControl, 2));
            records.Add(helper.MonitorCommandGet("Pass Code", false, m.PassCode, 2));
            records.Add(helper.MonitorCommandGet("Email User Name", m.EMailUserName));
            records.Add(helper.MonitorCommandGet("Email Password", m.EMailPassword));
            records.Add(helper.MonitorCommandGet("Email From", m.EMailFrom));
            records.Add(helper.MonitorCommandGet("Email To Normal", m.EMailToNormal));
            records.Add(helper.MonitorCommandGet("Email To Security", m.EMailToSecurity));
            records.Add(helper.MonitorCommandGet("SMTP Server", m.SMTPServer));
            records.Add(helper.MonitorCommandGet("SMTP Outgoing Port", false, m.SMTPOutgoingPort, 2));
            records.Add(helper.MonitorCommandGet("Domain Name", m.DomainName));
            records.Add(helper.MonitorCommandGet("Primary DNS", m.PrimaryDNS));
            records.Add(helper.MonitorCommandGet("Secondary DNS", m.SecondaryDNS));
            records.Add(helper.MonitorCommandGet("HTML User Name", m.HTMLUserName));
            records.Add(helper.MonitorCommandGet("HTML Password", m.HTMLPassword));
            // Both DHCP flags travel in one record, read back by DHCPSettingsSet.
            records.Add(helper.MonitorCommandGet("DHCP/DHCP DNS Enabled", m.DHCPEnabled, m.DHCPDNSEnabled));
            records.Add(helper.MonitorCommandGet("UTC Offset", false, m.UTCOffset, 1));
            records.Add(helper.MonitorCommandGet("Adjust For Daylight Savings", m.AdjustForDaylightSavings));
            records.Add(helper.MonitorCommandGet("Enable Security", m.EnableSecurity));
            records.Add(helper.MonitorCommandGet("Enable Usage Report", m.EnableUsageReport));
            records.Add(helper.MonitorCommandGet("Enable Error Messages", m.EnableErrorMessages));
            records.Add(helper.MonitorCommandGet("Enable System Off Timer", m.EnableSystemOffTimer));
            records.Add(helper.MonitorCommandGet("Enable Motion Off Timer", m.EnableMotionOffTimer));
            // Only active monitors carry a lockout value, so only they get this record.
            if (m is tvMonitorActive)
            {
                records.Add(helper.MonitorCommandGet("Enable Lockout", ((tvMonitorActive)m).DeviceLockOut));
            }

            // Each macro hook is a one-byte value, so at most 256 distinct values fit.
            records.Add(helper.MonitorCommandGet("Macro System Start", false, m.MacroOnStart, 1));
            records.Add(helper.MonitorCommandGet("Macro System Off Timer", false, m.MacroOnSystemOffTimer, 1));
            records.Add(helper.MonitorCommandGet("Macro Motion Off Timer", false, m.MacroOnMotionOff, 1));
            records.Add(helper.MonitorCommandGet("Macro TekControl Connect", false, m.MacroOnTekControlConnect, 1));
            records.Add(helper.MonitorCommandGet("Macro TekControl Disconnect", false, m.MacroOnTekControlDisconnect, 1));
            records.Add(helper.MonitorCommandGet("Macro Device On", false, m.MacroOnDeviceOn, 1));
            records.Add(helper.MonitorCommandGet("Macro Device Off", false, m.MacroOnDeviceOff, 1));
            records.Add(helper.MonitorCommandGet("Macro Device 2 On", false, m.MacroOnDevice2On, 1));
            records.Add(helper.MonitorCommandGet("Macro Device 2 Off", false, m.MacroOnDevice2Off, 1));
            records.Add(helper.MonitorCommandGet("Macro Device 3 On", false, m.MacroOnDevice3On, 1));
            records.Add(helper.MonitorCommandGet("Macro Device 3 Off", false, m.MacroOnDevice3Off, 1));
            records.Add(helper.MonitorCommandGet("Macro Device 4 On", false, m.MacroOnDevice4On, 1));
            records.Add(helper.MonitorCommandGet("Macro Device 4 Off", false, m.MacroOnDevice4Off, 1));
            records.Add(helper.MonitorCommandGet("Macro Device 5 On", false, m.MacroOnDevice5On, 1));
            records.Add(helper.MonitorCommandGet("Macro Device 5 Off", false, m.MacroOnDevice5Off, 1));
            records.Add(helper.MonitorCommandGet("Macro Device 6 On", false, m.MacroOnDevice6On, 1));
            records.Add(helper.MonitorCommandGet("Macro Device 6 Off", false, m.MacroOnDevice6Off, 1));

            // Every message slot is sent, empty or not, so the array length fixes the record
            // count.
            for (int i = 0; i < m.MessagesNormal.Length; i++)
            {
                records.Add(helper.MonitorCommandGet("Message Normal", i + 1, m.MessagesNormal[i] ?? string.Empty));
            }
            for (int i = 0; i < m.MessagesSecurity.Length; i++)
            {
                records.Add(helper.MonitorCommandGet("Message Security", i + 1, m.MessagesSecurity[i] ?? string.Empty));
            }
            // Macros beyond MaxMacros are not sent even when the list holds them; each sent slot
            // gives a name record and a data record.
            for (int i = 0; i < m.Macros.Count && i < m.MaxMacros; i++)
            {
                records.Add(helper.MonitorCommandGet("Macro Name", i + 1, m.Macros[i].MacroName ?? string.Empty));
                records.Add(helper.MonitorCommandGet("Macro Data", i + 1, m.Macros[i]));
            }
            // Schedules have no upper limit here; every schedule in the list is sent as a name and
            // a data record.
            for (int i = 0; i < m.Schedules.Count; i++)
            {
                records.Add(helper.MonitorCommandGet("Schedule Name", i + 1, m.Schedules[i].ScheduleName ?? string.Empty));
                records.Add(helper.MonitorCommandGet("Schedule Data", i + 1, m.Schedules[i]));
            }

            // The caller owns the list; nothing here keeps a reference to it.
            return records;
        }

        /// <summary>
        /// 'R', 0, 'F', index records: the location text fields, schedule names and macro names.
        /// </summary>
        private void setLocationField(ref tvMonitorActive monitor, byte index, string value)
        {
            // Fixed fields return at once; only an index missing from the switch reaches the range
            // tests below.
            switch (index)
            {
                case 0x00: monitor.Name = value; return;
                case 0x01: monitor.DriverFileName = value; return;
                case 0x02: monitor.MonitorAssetNumber = value; return;
                case 0x03: monitor.DeviceManufacturer = value; return;
                case 0x04: monitor.DeviceModelNumber = value; return;
                case 0x05: monitor.DeviceSerialNumber = value; return;
                case 0x06: monitor.DeviceAssetNumber = value; return;
                case 0x07: monitor.PurchaseDate = value; return;
                case 0x08: monitor.InstallDate = value; return;
                case 0x09: monitor.WarrantyDate = value; return;
                case 0x0F: monitor.Installer = value; return;
                case 0x50: monitor.Device2Manufacturer = value; return;
                case 0x51: monitor.Device2ModelNumber = value; return;
                case 0x52: monitor.Device2SerialNumber = value; return;
                case 0x53: monitor.Device2AssetNumber = value; return;
                case 0x54: monitor.Device3Manufacturer = value; return;
                case 0x55: monitor.Device3ModelNumber = value; return;
                case 0x56: monitor.Device3SerialNumber = value; return;
                case 0x57: monitor.Device3AssetNumber = value; return;
                case 0x58: monitor.Device4Manufacturer = value; return;
                case 0x59: monitor.Device4ModelNumber = value; return;
                case 0x5A: monitor.Device4SerialNumber = value; return;
                case 0x5B: monitor.Device4AssetNumber = value; return;
                case 0x5C: monitor.Device5Manufacturer = value; return;
                case 0x5D: monitor.Device5ModelNumber = value; return;
                case 0x5E: monitor.Device5SerialNumber = value; return;
                case 0x5F: monitor.Device5AssetNumber = value; return;
                case 0x60: monitor.Device6Manufacturer = value; return;
                case 0x61: monitor.Device6ModelNumber = value; return;
                case 0x62: monitor.Device6SerialNumber = value; return;
                case 0x63: monitor.Device6AssetNumber = value; return;
            }
            if (index >= 0x0A && index < 0x0F)
            {
                setListItem(monitor.HostInformation, index - 0x0A, value);
            }
            else if (index >= 0x1E && index <= 0x21)
            {
                // 0x1E to 0x21 are schedule slots 1 to 4, so 0x20 names slot 3; the schedule is
                // created if the list is shorter.
                getSchedule(ref monitor, index - 0x1D).ScheduleName = value;
            }
            else if (getMacroSlot(index) > 0)
            {
                // A macro name is set on its slot, creating empty macros up to that slot; an index
                // matching nothing here is ignored.
                getMacro(ref monitor, getMacroSlot(index)).MacroName = value;
            }
        }

        /// <summary>
        /// 'S', 0, 0, index records: the network, mail, flag, macro hook, message, macro and
        /// schedule settings.
        /// </summary>
        private void setServerField(ref tvMonitorActive monitor, tvServerCommandHelper helper, ref byte[] message, int pos)
        {
            // The index is read from header byte 3 of the record at pos; index values the switch
            // and ranges do not cover, such as 0x18 or 0x1D, leave the monitor unchanged.
            byte index = message[pos + 3];
            switch (index)
            {
                case 0x00: monitor.IPAddressInternal = helper.getString(ref message, pos); return;
                case 0x01: monitor.Subnet = helper.getString(ref message, pos); return;
                case 0x02: monitor.Gateway = helper.getString(ref message, pos); return;
                case 0x03: monitor.PortPatrol = getInteger(helper, ref message, pos); return;
                case 0x04: monitor.PortControl = getInteger(helper, ref message, pos); return;
                case 0x05: monitor.PassCode = getInteger(helper, ref message, pos); return;
                case 0x06: monitor.EMailUserName = helper.getString(ref message, pos); return;
                case 0x07: monitor.EMailPassword = helper.getString(ref message, pos); return;
                case 0x08: monitor.EMailFrom = helper.getString(ref message, pos); return;
                case 0x09: monitor.EMailToNormal = helper.getString(ref message, pos); return;
                case 0x0A: monitor.EMailToSecurity = helper.getString(ref message, pos); return;
                case 0x0B: monitor.SMTPServer = helper.getString(ref message, pos); return;
                case 0x0C: monitor.DomainName = helper.getString(ref message, pos); return;
                case 0x0D: monitor.PrimaryDNS = helper.getString(ref message, pos); return;
                case 0x0E: monitor.SecondaryDNS = helper.getString(ref message, pos); return;
                case 0x0F: monitor.HTMLUserName = helper.getString(ref message, pos); return;
                case 0x10: monitor.HTMLPassword = helper.getString(ref message, pos); return;
                case 0x11: monitor.EnableSecurity = helper.BooleanGet(ref message, pos); return;
                case 0x12: monitor.EnableUsageReport = helper.BooleanGet(ref message, pos); return;
                case 0x13: monitor.EnableErrorMessages = helper.BooleanGet(ref message, pos); return;
                case 0x14: monitor.EnableSystemOffTimer = helper.BooleanGet(ref message, pos); return;
                case 0x15: monitor.DeviceLockOut = helper.BooleanGet(ref message, pos); return;
                case 0x16: monitor.SMTPOutgoingPort = getInteger(helper, ref message, pos); return;
                case 0x17: monitor.EnableMotionOffTimer = helper.BooleanGet(ref message, pos); return;
                case 0x19: monitor.MacroOnStart = getInteger(helper, ref message, pos); return;
                case 0x1A: monitor.MacroOnSystemOffTimer = getInteger(helper, ref message, pos); return;
                case 0x1B: monitor.MacroOnTekControlDisconnect = getInteger(helper, ref message, pos); return;
                case 0x1C: monitor.MacroOnTekControlConnect = getInteger(helper, ref message, pos); return;
                case 0x5A: helper.DHCPSettingsSet(ref message, pos, ref monitor); return;
                case 0x5B: monitor.UTCOffset = helper.GetIntegerSigned(ref message, pos); return;
                case 0x5C: monitor.MACAddress = helper.getString(ref message, pos); return;
                case 0x5D: monitor.AdjustForDaylightSavings = helper.BooleanGet(ref message, pos); return;
                case 0x5E: monitor.MacroOnDeviceOff = getInteger(helper, ref message, pos); return;
                case 0x5F: monitor.MacroOnDeviceOn = getInteger(helper, ref message, pos); return;
                case 0x60: monitor.MacroOnMotionOff = getInteger(helper, ref message, pos); return;
                case 0x61: monitor.MacroOnDevice2Off = getInteger(helper, ref message, pos); return;
                case 0x62: monitor.MacroOnDevice2On = getInteger(helper, ref message, pos); return;
                case 0x96: monitor.MacroOnDevice3Off = getInteger(helper, ref message, pos); return;
                case 0x97: monitor.MacroOnDevice3On = getInteger(helper, ref message, pos); return;
                case 0x98: monitor.MacroOnDevice4Off = getInteger(helper, ref message, pos); return;
                case 0x99: monitor.MacroOnDevice4On = getInteger(helper, ref message, pos); return;
                case 0x9A: monitor.MacroOnDevice5Off = getInteger(helper, ref message, pos); return;
                case 0x9B: monitor.MacroOnDevice5On = getInteger(helper, ref message, pos); return;
                case 0x9C: monitor.MacroOnDevice6Off = getInteger(helper, ref message, pos); return;
                case 0x9D: monitor.MacroOnDevice6On = getInteger(helper, ref message, pos); return;
            }
            // Data for schedule slots 1 to 4 uses the same indexes as their names in 'R' 'F'
            // records.
            if (index >= 0x1E && index <= 0x21)
            {
                tvSchedule schedule = helper.ScheduleGet(ref message, pos);
                // getSchedule grows the list to the slot and gives the name already read, if any,
                // so name and data records can arrive in either order and the name survives.
                schedule.ScheduleName = getSchedule(ref monitor, index - 0x1D).ScheduleName;
                // index - 0x1E is slot - 1, the same list position getSchedule just ensured
                // exists.
                monitor.Schedules[index - 0x1E] = schedule;
            }
            else if (index >= 0x46 && index <= 0x4F)
            {
                // 0x46 to 0x4F fill normal message positions 0 to 9, one less than the slot
                // numbers getHostRecords sends.
                monitor.MessagesNormal[index - 0x46] = helper.getString(ref message, pos);
            }
            else if (index >= 0x50 && index <= 0x54)
            {
                // 0x50 to 0x54 fill security message positions 0 to 4.
                monitor.MessagesSecurity[index - 0x50] = helper.getString(ref message, pos);
            }
            else if (getMacroSlot(index) > 0)
            {
                // Macro data uses the same slot indexes as macro names, so the two meet on the
                // same tvMacro position.
                int slot = getMacroSlot(index);
                tvMacro macro = helper.MacroGet(ref monitor, ref message, pos);
                // As with schedules, the name read earlier is carried onto the newly parsed macro,
                // whichever record came first.
                macro.MacroName = getMacro(ref monitor, slot).MacroName;
                monitor.Macros[slot - 1] = macro;
            }
        }

        /// <summary>
        /// A one-byte or two-byte value, by the record's length byte.
        /// </summary>
        private int getInteger(tvServerCommandHelper helper, ref byte[] message, int pos)
        {
            // The record's own length byte decides the width: exactly 2 gives a two-byte read, any
            // other length a single byte.
            if (message[pos + 5] == 2)
            {
                return helper.getServerInteger(ref message, pos);
            }
            return helper.ByteGet(ref message, pos);
        }

        /// <summary>
        /// The macro slot of a macro name or data index: 0x28 to 0x45 are slots 1 to 30 and 0x64
        /// to 0x95 are slots 31 to 80. 0 for any other index.
        /// </summary>
        private int getMacroSlot(byte index)
        {
            // 0x28 gives 0x28 - 0x27 = 1 and 0x45 gives 30.
            if (index >= 0x28 && index <= 0x45)
            {
                return index - 0x27;
            }
            // 0x64 gives 0x64 - 0x45 = 31 and 0x95 gives 80, so the two ranges number the slots
            // without a gap.
            if (index >= 0x64 && index <= 0x95)
            {
                return index - 0x45;
            }
            return 0;
        }

        private tvMacro getMacro(ref tvMonitorActive monitor, int slot)
        {
            // Slots are 1-based; the list is padded with new macros until it reaches the slot, so
            // slot 5 on a list of 2 adds three.
            while (monitor.Macros.Count < slot)
            {
                monitor.Macros.Add(new tvMacro());
            }
            // The returned macro is the one in the list, so setting its name changes the monitor.
            return monitor.Macros[slot - 1];
        }

        private tvSchedule getSchedule(ref tvMonitorActive monitor, int slot)
        {
            // Same padding rule as getMacro, with new schedules.
            while (monitor.Schedules.Count < slot)
            {
                monitor.Schedules.Add(new tvSchedule());
            }
            return monitor.Schedules[slot - 1];
        }

        private void setListItem(System.Collections.ArrayList list, int index, string value)
        {
            // Padding uses empty strings; a list of 1 with index 3 gains three entries before
            // entry 3 is set.
            while (list.Count <= index)
            {
                list.Add(string.Empty);
            }
            list[index] = value;
        }

        #endregion
    }
}
