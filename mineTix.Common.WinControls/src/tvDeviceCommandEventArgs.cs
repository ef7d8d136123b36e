/*
 * Event data pairing a command type string with a command typed as object, which handlers cast
 * themselves.
 */
using System;

namespace mineTix.Common.WinControls
{
	/// <summary>
	/// Summary description for tvDeviceCommandEventArgs.
	/// </summary>
	public class tvDeviceCommandEventArgs : EventArgs
	{
		#region Private Members
		private string	_commandType;
		private	object	_command;
		#endregion
		
		#region Constructor(s)/Destructor
		/// <summary>
		/// Leaves CommandType and Command both null.
		/// </summary>
		public tvDeviceCommandEventArgs()
		{
		}
		
		public	tvDeviceCommandEventArgs(string commandType, object command)
			:base()
		{
			_commandType	= commandType;
			_command		= command;
		}
		#endregion

		#region Public Properties
		public	string	CommandType
		{
			get
			{
				return	_commandType;
			}
		}
		public	object	Command
		{
			get
			{
				return _command;
			}
		}
		#endregion
	}
}
