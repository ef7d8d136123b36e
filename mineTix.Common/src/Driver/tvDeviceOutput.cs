/*
 * Holds a digital output port's settings (invert, IR, model number, modulation, carrier, repeat
 * count and delay) and turns them into three byte forms. ToBytes writes a versioned record for
 * storage, ToControl writes setting records for a controller, and ToInformation writes labelled
 * status records. DeviceOutputGet reads the version byte and passes the reader to one of six
 * version readers. Each reader starts from the parameterless constructor, so any field its version
 * lacks keeps that constructor's default. ToBytes always writes version 6, and its field order
 * must match DeviceGetFromBinaryReaderV6 byte for byte.
 */
using System;
using System.IO;

namespace mineTix.Common.Driver {
  public class tvDeviceOutput : tvDeviceBase, IDeviceDriver {
    /// <summary>
    /// Format version that ToBytes writes. DeviceOutputGet accepts 1 through 6, so raising this
    /// needs a matching reader case.
    /// </summary>
    private const   byte   VERSION = 6;
    private byte _invert;
    private byte _ir;
    private byte _modelNumber;
    /// <summary>
    /// Each member's value is the frequency in kHz, and ToBytes and ToControl write that number as
    /// one byte; for example, C38Khz is written as 38.
    /// </summary>
    public enum Carrier {
	    C36Khz = 36,
	    C38Khz = 38,
	    C40Khz = 40,
    }

    /// <summary>
    /// Stored as one byte from 0 to 2. The readers cast the byte back without checking it, so a
    /// stored 7 becomes Modulation value 7, which has no named member.
    /// </summary>
    public enum Modulation {
	    SIRC = 0,
	    RC5 = 1,
	    NEC = 2,
    }

    private Carrier _carrier;
    private Modulation _modulation;
    private byte _repeats;
    private ushort _repeatDelay;

    /// <summary>
    /// All six readers use this constructor. Unlike the port-number constructors it adds no State
    /// command; the readers replace Commands with the stored collection afterwards. Its default
    /// model number of 1 makes ToControl return nothing.
    /// </summary>
    public tvDeviceOutput() {
      this._portType = tvPortType.DigitalOutput;
      this._modelNumber = 1;
      this._carrier = Carrier.C40Khz;
      this._modulation = Modulation.RC5;
      this._repeats = 3;
      this._repeatDelay = 0;
    }

    /// <summary>
    /// Adds one State command for portNumber to the inherited collection; the other settings take
    /// the same defaults as the parameterless constructor.
    /// </summary>
    public tvDeviceOutput(int portNumber) {
      this._portType = tvPortType.DigitalOutput;
      this._portNumber = portNumber;
      this._modelNumber = 1;
      this._modulation = Modulation.RC5;
      this._carrier = Carrier.C40Khz;
      this._repeats = 3;
      this._repeatDelay = 0;
      tvDeviceCommandOutput state = new tvDeviceCommandOutput("State", portNumber);
      this._commands.Add((IDeviceCommand)state);
    }

    /// <summary>
    /// Casts the model number to byte, so only the low eight bits are kept; in an unchecked
    /// context, 257 becomes 1.
    /// </summary>
    public tvDeviceOutput(int portNumber, int modelNumber) {
      this._portType = tvPortType.DigitalOutput;
      this._portNumber = portNumber;
      this._modelNumber = (byte)modelNumber;
      this._modulation = Modulation.RC5;
      this._carrier = Carrier.C40Khz;
      this._repeats = 3;
      this._repeatDelay = 0;
      tvDeviceCommandOutput state = new tvDeviceCommandOutput("State", portNumber);
      this._commands.Add((IDeviceCommand)state);
    }

    /// <summary>
    /// Exposed as an int but stored as a byte, with the same truncation as the constructor.
    /// </summary>
    public int ModelNumber {
      get { return _modelNumber; }
      set { _modelNumber = (byte)value; }
    }

    public byte OnInvert {
      get { return _invert; }
      set { _invert = value; }
    }

    public byte OnIR {
      get { return _ir; }
      set { _ir = value; }
    }

    public Modulation ModulationType {
      get { return _modulation; }
      set { _modulation = value; }
    }

    public Carrier CarrierFrequency {
      get { return _carrier; }
      set { _carrier = value; }
    }

