/*
 * Models a named macro as an ordered collection of steps, each holding a target unit's name,
 * serial number, IP address, port, timeout, protocol version, pass code, description and command
 * header, and turns all three into nested binary records. Each ToBytes writes a two-byte marker,
 * then (for macro and element) a version byte, then its fields with BinaryWriter, so strings carry
 * a length prefix. The macro embeds the collection's bytes, and the collection embeds each
 * element's bytes in list order. Reading runs the same nesting with one BinaryReader passed by
 * ref, each Get method starting just after its own marker.
 */
using System;
using System.IO;

namespace mineTix.Common
{
	using System.Collections;

	#region Class TekLinkMacro
	/// <summary>
	/// Class TekLinkMacro
	/// Serializable collection of class TekLinkMacroElement
	/// </summary>
	public class tvTekLinkMacro
	{
		#region Constants
		/// <summary>
		/// Written after the 0x7180 marker; TekLinkMacroGet only builds a macro when the byte read
		/// back is 1.
		/// </summary>
		private const byte VERSION = 1;
		#endregion Constants

		#region Members
		private string						_name;
		private tvTekLinkMacroElementCollection	_steps;
		private bool						_notifyOnSuccessfulCompletion;
		private string						_notes;
		#endregion Members

		#region Constructor
		public tvTekLinkMacro()
		{
			_name = String.Empty;
			_steps = new tvTekLinkMacroElementCollection();
			_notifyOnSuccessfulCompletion = false;
			_notes = String.Empty;
		}

		public tvTekLinkMacro(string name)
		{
			_name = name;
			_steps = new tvTekLinkMacroElementCollection();
			_notifyOnSuccessfulCompletion = false;
			_notes = String.Empty;
		}

		/// <summary>
		/// Stores the given collection as is; ToBytes calls its ToBytes, so it must not be null
		/// when the macro is serialized.
		/// </summary>
		public tvTekLinkMacro(string name, tvTekLinkMacroElementCollection scriptSteps, 
								bool notifyOnSuccessfulCompletion, string notes)
		{
			_name = name;
			_steps = scriptSteps;
			_notifyOnSuccessfulCompletion = notifyOnSuccessfulCompletion;
			_notes = notes;
		}

		/// <summary>
		/// Builds a new collection but adds the same element objects, so a change made to a step
		/// through either macro shows in both.
		/// </summary>
		public tvTekLinkMacro(tvTekLinkMacro tekLinkMacro)
		{
			_name = tekLinkMacro.MacroName;
			_steps = new tvTekLinkMacroElementCollection();
			foreach(tvTekLinkMacroElement seStep in tekLinkMacro.Steps)
			{
				_steps.Add(seStep);
			}
			_notifyOnSuccessfulCompletion = tekLinkMacro.NotifyOnSuccessfulCompletion;
			_notes = tekLinkMacro.Notes;
		}
		#endregion Constructor

		#region Interface
		#region Properties
		public string MacroName
		{
			get{return _name;}
			set{_name = value;}
		}

		public tvTekLinkMacroElementCollection Steps
		{
			get{return _steps;}
			set{_steps = value;}
		}

		public bool NotifyOnSuccessfulCompletion
		{
			get{return _notifyOnSuccessfulCompletion;}
			set{_notifyOnSuccessfulCompletion = value;}
		}

		public string Notes
		{
			get{return _notes;}
			set{_notes = value;}
		}
        #endregion Properties

        #region Serialization

        /// <summary>
        /// Layout: Int16 0x7180, version byte, name, the collection's bytes with no length prefix,
        /// notify flag, notes. Because the collection is unframed, the reader must walk its count
        /// and every element to reach the notify flag.
        /// </summary>
        public byte[] ToBytes()
        {
            MemoryStream m = new MemoryStream();
            BinaryWriter w = new BinaryWriter(m);

            w.Write((Int16)0x7180);
            w.Write(VERSION);
            w.Write(_name);
            w.Write(_steps.ToBytes());
            w.Write(_notifyOnSuccessfulCompletion);
            w.Write(_notes);

            byte[] buffer = m.ToArray();
            w.Close();
            m.Close();

            return buffer;
        }

        /// <summary>
        /// Expects the reader to sit just after the 0x7180 marker, which the caller reads. An
        /// unknown version returns null after consuming only the version byte, leaving the rest of
        /// the record unread.
        /// </summary>
        public static tvTekLinkMacro TekLinkMacroGet(ref BinaryReader br)
        {
            tvTekLinkMacro seMacro = null;

            byte version = br.ReadByte();

            switch(version)
            {
                case (byte)1:
                    seMacro = TekLinkMacroGetFromBinaryReaderV1(ref br);
                    break;
            }
            return seMacro;
        }

