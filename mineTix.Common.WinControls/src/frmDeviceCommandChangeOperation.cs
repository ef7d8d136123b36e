/*
 * Lets the user pick one set of eight operation flags in a checked list and writes it to each
 * serial option of a command from a start index to the end of the list.
 * CommandOptionChangeOperation seeds the checkboxes from the option at the start index through
 * SetOperation, shows the form modally, and on OK packs the checkboxes back into one value with
 * GetOperation and assigns it. The options are changed in place in the collection given to the
 * constructor, so the caller sees the edits without any copy back.
 */
using System;
using System.Windows.Forms;

using mineTix.Common.Driver;

namespace mineTix.Common.WinControls
{
    /// <summary>
    /// Dialog that gives one set of operation flags to the serial options of one command, from a
    /// start option to the end of the list.
    /// </summary>
    public class frmDeviceCommandChangeOperation : System.Windows.Forms.Form
    {
        #region Private Members

        /// <summary>
        /// The caller's own collection; the options in it are changed in place.
        /// </summary>
        private tvDeviceCommandOptionCollection _options;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckedListBox clbOperation;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.ComponentModel.Container components = null;

        #endregion Private Members

        #region Constructor

        public frmDeviceCommandChangeOperation(ref tvDeviceCommandOptionCollection options)
        {
            InitializeComponent();

            // Only the reference is kept and the ref parameter is never reassigned, so edits land
            // in the objects the caller passed.
            _options = options;
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// The flags start as those of the option at startIndex. Returns true when at least one
        /// option from startIndex on got another operation.
        /// </summary>
        public bool CommandOptionChangeOperation(int startIndex)
        {
            bool changed = false;

            // With startIndex at or past the end, the boxes keep whatever check state they already
            // have and the loop below runs zero times, so even OK returns false.
            if (startIndex < _options.Count)
                SetOperation(((tvDeviceCommandSerialOption)_options[startIndex]).Operation);

            if (ShowDialog() != DialogResult.OK)
                return false;

            // The flags are packed once, so every option from startIndex on receives the same
            // value.
            int operation = GetOperation();

            for (int i = startIndex; i < _options.Count; i++)
            {
                tvDeviceCommandSerialOption option = (tvDeviceCommandSerialOption)_options[i];

                // Only options whose value differs are written and counted, so choosing flags that
                // all these options already hold returns false.
                if (option.Operation != operation)
                {
                    option.Operation = operation;
                    changed = true;
                }
            }

            return changed;
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Checkbox positions 0 to 7 follow the items of clbOperation, in the order of
        /// ucDeviceCommandSerialOption.
        /// </summary>
        private void SetOperation(int operation)
        {
            // The cast keeps only the low eight bits of operation before tvSerialOperation splits
            // it into the flags below; for example 0x1FF becomes 0xFF.
            tvSerialOperation proc = new tvSerialOperation((byte)operation);
            clbOperation.SetItemChecked(0, proc.AllowTransmit);
            clbOperation.SetItemChecked(1, proc.CheckForReturn);
            clbOperation.SetItemChecked(2, proc.AllowDuringPowerOff);
            clbOperation.SetItemChecked(3, proc.UseReturnArray);
            clbOperation.SetItemChecked(4, proc.UseSpecialFeedback);
            clbOperation.SetItemChecked(5, proc.ReportError);
            clbOperation.SetItemChecked(6, proc.ReturnReceivedValue);
            clbOperation.SetItemChecked(7, proc.IncludeChecksum);
        }

        private int GetOperation()
        {
            tvSerialOperation proc = new tvSerialOperation();
            // Only a fully Checked box counts as set; an Indeterminate box reads as false.
            proc.AllowTransmit = (clbOperation.GetItemCheckState(0) == CheckState.Checked);
            proc.CheckForReturn = (clbOperation.GetItemCheckState(1) == CheckState.Checked);
            proc.AllowDuringPowerOff = (clbOperation.GetItemCheckState(2) == CheckState.Checked);
            proc.UseReturnArray = (clbOperation.GetItemCheckState(3) == CheckState.Checked);
            proc.UseSpecialFeedback = (clbOperation.GetItemCheckState(4) == CheckState.Checked);
            proc.ReportError = (clbOperation.GetItemCheckState(5) == CheckState.Checked);
            proc.ReturnReceivedValue = (clbOperation.GetItemCheckState(6) == CheckState.Checked);
            proc.IncludeChecksum = (clbOperation.GetItemCheckState(7) == CheckState.Checked);
            // The packed value is widened back to int so it can be compared with Operation in the
            // loop above.
            return (int)proc.GetOperation();
        }

        #endregion Private Methods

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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.clbOperation = new System.Windows.Forms.CheckedListBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Operation:";
            // 
            // clbOperation
            // 
            this.clbOperation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.clbOperation.Items.AddRange(new object[] {
            "Allow Transmit",
            "Check for Return",
            "Allow during power off",
            "Use Return Length Value/Use Return Array",
            "Convert",
            "Report Error",
            "Return Received Value",
            "Include Checksum"});
            this.clbOperation.Location = new System.Drawing.Point(88, 8);
            this.clbOperation.Name = "clbOperation";
            this.clbOperation.Size = new System.Drawing.Size(256, 124);
            this.clbOperation.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(184, 144);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(264, 144);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            // 
            // frmDeviceCommandChangeOperation
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(352, 174);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.clbOperation);
            this.Controls.Add(this.label1);
            this.Name = "frmDeviceCommandChangeOperation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Change Operation";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
