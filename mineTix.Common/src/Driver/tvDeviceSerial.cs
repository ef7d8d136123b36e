/*
 * Describes a serial-connected device: the base fields plus serial settings, maintenance and lamp
 * reset values, a manufacturer ID, and optional start and setup commands. ToBytes writes a
 * versioned storage record that DeviceSerialGet reads back. ToBytesa writes an untagged layout
 * from the same fields. ToControl writes numbered setting records for a controller. The copy
 * constructor builds new settings and command objects, so changing a copy's commands or settings
 * leaves the source untouched.
 */
using System;
using System.IO;

namespace mineTix.Common.Driver {
  public class tvDeviceSerial : tvDeviceBase, IDeviceDriver {
    private const   byte   VERSION = 2;
    private tvSerialSettings _serialSettings;
    private int _maintenanceReset;
    private int _lampReset;
    private int _serialManufacturerID;
    private tvDeviceCommandSerial _startCommand;
    private tvDeviceCommandSerial _setupCommand;

    /// <summary>
    /// Creates SerialSettings so that ToBytes and ToControl can use it. The start and setup
    /// commands stay null, and ToBytes records that with a false flag.
    /// </summary>
    public tvDeviceSerial() {
      this._portType = tvPortType.Serial;
      this._serialManufacturerID = 0;
      this._serialSettings = new tvSerialSettings();
    }

    public tvDeviceSerial(Int32 portNumber) {
      this._portType = tvPortType.Serial;
      this._serialManufacturerID = 0;
      this._serialSettings = new tvSerialSettings();
      this._portNumber = portNumber;
    }

    /// <summary>
    /// Copies field by field. Each command is cast to tvDeviceCommandSerial, so a collection
    /// holding any other command type makes this throw InvalidCastException.
    /// </summary>
    public tvDeviceSerial(tvDeviceSerial serialDevice) {
      this._portType = tvPortType.Serial;
      this._portNumber = serialDevice.PortNumber;
      this._deviceType = serialDevice.DeviceType;
      this._serialManufacturerID = serialDevice.SerialManufacturerID;
      this._manufacturer = serialDevice.Manufacturer;
      this._driverName = serialDevice.DriverName;
      this._models = serialDevice.Models;
      this._rom = serialDevice.ROM;
      this._description = serialDevice.Description;
      this._version = serialDevice.Version;

      this.Commands = new tvDeviceCommandCollection();
      foreach (IDeviceCommand command in serialDevice.Commands) {
        tvDeviceCommandSerial commandSerial = new tvDeviceCommandSerial((tvDeviceCommandSerial)command);
        this.Commands.Add((IDeviceCommand)commandSerial);
      }

      // A new settings object keeps the copy from sharing the source's instance. Only baud rate,
      // protocol, data bits, parity and stop bits are carried over.
      this._serialSettings = new tvSerialSettings();
      this._serialSettings.BaudRate = serialDevice.SerialSettings.BaudRate;
      this._serialSettings.SerialProtocol = serialDevice.SerialSettings.SerialProtocol;
      this._serialSettings.DataBits = serialDevice.SerialSettings.DataBits;
      this._serialSettings.Parity = serialDevice.SerialSettings.Parity;
      this._serialSettings.StopBits = serialDevice.SerialSettings.StopBits;
      this._maintenanceReset = serialDevice.MaintenanceReset;
      this._lampReset = serialDevice.LampReset;
      this._startCommand = new tvDeviceCommandSerial(serialDevice.StartCommand);
      this._setupCommand = new tvDeviceCommandSerial(serialDevice.SetupCommand);
      this._deviceNotes  = serialDevice.DeviceNotes;
      this._internalComments  = serialDevice.InternalComments;
    }

    public int SerialManufacturerID {
      get { return _serialManufacturerID; }
      set { _serialManufacturerID = value; }
    }

    public tvSerialSettings SerialSettings {
      get { return _serialSettings; }
      set { _serialSettings = value; }
    }

    public int MaintenanceReset {
      get { return _maintenanceReset; }
      set { _maintenanceReset = value; }
    }

    public int LampReset {
      get { return _lampReset; }
      set { _lampReset = value; }
    }

    public tvDeviceCommandSerial StartCommand {
      get { return _startCommand; }
      set { _startCommand = value; }
    }

    public tvDeviceCommandSerial SetupCommand {
      get { return _setupCommand; }
      set { _setupCommand = value; }
    }

