/*
 * Keeps a lookup table from 4-byte command headers to either one Control or an array of Controls,
 * held in two parallel ArrayLists that Add and Clear always change together so a header and its
 * controls share an index. GetControl and GetControlCollection both resolve the index through
 * GetCommandIndex and return null when no header matches.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
	/// <summary>
	/// Summary description for tvCommandControlTable.
	/// </summary>
	public class tvCommandControlTable
	{
		#region Private Members
		private	ArrayList 				_commands;
		private	ArrayList				_controls;
		#endregion
		
		#region Constructor/Destructor(s)
		public tvCommandControlTable()
		{
			_commands	= new	ArrayList();
			_controls	= new	ArrayList();
		}
		#endregion
		
		#region Public Properties
		/// <summary>
		/// Counts the stored headers, which matches the number of control entries because the lists
		/// grow and clear together.
		/// </summary>
		public	int	Count
		{
			get
			{
				return	_commands.Count;
			}
		}
		#endregion
		
		#region Public Methods
		public	void	Add(byte[] header, Control control)
		{
			_commands.Add(header);
			_controls.Add(control);
		}
		public	void	Add(byte[] header, Control[] controls)
		{
			_commands.Add(header);
			_controls.Add(controls);
		}
		public	void	Clear()
		{
			_commands.Clear();
			_controls.Clear();
		}
		public	Control GetControl(byte[] header)
		{
			Control	retVal	= null;
			int		index	= GetCommandIndex(header);
			
			if((index > -1) && (index < _controls.Count))
			{
				retVal	= (Control)(_controls[index]);
			}
			return retVal;
		}
		/// <summary>
		/// Returns null unless the matched entry was stored through the Control[] overload of Add.
		/// </summary>
		public	Control[] GetControlCollection(byte[] header)
		{
			Control[] retVal	= null;
			int index = GetCommandIndex(header);

			if((index > -1)			&&
				(index < _controls.Count)	&& 
				(_controls[index].GetType() == typeof(Control[])))
			{
				retVal = (Control[])(_controls[index]);
			}
			return retVal;
		}
		/// <summary>
		/// Returns the same list the table searches, not a copy.
		/// </summary>
		public	ArrayList	GetCommands()
		{
			return _commands;
		}
		#endregion
		
		#region Private Methods
		/// <summary>
		/// Scans in insertion order and returns the first match, so a duplicate header added later
		/// is never found; returns -1 when none match. Both the given header and every stored one
		/// need at least four bytes, since only bytes 0 to 3 are compared.
		/// </summary>
		private int GetCommandIndex(byte[] header)
		{
			byte[] command;
			int retVal = -1;
			
			for(int index = 0; index < _commands.Count; index++)
			{
				command = (byte[])_commands[index];
				if(	(header[0] == command[0])	&&
					(header[1] == command[1])	&&
					(header[2] == command[2])	&&
					(header[3] == command[3]))
				{
					retVal = index;
					break;
				}
			}
			return retVal;
		}
		#endregion
	}
}
