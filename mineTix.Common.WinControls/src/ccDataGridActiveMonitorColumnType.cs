#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace mineTix.Common.WinControls
{
	/// <summary>
	/// Grid column for a view column's type: shows the tvMonitorGridColumnType name of the cell
	/// and edits it with a drop-down list of those names. The bound column may hold the type
	/// itself or its Int32 value (the master column list uses Int32); a commit writes back the
	/// same kind.
	/// </summary>
	public class ccDataGridActiveMonitorColumnType : DataGridColumnStyle
	{
		private ComboBox _comboBox = new ComboBox( );
		private bool _isEditing;

		public ccDataGridActiveMonitorColumnType( )
		{
			_comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			_comboBox.Visible = false;
			_comboBox.Items.AddRange( Enum.GetNames( typeof( tvMonitorGridColumnType ) ) );
			_comboBox.SelectionChangeCommitted += new EventHandler( comboBox_SelectionChangeCommitted );
		}

		protected override void SetDataGridInColumn(DataGrid value)
		{
			base.SetDataGridInColumn( value );
			if( _comboBox.Parent != null )
				_comboBox.Parent.Controls.Remove( _comboBox );
			if( value != null )
				value.Controls.Add( _comboBox );
		}

		protected override void Abort(int rowNum)
		{
			_isEditing = false;
			_comboBox.Visible = false;
			Invalidate();
		}

		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
		{
			if( readOnly || !cellIsVisible )
			{
				_comboBox.Visible = false;
				return;
			}
			_comboBox.Bounds = bounds;
			_comboBox.SelectedItem = TypeName( GetColumnValueAtRow( source, rowNum ) );
			_comboBox.Visible = true;
			_comboBox.BringToFront( );
			_comboBox.Focus( );
		}

		/// <summary>
		/// Writes the chosen type only when the user picked one; leaving the cell otherwise keeps
		/// the value.
		/// </summary>
		protected override bool Commit(CurrencyManager dataSource, int rowNum)
		{
			_comboBox.Visible = false;
			if( !_isEditing || _comboBox.SelectedItem == null )
				return true;

			_isEditing = false;
			int typeValue = (int)Enum.Parse( typeof( tvMonitorGridColumnType ), (string)_comboBox.SelectedItem );
			Type columnType = PropertyDescriptor.PropertyType;
			object value = columnType.IsEnum ? Enum.ToObject( columnType, typeValue ) : Convert.ChangeType( typeValue, columnType );
			SetColumnValueAtRow( dataSource, rowNum, value );
			Invalidate();
			return true;
		}

		protected override void ConcedeFocus()
		{
			_comboBox.Visible = false;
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
			g.FillRectangle( backBrush, bounds );
			g.DrawString( TypeName( GetColumnValueAtRow( source, rowNum ) ), DataGridTableStyle.DataGrid.Font, foreBrush, bounds );
		}

		protected override int GetPreferredHeight(Graphics g, object value)
		{
			return FontHeight + 4;
		}

		protected override int GetMinimumHeight()
		{
			return FontHeight + 4;
		}

		protected override Size GetPreferredSize(Graphics g, object value)
		{
			return new Size( Width, FontHeight + 4 );
		}

		/// <summary>
		/// The type name for a cell value given as the type or as its number; a value with no
		/// name shows as the number, an empty cell as "".
		/// </summary>
		private static string TypeName( object value )
		{
			if( value == null || value is DBNull )
				return string.Empty;
			int typeValue = Convert.ToInt32( value );
			return Enum.GetName( typeof( tvMonitorGridColumnType ), typeValue ) ?? typeValue.ToString( );
		}

		private void comboBox_SelectionChangeCommitted(object sender, EventArgs e)
		{
			_isEditing = true;
			ColumnStartedEditing( _comboBox );
		}
	}
}
