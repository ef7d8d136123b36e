/*
 * Shows a project's name, template folder and file name in three text boxes, and copies the first
 * two back on request. A caller fills the boxes with ProjectShow, lets the user edit them, then
 * passes the same project to ProjectUpdate. The file name box is read-only and skipped by Tab, so
 * it only displays the value.
 */
using System;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
    /// <summary>
    /// The project's own fields in the project settings dialog: its name and the folder of its
    /// templates, with the project file shown for reference. The dialog edits the rest.
    /// </summary>
    public class ucProject : System.Windows.Forms.UserControl
    {
        #region Private Members

        private System.Windows.Forms.Label lblProjectName;
        private System.Windows.Forms.TextBox txtProjectName;
        private System.Windows.Forms.Label lblTemplatePath;
        private System.Windows.Forms.TextBox txtTemplatePath;
        private System.Windows.Forms.Label lblFileName;
        private System.Windows.Forms.TextBox txtFileName;
        private System.ComponentModel.Container components = null;

        #endregion Private Members

        #region Constructor

        public ucProject()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Each box simply receives the property's current text. Nothing here validates or changes
        /// the project.
        /// </summary>
        public void ProjectShow(ref tvProject project)
        {
            txtProjectName.Text = project.ProjectName;
            txtTemplatePath.Text = project.TemplatePath;
            txtFileName.Text = project.FileName;
        }

        /// <summary>
        /// Writes the edited name and template folder into the project. The file name is not
        /// written, since setting it would replace the name.
        /// </summary>
        public void ProjectUpdate(ref tvProject project)
        {
            project.ProjectName = txtProjectName.Text;
            project.TemplatePath = txtTemplatePath.Text;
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

        #region Component Designer generated code
        /// <summary>
        /// Lays out three label and text box rows 32 pixels apart. The text boxes are anchored left
        /// and right, so they widen with the control.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblProjectName = new System.Windows.Forms.Label();
            this.txtProjectName = new System.Windows.Forms.TextBox();
            this.lblTemplatePath = new System.Windows.Forms.Label();
            this.txtTemplatePath = new System.Windows.Forms.TextBox();
            this.lblFileName = new System.Windows.Forms.Label();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblProjectName
            // 
            this.lblProjectName.Location = new System.Drawing.Point(8, 16);
            this.lblProjectName.Name = "lblProjectName";
            this.lblProjectName.Size = new System.Drawing.Size(120, 20);
            this.lblProjectName.TabIndex = 0;
            this.lblProjectName.Text = "Project Name:";
            // 
            // txtProjectName
            // 
            this.txtProjectName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProjectName.Location = new System.Drawing.Point(136, 16);
            this.txtProjectName.Name = "txtProjectName";
            this.txtProjectName.Size = new System.Drawing.Size(464, 20);
            this.txtProjectName.TabIndex = 1;
            // 
            // lblTemplatePath
            // 
            this.lblTemplatePath.Location = new System.Drawing.Point(8, 48);
            this.lblTemplatePath.Name = "lblTemplatePath";
            this.lblTemplatePath.Size = new System.Drawing.Size(120, 20);
            this.lblTemplatePath.TabIndex = 2;
            this.lblTemplatePath.Text = "Template Folder:";
            // 
            // txtTemplatePath
            // 
            this.txtTemplatePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTemplatePath.Location = new System.Drawing.Point(136, 48);
            this.txtTemplatePath.Name = "txtTemplatePath";
            this.txtTemplatePath.Size = new System.Drawing.Size(464, 20);
            this.txtTemplatePath.TabIndex = 3;
            // 
            // lblFileName
            // 
            this.lblFileName.Location = new System.Drawing.Point(8, 80);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(120, 20);
            this.lblFileName.TabIndex = 4;
            this.lblFileName.Text = "Project File:";
            // 
            // txtFileName
            // 
            this.txtFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFileName.Location = new System.Drawing.Point(136, 80);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.ReadOnly = true;
            this.txtFileName.Size = new System.Drawing.Size(464, 20);
            this.txtFileName.TabIndex = 5;
            this.txtFileName.TabStop = false;
            // 
            // ucProject
            // 
            this.Controls.Add(this.txtFileName);
            this.Controls.Add(this.lblFileName);
            this.Controls.Add(this.txtTemplatePath);
            this.Controls.Add(this.lblTemplatePath);
            this.Controls.Add(this.txtProjectName);
            this.Controls.Add(this.lblProjectName);
            this.Name = "ucProject";
            this.Size = new System.Drawing.Size(614, 213);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
