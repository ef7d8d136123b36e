/*
 * Wraps an ArrayList as an item-list object; both constructors set _objectType to tvItemList, and
 * the objectType override returns the same value.
 */
using System.Collections.Generic;
using System.Collections;

namespace mineTix.Common
{
	public class tvArrayList : tvObjectBase, tvObjectInterface
	{
		/// <summary>
		/// The default constructor leaves _list null until List is assigned.
		/// </summary>
		public tvArrayList() { _objectType = tvObjectType.tvItemList; }
		public tvArrayList(ArrayList list)
		{
			_objectType = tvObjectType.tvItemList;
			_list = list;
		}

		private ArrayList _list;

		public ArrayList List	{	get { return _list; }	set { _list = value; }	}
		public override tvObjectType objectType	{get{ return tvObjectType.tvItemList;	}}
	}
}
