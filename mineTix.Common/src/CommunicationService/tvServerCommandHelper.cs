/*
 * Builds and parses the byte records exchanged with a device and its host. A record opens with a
 * five-byte header: a command letter, a zero, a sub-letter or zero, a slot byte and a flag byte.
 * When the record carries a value, a length byte and the value bytes follow the header. The
 * MonitorCommandGet and GetMonitorCommandSpecial overloads open a MemoryStream, let SetHeader or
 * SetHeaderSpecial turn a command name into header bytes, append a value through a SetValue
 * overload and return the stream's bytes. The decoders read the same layout at a caller's offset
 * and leave the record's size in bytesRead, while the HostCommand methods, MacroElementGetElement
 * and PortSynchronize build named commands from these headers or match stored macro bytes back to
 * them.
 */
using System;
using System.Data;
using System.IO;
using System.Text;

using mineTix.Common.Helpers;

namespace mineTix.Common.CommunicationService
{
    /// <summary>
    /// Its only state is the size of the last decoded record, so one instance can both build and
    /// parse. A caller walking a sequence of records must read bytesRead after each decode, because
    /// the next decode overwrites it.
    /// </summary>
    public class tvServerCommandHelper
    {
        #region Member Variables

        /// <summary>
        /// Size in bytes of the record most recently decoded by one of the get methods: six prefix
        /// bytes (five header bytes plus the length byte) plus the value length. None of the
        /// builder methods touch it.
        /// </summary>
        private int _bytesRead = 0;

        #endregion

        #region Constructors

        public tvServerCommandHelper() { }

        #endregion

        #region Public Properties

        /// <summary>
        /// Lets a parser step from one record to the next. If getString decodes a record at
        /// position 10 holding three characters, bytesRead is 9 and the next record begins at
        /// position 19.
        /// </summary>
        public int bytesRead { get { return _bytesRead; } }

        #endregion

        #region Data Retrieve Methods

        /// <summary>
        /// Reads the length byte at bufferPos + 5 and decodes that many following bytes as ASCII. A
        /// one-byte value of 0x00 is the empty-string marker that SetValue(string) writes, so it
        /// comes back as String.Empty rather than as a string holding a NUL. Example: five header
        /// bytes followed by 03 41 42 43 return "ABC" and set bytesRead to 9. A length of 0 also
        /// yields an empty string, with bytesRead 6.
        /// </summary>
        public string getString(ref byte[] buffer, int bufferPos)
        {
            int startPos = bufferPos + 6;
            int length = buffer[bufferPos + 5]; // single byte length

            string retVal;
            if (length == 1)
            {
                if (buffer[bufferPos + 6] == 0x00)
                {
                    retVal = String.Empty;
                }
                else
                {
                    // Any other single byte decodes as a one-character string, so "A" written as
                    // 01 41 reads back as "A".
                    retVal = System.Text.Encoding.ASCII.GetString(buffer, startPos, length);
                }
            }
            else
            {
                retVal = System.Text.Encoding.ASCII.GetString(buffer, startPos, length);
            }

            // The declared length is used even on the marker path, so the empty marker counts as 7
            // bytes.
            _bytesRead = 6 + length;

            return retVal;
        }

        /// <summary>
        /// Ignores the length byte at bufferPos + 5 and always decodes two bytes starting at
        /// bufferPos + 6 through tvByteArrayHelper.Instance.getInteger, so bytesRead becomes 8.
        /// This pairs with the size-2 branch of SetValue(int, int), which writes a size byte of 2
        /// followed by the word from GetWordFromInteger.
        /// </summary>
        public int getServerInteger(ref byte[] buffer, int bufferPos)
        {

            int startPos = bufferPos + 6;
            int length = 2; // word-lenght

            int retVal = tvByteArrayHelper.Instance.getInteger(ref buffer, startPos);

            _bytesRead = 6 + length;

            return retVal;
        }
        /// <summary>
        /// Hands the value at bufferPos + 6 to tvByteArrayHelper.Instance.GetIntegerSigned and
        /// reports a one-byte value, so bytesRead is 7. As in getServerInteger, the length byte in
        /// the record is not read.
        /// </summary>
        public int GetIntegerSigned(ref byte[] buffer, int bufferPos)
        {

            int startPos = bufferPos + 6;
            int length = 1; // single-lenght

            int retVal = tvByteArrayHelper.Instance.GetIntegerSigned(ref buffer, startPos);

            _bytesRead = 6 + length;

            return retVal;
        }

        /// <summary>
        /// Returns the single value byte unchanged, in the range 0 to 255, and sets bytesRead to 7.
        /// It matches records written by the size-1 branch of SetValue(int, int) and by the indexed
        /// integer MonitorCommandGet overload.
        /// </summary>
        public int ByteGet(ref byte[] buffer, int bufferPos)
        {
            int startPos = bufferPos + 6;
            int length = 1;

            int retVal = buffer[startPos];

            _bytesRead = 6 + length;

            return retVal;
        }

        /// <summary>
        /// Only a value byte of exactly 0x01 gives true; 0x00, 0x02 or any other byte gives false.
        /// This reverses BinaryWriter.Write(bool), which writes 01 or 00, as
        /// MonitorCommandSet(bool) uses it.
        /// </summary>
        public bool BooleanGet(ref byte[] buffer, int bufferPos)
        {
            int startPos = bufferPos + 6;
            int length = 1;

            int retVal = (buffer[startPos] == (byte)0x01) ? 1 : 0;

            _bytesRead = 6 + length;

            return (retVal == 1);
        }

        /// <summary>
        /// Splits the combined DHCP byte that DHCPSettingsGet produces into the two flags on
        /// monitor. 0x00 turns both flags on, 0x02 keeps DHCP on with DNS off, and 0x03 turns both
        /// off. Any other byte, 0x01 included, leaves both flags as they were, yet bytesRead is
        /// still set to 7.
        /// </summary>
        public void DHCPSettingsSet(ref byte[] buffer, int bufferPos, ref tvMonitorActive monitor)
        {
            int startPos = bufferPos + 6;
            int length = 1;

            byte b = buffer[startPos];

            switch (b)
            {
                case 0x00:
                    monitor.DHCPEnabled = true;
                    monitor.DHCPDNSEnabled = true;
                    break;
                case 0x02:
                    monitor.DHCPEnabled = true;
                    monitor.DHCPDNSEnabled = false;
                    break;
                case 0x03:
                    monitor.DHCPEnabled = false;
                    monitor.DHCPDNSEnabled = false;
                    break;
            }

            _bytesRead = 6 + length;
        }

        /// <summary>
        /// Copies the value bytes into a new array and stores them, uninterpreted, as the
        /// StreamBuffer of a fresh tvMacro. The number of bytes copied comes from the length byte
        /// at bufferPos + 5. bytesRead becomes 6 plus that length, so a 40-byte macro reports 46.
        /// </summary>
        public tvMacro MacroGet(ref tvMonitorActive monitor, ref byte[] buffer, int bufferPos)
        {
            int startPos = bufferPos + 6;
            int length = buffer[bufferPos + 5]; // single byte length

            // Create an array to hold the bytes
            byte[] theArray = new byte[length];
            
            // Load the script into an array.
            Array.Copy(buffer, startPos, theArray, 0, length);

            tvMacro script = new tvMacro();
            script.StreamBuffer = theArray;

            _bytesRead = 6 + length;

            return script;
        }

