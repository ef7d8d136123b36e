/*
 * Draws a grid column as a centred status image picked from an image list by the cell's numeric
 * text, with editing turned off. The three Paint calls pass through to the full overload. It maps
 * the text to an index from 0 to 3, loads that image into the shared _image field through
 * InitImage, and draws it. Row height and preferred size come from the image list.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace mineTix.Common.WinControls
{
	public class ccDataGridLEDBulbUseInteger : DataGridColumnStyle 
	{


		private Image _image;

		/// <summary>
		/// Slot 0 is the fallback, slot 1 a parsed value up to 50, slot 2 a value above 50 and slot
		/// 3 a value above 200.
		/// </summary>
		private ImageList _imageList = new ImageList( );

		public ImageList LED_imageList
		{
			get{ return _imageList; }
			set{ _imageList = value; }
		}

		public ccDataGridLEDBulbUseInteger( )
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
			int imageIndex = 0;

			string imageText = (string) GetColumnValueAtRow( source, rowNum );

			int imageValue = 0;

			// Only text of two or more characters is parsed. "7" keeps index 0, while "150" gives
			// 150, first index 1 and then 2, since it exceeds 50 but not 200. "abc" fails to parse
			// and stays at 0.
			if(imageText.Length > 1)
			{
				try
				{
					imageValue = Convert.ToInt32( imageText );
					imageIndex = 1;
				}
				catch
				{
					imageIndex = 0;
				}
			}

			if(imageValue > 50)
			{
					imageIndex = 2;
			}

			if(imageValue > 200)
			{	
				imageIndex = 3;
			}

			
			InitImage( imageIndex );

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
		/// When the list has too few entries for the index, the previous image is kept, so a cell
		/// can show the image painted for an earlier cell.
		/// </summary>
		private void InitImage( int index )
		{
			if( _imageList != null && _imageList.Images.Count >= index + 1 )
				_image = _imageList.Images[index];
		}


	}
}