    /// <summary>
    /// Writes the version 2 layout. The V1 and V2 readers differ only in whether a setup command
    /// follows the start command.
    /// </summary>
    public byte[] ToBytes() {
      MemoryStream ms = new MemoryStream();
      BinaryWriter bw = new BinaryWriter(ms);

      bw.Write((short)13440);
      bw.Write((byte)VERSION);
      bw.Write(_portNumber);
      bw.Write(_deviceType);
      bw.Write(_manufacturer);
      bw.Write(_driverName);
      bw.Write(_models);
      bw.Write(_rom);
      bw.Write(_description);
      bw.Write(_version);
      bw.Write(_deviceNotes);

      // The commands come before the serial settings, and both readers discard a 16-bit value
      // before and after the collection.
      bw.Write(_commands.ToBytes());

      bw.Write(_serialSettings.ToBytes());
      bw.Write(_maintenanceReset);
      bw.Write(_lampReset);
      bw.Write(_serialManufacturerID);

      // A bool flag tells the reader whether a command follows, so a null command takes just one
      // byte.
      if (_startCommand == null) {
        bw.Write((Boolean)false);
      }
      else {
        bw.Write((Boolean)true);
        bw.Write(_startCommand.ToBytes_a());
      }

      if (_setupCommand == null) {
        bw.Write((Boolean)false);
      }
      else {
        bw.Write((Boolean)true);
        bw.Write(_setupCommand.ToBytes_a());
      }

      byte[] bytes = ms.ToArray();
      bw.Close();
      ms.Close();

      return bytes;
    }

    /// <summary>
    /// Starts at the version byte and returns null for any version other than 1 or 2.
    /// </summary>
    public static tvDeviceSerial DeviceSerialGet(ref BinaryReader br) {
      tvDeviceSerial deviceSerial = null;

      switch (br.ReadByte()) {
        case 1: deviceSerial = DeviceGetFromBinaryReaderV1(ref br); break;
        case 2: deviceSerial = DeviceGetFromBinaryReaderV2(ref br); break;
      }

      return deviceSerial;
    }

    /// <summary>
    /// Writes a layout with no tag or version. The order is: ROM, internal comments, a zero byte,
    /// the device type as one byte, the descriptive strings, the settings in definition form, both
    /// resets as words, the manufacturer ID byte, the optional commands field by field, then the
    /// command list.
    /// </summary>
    public byte[] ToBytesa() {
      MemoryStream ms = new MemoryStream();
      BinaryWriter bw = new BinaryWriter(ms);

      bw.Write(_rom);
      bw.Write(_internalComments);

      bw.Write((byte)0);
      // Narrowed to one byte, so in an unchecked context a device type of 300 is stored as 44.
      bw.Write((byte)_deviceType);
      bw.Write(_manufacturer);
      bw.Write(_models);
      bw.Write(_description);
      bw.Write(_version);

      bw.Write(_serialSettings.BaudRateToDefinition());
      bw.Write(_serialSettings.ProtocolToDefinition());
      bw.Write(Helpers.tvByteArrayHelper.Instance.getWord(_maintenanceReset));
      bw.Write(Helpers.tvByteArrayHelper.Instance.getWord(_lampReset));

      bw.Write((byte)_serialManufacturerID);
      bw.Write(_driverName);
      bw.Write(_deviceNotes);

      if (_startCommand == null) {
        bw.Write((Boolean)false);
      }
      else {
        bw.Write((Boolean)true);
        // Unlike ToBytes, this expands the optional commands field by field instead of calling
        // ToBytes_a.
        bw.Write(((byte)_startCommand.Operation));
        bw.Write(_startCommand.Transmit);
        bw.Write(_startCommand.Receive);
        bw.Write(((byte)_startCommand.IntegerOperation));
        bw.Write(_startCommand.IntegerTransmit);
        bw.Write(_startCommand.IntegerOperational);
      }

      if (_setupCommand == null) {
        bw.Write((Boolean)false);
      }
      else {
        bw.Write((Boolean)true);
        bw.Write(((byte)_setupCommand.Operation));
        bw.Write(_setupCommand.Transmit);
        bw.Write(_setupCommand.Receive);
        bw.Write(((byte)_setupCommand.IntegerOperation));
        bw.Write(_setupCommand.IntegerTransmit);
        bw.Write(_setupCommand.IntegerOperational);
      }

      // The count is a single byte, so 256 commands would be recorded as 0. The loop casts each
      // command to tvDeviceCommandSerial.
      bw.Write((byte)_commands.Count);
      foreach (tvDeviceCommandSerial deviceCommand in _commands) {
        bw.Write(deviceCommand.ToBytes());
      }

      byte[] bytes = ms.ToArray();
      bw.Close();
      ms.Close();

      return bytes;
    }