        private static tvTekLinkMacro TekLinkMacroGetFromBinaryReaderV1(ref BinaryReader br)
        {
            tvTekLinkMacro buf = new tvTekLinkMacro {MacroName = br.ReadString()};
            // Skips the collection's 0x71B0 marker, since TekLinkMacroElementCollectionGet starts
            // at the element count.
            br.ReadInt16();
            buf.Steps = tvTekLinkMacroElementCollection.TekLinkMacroElementCollectionGet(ref br);
            buf.NotifyOnSuccessfulCompletion = br.ReadBoolean();
            buf.Notes = br.ReadString();

            return buf;
        }
        #endregion Serialization
        #endregion Interface
    }
    #endregion Class TekLinkMacro

    #region Class TekLinkMacroElement
	/// <summary>
	/// Class TekLinkMacroElement
	/// </summary>
	public class tvTekLinkMacroElement
	{
		#region Constants
		/// <summary>
		/// Written after the 0x71A0 marker; TekLinkMacroElementGet only builds an element when this
		/// byte reads back as 1.
		/// </summary>
		private const byte VERSION = 1;
		#endregion Constants

		#region Members
		private string	_name;
		private string	_serialNumber;
		private string	_ipAddress;
		private int		_portPatrol;
		private int		_timeOut;
		private int		_protocolVersion;
		private int		_passCode;
		private string	_description;
		private byte[]	_commandHeader;
		#endregion Members

		#region Constructor
		public tvTekLinkMacroElement()
		{
			_name					= string.Empty;
			_serialNumber			= string.Empty;
			_ipAddress				= string.Empty;
			_portPatrol				= 5070;
			_timeOut				= 2;
			_protocolVersion		= 0;
			_passCode				= 6373;
			_description			= string.Empty;
			_commandHeader			= new byte[5];
		}

		/// <summary>
		/// Copies the connection fields from the monitor; the description starts empty and the
		/// command header as five zero bytes, as in the default constructor.
		/// </summary>
		public tvTekLinkMacroElement(tvMonitorActive monitorActive)
		{
			_name					= monitorActive.Name;
			_serialNumber			= monitorActive.SerialNumber;
			_ipAddress				= monitorActive.IPAddress;
			_portPatrol				= monitorActive.PortPatrol;
			_timeOut				= monitorActive.TimeOut;
			_protocolVersion		= monitorActive.ProtocolVersion;
			_passCode				= monitorActive.PassCode;
			_description			= string.Empty;
			_commandHeader			= new byte[5];
		}
		#endregion Constructor
		#region Interface
		#region Properties
		public string Name
		{
			get{return _name;}
			set{_name = value;}
		}

		public string SerialNumber
		{
			get{return _serialNumber;}
			set{_serialNumber = value;}
		}

		public string IPAddress
		{
			get{return _ipAddress;}
			set{_ipAddress = value;}
		}

		public int PortPatrol
		{
			get{return _portPatrol;}
			set{_portPatrol = value;}
		}

		public int TimeOut
		{
			get{return _timeOut;}
			set{_timeOut = value;}
		}

		public int ProtocolVersion
		{
			get{return _protocolVersion;}
			set{_protocolVersion = value;}
		}

		public int PassCode
		{
			get{return _passCode;}
			set{_passCode = value;}
		}

		public string Description
		{
			get{return _description;}
			set{_description = value;}
		}

		public byte[] CommandHeader
		{
			get{return _commandHeader;}
			set{_commandHeader = value;}
		}
        #endregion Properties

        #region Serialization

        /// <summary>
        /// Layout: Int16 0x71A0, version, name, serial number, IP address, four Int32 values (port,
        /// timeout, protocol version, pass code), description, then a one-byte header length and
        /// the header bytes. The length is cast to byte, so it round-trips only for headers up to
        /// 255 bytes.
        /// </summary>
        public byte[] ToBytes()
        {
            MemoryStream m = new MemoryStream();
            BinaryWriter w = new BinaryWriter(m);

            w.Write((Int16) 0x71A0);
            w.Write(VERSION);
            w.Write(_name);
            w.Write(_serialNumber);
            w.Write(_ipAddress);
            w.Write(_portPatrol);
            w.Write(_timeOut);
            w.Write(_protocolVersion);
            w.Write(_passCode);
            w.Write(_description);
            w.Write((byte) _commandHeader.Length);
            w.Write(_commandHeader);

            byte[] buffer = m.ToArray();
            w.Close();
            m.Close();

            return buffer;
        }

