/*
 * Loads and stores device driver definitions, both as files on disk and as rows in a SQL driver
 * library. A binary driver file starts with a class-type code, which picks the parser of the
 * matching device type. Files with ".json" in the name go to the IP device reader instead. A
 * directory scan builds a filtered list of drivers from file names or file contents. Serial
 * drivers are saved to SQL by inserting or updating the base row and then reconciling their
 * command rows. They are read back by fixed column ordinals, with their commands fetched by a
 * second query.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Linq;
using System.Text;
using System.IO;
using mineTix.Common.Driver;
using mineTix.Common.SerialCommunication;
using mineTix.Common.Helpers;

namespace mineTix.Common.DataService
{
    /// <summary>
    /// Holds no state. Every operation except the directory scan is static, and each method that
    /// builds a SqlCommand opens its own connection and closes it when done.
    /// </summary>
    public class tvDataServiceDevice
    {
        #region File Methods

        public tvDataServiceDevice()
        {
        }

        /// <summary>
        /// Replaces the whole file content with the device's serialized bytes. An existing file is
        /// truncated to zero length first, so no tail of a longer earlier file survives. A missing
        /// file is created. The result is true whenever the method returns, because success is
        /// never changed; I/O failures surface as exceptions instead.
        /// </summary>
        public static bool DeviceFileSave(string fileName, mineTix.Common.Driver.IDeviceDriver device)
        {
            FileStream fs = null;
            bool success = true;

            if (File.Exists(fileName))
                fs = new FileStream(fileName, FileMode.Truncate);
            else
                fs = new FileStream(fileName, FileMode.Create);

            BinaryWriter bw = new BinaryWriter(fs);
            // BinaryWriter.Write(byte[]) writes the array without a length prefix, so the file
            // holds exactly what ToBytes returns, and the reader finds the class code at offset 0.
            bw.Write(device.ToBytes());
            fs.Close();

            return success;
        }

        /// <summary>
        /// Opens the file recorded on a descriptor, such as one built by the directory scan, and
        /// returns the fully parsed driver.
        /// </summary>
        public static mineTix.Common.Driver.IDeviceDriver DeviceFileOpen(mineTix.Common.Driver.tvDeviceBase deviceBase)
        {
            return DeviceFileOpen(deviceBase.FileName);
        }

        /// <summary>
        /// Reads a driver from disk and stamps the path onto it. A file whose name contains ".json"
        /// anywhere is read as an IP device by the JSON reader. Every other file is treated as a
        /// binary driver whose first two bytes are a little-endian Int16 class code.
        /// </summary>
        public static mineTix.Common.Driver.IDeviceDriver DeviceFileOpen(string fileName)
        {
            // This initial value is replaced on both branches before it is used.
            tvClassTypeShort classType = tvClassTypeShort.tvDevicePlatform;
            IDeviceDriver device = null;

            // This is a substring test, not an extension check, so a name such as "a.json.bak"
            // also takes the JSON path.
            if (fileName.Contains(".json"))
            {
                classType = tvClassTypeShort.tvDeviceIP;
                device = mineTix.Common.Driver.tvDeviceIP.DeviceGetFromJsonV1(fileName);
            }
            else
            {
                // FileShare.ReadWrite lets the file be opened while another handle still has it
                // open for reading or writing.
                FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                BinaryReader br = new BinaryReader(fs);

                // The class code is consumed here, so each type's parser starts reading at byte
                // offset 2 of the file.
                classType = (tvClassTypeShort)br.ReadInt16();

                // A class code that matches no case leaves device null. Null is then returned, and
                // no FileName is set.
                switch (classType)
                {
                    case tvClassTypeShort.tvDevicePlatform:
                        device = mineTix.Common.Driver.tvDevicePlatform.DevicePlatformGet(ref br);
                        break;
                    case tvClassTypeShort.tvDeviceSerial:
                        device = mineTix.Common.Driver.tvDeviceSerial.DeviceSerialGet(ref br);
                        break;
                    case tvClassTypeShort.tvDeviceOutput:
                        device = mineTix.Common.Driver.tvDeviceOutput.DeviceOutputGet(ref br);
                        break;
                    case tvClassTypeShort.tvDeviceInput:
                        device = mineTix.Common.Driver.tvDeviceInput.DeviceInputGet(ref br);
                        break;
                    case tvClassTypeShort.tvDeviceIP:
                        device = mineTix.Common.Driver.tvDeviceIP.DeviceIPGet(ref br);
                        break;
                }

                br.Close();
                fs.Close();
            }

            // FileName is assigned after parsing, so the returned driver records the path it was
            // actually loaded from, whatever the parser stored.
            if (device != null) device.FileName = fileName;
            return device;
        }

        /// <summary>
        /// Scans one directory, top level only, for files with exactly the given extension. It
        /// keeps those whose PortType equals portType. For ".drv" the descriptor is built from the
        /// file name alone, without opening the file. ".json" files are parsed by the IP reader,
        /// and any other extension is opened as a binary driver. A missing directory yields an
        /// empty collection.
        /// </summary>
        public tvDeviceBaseCollection GetDeviceBaseCollection(string filePath, tvPortType portType, string extension)
        {
            tvDeviceBaseCollection deviceBaseCollection = new tvDeviceBaseCollection();

            if (System.IO.Directory.Exists(filePath))
            {
                string[] files = System.IO.Directory.GetFiles(filePath);
                tvDeviceBase device;

                foreach (string s in files)
                {
                    FileInfo fi = new FileInfo(s);
                    // FileInfo.Extension includes the leading dot, so callers pass values such as
                    // ".drv". The comparison is case-sensitive, so a file ending in ".DRV" does
                    // not match ".drv".
                    if (fi.Extension == extension)
                    {
                        if (extension == ".drv")
                        {
                            device = new tvDeviceBase();
                            // Every descriptor built from a .drv name gets port number 3.
                            device.PortNumber = 3;
                            device.DriverName = System.IO.Path.GetFileNameWithoutExtension(fi.Name);
                            // The name layout is Manufacturer_Models_DeviceType_Version. For
                            // example, "Maker_M1_3_V2.drv" gives Manufacturer "Maker", Models
                            // "M1", DeviceType 3 and Version "V2". Parts after the fourth are
                            // ignored. A non-numeric third part makes int.Parse throw, which ends
                            // the whole scan.
                            string[] sa = device.DriverName.Split(new char[] { '_' });
                            // A name with fewer than four parts is not listed; the scan goes on
                            // with the next file.
                            if (sa.Length < 4)
                                continue;
                            device.Manufacturer = sa[0];
                            device.Models = sa[1];
                            device.DeviceType = int.Parse(sa[2]);
                            // FullName keeps the absolute path, so DeviceFileOpen can later load
                            // the full driver from this descriptor.
                            device.FileName = fi.FullName;
                            device.Version = sa[3];
                        }
                        else if (extension == ".json")
                        {
                            device = mineTix.Common.Driver.tvDeviceIP.DeviceGetFromJsonV1(s);
                        }
                        else
                        {
                            // Any extension other than ".drv" and ".json" goes through the binary
                            // reader, which dispatches on the class code at the start of the file.
                            device = tvDataServiceDevice.DeviceBaseFileOpen(s);
                        }

                        // Devices of other port types are parsed and then dropped.
                        if (device.PortType == portType)
                            deviceBaseCollection.Add(device);
                    }
                }
            }

            return deviceBaseCollection;
        }

        /// <summary>
        /// Works like DeviceFileOpen but is typed as tvDeviceBase. The explicit cast throws
        /// InvalidCastException if the returned driver does not derive from tvDeviceBase, and
        /// passes a null through as null.
        /// </summary>
        public static mineTix.Common.Driver.tvDeviceBase DeviceBaseFileOpen(string fileName)
        {
            return (mineTix.Common.Driver.tvDeviceBase)tvDataServiceDevice.DeviceFileOpen(fileName);
        }

        #endregion

        #region SQL Driver Methods

        /// <summary>
        /// A DeviceBaseID of 0 marks a driver not yet stored, so it is inserted and receives its
        /// new ID on the same object. Any other value updates that row. In both paths the command
        /// rows are reconciled afterwards.
        /// </summary>
        public static bool SQLDriverSave(int dataSourceSelector, ref mineTix.Common.Driver.tvDeviceSerial device)
        {
            bool success = false;

            if (device.DeviceBaseID == 0)
                success = SQLDriverSaveInsert(dataSourceSelector, ref device);
            else
                success = SQLDriverSaveUpdate(dataSourceSelector, ref device);

            return success;
        }

        /// <summary>
        /// Deletes the driver through the stored procedure. It then zeroes the IDs of the device,
        /// of each command and of each command's options in memory, so a later SQLDriverSave treats
        /// all of them as new and inserts them. The zeroing runs whatever the row count. The result
        /// is true when the procedure reports at least one affected row.
        /// </summary>
        public static bool SQLDriverDelete(int dataSourceSelector, ref mineTix.Common.Driver.tvDeviceSerial device)
        {
            SqlConnection connection = new SqlConnection(tvMineTixDriverLibraryConnectionHelper.MineTixDriverLibraryDataSourceSelector(dataSourceSelector));
            SqlCommand command = new SqlCommand("DataServiceDeviceSerialDelete", connection);
            command.CommandType = CommandType.StoredProcedure;
            command.Parameters.AddWithValue("@DeviceBaseID", device.DeviceBaseID);

            connection.Open();
            int ret = command.ExecuteNonQuery();
            connection.Close();

            device.DeviceBaseID = 0;
            foreach (tvDeviceCommandSerial cmd in device.Commands)
            {
                for (int i = 0; i < cmd.Options.Count; i++)
                    ((tvDeviceCommandSerialOption)cmd.Options[i]).DeviceCommandOptionID = 0;
                cmd.DeviceCommandID = 0;
            }

            return ret > 0;
        }

        /// <summary>
        /// Loads one driver by its base ID, together with its commands, or returns null when no row
        /// matches. With CommandBehavior.SingleRow only the first row of the result is fetched.
        /// </summary>
        public static tvDeviceSerial SQLGetDeviceSerialByID(int dataSourceSelector, int deviceBaseID)
        {
            SqlConnection connection = new SqlConnection(tvMineTixDriverLibraryConnectionHelper.MineTixDriverLibraryDataSourceSelector(dataSourceSelector));
            SqlCommand command = new SqlCommand("SELECT * FROM DEVICEBASE WHERE DEVICEBASEID = @DeviceBaseID", connection);
            command.Parameters.AddWithValue("@DeviceBaseID", deviceBaseID);
            command.CommandType = CommandType.Text;
            connection.Open();
            SqlDataReader dataReader = command.ExecuteReader(CommandBehavior.SingleRow);
            tvDeviceSerial device = null;
            if (dataReader.Read())
                device = GetDeviceSerialFromDataReader(dataSourceSelector, ref dataReader);

            connection.Close();
            return device;
        }

        /// <summary>
        /// Returns every DeviceBase row, ordered by manufacturer, driver name and version, each
        /// converted through the port-type dispatch. Rows of port types that the dispatch does not
        /// parse come back as null entries in the collection.
        /// </summary>
        public static tvDeviceBaseCollection SQLGetDeviceBaseCollectionAll(int dataSourceSelector)
        {
            SqlConnection connection = new SqlConnection(tvMineTixDriverLibraryConnectionHelper.MineTixDriverLibraryDataSourceSelector(dataSourceSelector));
            SqlCommand command = new SqlCommand("SELECT * FROM DeviceBase ORDER BY Manufacturer, DriverName, Version", connection);
            command.CommandType = CommandType.Text;
            connection.Open();
            SqlDataReader dataReader = command.ExecuteReader();
            tvDeviceBaseCollection deviceBaseCollection = new tvDeviceBaseCollection();

            while (dataReader.Read())
                deviceBaseCollection.Add(GetDeviceBaseFromDataReader(dataSourceSelector, ref dataReader));

            connection.Close();
            return deviceBaseCollection;
        }

        #endregion

        #region Binary Reader Processing

        /// <summary>
        /// Parses the oldest serial layout, starting right after the class code. The order is: a
        /// device type byte, four length-prefixed strings, baud and protocol bytes, two 16-bit
        /// counters, an optional start command, then the command list.
        /// </summary>
        private static mineTix.Common.Driver.tvDeviceSerial DeviceSerialGetV0(ref BinaryReader br)
        {
            mineTix.Common.Driver.tvDeviceSerial device = new tvDeviceSerial();

            device.DeviceType = br.ReadByte();
            device.Manufacturer = br.ReadString();
            device.Models = br.ReadString();
            device.Description = br.ReadString();
            device.Version = br.ReadString();

            device.SerialSettings.BaudRate = (tvSerialSpeed)br.ReadByte();
            device.SerialSettings.SetProtocol(br.ReadByte());

            // Counters are stored high byte first. For example, bytes 0x01 and 0x2C give 256*1 +
            // 44 = 300. C# evaluates operands left to right, so the first ReadByte is the high
            // byte. The largest value is 65535.
            device.MaintenanceReset = (256 * br.ReadByte()) + br.ReadByte();
            device.LampReset = (256 * br.ReadByte()) + br.ReadByte();

            // When the flag is false, no start-command bytes follow, and StartCommand keeps
            // whatever the constructor gave it.
            if (br.ReadBoolean()) // Start Command Flag
            {
                tvDeviceCommandSerial cmd = new tvDeviceCommandSerial("Start Command");
                cmd.Operation = br.ReadByte();
                cmd.Transmit = br.ReadString();

                cmd.Receive = br.ReadString();
                device.StartCommand = cmd;
            }

            SetDeviceCommandSerialFromBinaryReader(ref device, ref br);
            return device;
        }

        /// <summary>
        /// Same as V0 except for two things: one leading byte that is read and discarded, and a
        /// SerialManufacturerID byte after the lamp counter. The field order must match the file
        /// exactly, because one misplaced read shifts every later field.
        /// </summary>
        private static mineTix.Common.Driver.tvDeviceSerial DeviceSerialGetV1(ref BinaryReader br)
        {
            mineTix.Common.Driver.tvDeviceSerial device = new tvDeviceSerial();
            // This byte is skipped without being checked. V2 and V3 skip it in the same place.
            br.ReadByte();

            device.DeviceType = br.ReadByte();
            device.Manufacturer = br.ReadString();
            device.Models = br.ReadString();
            device.Description = br.ReadString();
            device.Version = br.ReadString();

            device.SerialSettings.BaudRate = (tvSerialSpeed)br.ReadByte();
            device.SerialSettings.SetProtocol(br.ReadByte());

            device.MaintenanceReset = (256 * br.ReadByte()) + br.ReadByte();
            device.LampReset = (256 * br.ReadByte()) + br.ReadByte();

            // This field sits between the lamp counter and the start-command flag.
            device.SerialManufacturerID = br.ReadByte();

            if (br.ReadBoolean()) // Start Command Flag
            {
                tvDeviceCommandSerial cmd = new tvDeviceCommandSerial("Start Command");
                cmd.Operation = br.ReadByte();
                cmd.Transmit = br.ReadString();

                cmd.Receive = br.ReadString();
                device.StartCommand = cmd;
            }

            SetDeviceCommandSerialFromBinaryReader(ref device, ref br);
            return device;
        }

        /// <summary>
        /// Extends the V1 layout with DriverName and DeviceNotes strings, placed after
        /// SerialManufacturerID and before the start-command flag.
        /// </summary>
        private static mineTix.Common.Driver.tvDeviceSerial DeviceSerialGetV2(ref BinaryReader br)
        {
            mineTix.Common.Driver.tvDeviceSerial device = new tvDeviceSerial();
            br.ReadByte();

            device.DeviceType = br.ReadByte();
            device.Manufacturer = br.ReadString();
            device.Models = br.ReadString();
            device.Description = br.ReadString();
            device.Version = br.ReadString();

            device.SerialSettings.BaudRate = (tvSerialSpeed)br.ReadByte();
            device.SerialSettings.SetProtocol(br.ReadByte());

            device.MaintenanceReset = (256 * br.ReadByte()) + br.ReadByte();
            device.LampReset = (256 * br.ReadByte()) + br.ReadByte();

            device.SerialManufacturerID = br.ReadByte();

            device.DriverName = br.ReadString();
            device.DeviceNotes = br.ReadString();

            if (br.ReadBoolean()) // Start Command Flag
            {
                tvDeviceCommandSerial cmd = new tvDeviceCommandSerial("Start Command");
                cmd.Operation = br.ReadByte();
                cmd.Transmit = br.ReadString();

                cmd.Receive = br.ReadString();
                device.StartCommand = cmd;
            }

            SetDeviceCommandSerialFromBinaryReader(ref device, ref br);
            return device;
        }

        /// <summary>
        /// Extends the V2 layout with three integer-related fields on the start command. Commands
        /// are read through the V3 command reader. Options still use the common option format.
        /// </summary>
        private static mineTix.Common.Driver.tvDeviceSerial DeviceSerialGetV3(ref BinaryReader br)
        {
            mineTix.Common.Driver.tvDeviceSerial device = new tvDeviceSerial();
            br.ReadByte();

            device.DeviceType = br.ReadByte();
            device.Manufacturer = br.ReadString();
            device.Models = br.ReadString();
            device.Description = br.ReadString();
            device.Version = br.ReadString();

            device.SerialSettings.BaudRate = (tvSerialSpeed)br.ReadByte();
            device.SerialSettings.SetProtocol(br.ReadByte());

            device.MaintenanceReset = (256 * br.ReadByte()) + br.ReadByte();
            device.LampReset = (256 * br.ReadByte()) + br.ReadByte();

            device.SerialManufacturerID = br.ReadByte();

            device.DriverName = br.ReadString();
            device.DeviceNotes = br.ReadString();

            if (br.ReadBoolean()) // Start Command Flag
            {
                tvDeviceCommandSerial cmd = new tvDeviceCommandSerial("Start Command");
                cmd.Operation = br.ReadByte();
                cmd.Transmit = br.ReadString();
                cmd.Receive = br.ReadString();
                // These three reads exist only in V3. The start command carries the same trailing
                // triple as each V3 command record.
                cmd.IntegerOperation = br.ReadByte();
                cmd.IntegerTransmit = br.ReadString();
                cmd.IntegerOperational = br.ReadString();
                device.StartCommand = cmd;
            }

            SetDeviceCommandSerialFromBinaryReaderV3(ref device, ref br);
            return device;
        }

        /// <summary>
        /// Get Commands from a Serial Driver instance by using a BinaryReader that contains the conetents of a .drv file.
        /// </summary>
        /// <param name="device">The Serial Driver containter that will recieve the new commands</param>
        /// <param name="br">The BinaryReader that contains the contetns of a .drv file</param>
        private static void SetDeviceCommandSerialFromBinaryReader(ref mineTix.Common.Driver.tvDeviceSerial device, ref BinaryReader br)
        {
            // A single byte holds the command count, so at most 255 commands are read. In the
            // stream, each command record is followed directly by its option records.
            int cmdCount = br.ReadByte();
            int commandIndex = 0;

            for (int i = 0; i < cmdCount; i++)
            {
                // CommandIndex numbers commands within a run of the same CommandType and restarts
                // at 0 when the type changes. With an empty list at the start, types A, A, B, B, B
                // get the constructor's default, then 1, 0, 1, 2. The first command has no
                // predecessor, so its index is left as constructed.
                mineTix.Common.Driver.tvDeviceCommandSerial prevCommand = device.Commands.Count == 0 ? null : (tvDeviceCommandSerial)device.Commands[device.Commands.Count - 1];
                mineTix.Common.Driver.tvDeviceCommandSerial command = GetSerialCommandFromBinaryReader(ref br);

                if (prevCommand != null)
                {
                    if (command.CommandType != prevCommand.CommandType)
                        commandIndex = 0;
                    else
                        commandIndex++;

                    command.CommandIndex = commandIndex;
                }

                // Options are read only after CommandIndex is set, because each option copies its
                // command's index.
                SetDeviceCommandOptionSerialFromBinaryReader(ref command, ref br);
                device.Commands.Add(command);
            }
        }

        /// <summary>
        /// Get Commands from a Serial Driver instance by using a BinaryReader that contains the conetents of a .drv file.
        /// </summary>
        /// <param name="device">The Serial Driver containter that will recieve the new commands</param>
        /// <param name="br">The BinaryReader that contains the contetns of a .drv file</param>
        private static void SetDeviceCommandSerialFromBinaryReaderV3(ref mineTix.Common.Driver.tvDeviceSerial device, ref BinaryReader br)
        {
            // Same loop and the same run-based CommandIndex numbering as the reader above; only
            // the per-command reader differs.
            int cmdCount = br.ReadByte();
            int commandIndex = 0;

            for (int i = 0; i < cmdCount; i++)
            {
                mineTix.Common.Driver.tvDeviceCommandSerial prevCommand = device.Commands.Count == 0 ? null : (tvDeviceCommandSerial)device.Commands[device.Commands.Count - 1];
                mineTix.Common.Driver.tvDeviceCommandSerial command = GetSerialCommandFromBinaryReaderV3(ref br);

                if (prevCommand != null)
                {
                    if (command.CommandType != prevCommand.CommandType)
                        commandIndex = 0;
                    else
                        commandIndex++;

                    command.CommandIndex = commandIndex;
                }

                SetDeviceCommandOptionSerialFromBinaryReader(ref command, ref br);
                device.Commands.Add(command);
            }
        }

        /// <summary>
        /// Reads one command record: a type byte, the name, an operation byte, then the transmit
        /// and receive strings. Header byte 0 of each command built here is set to 'D'.
        /// </summary>
        private static mineTix.Common.Driver.tvDeviceCommandSerial GetSerialCommandFromBinaryReader(ref BinaryReader br)
        {
            tvDeviceCommandSerial cmd = new tvDeviceCommandSerial((tvDeviceCommandType)br.ReadByte());
            cmd.Header[0] = (byte)'D';
            cmd.Name = br.ReadString();
            cmd.Operation = br.ReadByte();
            cmd.Transmit = br.ReadString();
            cmd.Receive = br.ReadString();

            return cmd;
        }

        /// <summary>
        /// Reads the same five fields as the base command reader, followed by an IntegerOperation
        /// byte and two more strings.
        /// </summary>
        private static mineTix.Common.Driver.tvDeviceCommandSerial GetSerialCommandFromBinaryReaderV3(ref BinaryReader br)
        {
            tvDeviceCommandSerial cmd = new tvDeviceCommandSerial((tvDeviceCommandType)br.ReadByte());
            cmd.Header[0] = (byte)'D';
            cmd.Name = br.ReadString();
            cmd.Operation = br.ReadByte();
            cmd.Transmit = br.ReadString();
            cmd.Receive = br.ReadString();
            cmd.IntegerOperation = br.ReadByte();
            cmd.IntegerTransmit = br.ReadString();
            cmd.IntegerOperational = br.ReadString();

            return cmd;
        }

        /// <summary>
        /// An option record holds a name, an operation byte, and three strings: transmit, receive
        /// and feedback.
        /// </summary>
        private static mineTix.Common.Driver.tvDeviceCommandSerialOption GetSerialCommandOptionFromBinaryReader(ref BinaryReader br)
        {
            tvDeviceCommandSerialOption option = new tvDeviceCommandSerialOption();
            option.Name = br.ReadString();
            option.Operation = br.ReadByte();
            option.Transmit = br.ReadString();
            option.Receive = br.ReadString();
            option.Feedback = br.ReadString();
            return option;
        }

        /// <summary>
        /// Reads a count byte, so at most 255 options, and then that many option records. Each
        /// option gets its header stamped and is linked to its command through CommandIndex. Its
        /// position within the command is stored in CommandOptionIndex: 0, 1, 2 and so on.
        /// </summary>
        private static void SetDeviceCommandOptionSerialFromBinaryReader(ref mineTix.Common.Driver.tvDeviceCommandSerial command, ref BinaryReader br)
        {
            int optCount = br.ReadByte();

            for (int i = 0; i < optCount; i++)
            {
                mineTix.Common.Driver.tvDeviceCommandSerialOption commandOption = GetSerialCommandOptionFromBinaryReader(ref br);
                commandOption.Header[0] = (byte)'D';
                // Header byte 2 follows the owning command's letter: "B" gives 'O', "M" gives 'm',
                // "X" gives 'x'. Any other letter leaves byte 2 as the option was constructed.
                switch (command.CommandChar)
                {
                    case "B":
                        commandOption.Header[2] = (byte)'O';
                        break;
                    case "M":
                        commandOption.Header[2] = (byte)'m';
                        break;
                    case "X":
                        commandOption.Header[2] = (byte)'x';
                        break;
                }
                commandOption.CommandIndex = command.CommandIndex;
                commandOption.CommandOptionIndex = i;
                command.Options.Add(commandOption);
            }
        }

        /// <summary>
        /// Reads an input command record: one discarded byte, a name, a count byte, then that many
        /// option names. The constructor's options are cleared first, so only the options read from
        /// the stream remain.
        /// </summary>
        private static mineTix.Common.Driver.tvDeviceCommandInput GetInputCommandFromBinaryReader(ref BinaryReader br)
        {
            mineTix.Common.Driver.tvDeviceCommandInput input = new tvDeviceCommandInput();
            input.Options.Clear();
            int optCount = 0;

            br.ReadByte(); // Read Device Type

            input.Name = br.ReadString();
            optCount = br.ReadByte();

            for (int i = 0; i < optCount; i++)
                input.Options.Add(GetInputCommandOptionFromBinaryReader(ref br));

            return input;
        }

        private static mineTix.Common.Driver.tvDeviceCommandOptionInput GetInputCommandOptionFromBinaryReader(ref BinaryReader br)
        {
            mineTix.Common.Driver.tvDeviceCommandOptionInput deviceCommandOptionInput = new mineTix.Common.Driver.tvDeviceCommandOptionInput();
            deviceCommandOptionInput.Name = br.ReadString();

            return deviceCommandOptionInput;
        }

        /// <summary>
        /// Has the same record shape as the input reader, but each option is created without
        /// reading any bytes. Reading therefore stops right after the count byte.
        /// </summary>
        private static mineTix.Common.Driver.tvDeviceCommandOutput GetOutputCommandFromBinaryReader(ref BinaryReader br)
        {
            mineTix.Common.Driver.tvDeviceCommandOutput output = new mineTix.Common.Driver.tvDeviceCommandOutput("");
            int optCount = 0;

            br.ReadByte(); // Read Device Type

            output.Name = br.ReadString();
            optCount = br.ReadByte();

            for (int i = 0; i < optCount; i++)
                output.Options.Add(GetOutputCommandOptionFromBinaryReader(ref br));

            return output;
        }

        /// <summary>
        /// Reads nothing from the reader and returns a newly constructed option.
        /// </summary>
        private static mineTix.Common.Driver.tvDeviceCommandOptionOutput GetOutputCommandOptionFromBinaryReader(ref BinaryReader br)
        {
            mineTix.Common.Driver.tvDeviceCommandOptionOutput deviceCommandOptionOutput = new mineTix.Common.Driver.tvDeviceCommandOptionOutput();
            return deviceCommandOptionOutput;
        }

        /// <summary>
        /// Reads a platform command record: a type byte, a name string, then one trailing byte that
        /// is read and discarded. Options are cleared, so the command is returned with none.
        /// </summary>
        private static mineTix.Common.Driver.tvDeviceCommandPlatform GetPlatformCommandFromBinaryReader(ref BinaryReader br)
        {
            tvDeviceCommandType cmdType = (tvDeviceCommandType)br.ReadByte();
            tvDeviceCommandPlatform deviceCommandPlatform = new tvDeviceCommandPlatform(br.ReadString(), cmdType);
            deviceCommandPlatform.Options.Clear();
            br.ReadByte();

            return deviceCommandPlatform;
        }


        #endregion

        #region SQL Driver Methods - Private

        /// <summary>
        /// Inserts the base row through the add procedure. The first column of its result is taken
        /// as the new DeviceBaseID. The children are saved after that, because each command row is
        /// stamped with this ID. If the procedure returns no rows, ExecuteScalar gives null,
        /// Convert.ToInt32 turns it into 0, and the result is false.
        /// </summary>
        private static bool SQLDriverSaveInsert(int dataSourceSelector, ref mineTix.Common.Driver.tvDeviceSerial device)
        {
            SqlConnection connection = new SqlConnection(mineTix.Common.Helpers.tvMineTixDriverLibraryConnectionHelper.MineTixDriverLibraryDataSourceSelector(dataSourceSelector));
            SqlCommand command = new SqlCommand("DataServiceDeviceSerialAdd", connection);
            command.CommandType = CommandType.StoredProcedure;

            SetParametersForInsert(ref command, ref device);

            connection.Open();
            device.DeviceBaseID = Convert.ToInt32(command.ExecuteScalar());
            connection.Close();

            SQLDriverSaveChildren(dataSourceSelector, ref device);

            return device.DeviceBaseID != 0;
        }

        /// <summary>
        /// Updates the base row and then reconciles the child commands. It returns true only when
        /// exactly one row is reported as affected.
        /// </summary>
        private static bool SQLDriverSaveUpdate(int dataSourceSelector, ref mineTix.Common.Driver.tvDeviceSerial device)
        {
            SqlConnection connection = new SqlConnection(mineTix.Common.Helpers.tvMineTixDriverLibraryConnectionHelper.MineTixDriverLibraryDataSourceSelector(dataSourceSelector));
            SqlCommand command = new SqlCommand("DataServiceDeviceSerialUpdate", connection);
            command.CommandType = CommandType.StoredProcedure;

            SetParametersForUpdate(ref command, ref device);

            connection.Open();
            int ret = command.ExecuteNonQuery();
            connection.Close();

            SQLDriverSaveChildren(dataSourceSelector, ref device);

            return ret == 1;
        }

        /// <summary>
        /// Order matters here. Stored commands missing from memory are deleted first, compared
        /// against the in-memory IDs before any new rows are written. Then every in-memory command
        /// is saved. The method always returns true; failures surface as exceptions.
        /// </summary>
        private static bool SQLDriverSaveChildren(int dataSourceSelector, ref mineTix.Common.Driver.tvDeviceSerial device)
        {
            SQLDriverSaveChildrenDelete(dataSourceSelector, ref device);
            SQLDriverSaveChildrenSave(dataSourceSelector, ref device);

            return true;
        }

        /// <summary>
        /// Each command is stamped with the parent's DeviceBaseID before it is saved, so every
        /// command row written refers to this driver.
        /// </summary>
        private static bool SQLDriverSaveChildrenSave(int dataSourceSelector, ref mineTix.Common.Driver.tvDeviceSerial device)
        {
            for (int i = 0; i < device.Commands.Count; i++)
            {
                mineTix.Common.Driver.tvDeviceCommandSerial cmdSerial = (mineTix.Common.Driver.tvDeviceCommandSerial)device.Commands[i];
                cmdSerial.DeviceBaseID = device.DeviceBaseID;
                tvDataServiceDeviceCommand.SQLDeviceCommandSave(dataSourceSelector, ref cmdSerial);
            }

            return true;
        }

        /// <summary>
        /// Deletes each stored command of this driver whose DeviceCommandID matches no command in
        /// device.Commands. The check is a nested loop over stored and in-memory commands. Each
        /// element of both lists is cast to tvDeviceCommandSerial.
        /// </summary>
        private static bool SQLDriverSaveChildrenDelete(int dataSourceSelector, ref mineTix.Common.Driver.tvDeviceSerial device)
        {
            mineTix.Common.tvDeviceCommandCollection cmdList = tvDataServiceDeviceCommand.SQLGetDeviceCommandCollectionByDeviceBaseID(dataSourceSelector, device.DeviceBaseID);
            bool delete = true;

            foreach (mineTix.Common.Driver.tvDeviceCommandSerial c in cmdList)
            {
                // The flag is reset for each stored command, so a match for one row does not carry
                // over to the next.
                delete = true;
                foreach (mineTix.Common.Driver.tvDeviceCommandSerial d in device.Commands)
                {
                    if (c.DeviceCommandID == d.DeviceCommandID)
                    {
                        delete = false;
                        break;
                    }
                }

                if (delete)
                {
                    // A local copy is needed because a foreach iteration variable cannot be passed
                    // by ref.
                    mineTix.Common.Driver.tvDeviceCommandSerial delCmd = c;
                    tvDataServiceDeviceCommand.SQLDeviceCommandDelete(dataSourceSelector, ref delCmd);
                }
            }
            return true;
        }

        private static void SetParametersForInsert(ref SqlCommand command, ref mineTix.Common.Driver.tvDeviceSerial device)
        {
            command.Parameters.AddWithValue("@DriverFileName", device.FileName);
            command.Parameters.AddWithValue("@PortType", device.PortType);
            command.Parameters.AddWithValue("@DeviceType", device.DeviceType);
            command.Parameters.AddWithValue("@Manufacturer", device.Manufacturer);
            command.Parameters.AddWithValue("@DriverName", device.DriverName);
            command.Parameters.AddWithValue("@ModelNumberCollection", device.Models);
            command.Parameters.AddWithValue("@Rom", device.ROM);
            command.Parameters.AddWithValue("@Version", device.Version);
            command.Parameters.AddWithValue("@SerialManufacturerID", device.SerialManufacturerID);
            command.Parameters.AddWithValue("@DeviceDescription", device.Description);

            command.Parameters.AddWithValue("@SerialBaudRate", (byte)device.SerialSettings.BaudRate);
            command.Parameters.AddWithValue("@SerialProtocol", (byte)device.SerialSettings.SerialProtocol);
            command.Parameters.AddWithValue("@SerialDataBits", (byte)device.SerialSettings.DataBits);
            command.Parameters.AddWithValue("@SerialParity", (byte)device.SerialSettings.Parity);
            command.Parameters.AddWithValue("@SerialStopBits", (byte)device.SerialSettings.StopBits);

            command.Parameters.AddWithValue("@SerialMaintenanceReset", device.MaintenanceReset);
            command.Parameters.AddWithValue("@SerialLampReset", device.LampReset);

            // Without a start command, operation 0 and empty strings are bound, so every start
            // parameter the procedure expects is still supplied.
            if (device.StartCommand != null)
            {
                command.Parameters.AddWithValue("@SerialStartOperation", device.StartCommand.Operation);
                command.Parameters.AddWithValue("@SerialStartTransmit", device.StartCommand.Transmit);
                command.Parameters.AddWithValue("@SerialStartReceive", device.StartCommand.Receive);
            }
            else
            {
                command.Parameters.AddWithValue("@SerialStartOperation", SqlDbType.Int).Value = 0;
                command.Parameters.AddWithValue("@SerialStartTransmit", SqlDbType.VarChar).Value = string.Empty;
                command.Parameters.AddWithValue("@SerialStartReceive", SqlDbType.VarChar).Value = string.Empty;
            }

            command.Parameters.AddWithValue("@DeviceNotes", device.DeviceNotes);
            command.Parameters.AddWithValue("@InternalComments", device.InternalComments);
        }

        private static void SetParametersForUpdate(ref SqlCommand command, ref mineTix.Common.Driver.tvDeviceSerial device)
        {
            command.Parameters.AddWithValue("@DeviceBaseID", device.DeviceBaseID);
            command.Parameters.AddWithValue("@DriverFileName", device.FileName);
            command.Parameters.AddWithValue("@DeviceType", device.DeviceType);
            command.Parameters.AddWithValue("@Manufacturer", device.Manufacturer);
            command.Parameters.AddWithValue("@DriverName", device.DriverName);
            command.Parameters.AddWithValue("@ModelNumberCollection", device.Models);
            command.Parameters.AddWithValue("@Rom", device.ROM);
            command.Parameters.AddWithValue("@Version", device.Version);
            command.Parameters.AddWithValue("@SerialManufacturerID", device.SerialManufacturerID);
            command.Parameters.AddWithValue("@DeviceDescription", device.Description);

            command.Parameters.AddWithValue("@SerialBaudRate", (byte)device.SerialSettings.BaudRate);
            command.Parameters.AddWithValue("@SerialProtocol", (byte)device.SerialSettings.SerialProtocol);
            command.Parameters.AddWithValue("@SerialDataBits", (byte)device.SerialSettings.DataBits);
            command.Parameters.AddWithValue("@SerialParity", (byte)device.SerialSettings.Parity);
            command.Parameters.AddWithValue("@SerialStopBits", (byte)device.SerialSettings.StopBits);

            command.Parameters.AddWithValue("@SerialMaintenanceReset", device.MaintenanceReset);
            command.Parameters.AddWithValue("@SerialLampReset", device.LampReset);

            // Uses the same defaults as the insert when the driver has no start command.
            if (device.StartCommand != null)
            {
                command.Parameters.AddWithValue("@SerialStartOperation", device.StartCommand.Operation);
                command.Parameters.AddWithValue("@SerialStartTransmit", device.StartCommand.Transmit);
                command.Parameters.AddWithValue("@SerialStartReceive", device.StartCommand.Receive);
            }
            else
            {
                command.Parameters.AddWithValue("@SerialStartOperation", SqlDbType.Int).Value = 0;
                command.Parameters.AddWithValue("@SerialStartTransmit", SqlDbType.VarChar).Value = string.Empty;
                command.Parameters.AddWithValue("@SerialStartReceive", SqlDbType.VarChar).Value = string.Empty;
            }

            command.Parameters.AddWithValue("@DeviceNotes", device.DeviceNotes);
            command.Parameters.AddWithValue("@InternalComments", device.InternalComments);
        }

        /// <summary>
        /// Chooses the parser by the port type byte in column 2. Serial and DigitalOutput rows are
        /// parsed. DigitalInput, Platform and any unlisted value return null.
        /// </summary>
        private static mineTix.Common.Driver.tvDeviceBase GetDeviceBaseFromDataReader(int dataSourceSelector, ref SqlDataReader dataReader)
        {
            mineTix.Common.Driver.tvDeviceBase device = null;

            switch ((tvPortType)dataReader.GetByte(2))
            {
                case tvPortType.Serial:
                    device = GetDeviceSerialFromDataReader(dataSourceSelector, ref dataReader);
                    break;

                case tvPortType.DigitalOutput:
                    device = GetDeviceOutputFromDataReader(ref dataReader);
                    break;
                case tvPortType.DigitalInput:
                case tvPortType.Platform:
                default:
                    break;
            }

            return device;
        }

        /// <summary>
        /// Maps a DeviceBase row by fixed ordinals, so the table's column order must match. The
        /// mapping is: 0 ID, 1 file name, 3 device type, 4 to 7 text fields, 8 manufacturer ID, 9
        /// description, 12 to 16 serial settings, 17 and 18 counters, 19 to 21 start command, and
        /// 22 to 24 notes and ROM. Columns 2, 10 and 11 are not read.
        /// </summary>
        private static mineTix.Common.Driver.tvDeviceSerial GetDeviceSerialFromDataReader(int dataSourceSelector, ref SqlDataReader dataReader)
        {
            mineTix.Common.Driver.tvDeviceSerial device = new tvDeviceSerial();

            device.DeviceBaseID = dataReader.GetInt32(0);
            device.FileName = dataReader.GetString(1);
            device.DeviceType = Convert.ToInt32(dataReader.GetByte(3));
            device.Manufacturer = dataReader.GetString(4);
            device.DriverName = dataReader.GetString(5);
            device.Models = dataReader.GetString(6);
            device.Version = dataReader.GetString(7);

            device.SerialManufacturerID = dataReader.GetInt32(8);
            device.Description = dataReader.GetString(9);

            device.SerialSettings.BaudRate = (tvSerialSpeed)dataReader.GetByte(12);
            device.SerialSettings.SerialProtocol = (tvSerialProtocol)dataReader.GetByte(13);
            device.SerialSettings.DataBits = (tvSerialDataBits)dataReader.GetByte(14);
            device.SerialSettings.Parity = (tvSerialParity)dataReader.GetByte(15);
            device.SerialSettings.StopBits = (tvSerialStopBits)dataReader.GetByte(16);

            device.MaintenanceReset = dataReader.GetInt32(17);
            device.LampReset = dataReader.GetInt32(18);

            // A start command is always created here, even when the stored operation is 0 and the
            // strings are empty. The file readers assign one only when their flag is set.
            device.StartCommand = new tvDeviceCommandSerial(tvDeviceCommandType.tvDeviceCommandByte);
            device.StartCommand.Name = "Start Command";
            device.StartCommand.Operation = dataReader.GetInt32(19);
            device.StartCommand.Transmit = dataReader.GetString(20);
            device.StartCommand.Receive = dataReader.GetString(21);

            device.DeviceNotes = dataReader.GetString(22);
            device.InternalComments = dataReader.GetString(23);
            // ROM is the only column checked for DBNull. A NULL in any other string column makes
            // GetString throw SqlNullValueException.
            device.ROM = dataReader.IsDBNull(24) ? string.Empty : dataReader.GetString(24);

            // The commands come from a separate query keyed by the ID read above.
            device.Commands = tvDataServiceDeviceCommand.SQLGetDeviceCommandCollectionByDeviceBaseID(dataSourceSelector, device.DeviceBaseID);

            return device;
        }

        /// <summary>
        /// Builds an output driver using its own ordinals: port number at 3, device type at 4, text
        /// at 6 to 9, description at 11, and notes at 25 and 26. FileName ends up empty.
        /// </summary>
        private static mineTix.Common.Driver.tvDeviceOutput GetDeviceOutputFromDataReader(ref SqlDataReader dataReader)
        {
            mineTix.Common.Driver.tvDeviceOutput device = new tvDeviceOutput();
            device.DeviceBaseID = dataReader.GetInt32(0);
            device.FileName = dataReader.GetString(1);

            device.DeviceBaseID = dataReader.GetInt32(1);
            device.FileName = string.Empty;
            device.PortNumber = Convert.ToInt32(dataReader.GetByte(3));
            device.DeviceType = Convert.ToInt32(dataReader.GetByte(4));
            device.Manufacturer = dataReader.GetString(6);
            device.DriverName = dataReader.GetString(7);
            device.Models = dataReader.GetString(8);
            device.Version = dataReader.GetString(9);
            device.Description = dataReader.GetString(11);
            device.DeviceNotes = dataReader.GetString(25);
            device.InternalComments = dataReader.GetString(26);

            return device;
        }

        /// <summary>
        /// Uses the same ordinal mapping as the output reader but produces an input driver. Its
        /// constructed commands are cleared, so it starts with none.
        /// </summary>
        private static mineTix.Common.Driver.tvDeviceInput GetDeviceInputFromDataReader(ref SqlDataReader dataReader)
        {
            mineTix.Common.Driver.tvDeviceInput device = new tvDeviceInput(50);
            device.Commands.Clear();

            device.DeviceBaseID = dataReader.GetInt32(1);
            device.FileName = string.Empty;
            device.PortNumber = Convert.ToInt32(dataReader.GetByte(3));
            device.DeviceType = Convert.ToInt32(dataReader.GetByte(4));
            device.Manufacturer = dataReader.GetString(6);
            device.DriverName = dataReader.GetString(7);
            device.Models = dataReader.GetString(8);
            device.Version = dataReader.GetString(9);
            device.Description = dataReader.GetString(11);
            device.DeviceNotes = dataReader.GetString(25);
            device.InternalComments = dataReader.GetString(26);

            return device;
        }

        /// <summary>
        /// The overloads pass empty strings for omitted filters. An empty filter turns off that
        /// filter and every later one.
        /// </summary>
        public static bool SQLGetCollection(int dataSourceSelector, ref mineTix.Common.Driver.tvDeviceBaseCollection deviceBaseCollection)
        {
            return SQLGetCollection(dataSourceSelector, ref deviceBaseCollection, string.Empty, string.Empty, string.Empty);
        }

        public static bool SQLGetCollection(int dataSourceSelector, ref mineTix.Common.Driver.tvDeviceBaseCollection deviceBaseCollection, string manufacturer)
        {
            return SQLGetCollection(dataSourceSelector, ref deviceBaseCollection, manufacturer, string.Empty, string.Empty);
        }

        public static bool SQLGetCollection(int dataSourceSelector, ref mineTix.Common.Driver.tvDeviceBaseCollection deviceBaseCollection, string manufacturer, string driverName)
        {
            return SQLGetCollection(dataSourceSelector, ref deviceBaseCollection, manufacturer, driverName, string.Empty);
        }

        public static bool SQLGetCollection(int dataSourceSelector, ref mineTix.Common.Driver.tvDeviceBaseCollection deviceBaseCollection, string manufacturer, string driverName, string version)
        {
            SqlConnection connection = new SqlConnection();
            connection = new SqlConnection(mineTix.Common.Helpers.tvMineTixDriverLibraryConnectionHelper.MineTixDriverLibraryDataSourceSelector(dataSourceSelector));
            connection.Open();

            string execCmd = "DataServiceGetDeviceBaseCollection";
            // A null filter is not equal to string.Empty, so a null manufacturer still appends
            // @Manufacturer. The ?? below then binds it as an empty string.
            if (manufacturer != string.Empty)
            {
                execCmd = execCmd + " @Manufacturer";
                if (driverName != string.Empty)
                {
                    execCmd = execCmd + ", @DriverName";
                    if (version != string.Empty)
                    {
                        execCmd = execCmd + ", @Version";
                    }
                }
            }

            SqlCommand command = new SqlCommand("exec " + execCmd, connection);
            command.CommandType = CommandType.Text;
            // All three parameters are always bound, even those the exec text does not reference.
            command.Parameters.AddWithValue("@Manufacturer", manufacturer ?? string.Empty);
            command.Parameters.AddWithValue("@DriverName", driverName ?? string.Empty);
            command.Parameters.AddWithValue("@Version", version ?? string.Empty);
            SqlDataReader dataReader = command.ExecuteReader();
            bool anyData = false;
            while (dataReader.Read())
            {
                anyData = true;
                // Each row goes through the port-type dispatch, so rows of port types it does not
                // parse add null entries.
                deviceBaseCollection.Add(GetDeviceBaseFromDataReader(dataSourceSelector, ref dataReader));
            }

            dataReader.Close();
            connection.Close();
            return anyData;
        }
        #endregion
    }
}