        /// <summary>
        /// Decodes a schedule record. Bit 0 of the first data byte is the enabled flag. Bit 1
        /// selects a weekly schedule (set) or a one-time one (clear), as tvSchedule.ToBytes writes
        /// it. The second byte is the script number.
        /// </summary>
        public tvSchedule ScheduleGet(ref byte[] buffer, int bufferPos)
        {
            int startPos = bufferPos + 6;
            // Here the length byte only feeds bytesRead; the fields below are read at fixed
            // offsets from startPos, whatever it says.
            int length = buffer[bufferPos + 5]; // single byte length

            tvSchedule schedule = new tvSchedule();

            int p = startPos;

            byte b = buffer[p];
            schedule.ScheduleEnabled = ((b & 0x01) == 0x01);
            // Worked values for the first byte: 0x03 gives an enabled repeating schedule, 0x01 an
            // enabled one-time schedule, and 0x02 a disabled repeating one.
            schedule.OnceDaily = ((b & 0x02) == 0x02) ? tvScheduleInterval.tvDaily : tvScheduleInterval.tvOnce;
            schedule.ScriptNumber = buffer[p + 1];

            if (schedule.OnceDaily == tvScheduleInterval.tvOnce)
            {
                // The one-time layout is three clock bytes at p+2 to p+4 and three date bytes at
                // p+5 to p+7. The last date byte is stored as an offset from 2000 and added back
                // here, the same convention GetMonitorCommandSpecial uses when it writes a
                // DateTime. This form reads eight data bytes.
                schedule.ActivationTime = new tvScheduleClockTime(buffer[p + 2], buffer[p + 3], buffer[p + 4]);
                schedule.ActivationDate = new tvScheduleDate(buffer[p + 5], buffer[p + 6], (2000 + (int)buffer[p + 7]));
            }
            else
            {
                // The repeating layout is seven four-byte groups starting at p+2, Sunday first.
                // Each group holds an enabled byte, where any nonzero value counts as enabled,
                // followed by three clock bytes. Saturday's group ends at p+29, so this form reads
                // 30 data bytes.
                schedule.SundayEnabled = (buffer[p + 2] == 0 ? false : true);
                schedule.SundayActivationTime = new tvScheduleClockTime(buffer[p + 3], buffer[p + 4], buffer[p + 5]);

                schedule.MondayEnabled = (buffer[p + 6] == 0 ? false : true);
                schedule.MondayActivationTime = new tvScheduleClockTime(buffer[p + 7], buffer[p + 8], buffer[p + 9]);

                schedule.TuesdayEnabled = (buffer[p + 10] == 0 ? false : true);
                schedule.TuesdayActivationTime = new tvScheduleClockTime(buffer[p + 11], buffer[p + 12], buffer[p + 13]);

                schedule.WednesdayEnabled = (buffer[p + 14] == 0 ? false : true);
                schedule.WednesdayActivationTime = new tvScheduleClockTime(buffer[p + 15], buffer[p + 16], buffer[p + 17]);

                schedule.ThursdayEnabled = (buffer[p + 18] == 0 ? false : true);
                schedule.ThursdayActivationTime = new tvScheduleClockTime(buffer[p + 19], buffer[p + 20], buffer[p + 21]);

                schedule.FridayEnabled = (buffer[p + 22] == 0 ? false : true);
                schedule.FridayActivationTime = new tvScheduleClockTime(buffer[p + 23], buffer[p + 24], buffer[p + 25]);

                schedule.SaturdayEnabled = (buffer[p + 26] == 0 ? false : true);
                schedule.SaturdayActivationTime = new tvScheduleClockTime(buffer[p + 27], buffer[p + 28], buffer[p + 29]);
            }

            // Advances by the declared length, not by the 8 or 30 bytes actually inspected, so the
            // parser moves on by whatever the length byte states.
            _bytesRead = 6 + length;

            return schedule;
        }

        #endregion

        #region MonitorCommandGet

        /// <summary>
        /// Returns only the header for commandName as SetHeader maps it, with no length or value.
        /// For "Location" that is the five bytes 'L', 00, 00, 00, 01. Unknown names and the
        /// indexed-only names throw from SetHeader, and "Use SNMP" gives an empty array.
        /// </summary>
        public byte[] MonitorCommandGet(string commandName)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            SetHeader(ref bw, commandName);

            byte[] retVal = ms.ToArray();
            bw.Close();
            ms.Close();

            return retVal;
        }

        /// <summary>
        /// Returns only a header, with the slot computed from index by SetHeader's indexed
        /// overload. For example ("Schedule Name", 2) gives 'R', 00, 'F', 0x1F, 01.
        /// </summary>
        public byte[] MonitorCommandGet(string commandName, int index)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            SetHeader(ref bw, commandName, index);

            byte[] retVal = ms.ToArray();
            bw.Close();
            ms.Close();

