/*
 * Holds platform timeouts and turns them into a versioned storage record (ToBytes) and a fixed
 * 16-byte setting block (ToControl). DevicePlatformGet reads the version byte and picks a reader.
 * The readers start from the bool constructor, which sets only the port type, so any field their
 * version lacks stays at zero rather than at the parameterless defaults. Commands are never kept:
 * ToBytes writes an empty collection, and the readers drop any they read.
 */
using System;
using System.IO;
using mineTix.Common.Helpers;

namespace mineTix.Common.Driver {
  public class tvDevicePlatform : tvDeviceBase, IDeviceDriver {
    private const   byte   VERSION = 2;
    private int _timeOutSeconds;
    private int _motionTimeOutSeconds;

    /// <summary>
    /// Sets port 0, a timeout of 1800 seconds and a motion timeout of 50 seconds.
    /// </summary>
    public tvDevicePlatform() {
      this._portType = tvPortType.Platform;
      this._manufacturer = "MineTix";
      this._portNumber = 0;
      this._timeOutSeconds = 1800;
      this._motionTimeOutSeconds = 50;
    }

    /// <summary>
    /// Sets only the port type and never reads its argument; the readers use it so the defaults are
    /// not applied.
    /// </summary>
    public tvDevicePlatform(Boolean noCommands) {
      this._portType = tvPortType.Platform;
    }

    public int TimeOutSeconds {
      get { return _timeOutSeconds; }
      set { _timeOutSeconds = value; }
    }

    public int MotionTimeOutSeconds {
      get { return _motionTimeOutSeconds; }
      set { _motionTimeOutSeconds = value; }
    }

    public byte[] ToBytes() {
      MemoryStream ms = new MemoryStream();
      BinaryWriter bw = new BinaryWriter(ms);

      bw.Write((short)13408);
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

      // This local hides the inherited collection, so an empty collection is written whatever
      // Commands holds.
      tvDeviceCommandCollection _commands = new tvDeviceCommandCollection();
      bw.Write(_commands.ToBytes());

      // The timeouts come after the commands, which is the order both readers expect.
      bw.Write(_timeOutSeconds);
      bw.Write(_motionTimeOutSeconds);

      byte[] bytes = ms.ToArray();
      bw.Close();
      ms.Close();

      return bytes;

    }

    /// <summary>
    /// An unknown version returns a default-constructed platform (1800 and 50) instead of null.
    /// </summary>
    public static tvDevicePlatform DevicePlatformGet(ref BinaryReader br) {
      tvDevicePlatform device = new tvDevicePlatform();

      switch (br.ReadByte()) {
        case 1:
          device = DeviceGetFromBinaryReaderV1(ref br);
          break;
        case 2:
          device = DeviceGetFromBinaryReaderV2(ref br);
          break;
      }

      return device;
    }

    /// <summary>
    /// Returns a zero-length array, since nothing is written to the stream.
    /// </summary>
    public byte[] ToDefinition() {
      MemoryStream ms = new MemoryStream();
      BinaryWriter bw = new BinaryWriter(ms);

      byte[] bytes = ms.ToArray();
      bw.Close();
      ms.Close();

      return bytes;
    }

    /// <summary>
    /// Builds two eight-byte records at fixed offsets. Each is 'D', port 0, 'C', index 0 or 1, flag
    /// 0, size 2, then a two-byte value that setWord places at offset 6 or 14.
    /// </summary>
    public byte[] ToControl() {
      byte[] byteStream = new byte[16];

      byteStream[0] = (byte)'D';
      byteStream[1] = 0;
      byteStream[2] = (byte)'C';
      byteStream[3] = 0;
      byteStream[4] = 0;
      byteStream[5] = 2;

      // value
      tvByteArrayHelper.Instance.setWord(_timeOutSeconds, 6, ref byteStream);

      byteStream[8] = (byte)'D';
      byteStream[9] = 0;
      byteStream[10] = (byte)'C';
      byteStream[11] = 1;
      byteStream[12] = 0;
      byteStream[13] = 2;

      // value
      tvByteArrayHelper.Instance.setWord(_motionTimeOutSeconds, 14, ref byteStream);

      return byteStream;
    }

    /// <summary>
    /// Returns a zero-length array, since nothing is written to the stream.
    /// </summary>
    public byte[] ToInformation() {
      MemoryStream ms = new MemoryStream();
      BinaryWriter bw = new BinaryWriter(ms);

      byte[] bytes = ms.ToArray();
      bw.Close();
      ms.Close();

      return bytes;
    }

    #region DevicePlatformGet
    /// <summary>
    /// Version 1 has no motion timeout, so MotionTimeOutSeconds stays 0 here rather than 50.
    /// </summary>
    private static tvDevicePlatform DeviceGetFromBinaryReaderV1(ref BinaryReader br) {
      tvDevicePlatform device = new tvDevicePlatform(true);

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
      // The commands must still be read to move the stream past them; any that were stored are
      // then replaced by an empty collection.
      if (device.Commands.Count > 0) {
        device.Commands = new tvDeviceCommandCollection();
      }

      device.TimeOutSeconds       = br.ReadInt32();

      return device;
    }

    private static tvDevicePlatform DeviceGetFromBinaryReaderV2(ref BinaryReader br) {
      tvDevicePlatform device = new tvDevicePlatform(true);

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
      if (device.Commands.Count > 0) {
        device.Commands = new tvDeviceCommandCollection();
      }

      device.TimeOutSeconds       = br.ReadInt32();
      device.MotionTimeOutSeconds = br.ReadInt32();

      return device;
    }
    #endregion
  }
}
