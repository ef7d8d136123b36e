#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace mineTix.Common.WinControls
{
	/// <summary>
	/// Read-only grid column for a device's power state: "On" and "Off" draw their own images and
	/// any other state (warming up, cooling down) the transition image. An offline " - " or an
	/// empty cell draws image 0.
	/// </summary>
	public class ccDataGridColumnDevicePower : ccDataGridColumnImage
	{
		private int _transitionIndex;
		private int _offIndex;
		private int _onIndex;


		public ccDataGridColumnDevicePower( )
		{
		}

		/// <summary>
		/// Image indexes for a state in transition, for off and for on.
		/// </summary>
		public void SetStates(int transitionIndex, int offIndex, int onIndex)
		{
			_transitionIndex = transitionIndex;
			_offIndex = offIndex;
			_onIndex = onIndex;
		}


		protected override int ImageIndex( string imageText )
		{
			int imageIndex = 0;
			if( imageText == "On" )
			{
				imageIndex = _onIndex;
			}
			else if( imageText == "Off" )
			{
				imageIndex = _offIndex;
			}
			else if( imageText != " - " && imageText != string.Empty )
			{
				imageIndex = _transitionIndex;
			}
			return imageIndex;
		}
	}
}
