using System;
using System.Data.SqlClient;
using System.Collections;
using System.IO;
using System.Xml.Serialization;

namespace mineTix.Common
{
	/// <summary>
	/// Holds active and phantom monitors. Disposing it also disposes every non-phantom item and
	/// then empties the list.
	/// </summary>
	public class tvMonitorCollection : CollectionBase, IDisposable
	{
		public tvMonitorCollection()
			{	}

		public void Dispose()
		{
			//clean out the Monitor Collection
			for (int i = 0; i < List.Count; i++)
			{
				IMonitor monitor = (IMonitor)List[i];
				// Anything that is not a phantom is cast to tvMonitorActive, so it throws for any
				// other monitor type.
				if (monitor.MonitorType != tvMonitorType.tvMonitorPhantom)
				{
					((tvMonitorActive) monitor).Dispose();
				}
			}

			List.Clear();
		}


		public IMonitor this[int index]
		{
			get
			{
				// An index out of range returns null instead of throwing; callers must test for
				// null.
				try
				{
					return (IMonitor)List[index];
				}
				catch
				{
					return null;
				}
			}
			set { List[index] = value; }
		}

		public int Add(IMonitor item)
		{ return List.Add(item); }

		public void Insert(int index, IMonitor item)
		{ List.Insert(index, item); }

		public void Remove(IMonitor item)
		{ List.Remove(item); }

		public int IndexOf(IMonitor item)
		{ return List.IndexOf(item); }

		public bool Contains(IMonitor item)
		{ return List.Contains(item); }


		#region BinaryWrite

		//TekDisplayCollection ToBinary
		public byte[] ToBytes()
		{
			MemoryStream				ms;
			BinaryWriter				bw;
			byte[]						aBytes = null;
			byte[]						rval;

			ms = new MemoryStream();
			bw = new BinaryWriter(ms);

			// ClassType, ItemCount
			bw.Write((short)tvClassTypeShort.tvMonitorCollection);
			// The count is written before the items and rewritten afterwards with the number of
			// items actually written, so skipped monitors do not leave it out of step.
			long lCountPos = ms.Position;
			Int16 nWritten = 0;
			bw.Write((Int16)List.Count);
			foreach (IMonitor item in List)
			{
				switch (item.MonitorType)
				{
					case tvMonitorType.tvMonitorActive:
						tvMonitorActive t = (tvMonitorActive)item; 
						// A failing monitor is skipped and the error is recorded on that monitor
						// instead of aborting the whole write.
						try
						{
							aBytes = t.ToBytes();
							bw.Write(aBytes);
							nWritten++;
						}
						catch
						{
							t.Errors.Add(new tvError("Error Serializing TekMonitor"));
						}

						break;
					case tvMonitorType.tvMonitorPhantom:
						tvMonitorPhantom p = (tvMonitorPhantom) item;
						bw.Write(p.ToBytes());
						nWritten++;

						break;
					default:
						break;
				}
			}

			bw.Flush();
			ms.Position = lCountPos;
			bw.Write(nWritten);
			bw.Flush();
			rval = ms.ToArray();
			bw.Close();
			ms.Close();
			return rval;
		}

		#endregion

		#region BinaryRead

		//Read in the TekDisplayController Collection Information
		public static tvMonitorCollection MonitorCollectionGet(ref BinaryReader br)
		{
			tvMonitorCollection retValue;
			Int16                       nItemCount; //count of items in the collection.
		
			// instantiate collection.
			retValue = new tvMonitorCollection();

			// read in header to figure out which object to instaniate.
			// get the class type, and position for offset.
			nItemCount = br.ReadInt16();

			// Unlike ToBytes output, the stream is expected to be positioned after the collection
			// class type; only the count is read here.
			for (short i = 0; i < nItemCount; i++)
			{
				Int64 lOffset;
				tvClassTypeShort oClassType;

				 lOffset = br.BaseStream.Position;
				 oClassType = (tvClassTypeShort)br.ReadInt16();

				 switch (oClassType)
				 {
					 case tvClassTypeShort.tvMonitorActive:
						 tvMonitorActive newMon = tvMonitorActive.MonitorActiveGet(ref br);

						 //Begin Back Compatility Fix

						 if (newMon.PopupStatus.Count == 0)
						 {
							 //we must set the control administrator first
							 newMon.PopupStatus = new tvPortSelectorCollection(newMon.ControlAdministrator);
						 }

						 // End Back Compatible Fix

						 retValue.Add(newMon);

						 break;
					 case tvClassTypeShort.tvMonitorPhantom:
						  tvMonitorPhantom phantom2 = tvMonitorPhantom.MonitorPhantomGet(ref br);
						  retValue.Add(phantom2);
						   break;
					 default: 
						 // An unknown class type rewinds to the item start without advancing, so
						 // every remaining pass reads the same type again and nothing more is
						 // added.
						 br.BaseStream.Position = lOffset;
						 break;
				 }
			}

			return retValue;
		}

		#endregion

	}
}
