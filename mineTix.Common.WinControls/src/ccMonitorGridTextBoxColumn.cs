/*
 * Centred text column whose edit request selects the whole grid row instead of opening a text box,
 * and clears the row it selected before.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace mineTix.Common.WinControls
{
    public class ccMonitorGridTextBoxColumn : DataGridTextBoxColumn
    {
        private int selectedRow = -1;

        public ccMonitorGridTextBoxColumn()
            : base()
        {
            this.Alignment = HorizontalAlignment.Center;
        }

        /// <summary>
        /// The row is remembered in selectedRow. The previous row is unselected only while its
        /// index is still below the list count, so a row that is gone after the list shrank is
        /// skipped.
        /// </summary>
        protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
        {
            // clear last row selected
            if (selectedRow > -1 && selectedRow < source.List.Count)
                this.DataGridTableStyle.DataGrid.UnSelect(selectedRow);

            // save this row
            selectedRow = rowNum;

            // select the row
            this.DataGridTableStyle.DataGrid.Select(selectedRow);
        }
    }
}
