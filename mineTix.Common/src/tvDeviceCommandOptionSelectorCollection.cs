/*
 * Keeps an ordered list of option selectors and converts it to and from bytes: a class tag, a
 * two-byte count, then each selector's bytes with their own tag. The reader begins after the
 * collection tag and checks each entry's tag against one fixed value, stopping at the first
 * mismatch so it returns only the selectors read up to that point.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Collections;

using mineTix.Common.Driver;

namespace mineTix.Common
{
	/// <summary>
	/// Summary description for tvDeviceCommandOptionSelectorCollection.
	/// </summary>
	public class tvDeviceCommandOptionSelectorCollection : CollectionBase
	{
		#region Construction / Destruction
		public tvDeviceCommandOptionSelectorCollection()
		{
		}
		#endregion

		#region Properties
		public tvDeviceCommandOptionSelector this[int index]
		{
			get
			{
				return (tvDeviceCommandOptionSelector)List[index];
			}

			set
			{
				List[index] = value;
			}
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// CollectionBase rejects a null item with ArgumentNullException.
		/// </summary>
		public int Add(tvDeviceCommandOptionSelector item)
		{
			return List.Add(item);
		}

		public void Insert(int index, tvDeviceCommandOptionSelector item)
		{
			List.Insert(index, item);
		}

		public void Remove(tvDeviceCommandOptionSelector item)
		{
			List.Remove(item);
		}

		public int IndexOf(tvDeviceCommandOptionSelector item)
		{
			return List.IndexOf(item);
		}

		public bool Contains(tvDeviceCommandOptionSelector item)
		{
			return List.Contains(item);
		}

		public byte[] ToBytes()
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(ms);

			writer.Write(Convert.ToInt16(tvClassTypeShort.tvDeviceCommandOptionSelectorCollection));
			// The count comes from the list itself, so it always matches the selectors written
			// below.
			writer.Write(Convert.ToInt16(List.Count));

			foreach(tvDeviceCommandOptionSelector option in List)
				writer.Write(option.ToBytes());

			byte[] bytes = ms.ToArray();

			writer.Close();
			ms.Close();

			return bytes;
		}

		#endregion

		#region Static Methods
		public static tvDeviceCommandOptionSelectorCollection DeviceCommandOptionSelectorCollectionGet(ref BinaryReader br)
		{
			tvDeviceCommandOptionSelectorCollection optionSelectors = new tvDeviceCommandOptionSelectorCollection();
			
			short count = br.ReadInt16();

			// The loop runs at most count times; a zero or negative count reads nothing.
			for(int i = 0; i < count; ++i)
			{
				// Bad data, stop if a valid class type does not follow
				short classType = br.ReadInt16();
				// On a mismatch the tag's two bytes are already consumed and the loop ends,
				// leaving the reader just past them.
				if(classType != 12928)		// CLASSTYPE of tvDeviceCommandOptionSelector
					break;
				optionSelectors.Add(tvDeviceCommandOptionSelector.DeviceCommandOptionSelectorGet(ref br));
			}

			return optionSelectors;
		}
		#endregion
	}
}
