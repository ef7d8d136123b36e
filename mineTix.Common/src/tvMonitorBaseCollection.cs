/*
 * Typed wrapper over CollectionBase for tvMonitorBase items; every member forwards to the inner
 * List, so order, duplicates and out-of-range indexes follow that list's behaviour, and the
 * indexer getter casts each stored item back.
 */
using System;
using System.Data.SqlClient;
using System.Collections;
using System.Xml.Serialization;

namespace mineTix.Common
{
	public class tvMonitorBaseCollection : CollectionBase
	{
		public tvMonitorBaseCollection()
			{}

		public tvMonitorBase this[int index]
		{
			get				{ return (tvMonitorBase)List[index];	}
			set				{ List[index] = value; }
		}

		public int Add(tvMonitorBase item)
		{ return List.Add(item); }

		public void Insert(int index, tvMonitorBase item)
		{ List.Insert(index, item); }

		public void Remove(tvMonitorBase item)
		{ List.Remove(item); }

		public int IndexOf(tvMonitorBase item)
		{ return List.IndexOf(item); }

		public bool Contains(tvMonitorBase item)
		{ return List.Contains(item); }
	}
}
