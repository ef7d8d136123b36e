/*
 * Draws a read-only grid column as one of two centred images, chosen by the cell's text. The full
 * Paint overload reads the row value as a string and picks image 1 for an on-state word and image
 * 0 for anything else. It stores that image in the shared _image field through InitImage, fills
 * the background and draws the image. Height and size follow the image list.
 */
#region Using Directives

using System.Drawing;
using System.Windows.Forms;

#endregion

namespace mineTix.Common.WinControls
{
	public class ccDataGridLEDGGBoolean : DataGridColumnStyle 
	{



		private Image _image;

		private ImageList _imageList = new ImageList( );

		public ImageList LEDImageList
		{
			get{ return _imageList; }
			set{ _imageList = value; }
		}

		public ccDataGridLEDGGBoolean( )
		{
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
			Paint( g, bounds, source, rowNum, Brushes.Red, Brushes.Blue, alignToRight );
		}

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
		{

			string imageText = (string) GetColumnValueAtRow( source, rowNum );

			int imageIndex = 0;

			// Matching is exact and case-sensitive: "True", "Yes" and "On" give index 1, while
			// "true", "No" or "1" give 0.
			if( imageText == "True" )
				imageIndex = 1;
			if( imageText == "Yes" )
				imageIndex = 1;
			if( imageText == "On" )
				imageIndex = 1;
			
			InitImage( imageIndex );

			// Centring uses the image's own size; for example, a 40 by 20 cell and a 16 by 16
			// image give offsets of 12 and 2.
			Point pointImage = bounds.Location;
			pointImage.X += bounds.Width / 2 - _image.Width / 2;
			pointImage.Y += bounds.Height / 2 - _image.Height / 2;

			Rectangle rectImage = new Rectangle( pointImage, _imageList.ImageSize );

			g.FillRectangle( backBrush, bounds );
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
		/// When the list holds fewer than index + 1 images, _image keeps whatever image was loaded
		/// before.
		/// </summary>
		private void InitImage( int index )
		{
			if( _imageList != null && _imageList.Images.Count >= index + 1 )
				_image = _imageList.Images[index];
		}


	}
}