    /// <summary>
    /// Writes one record per setting: 'D', port byte, 'C', sub-component index, a zero flag, a size
    /// byte, then the value. The indexes are 0 device type, 1 baud rate, 2 protocol, 3 maintenance
    /// reset, 4 lamp reset, 5 manufacturer ID, 6 start command and 7 setup command.
    /// </summary>
    public byte[] ToControl() {
      MemoryStream ms = new MemoryStream();
      BinaryWriter bw = new BinaryWriter(ms);

      byte[] header = new byte[] { (byte)'D', (byte)_portNumber };
      byte subComp = (byte)0;

      bw.Write(header);
      bw.Write((byte)'C');
      bw.Write(subComp);
      // Write(true) puts the byte 1 here as the one-byte size marker; the two word records write 2
      // in its place.
      bw.Write((Boolean)false);
      bw.Write((Boolean)true);
      bw.Write((byte)_deviceType);
      subComp++;

      bw.Write(header);
      bw.Write((byte)'C');
      bw.Write(subComp);
      bw.Write((Boolean)false);
      bw.Write((Boolean)true);
      bw.Write(_serialSettings.BaudRateToDefinition());
      subComp++;

      bw.Write(header);
      bw.Write((byte)'C');
      bw.Write(subComp);
      bw.Write((Boolean)false);
      bw.Write((Boolean)true);
      bw.Write(_serialSettings.ProtocolToDefinition());
      subComp++;

      bw.Write(header);
      bw.Write((byte)'C');
      bw.Write(subComp);
      bw.Write((Boolean)false);
      bw.Write((byte)2);
      bw.Write(Helpers.tvByteArrayHelper.Instance.getWord(_maintenanceReset));
      subComp++;

      bw.Write(header);
      bw.Write((byte)'C');
      bw.Write(subComp);
      bw.Write((Boolean)false);
      bw.Write((byte)2);
      bw.Write(Helpers.tvByteArrayHelper.Instance.getWord(_lampReset));
      subComp++;

      bw.Write(header);
      bw.Write((byte)'C');
      bw.Write(subComp);
      bw.Write((Boolean)false);
      bw.Write((Boolean)true);
      bw.Write((byte)_serialManufacturerID);
      subComp++;

      // This record is written only when a start command exists and has transmit text. Otherwise
      // index 6 is skipped rather than reused.
      if ((_startCommand != null) && (_startCommand.Transmit.Length > 0)) {
        bw.Write(header);
        bw.Write((byte)'C');
        bw.Write(subComp);
        bw.Write((Boolean)false);

        byte[] transArray = null;
        byte[] recArray = null;
        int headerArray = 0;
        if (_startCommand.Transmit != string.Empty) {
          transArray = Helpers.tvByteStreamHelper.GetByteStream(_startCommand.Transmit);
          // The length byte counts what follows it: operation, a zero byte, the transmit length,
          // the transmit bytes, then either the receive length and bytes or a single zero byte.
          // For example, 4 transmit and 2 receive bytes give 3 + 4 + 1 + 2 = 10, and with no
          // receive the total is 3 + 4 + 1 = 8.
          headerArray = 3 + transArray.Length;
          // Receive is trimmed before the test, so text made only of whitespace counts as no
          // receive and produces the single zero byte.
          if (_startCommand.Receive.Trim() != string.Empty) {
            recArray = Helpers.tvByteStreamHelper.GetByteStream(_startCommand.Receive);
            headerArray = headerArray + 1 + recArray.Length;
          }
          else {
            headerArray++;
          }
          // Cast to byte, so a total above 255 wraps around.
          bw.Write((byte)headerArray);
          bw.Write((byte)_startCommand.Operation);
          bw.Write((Boolean)false);
          bw.Write((byte)transArray.Length);
          bw.Write(transArray);

          if (_startCommand.Receive.Trim() != string.Empty) {
            bw.Write((byte)recArray.Length);
            bw.Write(recArray);
          }
          else {
            bw.Write((Boolean)false);
          }
        }
      }
      // Incremented outside the if, so the setup command always gets index 7 whether or not the
      // start record was written.
      subComp++;
      // Uses the same record shape and length arithmetic as the start command.
      if ((_setupCommand != null) && (_setupCommand.Transmit.Length > 0)) {
        bw.Write(header);
        bw.Write((byte)'C');
        bw.Write(subComp);
        bw.Write((Boolean)false);

        byte[] transArray = null;
        byte[] recArray = null;
        int headerArray = 0;
        if (_setupCommand.Transmit != string.Empty) {
          transArray = Helpers.tvByteStreamHelper.GetByteStream(_setupCommand.Transmit);
          headerArray = 3 + transArray.Length;
          if (_setupCommand.Receive.Trim() != string.Empty) {
            recArray = Helpers.tvByteStreamHelper.GetByteStream(_setupCommand.Receive);
            headerArray = headerArray + 1 + recArray.Length;
          }
          else {
            headerArray++;
          }
          bw.Write((byte)headerArray);
          bw.Write((byte)_setupCommand.Operation);
          bw.Write((Boolean)false);
          bw.Write((byte)transArray.Length);
          bw.Write(transArray);

          if (_setupCommand.Receive.Trim() != string.Empty) {
            bw.Write((byte)recArray.Length);
            bw.Write(recArray);
          }
          else {
            bw.Write((Boolean)false);
          }
        }

      }
      byte[] bytes = ms.ToArray();
      bw.Close();
      ms.Close();

      return bytes;
    }

