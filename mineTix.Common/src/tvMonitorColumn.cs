/*
 * Describes one column of a monitor view, which shows either a named property or a device command
 * identified by port, command name and a five-byte header, with an optional mapping name. The
 * Property flag chooses which fields count, and Key, ToBytes, MonitorColumnGet and the == operator
 * each branch on it. ToBytes writes a class-type short, a version byte, the flag, the chosen
 * fields and the mapping, and MonitorColumnGet reads that record back starting from the version
 * byte.
 */
using System.IO;

namespace mineTix.Common
{
	public class tvMonitorColumn
	{
    const tvClassTypeShort _classType = tvClassTypeShort.tvMonitorColumn;
    const byte VERSION = 0;

    bool _property;
    string _propertyName;
    byte[] _commandHeader;
    string _portName;
    string _commandName;
    string _mappedTo;

    public tvMonitorColumn()
    {
      _property = true;
      _propertyName = string.Empty;
      // Five bytes matches the header length that MonitorColumnGet reads back and that the ==
      // operator compares.
      _commandHeader = new byte[5];
      _portName = string.Empty;
      _commandName = string.Empty;
      _mappedTo = string.Empty;
    }

    public tvMonitorColumn(string propertyName)
    {
      _property = true;
      _propertyName = propertyName;
      _commandHeader = new byte[5];
      _portName = string.Empty;
      _commandName = string.Empty;
      _mappedTo = string.Empty;
    }
    public tvMonitorColumn(string propertyName, bool mapSameName)
    {
      _property = true;
      _propertyName = propertyName;
      _commandHeader = new byte[5];
      _portName = string.Empty;
      _commandName = string.Empty;
      // With mapSameName true, the column maps to its own property name.
      _mappedTo = mapSameName ? propertyName : string.Empty;
    }
    public tvMonitorColumn(string propertyName, string mappedTo)
    {
      _property = true;
      _propertyName = propertyName;
      _commandHeader = new byte[5];
      _portName = string.Empty;
      _commandName = string.Empty;
      _mappedTo = mappedTo;
    }

    public tvMonitorColumn(tvDeviceCommand command)
    {
      _property = false;
      _propertyName = string.Empty;
      // The command's header array is referenced here, not duplicated.
      _commandHeader = command.Header;
      _portName = command.PortName;
      _commandName = command.Name;
      _mappedTo = string.Empty;
    }

    public tvMonitorColumn(byte[] header, string portName, string commandName, string mappedTo)
    {
      _property = false;
      _commandHeader = header;
      _portName = portName;
      _commandName = commandName;
      _mappedTo = mappedTo;
    }

    public tvMonitorColumn(tvMonitorColumn item)
    {
      _property = item.Property;
      _propertyName = item.PropertyName;
      // The copy shares item's header array, so changing its bytes affects both columns.
      _commandHeader = item.CommandHeader;
      _portName = item.PortName;
      _commandName = item.CommandName;
      _mappedTo = item.MappedTo;
    }

    public bool Property
    {
      get { return _property; }
      set { _property = value; }
    }

    public string PropertyName
    {
      get { return _propertyName; }
      set { _propertyName = value; }
    }

    public byte[] CommandHeader
    {
      get { return _commandHeader; }
      set { _commandHeader = value; }
    }

    public string PortName
    {
      get { return _portName; }
      set { _portName = value; }
    }

    public string CommandName
    {
      get { return _commandName; }
      set { _commandName = value; }
    }

    public string MappedTo
    {
      get { return _mappedTo; }
      set { _mappedTo = value; }
    }

    /// <summary>
    /// For a property column this is the property name; otherwise the port and command name are
    /// joined by a space, so port "P1" and command "Read" give "P1 Read".
    /// </summary>
    public string Key
    {
      get
      {
        string lKey = string.Empty;
        if (_property)
          lKey = _propertyName;
        else
          lKey = _portName + " " + _commandName;
        return lKey;
      }
    }

    public byte[] ToBytes()
    {
      MemoryStream _ms = new MemoryStream();
      BinaryWriter _bw = new BinaryWriter(_ms);

      // The class type comes first, before the version byte where MonitorColumnGet starts reading.
      _bw.Write((short) _classType);
      _bw.Write(VERSION);

      _bw.Write(_property);
      if (_property)
      _bw.Write(_propertyName);
      else
      {
        // A byte array is written raw with no length prefix, unlike the length-prefixed strings,
        // so the reader depends on the header being exactly five bytes long.
        _bw.Write(_commandHeader);
        _bw.Write(_portName);
        _bw.Write(_commandName);
      }
      _bw.Write(_mappedTo);

      // The bytes are copied out before the writer and stream are closed.
      byte[] _buffer = _ms.ToArray();

      _bw.Close();
      _ms.Close();
      return _buffer;
    }

    /// <summary>
    /// The caller must already have consumed the class-type short, since reading begins at the
    /// version byte. Any version other than 0 returns the default property column with empty
    /// strings.
    /// </summary>
    public static tvMonitorColumn MonitorColumnGet(ref BinaryReader br)
    {
      tvMonitorColumn mc = new tvMonitorColumn();

      byte version = br.ReadByte();
      if (version == 0)
      {
        mc.Property = br.ReadBoolean();

        if (mc.Property)
          mc.PropertyName = br.ReadString();
        else
        {
          mc.CommandHeader = br.ReadBytes(5);
          mc.PortName = br.ReadString();
          mc.CommandName = br.ReadString();
        }
        mc.MappedTo = br.ReadString();
      }
      return mc;
    }

    public static bool operator ==(tvMonitorColumn a, tvMonitorColumn b)
    {
      // If both are null, or both are same instance, return true.
      if (object.ReferenceEquals(a, b))
      {
        return true;
      }

      // If one is null, but not both, return false.
      if (((object) a == null) || ((object) b == null))
      {
        return false;
      }

			// MappedTo is never compared, and for command columns only the five header bytes are
			// checked, so two columns with different ports or command names but equal headers
			// count as equal.
			if (a.Property != b.Property) {
				return false;
			}

			if (a.Property) {
				if (a.PropertyName != b.PropertyName) {
					return false;
				}
			} else {
				if (a.CommandHeader[0] != b.CommandHeader[0]) {
					return false;
				}
				if (a.CommandHeader[1] != b.CommandHeader[1]) {
					return false;
				}
				if (a.CommandHeader[2] != b.CommandHeader[2]) {
					return false;
				}
				if (a.CommandHeader[3] != b.CommandHeader[3]) {
					return false;
				}
				if (a.CommandHeader[4] != b.CommandHeader[4]) {
					return false;
				}
			}

			return true;
    }

    public static bool operator !=(tvMonitorColumn a, tvMonitorColumn b)
    {
      // Defined as the negation of ==, so both operators always agree.
      return !(a == b);
    }

    public override bool Equals(object obj)
    {
      var p = (tvMonitorColumn)obj;

      return true;
    }

    public override int GetHashCode()
    {
      return base.GetHashCode();
    }
  }
}