        /// <summary>
        /// Called by the collection reader after it consumes this element's 0x71A0 marker; an
        /// unknown version returns null, and the collection still adds that null as a step.
        /// </summary>
        public static tvTekLinkMacroElement TekLinkMacroElementGet(ref BinaryReader br)
        {
            byte version = br.ReadByte();
            tvTekLinkMacroElement seElement = null;

            switch(version)
            {
                case (byte)1:
                    seElement = TekLinkMacroElementGetFromBinaryReaderVersion1(ref br);
                    break;
            }
            return seElement;
        }

        private static tvTekLinkMacroElement TekLinkMacroElementGetFromBinaryReaderVersion1(ref BinaryReader br)
        {
            tvTekLinkMacroElement buf = new tvTekLinkMacroElement
            {
                Name = br.ReadString(),
                SerialNumber = br.ReadString(),
				IPAddress = br.ReadString(),
				PortPatrol = br.ReadInt32(),
				TimeOut = br.ReadInt32(),
				ProtocolVersion = br.ReadInt32(),
				PassCode = br.ReadInt32(),
				Description = br.ReadString()
            };
            // Reads the length byte ToBytes wrote before the header; with the default five-byte
            // header this reads 5 and then five bytes.
            int count = (int) br.ReadByte();
			buf.CommandHeader = br.ReadBytes(count);

            return buf;
        }
        #endregion Serialization
        #endregion Interface
    }
    #endregion Class TekLinkMacroElement

    #region Class TekLinkMacroElementCollection
	/// <summary>
	/// TekLinkMacroElementCollection class
	/// </summary>
	public class tvTekLinkMacroElementCollection : CollectionBase
	{
		/// <summary>
		/// Elements live in CollectionBase's untyped List; the typed members below cast to or pass
		/// straight through to it.
		/// </summary>
		public tvTekLinkMacroElementCollection()
		{

		}

		/// <summary>
		/// Indexer for TekLinkMacroElement class.
		/// </summary>
		public tvTekLinkMacroElement this[int index]
		{
			get
			{
				return (tvTekLinkMacroElement) List[index];
			}
			set
			{
				List[index] = value;
			}
		}
		
		public int Add(tvTekLinkMacroElement item)
		{
			return List.Add(item);
		}

		public void Insert(int index, tvTekLinkMacroElement item) 
		{
			List.Insert(index, item);
		}

		public void Remove(tvTekLinkMacroElement item)
		{
			List.Remove(item);
		}

		public int IndexOf(tvTekLinkMacroElement item)
		{
			return List.IndexOf(item);
		}

		public bool Contains(tvTekLinkMacroElement item)
		{
			return List.Contains(item);
		}
        #region Serialization
        
        /// <summary>
        /// Layout: Int16 0x71B0, Int16 element count, then each element's full record, marker
        /// included, back to back. For two steps that is the marker, the count 2, then two records
        /// each led by 0x71A0.
        /// </summary>
        public byte[] ToBytes()
        {
            MemoryStream m = new MemoryStream();
            BinaryWriter w = new BinaryWriter(m);

            w.Write((Int16)0x71B0);
            w.Write((Int16)List.Count);

            foreach (tvTekLinkMacroElement seElement in List)
            {
                w.Write(seElement.ToBytes());
            }

            byte[] buffer = m.ToArray();
            w.Close();
            m.Close();

            return buffer;
        }

        /// <summary>
        /// Expects the reader just past the 0x71B0 marker. For each of count elements it reads the
        /// element's Int16 marker before handing off to TekLinkMacroElementGet, keeping the stream
        /// aligned with ToBytes. A count of zero or less yields an empty collection.
        /// </summary>
        public static tvTekLinkMacroElementCollection TekLinkMacroElementCollectionGet(
                    ref BinaryReader br)
        {
            tvTekLinkMacroElementCollection seElements = new tvTekLinkMacroElementCollection();

            Int16 count = br.ReadInt16();

            for (Int16 i = 0; i < count; ++i)
            {
                Int16 startMarker = br.ReadInt16();
                seElements.Add(tvTekLinkMacroElement.TekLinkMacroElementGet(ref br));
            }
            return seElements;
        }
        #endregion Serialization
	}
	#endregion Class TekLinkMacroElementCollection
}
