/*
 * A modal dialog that edits one view column in place. ViewColumnEdit loads the column's values
 * into the controls, shows the form, and copies the edits back only when the user closes it with
 * OK. The two combo boxes hold the enum values themselves, not their names, so setting
 * SelectedItem and casting it back need no lookup. The column name is shown but never written
 * back.
 */
using System;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
    /// <summary>
    /// Dialog that edits one column of a grid view in place: heading, type, width, sorting and
    /// inversion. The column name is the key the monitor maps link to, so it is shown only.
    /// </summary>
    public class frmViewColumn : System.Windows.Forms.Form
    {
        #region Private Members

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtColumnName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtHeading;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cboColumnType;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown nudWidth;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cboSortType;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown nudSortRank;
        private System.Windows.Forms.CheckBox chkInverted;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.ComponentModel.Container components = null;

        #endregion Private Members

        #region Constructor

        public frmViewColumn()
        {
            InitializeComponent();

            // The items are the enum values themselves. This lets ViewColumnEdit select an item by
            // assigning the column's value and read it back with a plain cast.
            cboColumnType.Items.AddRange(new object[] {
                tvMonitorGridColumnType.Text, tvMonitorGridColumnType.Number, tvMonitorGridColumnType.IconLEDDevicePower,
                tvMonitorGridColumnType.IconLEDLamp, tvMonitorGridColumnType.IconLEDMaintenance, tvMonitorGridColumnType.IconLEDRedGreen,
                tvMonitorGridColumnType.IconLEDGreenRed, tvMonitorGridColumnType.IconLEDGrayGreen, tvMonitorGridColumnType.IconLEDGreenGray,
                tvMonitorGridColumnType.IconLEDGrayRed, tvMonitorGridColumnType.IconLEDRedGray });
            cboSortType.Items.AddRange(new object[] { tvSortType.None, tvSortType.Descending, tvSortType.Ascending });
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Shows the column and writes the edits into it on OK; returns false on cancel with the
        /// column unchanged.
        /// </summary>
        public bool ViewColumnEdit(ref tvViewColumn column)
        {
            // The column name box is read-only, and it is the one field that is never copied back.
            txtColumnName.Text = column.ColumnName;
            txtHeading.Text = column.ColumnHeadingName;
            cboColumnType.SelectedItem = column.ColumnType;
            // NumericUpDown throws ArgumentOutOfRangeException if the value is outside
            // Minimum..Maximum. Here that range is 0 to 2000 for width, and 0 to 99 for sort rank
            // on the next lines.
            nudWidth.Value = column.ColumnWidth;
            cboSortType.SelectedItem = column.SortType;
            nudSortRank.Value = column.SortRank;
            chkInverted.Checked = column.Inverted;

            // The OK and Cancel buttons set DialogResult, and so do Enter and Esc through
            // AcceptButton and CancelButton. Returning here, before any write, leaves the column
            // untouched on cancel.
            if (ShowDialog() != DialogResult.OK)
                return false;

            // These writes reach the caller's variable through the ref parameter.
            column.ColumnHeadingName = txtHeading.Text;
            column.ColumnType = (tvMonitorGridColumnType)cboColumnType.SelectedItem;
            // DecimalPlaces stays at its default of 0, so the decimal holds a whole number and the
            // cast loses nothing.
            column.ColumnWidth = (int)nudWidth.Value;
            column.SortType = (tvSortType)cboSortType.SelectedItem;
            column.SortRank = (int)nudSortRank.Value;
            column.Inverted = chkInverted.Checked;
            return true;
        }

        #endregion Public Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Lays the fields out in rows 26 pixels apart, with the labels at x 8 and the inputs at x
        /// 104.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txtColumnName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtHeading = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cboColumnType = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.nudWidth = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.cboSortType = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.nudSortRank = new System.Windows.Forms.NumericUpDown();
            this.chkInverted = new System.Windows.Forms.CheckBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSortRank)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Column Name:";
            // 
            // txtColumnName
            // 
            this.txtColumnName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtColumnName.Location = new System.Drawing.Point(104, 12);
            this.txtColumnName.Name = "txtColumnName";
            this.txtColumnName.ReadOnly = true;
            this.txtColumnName.Size = new System.Drawing.Size(200, 20);
            this.txtColumnName.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 20);
            this.label2.TabIndex = 2;
            this.label2.Text = "Heading:";
            // 
            // txtHeading
            // 
            this.txtHeading.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtHeading.Location = new System.Drawing.Point(104, 38);
            this.txtHeading.Name = "txtHeading";
            this.txtHeading.Size = new System.Drawing.Size(200, 20);
            this.txtHeading.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 64);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(96, 20);
            this.label3.TabIndex = 4;
            this.label3.Text = "Column Type:";
            // 
            // cboColumnType
            // 
            this.cboColumnType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboColumnType.Location = new System.Drawing.Point(104, 64);
            this.cboColumnType.Name = "cboColumnType";
            this.cboColumnType.Size = new System.Drawing.Size(200, 21);
            this.cboColumnType.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 90);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(96, 20);
            this.label4.TabIndex = 6;
            this.label4.Text = "Width:";
            // 
            // nudWidth
            // 
            this.nudWidth.Location = new System.Drawing.Point(104, 90);
            this.nudWidth.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.nudWidth.Name = "nudWidth";
            this.nudWidth.Size = new System.Drawing.Size(80, 20);
            this.nudWidth.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(8, 116);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(96, 20);
            this.label5.TabIndex = 8;
            this.label5.Text = "Sort Type:";
            // 
            // cboSortType
            // 
            this.cboSortType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSortType.Location = new System.Drawing.Point(104, 116);
            this.cboSortType.Name = "cboSortType";
            this.cboSortType.Size = new System.Drawing.Size(200, 21);
            this.cboSortType.TabIndex = 9;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(8, 142);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(96, 20);
            this.label6.TabIndex = 10;
            this.label6.Text = "Sort Rank:";
            // 
            // nudSortRank
            // 
            this.nudSortRank.Location = new System.Drawing.Point(104, 142);
            this.nudSortRank.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.nudSortRank.Name = "nudSortRank";
            this.nudSortRank.Size = new System.Drawing.Size(80, 20);
            this.nudSortRank.TabIndex = 11;
            // 
            // chkInverted
            // 
            this.chkInverted.Location = new System.Drawing.Point(104, 168);
            this.chkInverted.Name = "chkInverted";
            this.chkInverted.Size = new System.Drawing.Size(200, 20);
            this.chkInverted.TabIndex = 12;
            this.chkInverted.Text = "Inverted";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(152, 198);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 13;
            this.btnOk.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(232, 198);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "Cancel";
            // 
            // frmViewColumn
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(316, 230);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtColumnName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtHeading);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cboColumnType);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.nudWidth);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cboSortType);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.nudSortRank);
            this.Controls.Add(this.chkInverted);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmViewColumn";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "View Column";
            ((System.ComponentModel.ISupportInitialize)(this.nudWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSortRank)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
