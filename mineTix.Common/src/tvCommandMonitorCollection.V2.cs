/*
 * Keeps a typed list of tvCommandMonitor items and serialises it in two ways. ToCmds builds a
 * buffer that starts with a 16-bit total size, followed by numbered item records. ToBytes writes a
 * 0x2010 marker, the item count and each item's own bytes. CommandMonitorCollectionGet reads only
 * the count and the items, so the reader must already be positioned past that marker.
 */
using System;
using System.Collections;
using System.IO;

namespace mineTix.Common
{
	public class tvCommandMonitorCollection : CollectionBase
	{
		public tvCommandMonitorCollection () 
		{
		}
		
		public tvCommandMonitor this[int index]
		{
			get { return (tvCommandMonitor)List[index]; }
			set { List[index] = value; }
		}


		public int Add(tvCommandMonitor item)
		{
			return List.Add(item);
		}

		public void Insert(int index, tvCommandMonitor item)
		{
			List.Insert (index, item);
		}

		public void Remove(tvCommandMonitor item)
		{
			List.Remove (item);
		}

		public int IndexOf(tvCommandMonitor item)
		{
			return List.IndexOf (item);
		}

		public bool Contains (tvCommandMonitor item)
		{
			return List.Contains (item);
		}

		public byte[] ToCmds()
		{
			short totalSize = 0;
			short itemSize = 0;
			byte listIndex = 1;

			MemoryStream ms = new MemoryStream ();
			BinaryWriter bw = new BinaryWriter (ms);

			// This is a placeholder size; after the loop, the first two bytes of totalSize are
			// copied over it in buf.
			bw.Write (totalSize);
			foreach (tvCommandMonitor comItem in List) 
			{
				// itemSize leaves out its own two-byte prefix, which is why totalSize adds 2. With
				// Header.Length 4 and CommandOption.Length 2, itemSize is 9 and totalSize grows by
				// 11.
				itemSize = (short)(comItem.Header.Length + 3 + comItem.CommandOption.Length);
				bw.Write (itemSize);
				// listIndex is a byte that starts at 1, so it wraps to 0 after item 255; totalSize
				// is a short and wraps past 32767.
				bw.Write (listIndex++);
				bw.Write (comItem.Header);
				bw.Write (comItem.OptionIndex);
				bw.Write (comItem.CommandOption);
				totalSize += (short)(itemSize + 2);

			}
			byte[] buf = ms.ToArray ();
			byte[] size = BitConverter.GetBytes (totalSize);

			Array.Copy (size, buf, 2);

			bw.Close ();
			ms.Close ();
			return buf;
		}

		public byte[] ToBytes()
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(ms);
			bw.Write((short)0x2010);
			bw.Write((short)List.Count);
			foreach (tvCommandMonitor comItem in List)
			{
				bw.Write(comItem.ToBytes());
			}
			byte[] buf = ms.ToArray();
			bw.Close();
			ms.Close();
			return buf;
		}

		public static tvCommandMonitorCollection CommandMonitorCollectionGet(ref BinaryReader br)
		{
			tvCommandMonitorCollection retVal = new tvCommandMonitorCollection();
			short recordCount = br.ReadInt16();
			for (short cnt = 0; cnt < recordCount; cnt++)
			{
				retVal.Add(tvCommandMonitor.CommandMonitorGet(ref br));
			}
			return retVal;
		}


	}
}
