/*
 * Event data that hands a tvMonitorColumnCollection to handlers; it is set once in the constructor
 * and exposed read-only.
 */
using System;

namespace mineTix.Common.WinControls
{
	/// <summary>
	/// Summary description for tvDefaultMonitorMapEventArgs.
	/// </summary>
	public class tvDefaultMonitorMapEventArgs : EventArgs
	{
		#region Private Members
		private tvMonitorColumnCollection _monitorColumns;
		#endregion

		#region Constructor(s)/Destructor
		public tvDefaultMonitorMapEventArgs(tvMonitorColumnCollection monitorColumns)
			:base()
		{
			// No null check, so MonitorColumns is null if null was passed.
			_monitorColumns = monitorColumns;
		}
		#endregion

		#region Public Properties
		public tvMonitorColumnCollection MonitorColumns
		{
			get
			{
				return _monitorColumns;
			}
		}
		#endregion
	}
}
