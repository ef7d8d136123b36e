/*
 * Keeps an ordered list of device commands and converts it to and from a binary stream. Writing
 * emits a two-byte class tag, a two-byte count and then each command's own bytes from ToBytes_a;
 * reading expects the caller to have consumed the collection's tag already, reads the count and
 * then, per entry, a two-byte class tag that selects which command type's static reader parses the
 * rest. The port-name overload of the reader keeps only plain tvDeviceCommand entries. All element
 * readers share one BinaryReader, so each must consume exactly its own bytes for the next tag to
 * line up.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Collections;

using mineTix.Common.Driver;

namespace mineTix.Common
{
	/// <summary>
	/// Summary description for tvDeviceCommandCollection.
	/// </summary>
	public class tvDeviceCommandCollection : CollectionBase
	{
		#region Construction / Destruction
		public tvDeviceCommandCollection()
		{
		}
		#endregion

		#region Properties
		/// <summary>
		/// Casts the stored item to IDeviceCommand; indexes outside 0 to Count-1 throw
		/// ArgumentOutOfRangeException from CollectionBase.
		/// </summary>
		public IDeviceCommand this[int index]
		{
			get
			{
				return (IDeviceCommand)List[index];
			}

			set
			{
				List[index] = value;
			}
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Returns the index the item was appended at, which equals the previous Count;
		/// CollectionBase rejects a null item with ArgumentNullException.
		/// </summary>
		public int Add(IDeviceCommand item)
		{
			return List.Add(item);
		}
		public void Insert(int index, IDeviceCommand item)
		{
			List.Insert(index, item);
		}
		public void Remove(IDeviceCommand item)
		{
			List.Remove(item);
		}
		public int IndexOf(IDeviceCommand item)
		{
			return List.IndexOf(item);
		}
		public bool Contains(IDeviceCommand item)
		{
			return List.Contains(item);
		}

		/// <summary>
		/// Writes every element, and the count is taken from the list itself, so it always matches
		/// the number of entries that follow.
		/// </summary>
		public byte[] ToBytes()
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(ms);

			// Section Head
				writer.Write(Convert.ToInt16(tvClassTypeShort.tvDeviceCommandCollection));
				// Convert.ToInt16 throws OverflowException past 32767 entries, the limit of the
				// two-byte count.
				writer.Write(Convert.ToInt16(List.Count));

			// Object
			foreach(IDeviceCommand command in List)
				writer.Write(command.ToBytes_a());

			byte[] bytes = ms.ToArray();

			writer.Close();
			ms.Close();

			return bytes;
		}

		/// <summary>
		/// Writes the caller's count, then only the non-server commands. The count is not
		/// recomputed, so a reader sees consistent data only when count equals the number of
		/// commands whose IsServerCommand is false; for example with five commands of which two are
		/// server commands, count must be 3.
		/// </summary>
		public byte[] ToBytes(int count)
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(ms);

			// Section Head
				writer.Write(Convert.ToInt16(tvClassTypeShort.tvDeviceCommandCollection));
				writer.Write(Convert.ToInt16(count));

			// Object
			foreach(tvDeviceCommand command in List)
			{
				if(command.IsServerCommand == false)
					writer.Write(command.ToBytes_a());
			}

			byte[] bytes = ms.ToArray();

			writer.Close();
			ms.Close();

			return bytes;
		}
		#endregion

		#region Static Methods
		/// <summary>
		/// Returns the DeviceCommandCollection object from the data contained within the specified BinaryReader.
		/// </summary>
		/// <param name="br">BinaryReader instance containing the DeviceCommandCollection data.</param>
		/// <returns>DeviceCommandCollection object.</returns>
		public static tvDeviceCommandCollection DeviceCommandCollectionGet(ref BinaryReader br)
		{
			tvDeviceCommandCollection deviceCommands = new tvDeviceCommandCollection();
			
			// The collection's own class tag is not read here; the reader must already sit on the
			// count.
			short count = br.ReadInt16();

			// A zero or negative count yields an empty collection.
			for(short i = 0; i < count; ++i)
			{
				tvClassTypeShort classType = (tvClassTypeShort)br.ReadInt16();
				// A tag that matches no case adds nothing and reads no further bytes for that
				// entry.
				switch(classType)
				{
					case tvClassTypeShort.tvDeviceCommand:
						deviceCommands.Add(tvDeviceCommand.DeviceCommandGet(ref br));
						break;
					case tvClassTypeShort.tvDeviceCommandPlatform:
						deviceCommands.Add(tvDeviceCommandPlatform.DeviceCommandPlatformGet(ref br));
						break;
					case tvClassTypeShort.tvDeviceCommandSerial:
						deviceCommands.Add(tvDeviceCommandSerial.DeviceCommandSerialGet(ref br));
						break;
					case tvClassTypeShort.tvDeviceCommandOutput:
						deviceCommands.Add(tvDeviceCommandOutput.DeviceCommandOutputGet(ref br));
						break;
					case tvClassTypeShort.tvDeviceCommandInput:
						deviceCommands.Add(tvDeviceCommandInput.DeviceCommandInputGet(ref br));
						break;
					case tvClassTypeShort.tvDeviceCommandStatus:
						deviceCommands.Add(tvDeviceCommandStatus.DeviceCommandStatusGet(ref br));
						break;
					case tvClassTypeShort.tvDeviceCommandIP:
						deviceCommands.Add(tvDeviceCommandIP.DeviceCommandIPGet(ref br));
						break;
				}
			}

			return deviceCommands;
		}

		public static tvDeviceCommandCollection DeviceCommandCollectionGet(ref BinaryReader br, string portName)
		{
			tvDeviceCommandCollection deviceCommands = new tvDeviceCommandCollection();
			
			short count = br.ReadInt16();

			for(short i = 0; i < count; ++i)
			{
				tvClassTypeShort classType = (tvClassTypeShort)br.ReadInt16();
				// Only plain tvDeviceCommand entries are loaded, and the given port name is
				// applied to each; other known class types are read and discarded.
				if(classType == tvClassTypeShort.tvDeviceCommand)
				{
					tvDeviceCommand deviceCommand = tvDeviceCommand.DeviceCommandGet(ref br);
					deviceCommand.PortName = portName;
					deviceCommands.Add(deviceCommand);
				}
				else
				{
					// These bodies are parsed only to move the reader past them, keeping it
					// aligned on the next entry's tag; the parsed objects are dropped.
					switch(classType)
					{
						case tvClassTypeShort.tvDeviceCommandPlatform:
							tvDeviceCommandPlatform.DeviceCommandPlatformGet(ref br);
							break;
						case tvClassTypeShort.tvDeviceCommandSerial:
							tvDeviceCommandSerial.DeviceCommandSerialGet(ref br);
							break;
						case tvClassTypeShort.tvDeviceCommandOutput:
							tvDeviceCommandOutput.DeviceCommandOutputGet(ref br);
							break;
						case tvClassTypeShort.tvDeviceCommandInput:
							tvDeviceCommandInput.DeviceCommandInputGet(ref br);
							break;
						case tvClassTypeShort.tvDeviceCommandStatus:
							tvDeviceCommandStatus.DeviceCommandStatusGet(ref br);
							break;
						case tvClassTypeShort.tvDeviceCommandIP:
							tvDeviceCommandIP.DeviceCommandIPGet(ref br);
							break;
					}
				}
			}
			return deviceCommands;
		}
		#endregion
	}
}
