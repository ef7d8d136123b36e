/*
 * Draws a read-only grid column as one of two centred images, index 1 for an on or closed state
 * and index 0 for anything else. The full Paint overload works out the index and loads the image
 * into the shared _image field through InitImage. It then draws the image over a filled background
 * or, when no image has been loaded, fills the cell only. Height and size come from the image
 * list.
 */
#region Using Directives

using System.Drawing;
using System.Windows.Forms;

#endregion

namespace mineTix.Common.WinControls
{
	public class ccDataGridLEDRGBoolean : DataGridColumnStyle 
	{



		private Image _image;

		private ImageList _imageList = new ImageList( );

		public ImageList LEDImageList
		{
			get{ return _imageList; }
			set{ _imageList = value; }
		}

		public ccDataGridLEDRGBoolean( )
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
			// Exact, case-sensitive match: "Closed" gives 1, while "closed" or "Open" give 0.
			if( imageText == "True" || imageText == "Yes" || imageText == "On" || imageText == "Closed")
			{
				imageIndex = 1;
			}
			else
			{
				imageIndex = 0;
			}

			
			InitImage( imageIndex );
			// _image is null only while no list entry has ever been loaded, since InitImage never
			// clears it; in that case the cell shows just the background.
			if( _image == null )
			{
				g.FillRectangle( backBrush, bounds );
				return;
			}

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

		private void InitImage( int index )
		{
			if( _imageList != null && _imageList.Images.Count >= index + 1 )
				_image = _imageList.Images[index];
		}


	}
}
