/*
 * Event data carrying a raw byte stream; the parameterless constructor leaves ControlStream null.
 */
using System;

namespace mineTix.Common.WinControls
{
	/// <summary>
	/// Summary description for tvControlEventArgs.
	/// </summary>
	public class tvControlEventArgs : EventArgs
	{
		#region Private Members
		private byte[]	_controlStream;
		#endregion
		
		#region Constructor(s)/Destructor
		public tvControlEventArgs()
		{
		}
		public	tvControlEventArgs(byte[] controlStream)
		{
			// Keeps the caller's array reference, so later changes to it show through
			// ControlStream.
			_controlStream = controlStream;
		}
		#endregion

		#region Public Properties
		public	byte[]	ControlStream
		{
			get
			{
				return(_controlStream);
			}
		}
		#endregion
	}
}
