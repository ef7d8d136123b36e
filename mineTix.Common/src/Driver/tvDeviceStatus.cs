/*
 * Holds only a command collection for a status port. ToBytes writes a two-byte tag, version byte 1
 * and the collection. DeviceStatusGet reads that back and returns null for any other version. No
 * base fields are stored, and ToControl and ToInformation return empty arrays.
 */
using System.IO;

namespace mineTix.Common.Driver {
  public class tvDeviceStatus : tvDeviceBase, IDeviceDriver {
    private const   byte   VERSION = 1;

    public tvDeviceStatus() {
      this._portType = tvPortType.Status;
    }

    /// <summary>
    /// Never reads the source device; the new object gets only the port type.
    /// </summary>
    public tvDeviceStatus(tvDeviceStatus statusDevice) {
      this._portType = tvPortType.Status;
    }

    public byte[] ToBytes() {
      MemoryStream ms = new MemoryStream();
      BinaryWriter bw = new BinaryWriter(ms);

      bw.Write((short)13600);
      bw.Write((byte)VERSION);
      bw.Write(_commands.ToBytes());

      byte[] bytes = ms.ToArray();
      bw.Close();
      ms.Close();

      return bytes;
    }

    public static tvDeviceStatus DeviceStatusGet(ref BinaryReader br) {
      tvDeviceStatus deviceStatus = null;

      if (br.ReadByte() == 1) {
         deviceStatus = DeviceGetFromBinaryReaderV1(ref br);
      }

      return deviceStatus;
    }

    public byte[] ToControl() {
      return new byte[0];
    }

    public byte[] ToInformation() {
      return new byte[0];
    }

    #region DeviceStatusGet
    private static tvDeviceStatus DeviceGetFromBinaryReaderV1(ref BinaryReader br) {
      tvDeviceStatus device = new tvDeviceStatus();

      // Discards the 16-bit value before the collection, as the other device readers do.
      br.ReadUInt16();
      device.Commands = tvDeviceCommandCollection.DeviceCommandCollectionGet(ref br);

      return device;
    }
    #endregion
  }
}
