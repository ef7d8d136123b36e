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
	public class ccDataGridColumnThreshold : DataGridColumnStyle 
	{
		private Image _image;

		private ImageList _imageList = new ImageList( );

		private int _alarm;
		private int _warning;
		private int _alarmIndex;
		private int _warningIndex;
		private int _okIndex;


		public ccDataGridColumnThreshold( )
		{
		}

		public void SetImageList(ImageList imageList)
		{
			_imageList = imageList;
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


		protected override void Abort(int rowNum)
		{
			Invalidate();
		}

		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
		{
		}

		protected override bool Commit(CurrencyManager dataSource, int rowNum)
		{
			return true;
		}

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum)
		{
			Paint( g, bounds, source, rowNum, false );
		}

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, bool alignToRight)
		{
			Paint( g, bounds, source, rowNum, Brushes.White, Brushes.Black, alignToRight );
		}

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
		{
			// Cells hold text; an empty cell reads as "".
			string imageText = Convert.ToString( GetColumnValueAtRow( source, rowNum ) );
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

			InitImage( imageIndex );

			g.FillRectangle( backBrush, bounds );
			if( _image == null )
				return;

			Point pointImage = bounds.Location;
			// Centres the image in the cell.
			pointImage.X += bounds.Width / 2 - _image.Width / 2;
			pointImage.Y += bounds.Height / 2 - _image.Height / 2;

			Rectangle rectImage = new Rectangle( pointImage, _imageList.ImageSize );

			g.DrawImage( _image, rectImage );
		}

		protected override int GetPreferredHeight(Graphics g, object value)
		{
			return _imageList.ImageSize.Height;
		}

		protected override int GetMinimumHeight()
		{
			return _imageList.ImageSize.Height;
		}

		protected override Size GetPreferredSize(Graphics g, object value)
		{
			return _imageList.ImageSize;
		}

		/// <summary>
		/// Leaves _image null when the list has no image at that index, and the cell is then
		/// left blank.
		/// </summary>
		private void InitImage( int index )
		{
			_image = null;
			if( _imageList != null && _imageList.Images.Count >= index + 1 )
				_image = _imageList.Images[index];
		}
	}
}
