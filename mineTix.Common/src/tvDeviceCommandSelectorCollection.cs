/*
 * Keeps an ordered list of command selectors and converts it to and from bytes in the same layout
 * as the other collections: class tag, two-byte count, then each selector's bytes. The reader
 * starts after the collection tag, checks each entry's tag against a fixed value and stops at the
 * first mismatch, returning the selectors parsed so far.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Collections;

using mineTix.Common.Driver;

namespace mineTix.Common
{
	/// <summary>
	/// Summary description for tvDeviceCommandSelectorCollection.
	/// </summary>
	public class tvDeviceCommandSelectorCollection : CollectionBase
	{
		#region Construction / Destruction
		public tvDeviceCommandSelectorCollection()
		{
		}
		#endregion

		#region Properties
		/// <summary>
		/// Out-of-range indexes throw ArgumentOutOfRangeException from CollectionBase.
		/// </summary>
		public tvDeviceCommandSelector this[int index]
		{
			get
			{
				return (tvDeviceCommandSelector)List[index];
			}

			set
			{
				List[index] = value;
			}
		}
		#endregion

		#region Public Methods
		public int Add(tvDeviceCommandSelector item)
		{
			return List.Add(item);
		}

		public void Insert(int index, tvDeviceCommandSelector item)
		{
			List.Insert(index, item);
		}

		public void Remove(tvDeviceCommandSelector item)
		{
			List.Remove(item);
		}

		public int IndexOf(tvDeviceCommandSelector item)
		{
			return List.IndexOf(item);
		}

		public bool Contains(tvDeviceCommandSelector item)
		{
			return List.Contains(item);
		}

		public byte[] ToBytes()
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(ms);

			writer.Write(Convert.ToInt16(tvClassTypeShort.tvDeviceCommandSelectorCollection));
			writer.Write(Convert.ToInt16(List.Count));

			// Each selector writes its own tag and nested option selectors, so the bytes per
			// selector vary in length.
			foreach(tvDeviceCommandSelector option in List)
				writer.Write(option.ToBytes());

			byte[] bytes = ms.ToArray();

			writer.Close();
			ms.Close();

			return bytes;
		}
		#endregion
		
		#region Static Methods
		public static tvDeviceCommandSelectorCollection DeviceCommandSelectorCollectionGet(ref BinaryReader br)
		{
			tvDeviceCommandSelectorCollection optionSelectors = new tvDeviceCommandSelectorCollection();
			
			Int16 count = br.ReadInt16();

			// A zero or negative count returns an empty collection.
			for(int i = 0; i < count; ++i)
			{
				// Bad data, stop if a valid class type does not follow
				short classType = br.ReadInt16();
				// A mismatched tag ends reading with its two bytes consumed; selectors read before
				// it are kept.
				if(classType != 12672)		// CLASSTYPE of tvDeviceCommandSelector
					break;
										
				optionSelectors.Add(tvDeviceCommandSelector.DeviceCommandSelectorGet(ref br));
			}

			return optionSelectors;
		}
		#endregion
	}
}
