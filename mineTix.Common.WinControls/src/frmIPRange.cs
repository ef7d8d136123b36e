/*
 * Edits one tvIPRange in a modal dialog and writes the result back only when the user confirms
 * valid addresses. RangeAdd gives a fresh range to RangeUpdate. RangeUpdate copies the range into
 * the controls with RangeShow, shows the dialog, and on OK copies the controls back with RangeGet.
 * btnOk has no DialogResult of its own: its Click handler checks both addresses and their order
 * and sets the form's DialogResult only when they pass. Enter, which AcceptButton routes to btnOk,
 * goes through the same checks.
 */
using System;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
    /// <summary>
    /// Dialog that edits one IP range of the monitor search: its addresses, the patrol port (and
    /// an optional range of further ports), the time out and the pass code.
    /// </summary>
    public class frmIPRange : System.Windows.Forms.Form
    {
        #region Private Members

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtBeginAddress;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtEndAddress;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown nudPortPatrol;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown nudPortRangeStart;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown nudPortRangeEnd;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown nudTimeOut;
        private System.Windows.Forms.CheckBox chkUseDefaultPassCode;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown nudPassCode;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.ComponentModel.Container components = null;

        #endregion Private Members

        #region Constructor

        public frmIPRange()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Returns a new range from the dialog, or null on cancel.
        /// </summary>
        public tvIPRange RangeAdd()
        {
            tvIPRange range = new tvIPRange();
            this.Text = "Add IP Range";

            if (!RangeUpdate(ref range))
                return null;

            return range;
        }

        /// <summary>
        /// Shows the range and writes the edits into it on OK; returns false on cancel with the
        /// range unchanged.
        /// </summary>
        public bool RangeUpdate(ref tvIPRange range)
        {
            RangeShow(range);

            if (ShowDialog() != DialogResult.OK)
                return false;

            RangeGet(range);
            return true;
        }

        #endregion Public Methods

        #region Private Methods

        private void RangeShow(tvIPRange range)
        {
            txtDescription.Text = range.Description;
            // A new range has no network yet, and shows empty addresses instead of 0.0.0.1.
            if (range.Octet1 != 0)
            {
                txtBeginAddress.Text = range.BeginAddress;
                txtEndAddress.Text = range.EndAddress;
            }
            // Each value must lie in its control's Minimum to Maximum range set in
            // InitializeComponent, or the NumericUpDown throws ArgumentOutOfRangeException; a
            // patrol port or time out of 0 fails here.
            nudPortPatrol.Value = range.PortPatrol;
            nudPortRangeStart.Value = range.PatrolPortRangeStart;
            nudPortRangeEnd.Value = range.PatrolPortRangeEnd;
            nudTimeOut.Value = range.TimeOut;
            chkUseDefaultPassCode.Checked = range.UseDefaultPassCode;
            nudPassCode.Value = range.PassCode;
            // Setting Checked runs the CheckedChanged handler only when the state changes, so
            // Enabled is set here for the case where the box already had that state.
            nudPassCode.Enabled = !range.UseDefaultPassCode;
        }

        /// <summary>
        /// The first address gives the network (first three octets) and the first host; the last
        /// address gives the last third octet and the last host.
        /// </summary>
        private void RangeGet(tvIPRange range)
        {
            range.Description = txtDescription.Text;
            range.BeginAddress = txtBeginAddress.Text;
            range.DhcpRangeBegin = int.Parse(txtBeginAddress.Text.Split('.')[3]);
            range.EndAddress = txtEndAddress.Text;
            range.DhcpRangeEnd = int.Parse(txtEndAddress.Text.Split('.')[3]);
            range.PortPatrol = (int)nudPortPatrol.Value;
            range.PatrolPortRangeStart = (int)nudPortRangeStart.Value;
            range.PatrolPortRangeEnd = (int)nudPortRangeEnd.Value;
            range.TimeOut = (int)nudTimeOut.Value;
            range.UseDefaultPassCode = chkUseDefaultPassCode.Checked;
            // With the default pass code in use, the range keeps whatever PassCode it already had.
            if (!chkUseDefaultPassCode.Checked)
                range.PassCode = (int)nudPassCode.Value;
        }

        private static bool IsAddress(string text)
        {
            // An empty box is rejected by the length test before the validator is called.
            return text.Length > 0 && tvValidateIPAddressString.IsValidIPAddressString(text);
        }

        #endregion Private Methods

        #region Event Handlers

        /// <summary>
        /// Closes with OK only when both addresses are valid and the last is not before the first.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            if (!IsAddress(txtBeginAddress.Text) || !IsAddress(txtEndAddress.Text))
            {
                MessageBox.Show(this, "Enter the first and last address as four numbers from 0 to 255, such as 192.168.1.1.", "IP Range");
                return;
            }
            // The indexing below needs four dot-separated numbers, and is reached only after both
            // texts passed IsAddress.
            string[] begin = txtBeginAddress.Text.Split('.');
            string[] end = txtEndAddress.Text.Split('.');
            if (int.Parse(end[2]) < int.Parse(begin[2])
                || (int.Parse(end[2]) == int.Parse(begin[2]) && int.Parse(end[3]) < int.Parse(begin[3])))
            {
                MessageBox.Show(this, "The last address comes before the first.", "IP Range");
                return;
            }
            // Setting DialogResult on a modal form closes it; the early returns above leave it
            // open for correction.
            this.DialogResult = DialogResult.OK;
        }

        private void chkUseDefaultPassCode_CheckedChanged(object sender, System.EventArgs e)
        {
            // The pass code box is editable only when RangeGet will store its value.
            nudPassCode.Enabled = !chkUseDefaultPassCode.Checked;
        }

        #endregion Event Handlers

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
        /// Sets the limits RangeShow depends on: patrol port 1 to 65535, time out 1 to 60, and the
        /// further ports and pass code 0 to 65535.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtBeginAddress = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtEndAddress = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.nudPortPatrol = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.nudPortRangeStart = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.nudPortRangeEnd = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.nudTimeOut = new System.Windows.Forms.NumericUpDown();
            this.chkUseDefaultPassCode = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.nudPassCode = new System.Windows.Forms.NumericUpDown();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudPortPatrol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPortRangeStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPortRangeEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTimeOut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPassCode)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(104, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Description:";
            // 
            // txtDescription
            // 
            this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDescription.Location = new System.Drawing.Point(112, 12);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(200, 20);
            this.txtDescription.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(104, 20);
            this.label2.TabIndex = 2;
            this.label2.Text = "First Address:";
            // 
            // txtBeginAddress
            // 
            this.txtBeginAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBeginAddress.Location = new System.Drawing.Point(112, 38);
            this.txtBeginAddress.Name = "txtBeginAddress";
            this.txtBeginAddress.Size = new System.Drawing.Size(200, 20);
            this.txtBeginAddress.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 64);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(104, 20);
            this.label3.TabIndex = 4;
            this.label3.Text = "Last Address:";
            // 
            // txtEndAddress
            // 
            this.txtEndAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEndAddress.Location = new System.Drawing.Point(112, 64);
            this.txtEndAddress.Name = "txtEndAddress";
            this.txtEndAddress.Size = new System.Drawing.Size(200, 20);
            this.txtEndAddress.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 90);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(104, 20);
            this.label4.TabIndex = 6;
            this.label4.Text = "Patrol Port:";
            // 
            // nudPortPatrol
            // 
            this.nudPortPatrol.Location = new System.Drawing.Point(112, 90);
            this.nudPortPatrol.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nudPortPatrol.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudPortPatrol.Name = "nudPortPatrol";
            this.nudPortPatrol.Size = new System.Drawing.Size(80, 20);
            this.nudPortPatrol.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(8, 116);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(104, 20);
            this.label5.TabIndex = 8;
            this.label5.Text = "Also Ports From:";
            // 
            // nudPortRangeStart
            // 
            this.nudPortRangeStart.Location = new System.Drawing.Point(112, 116);
            this.nudPortRangeStart.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nudPortRangeStart.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudPortRangeStart.Name = "nudPortRangeStart";
            this.nudPortRangeStart.Size = new System.Drawing.Size(80, 20);
            this.nudPortRangeStart.TabIndex = 9;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(8, 142);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(104, 20);
            this.label6.TabIndex = 10;
            this.label6.Text = "Also Ports To:";
            // 
            // nudPortRangeEnd
            // 
            this.nudPortRangeEnd.Location = new System.Drawing.Point(112, 142);
            this.nudPortRangeEnd.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nudPortRangeEnd.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudPortRangeEnd.Name = "nudPortRangeEnd";
            this.nudPortRangeEnd.Size = new System.Drawing.Size(80, 20);
            this.nudPortRangeEnd.TabIndex = 11;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(8, 168);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(104, 20);
            this.label7.TabIndex = 12;
            this.label7.Text = "Time Out (s):";
            // 
            // nudTimeOut
            // 
            this.nudTimeOut.Location = new System.Drawing.Point(112, 168);
            this.nudTimeOut.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.nudTimeOut.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudTimeOut.Name = "nudTimeOut";
            this.nudTimeOut.Size = new System.Drawing.Size(80, 20);
            this.nudTimeOut.TabIndex = 13;
            // 
            // chkUseDefaultPassCode
            // 
            this.chkUseDefaultPassCode.Location = new System.Drawing.Point(112, 194);
            this.chkUseDefaultPassCode.Name = "chkUseDefaultPassCode";
            this.chkUseDefaultPassCode.Size = new System.Drawing.Size(200, 20);
            this.chkUseDefaultPassCode.TabIndex = 14;
            this.chkUseDefaultPassCode.Text = "Use the default pass code";
            this.chkUseDefaultPassCode.CheckedChanged += new System.EventHandler(this.chkUseDefaultPassCode_CheckedChanged);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(8, 220);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(104, 20);
            this.label8.TabIndex = 15;
            this.label8.Text = "Pass Code:";
            // 
            // nudPassCode
            // 
            this.nudPassCode.Location = new System.Drawing.Point(112, 220);
            this.nudPassCode.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nudPassCode.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudPassCode.Name = "nudPassCode";
            this.nudPassCode.Size = new System.Drawing.Size(80, 20);
            this.nudPassCode.TabIndex = 16;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(160, 250);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 17;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(240, 250);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 18;
            this.btnCancel.Text = "Cancel";
            // 
            // frmIPRange
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(324, 282);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtBeginAddress);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtEndAddress);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.nudPortPatrol);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.nudPortRangeStart);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.nudPortRangeEnd);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.nudTimeOut);
            this.Controls.Add(this.chkUseDefaultPassCode);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.nudPassCode);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmIPRange";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "IP Range";
            ((System.ComponentModel.ISupportInitialize)(this.nudPortPatrol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPortRangeStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPortRangeEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTimeOut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPassCode)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
