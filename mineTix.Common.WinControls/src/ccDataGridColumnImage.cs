#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace mineTix.Common.WinControls
{
	/// <summary>
	/// Read-only grid column that draws, centred in the cell, the image of the list that
	/// ImageIndex picks for the cell's text (an empty cell reads as "").
	/// </summary>
	public abstract class ccDataGridColumnImage : DataGridColumnStyle 
	{
		private Image _image;

		private ImageList _imageList = new ImageList( );


		public void SetImageList(ImageList imageList)
		{
			_imageList = imageList;
		}

		protected abstract int ImageIndex( string imageText );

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
			InitImage( ImageIndex( Convert.ToString( GetColumnValueAtRow( source, rowNum ) ) ) );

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
