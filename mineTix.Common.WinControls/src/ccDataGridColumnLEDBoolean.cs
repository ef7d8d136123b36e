#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace mineTix.Common.WinControls
{
	/// <summary>
	/// Read-only grid column that draws one image for a true cell and another for a false one.
	/// "True", "Yes", "On" and "Closed" count as true, as in ccDataGridLEDRGBoolean. An offline
	/// cell (" - ") draws image 0.
	/// </summary>
	public class ccDataGridColumnLEDBoolean : ccDataGridColumnImage
	{
		private int _trueIndex;
		private int _falseIndex;


		public ccDataGridColumnLEDBoolean( )
		{
		}

		/// <summary>
		/// Image indexes for a true and for a false cell.
		/// </summary>
		public void SetTrueFalse(int trueIndex, int falseIndex)
		{
			_trueIndex = trueIndex;
			_falseIndex = falseIndex;
		}


		protected override int ImageIndex( string imageText )
		{
			int imageIndex = 0;
			if( imageText == "True" || imageText == "Yes" || imageText == "On" || imageText == "Closed")
			{
				imageIndex = _trueIndex;
			}
			else if( imageText != " - " )
			{
				imageIndex = _falseIndex;
			}
			return imageIndex;
		}
	}
}