            return retVal;
        }

        /// <summary>
        /// commandValue plays one of two roles. With isIndex set it selects the slot and no value
        /// follows. Otherwise it is appended after the header as a two-byte integer preceded by a
        /// size byte of 2. ("UTC Offset", 5, false) thus gives 'S', 00, 00, 0x5B, 01, 02 followed
        /// by the word that tvByteArrayHelper.GetWordFromInteger(5) returns.
        /// </summary>
        public byte[] MonitorCommandGet(string commandName, int commandValue, bool isIndex)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            if (isIndex)
            {
                SetHeader(ref bw, commandName, commandValue);
            }
            else
            {
                // The value is appended only when SetHeader reports success. For "Use SNMP" it
                // returns false and the result is an empty array.
                if (SetHeader(ref bw, commandName)) SetValue(ref bw, commandValue, 2);
            }

            byte[] retVal = ms.ToArray();
            bw.Close();
            ms.Close();

            return retVal;
        }

        /// <summary>
        /// Works like the three-argument integer overload, but the caller picks size. Only sizes 1
        /// and 2 write value bytes; any other size leaves just the size byte after the header (see
        /// SetValue(int, int)).
        /// </summary>
        public byte[] MonitorCommandGet(string commandName, bool isIndex, int commandValue, int size)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            if (isIndex)
            {
                SetHeader(ref bw, commandName, commandValue);
            }
            else
            {
                if (SetHeader(ref bw, commandName)) SetValue(ref bw, commandValue, size);
            }

            byte[] retVal = ms.ToArray();
            bw.Close();
            ms.Close();

            return retVal;
        }

        /// <summary>
        /// Writes the header and then the string through MonitorCommandSet, where a null value
        /// becomes the empty marker 01 00 instead of failing.
        /// </summary>
        public byte[] MonitorCommandGet(string commandName, string commandValue)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            MonitorCommandSet(ref bw, commandName, commandValue);

            byte[] retVal = ms.ToArray();
            bw.Close();
            ms.Close();

            return retVal;
        }


        /// <summary>
        /// Writes the header, then 01 as the length, then 01 or 00 for the flag; BooleanGet reads
        /// the result back.
        /// </summary>
        public byte[] MonitorCommandGet(string commandName, bool commandValue)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            MonitorCommandSet(ref bw, commandName, commandValue);

            byte[] retVal = ms.ToArray();
            bw.Close();
            ms.Close();

            return retVal;
        }

        /// <summary>
        /// commandName is not read: the record always targets "DHCP/DHCP DNS Enabled".
        /// DHCPSettingsGet folds the two flags into one byte, which is written with size 1, so
        /// (true, false) yields 'S', 00, 00, 0x5A, 01, 01, 02.
        /// </summary>
        public byte[] MonitorCommandGet(string commandName, bool commandValue1, bool commandValue2)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            MonitorCommandSet(ref bw, "DHCP/DHCP DNS Enabled", (int)(DHCPSettingsGet(commandValue1, commandValue2)), 1);

            byte[] retVal = ms.ToArray();
            bw.Close();
            ms.Close();

            return retVal;
        }

        /// <summary>
        /// Indexed string write. Here a null value raises an exception rather than becoming the
        /// empty marker, and an unknown name throws from SetHeader.
        /// </summary>
        public byte[] MonitorCommandGet(string commandName, int index, string commandValue)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            MonitorCommandSet(ref bw, commandName, index, commandValue);

            byte[] retVal = ms.ToArray();
            bw.Close();
            ms.Close();

            return retVal;
        }

        /// <summary>
        /// Indexed single-byte write, used by the host option builders. Only the low eight bits of
        /// commandValue survive the cast, so 300 is sent as 0x2C. ("Message Normal", 1, 1) gives
        /// 'S', 00, 00, 0x46, 01, 01, 01.
        /// </summary>
        public byte[] MonitorCommandGet(string commandName, int index, int commandValue)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            SetHeader(ref bw, commandName, index);

            // No need to check SaveNeeded or any other modes button because they are Run-mode only commands
            bw.Write(true);         // Data
            bw.Write((byte)commandValue);   // Value

            byte[] retVal = ms.ToArray();
            bw.Close();
            ms.Close();

            return retVal;
        }

        /// <summary>
        /// commandName is not read; the header is always the "Macro Data" slot for index. The bytes
        /// from the macro's ToBytes follow it without a length byte added here.
        /// </summary>
        public byte[] MonitorCommandGet(string commandName, int index, tvMacro script)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            MonitorCommandSet(ref bw, index, script);

            byte[] retVal = ms.ToArray();
            bw.Close();
            ms.Close();

            return retVal;
        }

        /// <summary>
        /// commandName is not read; the header is the "Schedule Data" slot 0x1D + index. A length
        /// byte and the schedule's ToBytes output follow, in the layout ScheduleGet reads back.
        /// </summary>
        public byte[] MonitorCommandGet(string commandName, int index, tvSchedule schedule)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            MonitorCommandSet(ref bw, index, schedule);

            byte[] retVal = ms.ToArray();
            bw.Close();
            ms.Close();

            return retVal;
        }

        #endregion

        #region MonitorCommandSet

        /// <summary>
        /// Writes into a writer the caller supplies, so several records can be appended to one
        /// stream. Returns true when both header and value were written. It returns false only when
        /// SetHeader declines a name without throwing, which in the mapping shown is "Use SNMP";
        /// unknown names throw instead.
        /// </summary>
        public bool MonitorCommandSet(ref BinaryWriter bw, string commandName, string commandValue)
        {
            bool retVal = false;

            // Validate the commandValue 
            if (commandValue == null) commandValue = string.Empty;

            if (SetHeader(ref bw, commandName))
            {
                SetValue(ref bw, commandValue);

                retVal = true;
            }

            return retVal;
        }

        /// <summary>
        /// Same as the unindexed string overload, except that the header slot depends on index. The
        /// null check runs before SetHeader, so nothing is written to bw when it throws.
        /// </summary>
        public bool MonitorCommandSet(ref BinaryWriter bw, string commandName, int index, string commandValue)
        {
            bool retVal = false;

            // Validate the commandValue 
            if (commandValue == null)
            {
                throw new Exception("Invalid Value for " + commandName);
            }


            if (SetHeader(ref bw, commandName, index))
            {
                SetValue(ref bw, commandValue);

                retVal = true;
            }

            return retVal;
        }

        /// <summary>
        /// Appends 01 as the length and then the flag as one byte, using BinaryWriter.Write(bool).
        /// </summary>
        public bool MonitorCommandSet(ref BinaryWriter bw, string commandName, bool commandValue)
        {
            bool retVal = false;

            // No need to validate commandValue because it cannot be null

            if (SetHeader(ref bw, commandName))
            {
                bw.Write(true);
                bw.Write(commandValue);

                retVal = true;
            }

            return retVal;
        }

        /// <summary>
        /// Delegates to SetValue(int, int), so the value is preceded by its size byte. Sizes other
        /// than 1 and 2 write no value bytes.
        /// </summary>
        public bool MonitorCommandSet(ref BinaryWriter bw, string commandName, int commandValue, int size)
        {
            bool retVal = false;

            // No need to validate commandValue because it cannot be null

            if (SetHeader(ref bw, commandName))
            {
                SetValue(ref bw, commandValue, size);

                retVal = true;
            }

            return retVal;
        }

        /// <summary>
        /// The header slot follows SetHeader's "Macro Data" rule: indexes up to 30 add 0x27 and
        /// larger ones add 0x45.
        /// </summary>
        public bool MonitorCommandSet(ref BinaryWriter bw, int index, tvMacro script)
        {
            bool retVal = false;

            // No need to validate commandValue because it cannot be null
            if (SetHeader(ref bw, "Macro Data", index))
            {
                SetValue(ref bw, script);

                retVal = true;
            }

            return retVal;
        }

        /// <summary>
        /// The header slot is 0x1D + index, so index 1 uses 0x1E. SetValue(tvSchedule) then adds
        /// the length byte before the schedule bytes.
        /// </summary>
        public bool MonitorCommandSet(ref BinaryWriter bw, int index, tvSchedule schedule)
        {
            bool retVal = false;

            // No need to validate commandValue because it cannot be null

            if (SetHeader(ref bw, "Schedule Data", index))
            {
                SetValue(ref bw, schedule);

                retVal = true;
            }

            return retVal;
        }

        #endregion

        #region GetMonitorCommandSpecial

        /// <summary>
        /// Returns only a special header. Most special names end their header with 00 instead of
        /// the 01 flag. An unknown name throws "Invalid Special Command".
        /// </summary>
        public byte[] GetMonitorCommandSpecial(string commandName)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            SetHeaderSpecial(ref bw, commandName);

            byte[] retVal = ms.ToArray();
            bw.Close();
            ms.Close();

            return retVal;
        }

        /// <summary>
        /// Appends a string after a special header, so an empty string becomes the 01 00 marker.
        /// Unlike MonitorCommandSet, this path does not replace a null commandValue with an empty
        /// string.
        /// </summary>
        public byte[] GetMonitorCommandSpecial(string commandName, string commandValue)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            if (SetHeaderSpecial(ref bw, commandName))
            {
                SetValue(ref bw, commandValue);
            }

            byte[] retVal = ms.ToArray();
            bw.Close();
            ms.Close();

            return retVal;
        }

        /// <summary>
        /// Packs commandValue as a seven-byte value after a special header: hour, minute, second,
        /// month, day, the year minus 2000, then the weekday. Only years 2000 to 2255 fit the year
        /// byte without wrapping. Any special name is accepted; with "Time" the record reads 'D',
        /// 00, 'T', 02, 01, 07 and then the seven fields.
        /// </summary>
        public byte[] GetMonitorCommandSpecial(string commandName, DateTime commandValue)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            if (SetHeaderSpecial(ref bw, commandName))
            {
                // The length byte is always 7, the number of fields written below.
                bw.Write((byte)7);
                bw.Write((byte)commandValue.Hour);
                bw.Write((byte)commandValue.Minute);
                bw.Write((byte)commandValue.Second);
                bw.Write((byte)commandValue.Month);
                bw.Write((byte)commandValue.Day);
                bw.Write((byte)(commandValue.Year - 2000));

                // DayOfWeek numbers Sunday as 0, so each case writes the enum's value plus one:
                // Sunday is 1 and Saturday is 7.
                switch (commandValue.DayOfWeek)
                {
                    case DayOfWeek.Sunday:
                        bw.Write((byte)1);
                        break;
                    case DayOfWeek.Monday:
                        bw.Write((byte)2);
                        break;
                    case DayOfWeek.Tuesday:
                        bw.Write((byte)3);
                        break;
                    case DayOfWeek.Wednesday:
                        bw.Write((byte)4);
                        break;
                    case DayOfWeek.Thursday:
                        bw.Write((byte)5);
                        break;
                    case DayOfWeek.Friday:
                        bw.Write((byte)6);
                        break;
                    case DayOfWeek.Saturday:
                        bw.Write((byte)7);
                        break;
                }
            }

            byte[] retVal = ms.ToArray();
            bw.Close();
            ms.Close();

            return retVal;
        }

        /// <summary>
        /// Appends an integer of the given size after a special header, through SetValue(int, int).
        /// </summary>
        public byte[] GetMonitorCommandSpecial(string commandName, int commandValue, int size)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            if (SetHeaderSpecial(ref bw, commandName))
            {
                SetValue(ref bw, commandValue, size);
            }

            byte[] retVal = ms.ToArray();
            bw.Close();
            ms.Close();

            return retVal;
        }

        #endregion

        #region Commands (Private)

        /// <summary>
        /// Retrieves a combined DHCP setting based on individual device variables
        /// </summary>
        /// <param name="dhcpEnabled">DHCP variable</param>
        /// <param name="dhcpDnsEnabled">DHCP DNS variable</param>
        /// <returns>byte; commmand value for DHCP setting</returns>
        public byte DHCPSettingsGet(bool dhcpEnabled, bool dhcpDnsEnabled)
        {
            // Starts at 0x00, the value for DHCP and DNS both on; only the other two cases change
            // it. With DHCP off the result is 0x03 whatever dhcpDnsEnabled holds, so that
            // combination reads back through DHCPSettingsSet with both flags off.
            byte dhcpVal = 0;

            if (dhcpEnabled == true)
            {
                if (dhcpDnsEnabled == false)
                {
                    dhcpVal = 0x02;
                }
            }
            else
            {
                dhcpVal = 0x03;
            }

            return dhcpVal;
        }

        #endregion

        #region Host Commands - private

        /// <summary>
        /// Builds the host port's command list in a fixed order. Models below 2 get 10 commands.
        /// Model 2 and above also get the motion timer start/stop and seconds commands, eight
        /// per-port connection commands and the motion off timer enable, for 21 in total. Reset
        /// Errors, mail and macro-run commands are not in this list; their own methods build them.
        /// </summary>
        public tvDeviceCommandCollection HostCommands(int modelNumber)
        {
            tvDeviceCommandCollection deviceCommands = new tvDeviceCommandCollection();

            deviceCommands.Add(HostCommandDateTime());
            deviceCommands.Add(HostCommandSystemPower());
            deviceCommands.Add(HostCommandGetSystemOffTimer());

            if (modelNumber >= 2) deviceCommands.Add(HostCommandGetMotionOffTimer());

            deviceCommands.Add(HostCommandSystemOffSeconds());

            if (modelNumber >= 2) deviceCommands.Add(HostCommandMotionOffSeconds());

            deviceCommands.Add(HostCommandTekControlConnected());

            if(modelNumber >= 2)
            {
                // Ports are numbered 1 to 8, and each number goes into header byte 3 of its
                // connection command.
                for (int i = 1; i <= 8; i++)
                {
                    deviceCommands.Add(HostCommandTekLANPortConnected(i));
                }
            }

            deviceCommands.Add(HostCommandEnableSecurity());
            deviceCommands.Add(HostCommandEnableUsageReport());
            deviceCommands.Add(HostCommandEnableErrorMessages());
            deviceCommands.Add(HostCommandEnableSystemOffTimer());

            if (modelNumber >= 2) deviceCommands.Add(HostCommandEnableMotionOffTimer());

            deviceCommands.Add(HostCommandEnableLockout());

            return deviceCommands;
        }

        /// <summary>
        /// The header 'D', 00, 'T', 02, 01 is the same one SetHeaderSpecial writes for "Time",
        /// which GetMonitorCommandSpecial follows with the packed date and time.
        /// </summary>
        public tvDeviceCommand HostCommandDateTime()
        {
            string commandName = "Date/Time";
            tvDeviceCommand command = new tvDeviceCommand(commandName, new byte[] { (byte)'D', 0x00, (byte)'T', 0x02, 0x01 });
            command.PortName = "Host";
            return command;
        }

        /// <summary>
        /// The command header uses sub-letter 'B' on slot 0. The Off and On options are separate
        /// records with 'O' in byte 2 and the state, 00 or 01, in byte 4.
        /// </summary>
        public tvDeviceCommand HostCommandSystemPower()
        {
            string commandName = "System Power";
            tvDeviceCommand command = new tvDeviceCommand(commandName, new byte[] { (byte)'D', 0x00, (byte)'B', 0x00, 0x01 });
            command.PortName = "Host";

            tvDeviceCommandOption option = new tvDeviceCommandOption("Off", new byte[] { (byte)'D', 0x00, (byte)'O', 0x00, 0x00 });
            option.PortName = "Host";
            option.CommandName = commandName;
            command.Options.Add(option);

            option = new tvDeviceCommandOption("On", new byte[] { (byte)'D', 0x00, (byte)'O', 0x00, 0x01 });
            option.PortName = "Host";
            option.CommandName = commandName;
            command.Options.Add(option);

            command.ValueStream = new byte[1]; // inline state

            return command;
        }

        /// <summary>
        /// Same pattern as System Power, on slot 1: 'B' identifies the command, and 'O' records
        /// ending in 00 or 01 are the Stop and Run options. The motion variant uses slot 2.
        /// </summary>
        public tvDeviceCommand HostCommandGetSystemOffTimer()
        {
            string commandName = "System Off Timer SR";
            tvDeviceCommand command = new tvDeviceCommand(commandName, new byte[] { (byte)'D', 0x00, (byte)'B', 0x01, 0x01 });
            command.PortName = "Host";

            tvDeviceCommandOption option = new tvDeviceCommandOption("Stop", new byte[] { (byte)'D', 0x00, (byte)'O', 0x01, 0x00 });
            option.PortName = "Host";
            option.CommandName = commandName;
            command.Options.Add(option);

            option = new tvDeviceCommandOption("Run", new byte[] { (byte)'D', 0x00, (byte)'O', 0x01, 0x01 });
            option.PortName = "Host";
            option.CommandName = commandName;
            command.Options.Add(option);

            return command;
        }

        /// <summary>
        /// Uses sub-letter 'I' on slot 0 and passes a two-byte buffer as the third constructor
        /// argument. The motion seconds command uses slot 1 of the same letter.
        /// </summary>
        public tvDeviceCommand HostCommandSystemOffSeconds()
        {
            string commandName = "System Off Seconds";
            tvDeviceCommand command = new tvDeviceCommand(commandName, new byte[] { (byte)'D', 0x00, (byte)'I', 0x00, 0x01 }, new byte[2]);
            command.PortName = "Host";
            return command;
        }

        public tvDeviceCommand HostCommandGetMotionOffTimer()
        {
            string commandName = "Motion Off Timer SR";
            tvDeviceCommand command = new tvDeviceCommand(commandName, new byte[] { (byte)'D', 0x00, (byte)'B', 0x02, 0x01 });
            command.PortName = "Host";

            tvDeviceCommandOption option = new tvDeviceCommandOption("Stop", new byte[] { (byte)'D', 0x00, (byte)'O', 0x02, 0x00 });
            option.PortName = "Host";
            option.CommandName = commandName;
            command.Options.Add(option);

            option = new tvDeviceCommandOption("Run", new byte[] { (byte)'D', 0x00, (byte)'O', 0x02, 0x01 });
            option.PortName = "Host";
            option.CommandName = commandName;
            command.Options.Add(option);



            return command;
        }

        public tvDeviceCommand HostCommandMotionOffSeconds()
        {
            string commandName = "Motion Off Seconds";
            tvDeviceCommand command = new tvDeviceCommand(commandName, new byte[] { (byte)'D', 0x00, (byte)'I', 0x01, 0x01 }, new byte[2]);
            command.PortName = "Host";
            return command;

        }

        /// <summary>
        /// The command header uses 'M' and slot 0, while its No and Yes options switch to lowercase
        /// 'm' and end in 00 or 01. MacroElementGetElement keeps only the header of 'm' records.
        /// </summary>
        public tvDeviceCommand HostCommandTekControlConnected()
        {
            string commandName = "TekControl Connected";
            tvDeviceCommand command = new tvDeviceCommand(commandName, new byte[] { (byte)'D', 0x00, (byte)'M', 0x00, 0x00 });
            command.PortName = "Host";

            tvDeviceCommandOption option = new tvDeviceCommandOption("No", new byte[] { (byte)'D', 0x00, (byte)'m', 0x00, 0x00 });
            option.PortName = "Host";
            option.CommandName = commandName;
            command.Options.Add(option);

            option = new tvDeviceCommandOption("Yes", new byte[] { (byte)'D', 0x00, (byte)'m', 0x00, 0x01 });
            option.PortName = "Host";
            option.CommandName = commandName;
            command.Options.Add(option);

            return command;
        }


        /// <summary>
        /// Same layout as the slot-0 connection command, with portIndex in byte 3, so port 3 yields
        /// 'D', 00, 'M', 03, 00 and a name ending in "Port3 Connected". portIndex is cast to a
        /// byte, so values above 255 wrap.
        /// </summary>
        public tvDeviceCommand HostCommandTekLANPortConnected(int portIndex)
        {
            string commandName = "TekEzLink Port" + portIndex.ToString() + " Connected"; 
            tvDeviceCommand command = new tvDeviceCommand(commandName, new byte[] { (byte)'D', 0x00, (byte)'M', (byte)portIndex, 0x00 });
            command.PortName = "Host";

            tvDeviceCommandOption option = new tvDeviceCommandOption("No", new byte[] { (byte)'D', 0x00, (byte)'m', (byte)portIndex, 0x00 });
            option.PortName = "Host";
            option.CommandName = commandName;
            command.Options.Add(option);

            option = new tvDeviceCommandOption("Yes", new byte[] { (byte)'D', 0x00, (byte)'m', (byte)portIndex, 0x01 });
            option.PortName = "Host";
            option.CommandName = commandName;
            command.Options.Add(option);

            return command;
        }

        /// <summary>
        /// The command header comes from SetHeader's "Security Notification" entry on slot 0x11.
        /// Each option is that header followed by a length of 1 and the value: 00 for Disabled, 01
        /// for Enabled.
        /// </summary>
        public tvDeviceCommand HostCommandEnableSecurity()
        {
            string commandName = "Security Notification";

            tvDeviceCommand command = new tvDeviceCommand(commandName, this.MonitorCommandGet(commandName));
            command.PortName = "Host";
            command.IsServerCommand = true;

            tvDeviceCommandOption option = new tvDeviceCommandOption("Disabled", new byte[] { (byte)'S', 0x00, 0x00, 0x11, 0x01, 0x01, 0x00 });
            option.PortName = "Host";
            option.CommandName = commandName;
            command.Options.Add(option);

            option = new tvDeviceCommandOption("Enabled", new byte[] { (byte)'S', 0x00, 0x00, 0x11, 0x01, 0x01, 0x01 });
            option.PortName = "Host";
            option.CommandName = commandName;
            command.Options.Add(option);

            return command;
        }

        /// <summary>
        /// Same layout as the security notification, on slot 0x12.
        /// </summary>
        public tvDeviceCommand HostCommandEnableUsageReport()
        {
            string commandName = "Usage Report Notification";

            tvDeviceCommand command = new tvDeviceCommand(commandName, this.MonitorCommandGet(commandName));
            command.PortName = "Host";
            command.IsServerCommand = true;

            tvDeviceCommandOption option = new tvDeviceCommandOption("Disabled", new byte[] { (byte)'S', 0x00, 0x00, 0x12, 0x01, 0x01, 0x00 });
            option.PortName = "Host";
            option.CommandName = commandName;
            command.Options.Add(option);

            option = new tvDeviceCommandOption("Enabled", new byte[] { (byte)'S', 0x00, 0x00, 0x12, 0x01, 0x01, 0x01 });
            option.PortName = "Host";
            option.CommandName = commandName;
            command.Options.Add(option);

            return command;
        }

        /// <summary>
        /// Same layout, on slot 0x13.
        /// </summary>
        public tvDeviceCommand HostCommandEnableErrorMessages()
        {
            string commandName = "Error Notification";

            tvDeviceCommand command = new tvDeviceCommand(commandName, this.MonitorCommandGet(commandName));
            command.PortName = "Host";
            command.IsServerCommand = true;

            tvDeviceCommandOption option = new tvDeviceCommandOption("Disabled", new byte[] { (byte)'S', 0x00, 0x00, 0x13, 0x01, 0x01, 0x00 });
            option.PortName = "Host";
            option.CommandName = commandName;
            command.Options.Add(option);

            option = new tvDeviceCommandOption("Enabled", new byte[] { (byte)'S', 0x00, 0x00, 0x13, 0x01, 0x01, 0x01 });
            option.PortName = "Host";
            option.CommandName = commandName;
            command.Options.Add(option);

            return command;
        }

        /// <summary>
        /// The header from SetHeader's "Reset Errors" entry is 'D', 00, 'E', 00, 00, without the 01
        /// flag. The fixed two-byte value 01 00 is the third constructor argument, and the command
        /// has no options.
        /// </summary>
        public tvDeviceCommand HostCommandResetErrors()
        {
            string commandName = "Reset Errors";

            tvDeviceCommand command = new tvDeviceCommand(commandName, this.MonitorCommandGet(commandName), new byte[] { 0x01, 0x00 });
            command.PortName = "Host";
            command.IsServerCommand = true;

            return command;
        }

        /// <summary>
        /// Same layout, on slot 0x14, the slot "Enable System Off Timer" also uses.
        /// </summary>
        public tvDeviceCommand HostCommandEnableSystemOffTimer()
        {
            string commandName = "System Off Timer";

            tvDeviceCommand command = new tvDeviceCommand(commandName, this.MonitorCommandGet(commandName));
            command.PortName = "Host";
            command.IsServerCommand = true;

            tvDeviceCommandOption option = new tvDeviceCommandOption("Disabled", new byte[] { (byte)'S', 0x00, 0x00, 0x14, 0x01, 0x01, 0x00 });
            option.PortName = "Host";
            option.CommandName = commandName;
            command.Options.Add(option);

            option = new tvDeviceCommandOption("Enabled", new byte[] { (byte)'S', 0x00, 0x00, 0x14, 0x01, 0x01, 0x01 });
            option.PortName = "Host";
            option.CommandName = commandName;
            command.Options.Add(option);

            return command;
        }

        /// <summary>
        /// Same layout, on slot 0x17.
        /// </summary>
        public tvDeviceCommand HostCommandEnableMotionOffTimer()
        {
            string commandName = "Motion Off Timer";

            tvDeviceCommand command = new tvDeviceCommand(commandName, this.MonitorCommandGet(commandName));
            command.PortName = "Host";
            command.IsServerCommand = true;

            tvDeviceCommandOption option = new tvDeviceCommandOption("Disabled", new byte[] { (byte)'S', 0x00, 0x00, 0x17, 0x01, 0x01, 0x00 });
            option.PortName = "Host";
            option.CommandName = commandName;
            command.Options.Add(option);

            option = new tvDeviceCommandOption("Enabled", new byte[] { (byte)'S', 0x00, 0x00, 0x17, 0x01, 0x01, 0x01 });
            option.PortName = "Host";
            option.CommandName = commandName;
            command.Options.Add(option);

            return command;
        }

        /// <summary>
        /// Same layout, on slot 0x15, with the options named False and True.
        /// </summary>
        public tvDeviceCommand HostCommandEnableLockout()
        {
            string commandName = "Enable Lockout";

            tvDeviceCommand command = new tvDeviceCommand(commandName, this.MonitorCommandGet(commandName));
            command.PortName = "Host";
            command.IsServerCommand = true;

            tvDeviceCommandOption option = new tvDeviceCommandOption("False", new byte[] { (byte)'S', 0x00, 0x00, 0x15, 0x01, 0x01, 0x00 });
            option.PortName = "Host";
            option.CommandName = commandName;
            command.Options.Add(option);

            option = new tvDeviceCommandOption("True", new byte[] { (byte)'S', 0x00, 0x00, 0x15, 0x01, 0x01, 0x01 });
            option.PortName = "Host";
            option.CommandName = commandName;
            command.Options.Add(option);

            return command;
        }

        /// <summary>
        /// subjects needs at least ten entries: all ten are read, and a shorter array throws
        /// IndexOutOfRangeException. Option i + 1 gets the "Message Normal" write for slot 0x45 + i
        /// + 1, so the first subject maps to 0x46.
        /// </summary>
        public tvDeviceCommand HostCommandMailSendNormal(string[] subjects)
        {
            tvDeviceCommand command = new tvDeviceCommand("Send Mail (Normal)", new byte[] { (byte)'D', 0x00, (byte)'B', 0x05, 0x00 });
            command.PortName = "Host";
            command.IsServerCommand = true;

            for (int i = 0; i < 10; i++)
            {
                command.Options.Add(this.HostCommandOptionMailNormalSend(i + 1, subjects[i]));
            }

            return command;
        }

        /// <summary>
        /// subjects needs at least five entries. The options map to slots 0x50 to 0x54.
        /// </summary>
        public tvDeviceCommand HostCommandMailSendSecurity(string[] subjects)
        {
            tvDeviceCommand command = new tvDeviceCommand("Send Mail (Security)", new byte[] { (byte)'D', 0x00, (byte)'B', 0x06, 0x00 });
            command.PortName = "Host";
            command.IsServerCommand = true;

            for (int i = 0; i < 5; i++)
            {
                command.Options.Add(this.HostCommandOptionMailSecuritySend(i + 1, subjects[i]));
            }

            return command;
        }

        /// <summary>
        /// Stops at whichever is smaller, maxMacros or macroNames.Length, so a short name array
        /// simply yields fewer options.
        /// </summary>
        public tvDeviceCommand HostCommandMacroRun(string[] macroNames, int maxMacros)
        {
            tvDeviceCommand command = new tvDeviceCommand("Run Macro", new byte[] { (byte)'D', 0x00, (byte)'B', 0x07, 0x00 });
            command.PortName = "Host";
            command.IsServerCommand = true;

            for (int i = 0; i < maxMacros && i < macroNames.Length; i++)
            {
                command.Options.Add(this.HostCommandOptionMacroRun(i + 1, macroNames[i]));
            }

            return command;
        }

        #endregion

        #region Monitor Attributes - private

        /// <summary>
        /// Turns a fixed command name into its header bytes and returns true. BinaryWriter writes
        /// true as 01 and false as 00, so the R group reads 'R', 00, 'F', slot, 01 and the S group
        /// 'S', 00, 00, slot, 01. Names that need a slot number throw and must use the indexed
        /// overload, unknown names throw, and "Use SNMP" writes nothing and returns false. Some
        /// names share bytes: "Enable Security" and "Security Notification" both give slot 0x11.
        /// </summary>
        private bool SetHeader(ref BinaryWriter bw, string commandName)
        {
            bool retVal = false;

            switch (commandName)
            {
                #region 'R','N'

                // Location, Building and Group have only a letter and zeros before the 01 flag,
                // with no sub-letter or slot.
                case "Location":
                    bw.Write((byte)'L');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write(true);       // data
                    retVal = true;
                    break;

                case "Building":
                    bw.Write((byte)'B');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write(true);       // data
                    retVal = true;
                    break;

                case "Group":
                    bw.Write((byte)'G');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write(true);       // data
                    retVal = true;
                    break;

                // Room Name adds sub-letter 'N' but keeps slot 0.
                case "Room Name":
                    bw.Write((byte)'R');
                    bw.Write(false);
                    bw.Write((byte)'N');
                    bw.Write(false);
                    bw.Write(true);       // data
                    retVal = true;
                    break;

                #endregion

                #region 'R','F', # - Information

                // R F slots used here are 0x00 to 0x09 and 0x0F, plus the device fields from 0x50
                // to 0x63. The indexed overload reaches 0x0A + index for room information, 0x1D +
                // index for schedule names and the macro name slots.
                case "Monitor Name":
                    bw.Write((byte)'R');
                    bw.Write(false);
                    bw.Write((byte)'F');
                    bw.Write((byte)0x00);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Monitor File Name":
                    bw.Write((byte)'R');
                    bw.Write(false);
                    bw.Write((byte)'F');
                    bw.Write((byte)0x01);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Monitor Asset Number":
                    bw.Write((byte)'R');
                    bw.Write(false);
                    bw.Write((byte)'F');
                    bw.Write((byte)0x02);   // index

                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Device Manufacturer":
                    bw.Write((byte)'R');
                    bw.Write(false);
                    bw.Write((byte)'F');
                    bw.Write((byte)0x03);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;

                case "Device Model":
                    bw.Write((byte)'R');
                    bw.Write(false);
                    bw.Write((byte)'F');
                    bw.Write((byte)0x04);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;

                case "Device Serial Number":
                    bw.Write((byte)'R');
                    bw.Write(false);
                    bw.Write((byte)'F');
                    bw.Write((byte)0x05);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Device Asset Number":
                    bw.Write((byte)'R');
                    bw.Write(false);
                    bw.Write((byte)'F');
                    bw.Write((byte)0x06);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;

                // Devices 2 to 6 each take four consecutive slots, in the order manufacturer,
                // model, serial number, asset number. Device n therefore starts at 0x50 + 4 × (n −
                // 2), so device 4 starts at 0x58.
                case "Device 2 Manufacturer":
                    bw.Write((byte)'R');
                    bw.Write(false);
                    bw.Write((byte)'F');
                    bw.Write((byte)0x50);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;

                case "Device 2 Model":
                    bw.Write((byte)'R');
                    bw.Write(false);
                    bw.Write((byte)'F');
                    bw.Write((byte)0x51);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;

                case "Device 2 Serial Number":
                    bw.Write((byte)'R');
                    bw.Write(false);
                    bw.Write((byte)'F');
                    bw.Write((byte)0x52);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Device 2 Asset Number":
                    bw.Write((byte)'R');
                    bw.Write(false);
                    bw.Write((byte)'F');
                    bw.Write((byte)0x53);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Device 3 Manufacturer":
                    bw.Write((byte)'R');
                    bw.Write(false);
                    bw.Write((byte)'F');
                    bw.Write((byte)0x54);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;

                case "Device 3 Model":
                    bw.Write((byte)'R');
                    bw.Write(false);
                    bw.Write((byte)'F');
                    bw.Write((byte)0x55);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;

                case "Device 3 Serial Number":
                    bw.Write((byte)'R');
                    bw.Write(false);
                    bw.Write((byte)'F');
                    bw.Write((byte)0x56);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Device 3 Asset Number":
                    bw.Write((byte)'R');
                    bw.Write(false);
                    bw.Write((byte)'F');
                    bw.Write((byte)0x57);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Device 4 Manufacturer":
                    bw.Write((byte)'R');
                    bw.Write(false);
                    bw.Write((byte)'F');
                    bw.Write((byte)0x58);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;

                case "Device 4 Model":
                    bw.Write((byte)'R');
                    bw.Write(false);
                    bw.Write((byte)'F');
                    bw.Write((byte)0x59);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;

                case "Device 4 Serial Number":
                    bw.Write((byte)'R');
                    bw.Write(false);
                    bw.Write((byte)'F');
                    bw.Write((byte)0x5A);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Device 4 Asset Number":
                    bw.Write((byte)'R');
                    bw.Write(false);
                    bw.Write((byte)'F');
                    bw.Write((byte)0x5B);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Device 5 Manufacturer":
                    bw.Write((byte)'R');
                    bw.Write(false);
                    bw.Write((byte)'F');
                    bw.Write((byte)0x5C);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;

                case "Device 5 Model":
                    bw.Write((byte)'R');
                    bw.Write(false);
                    bw.Write((byte)'F');
                    bw.Write((byte)0x5D);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;

                case "Device 5 Serial Number":
                    bw.Write((byte)'R');
                    bw.Write(false);
                    bw.Write((byte)'F');
                    bw.Write((byte)0x5E);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Device 5 Asset Number":
                    bw.Write((byte)'R');
                    bw.Write(false);
                    bw.Write((byte)'F');
                    bw.Write((byte)0x5F);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Device 6 Manufacturer":
                    bw.Write((byte)'R');
                    bw.Write(false);
                    bw.Write((byte)'F');
                    bw.Write((byte)0x60);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;

                case "Device 6 Model":
                    bw.Write((byte)'R');
                    bw.Write(false);
                    bw.Write((byte)'F');
                    bw.Write((byte)0x61);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;

                case "Device 6 Serial Number":
                    bw.Write((byte)'R');
                    bw.Write(false);
                    bw.Write((byte)'F');
                    bw.Write((byte)0x62);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Device 6 Asset Number":
                    bw.Write((byte)'R');
                    bw.Write(false);
                    bw.Write((byte)'F');
                    bw.Write((byte)0x63);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;

                 // The purchase, install and warranty dates take slots 7, 8 and 9; the installer
                 // takes slot 0x0F.
                 case "Purchase Date":
                    bw.Write((byte)'R');
                    bw.Write(false);
                    bw.Write((byte)'F');
                    bw.Write((byte)0x07);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;

                case "Install Date":
                    bw.Write((byte)'R');
                    bw.Write(false);
                    bw.Write((byte)'F');
                    bw.Write((byte)0x08);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;

                case "Installer":
                    bw.Write((byte)'R');
                    bw.Write(false);
                    bw.Write((byte)'F');
                    bw.Write((byte)0x0F);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;

                case "Warranty Date":
                    bw.Write((byte)'R');
                    bw.Write(false);
                    bw.Write((byte)'F');
                    bw.Write((byte)0x09);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                #endregion


                #region 'S' Data

                // S slots here sit beside the ones the indexed overload computes: 0x1D + index for
                // schedule data, 0x27 + index or 0x45 + index for macro data, 0x45 + index for
                // normal messages and 0x4F + index for security messages.
                case "IP Address":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x00);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Subnet":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x01);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Gateway":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x02);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "TekPatrol Port":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x03);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "TekControl Port":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x04);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Pass Code":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x05);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Email User Name":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x06);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Email Password":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x07);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Email From":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x08);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Email To Normal":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x09);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Email To Security":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x0A);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "SMTP Server":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x0B);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Domain Name":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x0C);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Primary DNS":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x0D);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Secondary DNS":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x0E);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "HTML User Name":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x0F);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "HTML Password":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x10);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Enable Security":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x11);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Enable Usage Report":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x12);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Enable Error Messages":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x13);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;

                // Unlike its neighbours, this entry writes letter 'D' with sub-letter 'E' and a
                // final 00, so the header has no 01 flag. HostCommandResetErrors uses these bytes.
                case "Reset Errors":
                    bw.Write((byte)'D');
                    bw.Write(false);
                    bw.Write((byte)'E');
                    bw.Write(false);
                    bw.Write(false);
                    retVal = true;
                    break;

                case "Enable System Off Timer":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x14);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Enable Motion Off Timer":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x17);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;

                case "Enable Lockout":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x15);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                    
                case "SMTP Outgoing Port":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x16);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;

                case "Macro System Start":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x19);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Macro System Off Timer":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x1A);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                // Macro Motion Off Timer sits at slot 0x60, apart from the 0x19 to 0x1C run that
                // holds the other macro trigger slots.
                case "Macro Motion Off Timer":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x60);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Macro TekControl Disconnect":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x1B);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Macro TekControl Connect":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x1C);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Schedule On/Off":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x1D);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;

                // Message Normal n uses slot 0x45 + n and Message Security n uses 0x4F + n. These
                // are the same bytes the indexed overload gives for "Message Normal" and "Message
                // Security" with index n.
                case "Message Normal 1":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x46);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Message Normal 2":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x47);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Message Normal 3":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x48);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Message Normal 4":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x49);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Message Normal 5":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x4A);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Message Normal 6":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x4B);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Message Normal 7":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x4C);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Message Normal 8":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x4D);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Message Normal 9":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x4E);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Message Normal 10":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x4F);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Message Security 1":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x50);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Message Security 2":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x51);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Message Security 3":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x52);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Message Security 4":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x53);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Message Security 5":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x54);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;

                // The value written after this header is the single combined byte from
                // DHCPSettingsGet, which DHCPSettingsSet reads back.
                case "DHCP/DHCP DNS Enabled":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x5A);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;

                case "UTC Offset":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x5B);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Adjust For Daylight Savings":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x5D);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;

                // Device on/off macro slots: device 1 uses 0x5E/0x5F and device 2 uses 0x61/0x62.
                // Devices 3 to 6 continue in pairs from 0x96, so device n uses 0x96 + 2 × (n − 3)
                // for Off and one more for On; device 5 gets 0x9A and 0x9B.
                case "Macro Device Off":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x5E);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Macro Device On":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x5F);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;

                case "Macro Device 2 Off":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x61);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Macro Device 2 On":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x62);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;

                case "Macro Device 3 Off":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x96);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Macro Device 3 On":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x97);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;

                case "Macro Device 4 Off":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x98);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Macro Device 4 On":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x99);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;

                case "Macro Device 5 Off":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x9A);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Macro Device 5 On":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x9B);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;

                case "Macro Device 6 Off":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x9C);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Macro Device 6 On":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x9D);   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                #endregion

                #region Host Commands

                // These host names reuse the slots of the matching Enable entries above (0x11,
                // 0x12, 0x13, 0x14, 0x17), so both spellings produce identical headers.
                case "Security Notification":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x11);   // index
                    bw.Write(true);
                    retVal = true;
                    break;

                case "Usage Report Notification":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x12);   // index
                    bw.Write(true);
                    retVal = true;
                    break;

                case "Error Notification":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x13);   // index
                    bw.Write(true);
                    retVal = true;
                    break;

                case "System Off Timer":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x14);   // index
                    bw.Write(true);
                    retVal = true;
                    break;

                case "Motion Off Timer":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0x17);   // index
                    bw.Write(true);
                    retVal = true;
                    break;

                // Recognised, but writes nothing; the false return makes the callers skip the
                // value.
                case "Use SNMP":
                    break;

                // These families exist only as numbered slots, so the unindexed call throws and
                // points to the overload that takes an index.
                case "Message Normal":
                case "Message Security":
                case "Macro Name":
                case "Macro":
                case "Schedule Name":
                case "Schedule":
                    throw new Exception("Must Use Indexed Method: " + commandName);
                #endregion

                default:
                    throw new Exception("Invalid Command Name: " + commandName);
            }

            return retVal;
        }

        /// <summary>
        /// Computes the slot byte from index and returns true; any name not listed throws. Slots
        /// are cast to a byte, so large indexes wrap modulo 256. Examples: ("Room Information", 0)
        /// gives slot 0x0A, ("Message Security", 2) gives 0x51, and ("Room Link", 7) writes
        /// sub-letter 'L' with slot 07.
        /// </summary>
        private bool SetHeader(ref BinaryWriter bw, string commandName, int index)
        {
            bool retVal = false;

            switch (commandName)
            {
                case "Room Information":
                    bw.Write((byte)'R');
                    bw.Write(false);
                    bw.Write((byte)'F');
                    bw.Write((byte)(0x0A + index)); // index
                    bw.Write(true);  // data
                    retVal = true;
                    break;

                case "Schedule Name":
                    bw.Write((byte)'R');
                    bw.Write(false);
                    bw.Write((byte)'F');
                    bw.Write((byte)(0x1D + index));   // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;

                case "Macro Name":
                    bw.Write((byte)'R');
                    bw.Write(false);
                    bw.Write((byte)'F');
                    // Macro indexes 1 to 30 map to 0x28 to 0x45. From 31 on the base changes, so
                    // 31 maps to 0x64 and slots 0x46 to 0x63 are passed over.
                    // MacroElementGetElement decodes 0x28 to 0x2C as macros 1 to 5.
                    if (index > 30)
                        bw.Write((byte)(0x45 + index)); // index
                    else
                        bw.Write((byte)(0x27 + index)); // index

                    bw.Write(true);  // data
                    retVal = true;
                    break;

                case "Room Link":
                    bw.Write((byte)'R');
                    bw.Write(false);
                    bw.Write((byte)'L');
                    bw.Write((byte)(index));    // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;

                case "Macro Data":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    // Same split as Macro Name, so a macro's name record in the R F group and its
                    // data record in the S group share one slot number.
                    if (index > 30)
                        bw.Write((byte)(0x45 + index)); // index
                    else
                        bw.Write((byte)(0x27 + index)); // index

                    bw.Write(true);  // data
                    retVal = true;
                    break;

                // Schedule 1 uses slot 0x1E both in this S record and in the R F name record.
                case "Schedule Data":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)(0x1D + index)); // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;

                case "Message Normal":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)(0x45 + index)); // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;

                case "Message Security":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)(0x4F + index)); // index
                    bw.Write(true);         // data
                    retVal = true;
                    break;


                default:
                    throw new Exception("Invalid Command Name: " + commandName);
            }

            return retVal;
        }

        /// <summary>
        /// Turns one-off commands into headers. The S entries use slots 0xC8 to 0xCE, 0xD2 and 0xD3
        /// and end with 00 rather than the 01 flag. "Time" is a 'D' header ending in 01, and "Clear
        /// Errors" writes seven bytes: 'D', 00, 'E', 00, 00, 01, 00. Unknown names throw.
        /// </summary>
        private bool SetHeaderSpecial(ref BinaryWriter bw, string commandName)
        {
            bool retVal = false;

            switch (commandName)
            {
                #region 'S'

                case "Reset":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0xC8);
                    bw.Write(false);
                    retVal = true;
                    break;
                case "SaveAndReset":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0xC9);
                    bw.Write(false);
                    retVal = true;
                    break;
                case "Serial Number":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0xCA);
                    bw.Write(false);
                    retVal = true;
                    break;
                case "Hardware Version":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0xCB);
                    bw.Write(false);
                    retVal = true;
                    break;
                case "Send Log":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0xCC);
                    bw.Write(false);
                    retVal = true;
                    break;
                case "SaveAndHold":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0xCD);
                    bw.Write(false);
                    retVal = true;
                    break;
                    #endregion

                #region 'D'
                case "Time":
                    bw.Write((byte)'D');
                    bw.Write(false);
                    bw.Write((byte)'T');
                    bw.Write((byte)0x02);
                    bw.Write(true);         // data
                    retVal = true;
                    break;
                case "Clear Errors":
                    bw.Write((byte)'D');
                    bw.Write(false);
                    bw.Write((byte)'E');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write(true);
                    bw.Write(false);
                    retVal = true;
                    break;
                case "Clear Drivers":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0xCE);
                    bw.Write(false);
                    retVal = true;
                    break;
               case "Switcher PassThru":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0xD2);
                    bw.Write(false);
                    retVal = true;
                    break;
                case "1201-MV PassThru":
                    bw.Write((byte)'S');
                    bw.Write(false);
                    bw.Write(false);
                    bw.Write((byte)0xD3);
                    bw.Write(false);
                    retVal = true;
                    break;
                #endregion

                default:
                    throw new Exception("Invalid Special Command");
            }

            return retVal;
        }

        /// <summary>
        /// The empty string goes out as length 01 followed by 00, which getString turns back into
        /// String.Empty. Other strings go through BinaryWriter.Write(string), which writes a 7-bit
        /// encoded length and then the UTF-8 bytes. For values under 128 bytes that length is a
        /// single byte, the layout getString expects; "A" becomes 01 41.
        /// </summary>
        private void SetValue(ref BinaryWriter bw, string commandValue)
        {
            if (commandValue == string.Empty)
            {
                bw.Write(true);     // data
                bw.Write(false);
            }
            else
            {
                bw.Write(commandValue);
            }
        }

        /// <summary>
        /// Writes size as the length byte. For size 1 it then writes the low eight bits of
        /// commandValue, and for size 2 the output of tvByteArrayHelper.GetWordFromInteger. Any
        /// other size writes only the size byte. ByteGet reads size-1 records and getServerInteger
        /// reads size-2 records.
        /// </summary>
        private void SetValue(ref BinaryWriter bw, int commandValue, int size)
        {
            bw.Write((byte)size);   // size of the int

            switch (size)
            {
                case 1:
                    {
                        bw.Write((byte)commandValue);
                        break;
                    }
                case 2:
                    {
                        bw.Write(tvByteArrayHelper.GetWordFromInteger(commandValue));
                        break;
                    }
            }
        }

        /// <summary>
        /// No length byte is added here, so the bytes from tvMacro.ToBytes follow the header
        /// directly.
        /// </summary>
        private void SetValue(ref BinaryWriter bw, tvMacro script)
        {
            bw.Write(script.ToBytes());
        }

        /// <summary>
        /// Prefixes the schedule bytes with their count as one byte, which wraps if ToBytes returns
        /// more than 255 bytes. ScheduleGet reads this length and then eight data bytes for a
        /// one-time schedule or thirty for a repeating one.
        /// </summary>
        private void SetValue(ref BinaryWriter bw, tvSchedule schedule)
        {
            byte[] scheduleData = schedule.ToBytes();
            bw.Write((byte)(scheduleData.Length));
            bw.Write(scheduleData);
        }

        #endregion

        #region Macro Attributes - private

        /// <summary>
        /// Copies dataLength bytes from bufferPos into a separate stream and reads elements until
        /// at most one byte remains, so a final lone byte is not read. A peeked 'K' takes the
        /// condition branch. Any other byte is parsed by MacroElementGetElement against the
        /// monitor's ports, which it needs in order to name server commands.
        /// </summary>
        private tvMacroElementCollection ScriptElementsGet(ref tvMonitorActive monitor, ref byte[] buffer, int bufferPos, int dataLength)
        {
            // Create an array to hold the bytes
            byte[] theArray = new byte[dataLength];

            // Load the script into an array.
            Array.Copy(buffer, bufferPos, theArray, 0, dataLength);

            // Build the script from the byte array.
            MemoryStream ms = new MemoryStream(theArray);
            BinaryReader br = new BinaryReader(ms);

            tvMacroElementCollection elements = new tvMacroElementCollection();

            while (ms.Position < ms.Length - 1)
            {
                // determine the next element in the stream before calling it.
                if ((char)(br.PeekChar()) == 'K')
                {
                    // This is a condition ... CONDITION IS NOT IMPLEMENTED!
                    elements.Add(this.ScriptElementGetCondition(ref br));
                }
                else
                {
                    // The port list is read from monitor again for each element and passed by
                    // reference, so PortSynchronize can search the commands' headers.
                    tvPortCollection ports = monitor.Ports;
                    elements.Add(this.MacroElementGetElement(ref ports, ref br));
                }
            }

            return elements;
        }

        private tvMacroElementCondition ScriptElementGetCondition(ref BinaryReader br)
        {
            tvMacroElementCondition e = new tvMacroElementCondition();

            return e;
        }

        private tvMacroConditionTest ScriptElementGetConditionTest(ref BinaryReader br)
        {
            tvMacroConditionTest ct = new tvMacroConditionTest();
            return ct;
        }

        /// <summary>
        /// Reads one element: a five-byte header, a length byte and that many data bytes. header[0]
        /// picks the family. 'S' records are named by their slot, and 'D' records keep their
        /// header, plus a further length-prefixed block for some sub-letters. The data read right
        /// after the header is only consumed from the stream; MacroData is built from the header
        /// and, where present, the later block.
        /// </summary>
        private tvMacroElement MacroElementGetElement(ref tvPortCollection ports, ref BinaryReader br)
        {
            tvMacroElement e = new tvMacroElement();

            byte[] header = br.ReadBytes(5);
            byte dataLength = br.ReadByte();
            byte[] data = br.ReadBytes(dataLength);

            switch (header[0])
            {
                #region Server Commands

                case (byte)'S':
                    {
                        // Slots 0x28 to 0x2C decode to macros 1 to 5, 0x46 to 0x4A to normal
                        // messages 1 to 5, and 0x50 to 0x54 to security messages 1 to 5. These
                        // reverse the offsets in SetHeader's indexed overload; slot 0x2A, for
                        // example, gives the option name "Macro 3".
                        switch (header[3])
                        {
                            case 0x28:
                            case 0x29:
                            case 0x2A:
                            case 0x2B:
                            case 0x2C:
                                {
                                    e.PortName = "Host";
                                    e.CommandName = "Run Macro";
                                    e.CommandOptionName = "Macro " + Convert.ToString(header[3] - 0x27);
                                    e.MacroData = header;
                                    break;
                                }
                            case 0x46:
                            case 0x47:
                            case 0x48:
                            case 0x49:
                            case 0x4A:
                                {
                                    e.PortName = "Host";
                                    e.CommandName = "Send EMail";
                                    e.CommandOptionName = "Normal " + Convert.ToString(header[3] - 0x45);
                                    e.MacroData = header;
                                    break;
                                }

                            case 0x50:
                            case 0x51:
                            case 0x52:
                            case 0x53:
                            case 0x54:
                                {
                                    e.PortName = "Host";
                                    e.CommandName = "Send Email";
                                    e.CommandOptionName = "Security " + Convert.ToString(header[3] - 0x4F);
                                    e.MacroData = header;
                                    break;
                                }
                            // Other slots are treated as setting writes. Two more bytes are
                            // consumed from the stream, then PortSynchronize searches the ports
                            // for a command with the same five header bytes to fill in the names.
                            default:
                                {
                                    br.ReadByte();   // Set
                                    br.ReadByte();   // 1
                                    e.PortName = "Host";
                                    e.CommandName = "Server Command";
                                    e.MacroData = header;
                                    PortSynchronize(ref ports, ref e);
                                    break;
                                }
                        }

                        break;
                    }

                #endregion

                case (byte)'D':
                    {
                        // header[2] is the sub-letter. 'O' and 'm' are the option records the host
                        // commands build, and only their header is kept. 'B', 'D', 'I', 'S' and
                        // 'T' read an extra length byte and data block.
                        switch (header[2])
                        {
                            case 0x4F:   // O
                            case 0x6D:   // m
                                {
                                    e.MacroData = header;
                                    break;
                                }
                            case 0x42:   // B
                            case 0x44:   // D
                            case 0x49:   // I
                            case 0x53:   // S
                            case 0x54:   // T
                                {
                                    dataLength = br.ReadByte();
                                    byte[] tempData1 = br.ReadBytes(dataLength);
                                    // The rebuilt array is header, then length, then block, so a
                                    // 2-byte block gives an 8-byte MacroData. That is the same
                                    // shape as a record read by getServerInteger.
                                    byte[] tempData2 = new byte[6 + dataLength];

                                    // Load the header
                                    Array.Copy(header, 0, tempData2, 0, header.Length);

                                    // load the size
                                    tempData2[header.Length] = dataLength;

                                    // load the data
                                    Array.Copy(tempData1, 0, tempData2, header.Length + 1, dataLength);

                                    // pass it back
                                    e.MacroData = tempData2;

                                    break;
                                }
                            // For other sub-letters, and for header letters other than 'S' and
                            // 'D', MacroData is not assigned here.
                            default:
                                {
                                    break;
                                }
                        }

                        break;
                    }

                default:
                    { 
                        break;
                    }
            }


            return e;
        }

        #endregion

        #region Host Command methods - private 

        /// <summary>
        /// The option's header is the complete one-byte write for slot 0x45 + index with value 01;
        /// for index 1 that is 'S', 00, 00, 0x46, 01, 01, 01.
        /// </summary>
        private tvDeviceCommandOption HostCommandOptionMailNormalSend(int index, string subject)
        {
            tvDeviceCommandOption option = new tvDeviceCommandOption(subject);
            option.PortName = "Host";
            option.CommandName = "Send Mail (Normal)";
            option.Header = this.MonitorCommandGet("Message Normal", index, 1);

            return option;
        }

        /// <summary>
        /// Same as the normal mail option, with slot 0x4F + index, so index 1 gives slot 0x50.
        /// </summary>
        private tvDeviceCommandOption HostCommandOptionMailSecuritySend(int index, string subject)
        {
            tvDeviceCommandOption option = new tvDeviceCommandOption(subject);
            option.PortName = "Host";
            option.CommandName = "Send Mail (Security)";
            option.Header = this.MonitorCommandGet("Message Security", index, 1);

            return option;
        }

        /// <summary>
        /// Uses SetHeader's macro slot rule, so index 1 gives slot 0x28 and index 31 gives 0x64,
        /// each followed by 01, 01.
        /// </summary>
        private tvDeviceCommandOption HostCommandOptionMacroRun(int index, string subject)
        {
            tvDeviceCommandOption option = new tvDeviceCommandOption(subject);
            option.PortName = "Host";
            option.CommandName = "Run Macro";
            option.Header = this.MonitorCommandGet("Macro Data", index, 1);

            return option;
        }

        #endregion

        #region Helpers

        private void DumpMacroBytes(byte[] macroData)
        {
            for (int i = 0; i < macroData.Length; i++)
            {
            }
        }

        /// <summary>
        /// Compares the first five bytes of element.MacroData with the Header of each command on
        /// each port; both arrays need at least five bytes. Each match overwrites the port, command
        /// and option names, so when several commands share a header the last one in port order
        /// wins. For a ScriptCommandOption element, header byte 3 is the position in that command's
        /// Options list that supplies the option name.
        /// </summary>
        private void PortSynchronize(ref tvPortCollection ports, ref tvMacroElement element)
        {
            
            for (int i = 0; i < ports.Count; i++)
            {
                for (int j = 0; j < ports[i].Commands.Count; j++)
                {
                    if (element.MacroData[0] != ports[i].Commands[j].Header[0] ||
                        element.MacroData[1] != ports[i].Commands[j].Header[1] ||
                        element.MacroData[2] != ports[i].Commands[j].Header[2] ||
                        element.MacroData[3] != ports[i].Commands[j].Header[3] ||
                        element.MacroData[4] != ports[i].Commands[j].Header[4])
                    {
                        continue;
                    }

                    element.PortName = ports[i].PortName;
                    element.CommandName = ports[i].Commands[j].Name;
                    element.CommandOptionName = string.Empty;

                    if(element.ElementType == tvMacroElementType.ScriptCommandOption)
                    {
                        int index = ports[i].Commands[j].Header[3];
                        element.CommandOptionName = ports[i].Commands[j].Options[index].Name;
                    }
                }
            }
        }

        #endregion
    }
}
