/*
 * Event data linking a monitor column to a view column; the parameterless constructor leaves both
 * properties unset.
 */
using System;

namespace mineTix.Common.WinControls
{
	/// <summary>
	/// Summary description for tvMapViewEventArgs.
	/// </summary>
	public class tvMapViewEventArgs : EventArgs
	{
		#region Private Members
		private tvMonitorColumn		_columnMap;
		private tvViewColumn		_columnView;
		#endregion

		#region Constructor(s)/Destructor
		public tvMapViewEventArgs()
		{
		}
		public tvMapViewEventArgs(tvMonitorColumn columnMap, tvViewColumn columnView)
		{
			// The columnMap argument is exposed as MapColumn and columnView as ViewColumn.
			_columnMap	= columnMap;
			_columnView	= columnView;
		}
		#endregion
		
		#region Public Properties
		public tvMonitorColumn MapColumn
		{
			get
			{
				return _columnMap;
			}
		}
		public tvViewColumn ViewColumn
		{
			get
			{
				return _columnView;
			}
		}
		#endregion
	}
}