    /// <summary>
    /// Returns a zero-length array.
    /// </summary>
    public byte[] ToInformation() {
      MemoryStream ms = new MemoryStream();
      BinaryWriter bw = new BinaryWriter(ms);

      return ms.ToArray();

    }

    #region DeviceSerialGet
    /// <summary>
    /// Version 1 has no setup command flag, so SetupCommand stays null.
    /// </summary>
    private static tvDeviceSerial DeviceGetFromBinaryReaderV1(ref BinaryReader br) {
      tvDeviceSerial device = new tvDeviceSerial();

      device.PortNumber       = br.ReadInt32();
      device.DeviceType       = br.ReadInt32();
      device.Manufacturer     = br.ReadString();
      device.DriverName       = br.ReadString();
      device.Models           = br.ReadString();
      device.ROM              = br.ReadString();
      device.Description      = br.ReadString();
      device.Version          = br.ReadString();
      device.DeviceNotes      = br.ReadString();
      br.ReadUInt16();

      device.Commands = tvDeviceCommandCollection.DeviceCommandCollectionGet(ref br);
      // A second 16-bit value sits between the command collection and the serial settings, and it
      // is discarded too.
      br.ReadUInt16();

      device.SerialSettings       = tvSerialSettings.SerialSettingsGet(ref br);
      device.MaintenanceReset     = br.ReadInt32();
      device.LampReset            = br.ReadInt32();
      device.SerialManufacturerID = br.ReadInt32();

      // Reads the presence flag written by ToBytes. When it is set, another 16-bit value is
      // discarded before the command itself is read.
      if (br.ReadBoolean()) {
        br.ReadUInt16();
        device.StartCommand = tvDeviceCommandSerial.DeviceCommandSerialGet(ref br);
      }

      return device;
    }

    /// <summary>
    /// Reads the same fields as version 1, then a flagged setup command, which matches ToBytes.
    /// </summary>
    private static tvDeviceSerial DeviceGetFromBinaryReaderV2(ref BinaryReader br) {
      tvDeviceSerial device = new tvDeviceSerial();

      device.PortNumber       = br.ReadInt32();
      device.DeviceType       = br.ReadInt32();
      device.Manufacturer     = br.ReadString();
      device.DriverName       = br.ReadString();
      device.Models           = br.ReadString();
      device.ROM              = br.ReadString();
      device.Description      = br.ReadString();
      device.Version          = br.ReadString();
      device.DeviceNotes      = br.ReadString();
      br.ReadUInt16();

      device.Commands = tvDeviceCommandCollection.DeviceCommandCollectionGet(ref br);
      br.ReadUInt16();

      device.SerialSettings       = tvSerialSettings.SerialSettingsGet(ref br);
      device.MaintenanceReset     = br.ReadInt32();
      device.LampReset            = br.ReadInt32();
      device.SerialManufacturerID = br.ReadInt32();

      if (br.ReadBoolean()) {
        br.ReadUInt16();
        device.StartCommand = tvDeviceCommandSerial.DeviceCommandSerialGet(ref br);
      }

      if (br.ReadBoolean()) {
        br.ReadUInt16();
        device.SetupCommand = tvDeviceCommandSerial.DeviceCommandSerialGet(ref br);
      }

      return device;
    }
    #endregion
  }
}