    public byte Repeats {
      get { return _repeats; }
      set { _repeats = value; }
    }

    public ushort RepeatDelay {
      get { return _repeatDelay; }
      set { _repeatDelay = value; }
    }

    /// <summary>
    /// Writes the version 6 layout in this order: a two-byte tag, the version byte, the shared base
    /// fields, the output fields grouped by the version that added them, then the command
    /// collection.
    /// </summary>
    public byte[] ToBytes() {
      MemoryStream ms = new MemoryStream();
      BinaryWriter bw = new BinaryWriter(ms);

      // DeviceOutputGet begins at the version byte, so whatever reads this stream must consume
      // this tag before calling it.
      bw.Write((short)13376);
      bw.Write(VERSION);
      bw.Write(_portNumber);
      bw.Write(_deviceType);
      bw.Write(_manufacturer);
      bw.Write(_driverName);
      bw.Write(_models);
      bw.Write(_rom);
      bw.Write(_description);
      bw.Write(_version);
      bw.Write(_deviceNotes);

      /* Output Version 2, 3 & 4 */
      bw.Write(_invert);
      // Invert, IR and model number take one byte each. V2 reads only invert, V3 adds model number
      // after it, and V4 puts IR between them, which is the order written here.
      bw.Write(_ir);
      bw.Write(_modelNumber);
      /* Output Version 5 & Up */
      bw.Write((byte)_modulation);
      // Each enum is narrowed to one byte, modulation before carrier, matching the V5 and V6
      // readers.
      bw.Write((byte)_carrier);

      /* Output Version 6 & Up */
      bw.Write(_repeats);
      // Written as an unsigned 16-bit little-endian value. V6 reads it as Int16 and casts it back,
      // so 65535 passes through -1 and returns as 65535.
      bw.Write(_repeatDelay);

      // The command bytes go last. Every reader discards a 16-bit value just before calling
      // DeviceCommandCollectionGet.
      bw.Write(_commands.ToBytes());

      // The array is taken before Close, which also closes the MemoryStream.
      byte[] bytes = ms.ToArray();
      bw.Close();
      ms.Close();

      return bytes;
    }

    /// <summary>
    /// Returns null for any version other than 1–6. In that case only the version byte has been
    /// consumed.
    /// </summary>
    public static tvDeviceOutput DeviceOutputGet(ref BinaryReader br) {
      tvDeviceOutput deviceOutput = null;

      switch (br.ReadByte()) {
        case 1:
          deviceOutput = DeviceGetFromBinaryReaderV1(ref br);
          break;
        case 2:
          deviceOutput = DeviceGetFromBinaryReaderV2(ref br);
          break;
        case 3:
          deviceOutput = DeviceGetFromBinaryReaderV3(ref br);
          break;
        case 4:
          deviceOutput = DeviceGetFromBinaryReaderV4(ref br);
          break;
        case 5:
          deviceOutput = DeviceGetFromBinaryReaderV5(ref br);
          break;
        case 6:
          deviceOutput = DeviceGetFromBinaryReaderV6(ref br);
          break;
      }

      return deviceOutput;
    }

