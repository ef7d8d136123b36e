using System;

namespace mineTix.Common.WinControls
{
	/// <summary>
	/// What happened to a column of the master column list, and which column.
	/// </summary>
	public class ActiveMonitorEventArgs : EventArgs
	{
		#region Private Members
		private tvMonitorEventType _operation;
		private string _columnName;
		#endregion

		#region Constructor(s)/Destructor
		public ActiveMonitorEventArgs(tvMonitorEventType operation, string columnName)
			:base()
		{
			_operation = operation;
			_columnName = columnName;
		}
		#endregion

		#region Public Properties
		public tvMonitorEventType Operation
		{
			get
			{
				return _operation;
			}
		}
		public string ColumnName
		{
			get
			{
				return _columnName;
			}
		}
		#endregion
	}
}
