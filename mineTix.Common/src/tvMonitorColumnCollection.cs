using System;
using System.Data.SqlClient;
using System.Collections;
using System.IO;
using System.Xml.Serialization;

namespace mineTix.Common
{
	/// <summary>
	/// Typed list of monitor columns with its own byte format: class type, count, then each column.
	/// </summary>
	public class tvMonitorColumnCollection : CollectionBase
	{
		public tvMonitorColumnCollection()
		{}

		public tvMonitorColumn this[int index]
		{
			get { return (tvMonitorColumn)List[index]; }
			set {List[index] = value;}
		}

		public int Add(tvMonitorColumn item)
		{ return List.Add(item); }

		public void Insert(int index, tvMonitorColumn item)
		{ List.Insert(index, item); }

		public void Remove(tvMonitorColumn item)
		{ List.Remove(item); }

		public int IndexOf(tvMonitorColumn item)
		{ return List.IndexOf(item); }

		public bool Contains(tvMonitorColumn item)
		{ return List.Contains(item); }


		#region BinaryWrite

		//TekDisplayCollection ToBinary
		public byte[] ToBytes()
		{
			MemoryStream				ms;
			BinaryWriter				bw;
			byte[]						rval;

			ms = new MemoryStream();
			bw = new BinaryWriter(ms);

			// ClassType, ItemCount
			bw.Write((short)tvClassTypeShort.tvMonitorColumnCollection);
			bw.Write((Int16)List.Count);
			foreach (tvMonitorColumn item in List)
			{
				bw.Write(item.ToBytes());
			}

			rval = ms.ToArray();
			bw.Close();
			ms.Close();
			return rval;
		}

		#endregion

		#region BinaryRead

		//Read in the TekDisplayController Collection Information
		public static tvMonitorColumnCollection MonitorColumnCollectionGet(ref BinaryReader br)
		{
			tvMonitorColumnCollection retValue;
			tvClassTypeShort			oClassType;		// Object Class Type

			Int16						Count;			// number of items in collection.
			Int16						i;

			// instantiate collection.
			retValue = new tvMonitorColumnCollection();

			// read in header to figure out which object to instaniate.
			// get the class type, and position for offset.
			Count = br.ReadInt16();
			for (i = 0; i < Count; i++)
			{
				// Each item's class type is read only to advance the stream; its value is not
				// checked.
				oClassType = (tvClassTypeShort)br.ReadInt16();

				//add to collection and advance
				retValue.Add(tvMonitorColumn.MonitorColumnGet(ref br));
			}

			return retValue;
		}

		#endregion
	}
}
