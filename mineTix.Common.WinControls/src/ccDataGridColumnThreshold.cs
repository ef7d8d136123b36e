#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace mineTix.Common.WinControls
{
	/// <summary>
	/// Read-only grid column that draws an alarm, warning or ok image for the number in the cell,
	/// in the paint pattern of ccDataGridLEDBulbUseInteger. A value at or below the alarm level
	/// is an alarm, at or below the warning level a warning, above it ok. Text that is not a
	/// number (an offline " - ") draws image 0.
	/// </summary>
	public class ccDataGridColumnThreshold : ccDataGridColumnImage
	{
		private int _alarm;
		private int _warning;
		private int _alarmIndex;
		private int _warningIndex;
		private int _okIndex;


		public ccDataGridColumnThreshold( )
		{
		}

		/// <summary>
		/// The two levels, then the image indexes for alarm, warning and ok.
		/// </summary>
		public void SetThresholds(int alarm, int warning, int alarmIndex, int warningIndex, int okIndex)
		{
			_alarm = alarm;
			_warning = warning;
			_alarmIndex = alarmIndex;
			_warningIndex = warningIndex;
			_okIndex = okIndex;
		}


		protected override int ImageIndex( string imageText )
		{
			int imageIndex = 0;
			int imageValue;
			if( int.TryParse( imageText, out imageValue ) )
			{
				if( imageValue <= _alarm )
				{
					imageIndex = _alarmIndex;
				}
				else if( imageValue <= _warning )
				{
					imageIndex = _warningIndex;
				}
				else
				{
					imageIndex = _okIndex;
				}
			}
			return imageIndex;
		}
	}
}
