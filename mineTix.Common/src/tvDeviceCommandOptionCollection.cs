/*
 * Keeps an ordered list of command options and converts it to and from a binary stream. ToBytes
 * writes a two-byte class tag, a two-byte count and each option's own bytes, which begin with that
 * option's tag. The static reader starts after the collection tag, reads the count and, for each
 * entry, a two-byte tag that picks which of seven option types parses the body, so every element
 * reader must consume exactly its own bytes.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Collections;

using mineTix.Common.Driver;

namespace mineTix.Common
{
	/// <summary>
	/// Summary description for tvDeviceCommandOptionCollection.
	/// </summary>
	public class tvDeviceCommandOptionCollection : CollectionBase
	{
		#region Construction / Destruction
		public tvDeviceCommandOptionCollection()
		{
		}
		#endregion

		#region Properties
		/// <summary>
		/// Casts stored items to IDeviceCommandOption; out-of-range indexes throw
		/// ArgumentOutOfRangeException.
		/// </summary>
		public IDeviceCommandOption this[int index]
		{
			get
			{
				return (IDeviceCommandOption)List[index];
			}

			set
			{
				List[index] = value;
			}
		}
		#endregion

		#region Public Methods
		public int Add(IDeviceCommandOption item)
		{
			return List.Add(item);
		}
		public void Insert(int index, IDeviceCommandOption item)
		{
			List.Insert(index, item);
		}
		/// <summary>
		/// CollectionBase throws ArgumentException when the item is not in the list.
		/// </summary>
		public void Remove(IDeviceCommandOption item)
		{
			List.Remove(item);
		}
		public int IndexOf(IDeviceCommandOption item)
		{
			return List.IndexOf(item);
		}
		public bool Contains(IDeviceCommandOption item)
		{
			return List.Contains(item);
		}

		public byte[] ToBytes()
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(ms);

			writer.Write(Convert.ToInt16(tvClassTypeShort.tvDeviceCommandOptionCollection));
			// Convert.ToInt16 throws OverflowException above 32767 options.
			writer.Write(Convert.ToInt16(List.Count));

			// The count above is taken from the same list, so it matches the entries written here.
			foreach(IDeviceCommandOption option in List)
				writer.Write(option.ToBytes());

			byte[] bytes = ms.ToArray();

			writer.Close();
			ms.Close();

			return bytes;
		}
		#endregion

		#region Static Methods
		/// <summary>
		/// Returns the DeviceCommandOptionCollection object from the data contained within the specified BinaryReader.
		/// </summary>
		/// <param name="br">BinaryReader instance containing the DeviceCommandOptionCollection data.</param>
		/// <returns>DeviceCommandOptionCollection object.</returns>
		public static tvDeviceCommandOptionCollection DeviceCommandOptionCollectionGet(ref BinaryReader br)
		{
			tvDeviceCommandOptionCollection deviceCommandOptions = new tvDeviceCommandOptionCollection();

			// The reader must already be past the collection's tag; a zero or negative count
			// returns an empty collection.
			short count = br.ReadInt16();

			for(short i = 0; i < count; ++i)
			{
				tvClassTypeShort classType = (tvClassTypeShort)br.ReadInt16();

				// An unmatched tag adds nothing and consumes no body bytes.
				switch(classType)
				{
					case tvClassTypeShort.tvDeviceCommandOption:
						// DeviceCommandOptionGet returns null for an unknown version, and
						// CollectionBase throws ArgumentNullException when null is added.
						deviceCommandOptions.Add(tvDeviceCommandOption.DeviceCommandOptionGet(ref br));
						break;
					case tvClassTypeShort.tvDeviceCommandPlatformOption:
						deviceCommandOptions.Add(tvDeviceCommandOptionPlatform.DeviceCommandOptionPlatformGet(ref br));
						break;
					case tvClassTypeShort.tvDeviceCommandSerialOption:
						deviceCommandOptions.Add(tvDeviceCommandSerialOption.DeviceCommandSerialOptionGet(ref br));
						break;
					case tvClassTypeShort.tvDeviceCommandOutputOption:
						deviceCommandOptions.Add(tvDeviceCommandOptionOutput.DeviceCommandOptionOutputGet(ref br));
						break;
					case tvClassTypeShort.tvDeviceCommandInputOption:
						deviceCommandOptions.Add(tvDeviceCommandOptionInput.DeviceCommandOptionInputGet(ref br));
						break;
					case tvClassTypeShort.tvDeviceCommandStatusOption:
						deviceCommandOptions.Add(tvDeviceCommandStatusOption.DeviceCommandStatusOptionGet(ref br));
						break;
					case tvClassTypeShort.tvDeviceCommandIPOption:
						deviceCommandOptions.Add(tvDeviceCommandIPOption.DeviceCommandIPOptionGet(ref br));
						break;
				}
			}

			return deviceCommandOptions;
		}
		#endregion
	}
}
