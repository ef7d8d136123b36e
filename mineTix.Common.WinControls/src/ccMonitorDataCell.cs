#region Using Directives

using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

#endregion

namespace mineTix.Common.WinControls
{
	/// <summary>
	/// This class extends the DataGridTextBoxColumn class to modify the behavior
	/// of the editing events and display. Modiers are inserted to change the row
	/// select.
	/// </summary>
	public class ccMonitorDataCell : DataGridTextBoxColumn
	{
		#region Attributes

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// reference for selected row number
		/// </summary>
		private int _selectedRow = -1;

		#endregion

		#region Constructor

		/// <summary>
		/// constructor for the ccMonitorDataCell class.
		/// </summary>
		public ccMonitorDataCell()
		{
			// Initialize the components.

			InitializeComponent();
		}

		#endregion

		#region Methods

		/// <summary>
		/// Dispose overridden to dispose the components when disposing.
		/// </summary>
		/// <param name="disposing">true when the application is terminating.</param>
		protected override void Dispose(bool disposing)
		{
			// If we are disposing and components are valid.

			if(disposing)
			{
				// If the components are valid.

				if(components != null)
				{
					// Dispose the component container.

					components.Dispose();
				}
			}

			// Ensure the base class is disposed as well.

			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// Create the component container and if required
			// add in IContainer objects through the constructor.

			components = new System.ComponentModel.Container();
		}

		/// <summary>
		/// Edit row selected
		/// </summary>
		/// <param name="source">CurrencyManager for grid</param>
		/// <param name="rowNum">row number</param>
		/// <param name="bounds">formating rect</param>
		/// <param name="readOnly">is grid read_only</param>
		/// <param name="instantText">text to show in the cell</param>
		/// <param name="cellIsVisible">is cell displayed</param>
		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
		{
			// clear last row selected
			if(_selectedRow > -1 && _selectedRow < source.List.Count + 1)
				this.DataGridTableStyle.DataGrid.UnSelect(_selectedRow);

			// save this row
			_selectedRow = rowNum;

			// select the row
			this.DataGridTableStyle.DataGrid.Select(_selectedRow);
		}
		#endregion
	}
}
