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
	public class ccDataGridColumnDevicePower : DataGridColumnStyle 
	{
		private Image _image;

		private ImageList _imageList = new ImageList( );

		private int _transitionIndex;
		private int _offIndex;
		private int _onIndex;


		public ccDataGridColumnDevicePower( )
		{
		}

		public void SetImageList(ImageList imageList)
		{
			_imageList = imageList;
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