    /// <summary>
    /// Each record is 'D', port byte, a letter, an index byte, a flag byte, a size byte, then the
    /// value. A model number of 1 returns an empty array, so the default model sends no settings.
    /// </summary>
    public byte[] ToControl() {
      if (_modelNumber == 1) {
        return new byte[ 0 ];
      }

      MemoryStream ms = new MemoryStream();
      BinaryWriter bw = new BinaryWriter(ms);

      bw.Write('D');
      // Only the low byte of the int port number is written, so port 260 is sent as 4.
      bw.Write((byte)_portNumber);
      bw.Write('O');
      bw.Write((byte)1);
      bw.Write((byte)0);    // Not Set(read only)
      bw.Write((byte)1);    // Byte
      bw.Write(_invert);

      bw.Write('D');
      bw.Write((byte)_portNumber);
      bw.Write('O');
      bw.Write((byte)2);
      bw.Write((byte)0);    // Not Set
      bw.Write((byte)1);    // Byte
      bw.Write(_ir);

      bw.Write('D');
      bw.Write((byte)_portNumber);
      bw.Write('O');
      bw.Write((byte)3);
      bw.Write((byte)0);    // Not Set
      bw.Write((byte)1);    // Byte
      // The carrier is sent as its kHz number, for example 40 for the default.
      bw.Write((byte)_carrier);

      bw.Write('D');
      bw.Write((byte)_portNumber);
      bw.Write('O');
      bw.Write((byte)3);
      bw.Write((byte)1);    // Read Only
      bw.Write((byte)1);    // Byte
      bw.Write((byte)_modulation);

      bw.Write('D');
      bw.Write((byte)_portNumber);
      bw.Write('O');
      bw.Write((byte)4);
      bw.Write((byte)0);    // Not Set(read only)
      bw.Write((byte)1);    // Byte
      bw.Write(_repeats);

      // This record uses the letter 'I' and size 2, and its value takes two little-endian bytes,
      // so it is eight bytes long instead of seven. The whole array is therefore 5 × 7 + 8 = 43
      // bytes.
      bw.Write('D');
      bw.Write((byte)_portNumber);
      bw.Write('I');
      bw.Write((byte)4);
      bw.Write((byte)1);    // Read Only
      bw.Write((byte)2);    // SHORT
      bw.Write(_repeatDelay);

      byte[] bytes = ms.ToArray();
      bw.Close();
      ms.Close();

      return bytes;
    }

    /// <summary>
    /// Writes three records, each 'D', port byte, a letter, two bool bytes and a length-prefixed
    /// string. The two 'O' records differ only in the second bool: false for Off, true for On.
    /// </summary>
    public byte[] ToInformation() {
      MemoryStream ms = new MemoryStream();
      BinaryWriter bw = new BinaryWriter(ms);

      bw.Write('D');
      bw.Write((byte)_portNumber);
      bw.Write('B');
      bw.Write((bool)false);
      bw.Write((bool)false);
      // BinaryWriter prefixes the string with its length, so "Status" becomes the byte 6 followed
      // by six character bytes.
      bw.Write("Status");

      bw.Write('D');
      bw.Write((byte)_portNumber);
      bw.Write('O');
      bw.Write((bool)false);
      bw.Write((bool)false);
      bw.Write("Off");

      bw.Write('D');
      bw.Write((byte)_portNumber);
      bw.Write('O');
      bw.Write((bool)false);
      bw.Write((bool)true);
      bw.Write("On");

      byte[] bytes = ms.ToArray();
      bw.Close();
      ms.Close();

      return bytes;
    }

    #region DeviceOutputGet
    /// <summary>
    /// Version 1 has no output-specific fields, so invert, IR, model number, modulation, carrier
    /// and repeats all keep the parameterless constructor's defaults.
    /// </summary>
    private static tvDeviceOutput DeviceGetFromBinaryReaderV1(ref BinaryReader br) {
      tvDeviceOutput device = new tvDeviceOutput();

      device.PortNumber = br.ReadInt32();
      device.DeviceType = br.ReadInt32();
      device.Manufacturer = br.ReadString();
      device.DriverName = br.ReadString();
      device.Models = br.ReadString();
      device.ROM = br.ReadString();
      device.Description = br.ReadString();
      device.Version = br.ReadString();
      device.DeviceNotes = br.ReadString();
      // Discards the 16-bit value between the notes and the command collection. Without this read,
      // every command read after it would be misaligned.
      br.ReadUInt16();
      device.Commands = tvDeviceCommandCollection.DeviceCommandCollectionGet(ref br);

      return device;
    }

    /// <summary>
    /// Version 2 adds only the invert byte.
    /// </summary>
    private static tvDeviceOutput DeviceGetFromBinaryReaderV2(ref BinaryReader br) {
      tvDeviceOutput device = new tvDeviceOutput();

      device.PortNumber = br.ReadInt32();
      device.DeviceType = br.ReadInt32();
      device.Manufacturer = br.ReadString();
      device.DriverName = br.ReadString();
      device.Models = br.ReadString();
      device.ROM = br.ReadString();
      device.Description = br.ReadString();
      device.Version = br.ReadString();
      device.DeviceNotes = br.ReadString();
      device.OnInvert = br.ReadByte();
      // Read as signed here, unlike the other versions; only the two bytes consumed matter, since
      // the value is thrown away.
      br.ReadInt16();
      device.Commands = tvDeviceCommandCollection.DeviceCommandCollectionGet(ref br); 

      return device;
    }

