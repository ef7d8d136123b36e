using System;
using System.Collections;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
    /// <summary>
    /// Modeless list of the errors found in the macros. Each error reads "MacroName:error";
    /// picking one raises ErrorEvent with the macro name so the host can show that macro.
    /// The form's Name is "frmMacroError", which hosts look up in Application.OpenForms.
    /// </summary>
    public class frmMacroError : System.Windows.Forms.Form
    {
        #region Private Members

        private tvMacroCollection _originalMacros;
        private System.Windows.Forms.ListBox lstErrors;
        private System.ComponentModel.Container components = null;

        #endregion Private Members

        #region Public Events

        public event EventHandler<string> ErrorEvent;

        #endregion Public Events

        #region Constructor

        public frmMacroError()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Public Properties

        /// <summary>
        /// The macros as they were before this wizard session.
        /// </summary>
        public tvMacroCollection OriginalMacros
        {
            set { _originalMacros = value; }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Replaces the list with these errors; an empty list leaves the window empty.
        /// </summary>
        public void ShowErrors(ArrayList errors)
        {
            lstErrors.BeginUpdate();
            lstErrors.Items.Clear();
            foreach (object error in errors)
            {
                lstErrors.Items.Add(error.ToString());
            }
            lstErrors.EndUpdate();
        }

        #endregion Public Methods

        #region Event Handlers

        private void lstErrors_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstErrors.SelectedItem == null)
                return;

            string macroName = lstErrors.SelectedItem.ToString().Split(':')[0];

            if (ErrorEvent != null)
                ErrorEvent(this, macroName);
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lstErrors = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // lstErrors
            // 
            this.lstErrors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstErrors.HorizontalScrollbar = true;
            this.lstErrors.Location = new System.Drawing.Point(0, 0);
            this.lstErrors.Name = "lstErrors";
            this.lstErrors.Size = new System.Drawing.Size(400, 200);
            this.lstErrors.TabIndex = 0;
            this.lstErrors.SelectedIndexChanged += new System.EventHandler(this.lstErrors_SelectedIndexChanged);
            // 
            // frmMacroError
            // 
            this.ClientSize = new System.Drawing.Size(400, 200);
            this.Controls.Add(this.lstErrors);
            this.Name = "frmMacroError";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Macro Errors";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
