/*
 * Holds the four colours of a button and converts them to and from a fixed 16-byte record. toBytes
 * writes foreground, background, shine and glow in that order, each as alpha, red, green and blue
 * bytes. ColorGet reads them back in exactly that order, so the two methods must change together.
 */
using System.Linq;
using System.Drawing;
using System.IO;

namespace mineTix.Common
{
	public class tvButtonColor
	{
		private Color _foreGroundColor;
		private Color _backGroundColor;
		private Color _shineColor;
		private Color _glowColor;

		/// <summary>
		/// The defaults are white foreground, shine and glow on a dark blue background.
		/// </summary>
		public tvButtonColor() 
		{
			_foreGroundColor = Color.White;
			_backGroundColor = Color.DarkBlue;
			_shineColor = Color.White;
			_glowColor = Color.White;
		}
		public tvButtonColor(Color foreColor, Color backColor, Color shineColor, Color glowColor)
		{
			_foreGroundColor = foreColor;
			_backGroundColor = backColor;
			_shineColor = shineColor;
			_glowColor = glowColor;
		}
		/// <summary>
		/// Color is a struct, so the copy shares no state with the source instance.
		/// </summary>
		public tvButtonColor(tvButtonColor color)
		{
			_foreGroundColor = color._foreGroundColor;
			_backGroundColor = color._backGroundColor;
			_shineColor = color._shineColor;
			_glowColor = color._glowColor;
		}


		public Color ForeGroundColor { get { return _foreGroundColor; } set { _foreGroundColor = value; }}
		public Color BackGroundColor { get { return _backGroundColor; } set { _backGroundColor = value; }}
		public Color ShineColor { get { return _shineColor; } set { _shineColor = value; }}
		public Color GlowColor { get { return _glowColor; } set { _glowColor = value; }}

		public static tvButtonColor ColorGet(BinaryReader br)
		{
			tvButtonColor btnColor = new tvButtonColor();
			// C# evaluates arguments left to right, so the four ReadByte calls fill alpha, red,
			// green and blue in stream order. A stream shorter than 16 bytes throws
			// EndOfStreamException, and nothing is returned.
			btnColor._foreGroundColor = Color.FromArgb((int)br.ReadByte(), (int)br.ReadByte(), (int)br.ReadByte(), (int)br.ReadByte()); 
			btnColor._backGroundColor = Color.FromArgb((int)br.ReadByte(), (int)br.ReadByte(), (int)br.ReadByte(), (int)br.ReadByte()); 
			btnColor._shineColor = Color.FromArgb((int)br.ReadByte(), (int)br.ReadByte(), (int)br.ReadByte(), (int)br.ReadByte());
			btnColor._glowColor = Color.FromArgb((int)br.ReadByte(), (int)br.ReadByte(), (int)br.ReadByte(), (int)br.ReadByte());
			return btnColor;
		}

		public byte[] toBytes()
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(ms);
			// Each Color component is a byte, so every Write emits one byte; the default DarkBlue
			// background becomes FF 00 00 8B.
			bw.Write(_foreGroundColor.A);
			bw.Write(_foreGroundColor.R);
			bw.Write(_foreGroundColor.G);
			bw.Write(_foreGroundColor.B);
			bw.Write(_backGroundColor.A);
			bw.Write(_backGroundColor.R);
			bw.Write(_backGroundColor.G);
			bw.Write(_backGroundColor.B);
			bw.Write(_shineColor.A);
			bw.Write(_shineColor.R);
			bw.Write(_shineColor.G);
			bw.Write(_shineColor.B);
			bw.Write(_glowColor.A);
			bw.Write(_glowColor.R);
			bw.Write(_glowColor.G);
			bw.Write(_glowColor.B);
			return ms.ToArray();
		}

	}
}