    /// <summary>
    /// Version 3 adds the model number directly after invert, with no IR byte yet.
    /// </summary>
    private static tvDeviceOutput DeviceGetFromBinaryReaderV3(ref BinaryReader br) {
      tvDeviceOutput device = new tvDeviceOutput();

      device.PortNumber = br.ReadInt32();
      device.DeviceType = br.ReadInt32();
      device.Manufacturer = br.ReadString();
      device.DriverName = br.ReadString();
      device.Models = br.ReadString();
      device.ROM = br.ReadString();
      device.Description = br.ReadString();
      device.Version = br.ReadString();
      device.DeviceNotes = br.ReadString();
      device.OnInvert = br.ReadByte();
      device.ModelNumber = br.ReadByte();
      br.ReadUInt16();
      device.Commands = tvDeviceCommandCollection.DeviceCommandCollectionGet(ref br);

      return device;
    }

    /// <summary>
    /// Version 4 puts IR between invert and model number, so version 3 data cannot be read by this
    /// method.
    /// </summary>
    private static tvDeviceOutput DeviceGetFromBinaryReaderV4(ref BinaryReader br) {
      tvDeviceOutput device = new tvDeviceOutput();

      device.PortNumber = br.ReadInt32();
      device.DeviceType = br.ReadInt32();
      device.Manufacturer = br.ReadString();
      device.DriverName = br.ReadString();
      device.Models = br.ReadString();
      device.ROM = br.ReadString();
      device.Description = br.ReadString();
      device.Version = br.ReadString();
      device.DeviceNotes = br.ReadString();
      device.OnInvert = br.ReadByte();
      device.OnIR = br.ReadByte();
      device.ModelNumber = br.ReadByte();
      br.ReadUInt16();
      device.Commands = tvDeviceCommandCollection.DeviceCommandCollectionGet(ref br);

      return device;
    }

    /// <summary>
    /// Version 5 appends modulation and then carrier; repeats and delay stay at 3 and 0.
    /// </summary>
    private static tvDeviceOutput DeviceGetFromBinaryReaderV5(ref BinaryReader br) {
      tvDeviceOutput device = new tvDeviceOutput();

      device.PortNumber = br.ReadInt32();
      device.DeviceType = br.ReadInt32();
      device.Manufacturer = br.ReadString();
      device.DriverName = br.ReadString();
      device.Models = br.ReadString();
      device.ROM = br.ReadString();
      device.Description = br.ReadString();
      device.Version = br.ReadString();
      device.DeviceNotes = br.ReadString();
      device.OnInvert = br.ReadByte();
      device.OnIR = br.ReadByte();
      device.ModelNumber = br.ReadByte();
      device.ModulationType = (Modulation)br.ReadByte();
      device.CarrierFrequency = (Carrier)br.ReadByte();
      br.ReadUInt16();
      device.Commands = tvDeviceCommandCollection.DeviceCommandCollectionGet(ref br);

      return device;
    }

    /// <summary>
    /// Version 6 matches ToBytes field for field.
    /// </summary>
    private static tvDeviceOutput DeviceGetFromBinaryReaderV6(ref BinaryReader br) {
      tvDeviceOutput device = new tvDeviceOutput();

      device.PortNumber = br.ReadInt32();
      device.DeviceType = br.ReadInt32();
      device.Manufacturer = br.ReadString();
      device.DriverName = br.ReadString();
      device.Models = br.ReadString();
      device.ROM = br.ReadString();
      device.Description = br.ReadString();
      device.Version = br.ReadString();
      device.DeviceNotes = br.ReadString();
      device.OnInvert = br.ReadByte();
      device.OnIR = br.ReadByte();
      device.ModelNumber = br.ReadByte();
      device.ModulationType = (Modulation)br.ReadByte();
      device.CarrierFrequency = (Carrier)br.ReadByte();
      device.Repeats = br.ReadByte();
      device.RepeatDelay = (ushort)br.ReadInt16();
      br.ReadUInt16();
      device.Commands = tvDeviceCommandCollection.DeviceCommandCollectionGet(ref br);

      return device;
    }
    #endregion
  }
}
