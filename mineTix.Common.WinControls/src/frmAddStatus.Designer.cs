namespace mineTix.Common.WinControls
{
    partial class frmAddStatus
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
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
            this.components = new System.ComponentModel.Container();
            this.btnCommadAdd = new System.Windows.Forms.Button();
            this.btnCommandEdit = new System.Windows.Forms.Button();
            this.btnCommandDelete = new System.Windows.Forms.Button();
            this.listViewCommand = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.listViewOption = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOptionDelete = new System.Windows.Forms.Button();
            this.btnOptionEdit = new System.Windows.Forms.Button();
            this.btnOptionAdd = new System.Windows.Forms.Button();
            this.btnCommandUp = new System.Windows.Forms.Button();
            this.btnCommandDown = new System.Windows.Forms.Button();
            this.btnOptionDn = new System.Windows.Forms.Button();
            this.btnOptionUp = new System.Windows.Forms.Button();
            this.commandContextMenu = new System.Windows.Forms.ContextMenu();
            this.copyMenuItem = new System.Windows.Forms.MenuItem();
            this.pasteMenuItem = new System.Windows.Forms.MenuItem();
            this.listViewContainer = new System.Windows.Forms.SplitContainer();
            this.SuspendLayout();
            // 
            // btnCommadAdd
            // 
            this.btnCommadAdd.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnCommadAdd.Location = new System.Drawing.Point(328, 24);
            this.btnCommadAdd.Name = "btnCommadAdd";
            this.btnCommadAdd.Size = new System.Drawing.Size(75, 23);
            this.btnCommadAdd.TabIndex = 1;
            this.btnCommadAdd.Text = "Add";
            this.btnCommadAdd.Click += new System.EventHandler(this.btnCommandAdd_Click);
            // 
            // btnCommandEdit
            // 
            this.btnCommandEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnCommandEdit.Location = new System.Drawing.Point(328, 52);
            this.btnCommandEdit.Name = "btnCommandEdit";
            this.btnCommandEdit.Size = new System.Drawing.Size(75, 23);
            this.btnCommandEdit.TabIndex = 2;
            this.btnCommandEdit.Text = "Edit";
            this.btnCommandEdit.Click += new System.EventHandler(this.btnCommandEdit_Click);
            // 
            // btnCommandDelete
            // 
            this.btnCommandDelete.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnCommandDelete.Location = new System.Drawing.Point(328, 80);
            this.btnCommandDelete.Name = "btnCommandDelete";
            this.btnCommandDelete.Size = new System.Drawing.Size(75, 23);
            this.btnCommandDelete.TabIndex = 3;
            this.btnCommandDelete.Text = "Delete";
            this.btnCommandDelete.Click += new System.EventHandler(this.btnCommandDelete_Click);
            // 
            // listViewCommand
            // 
            this.listViewCommand.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewCommand.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listViewCommand.ContextMenu = this.commandContextMenu;
            this.listViewCommand.FullRowSelect = true;
            this.listViewCommand.HideSelection = false;
            this.listViewCommand.Location = new System.Drawing.Point(8, 24);
            this.listViewCommand.MultiSelect = false;
            this.listViewCommand.Name = "listViewCommand";
            this.listViewCommand.Size = new System.Drawing.Size(312, 152);
            this.listViewCommand.TabIndex = 4;
            this.listViewCommand.UseCompatibleStateImageBehavior = false;
            this.listViewCommand.View = System.Windows.Forms.View.Details;
            this.listViewCommand.SelectedIndexChanged += new System.EventHandler(this.listViewCommand_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Command Name";
            this.columnHeader1.Width = 150;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Type";
            this.columnHeader2.Width = 131;
            // 
            // listViewOption
            // 
            this.listViewOption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewOption.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3});
            this.listViewOption.Enabled = false;
            this.listViewOption.FullRowSelect = true;
            this.listViewOption.HideSelection = false;
            this.listViewOption.Location = new System.Drawing.Point(8, 208);
            this.listViewOption.Name = "listViewOption";
            this.listViewOption.Size = new System.Drawing.Size(312, 152);
            this.listViewOption.TabIndex = 5;
            this.listViewOption.UseCompatibleStateImageBehavior = false;
            this.listViewOption.View = System.Windows.Forms.View.Details;
            this.listViewOption.SelectedIndexChanged += new System.EventHandler(this.listViewOption_SelectedIndexChanged);
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Option Name";
            this.columnHeader3.Width = 293;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(240, 376);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 12;
            this.btnOk.Text = "Ok";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(320, 376);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "Cancel";
            // 
            // btnOptionDelete
            // 
            this.btnOptionDelete.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnOptionDelete.Enabled = false;
            this.btnOptionDelete.Location = new System.Drawing.Point(328, 263);
            this.btnOptionDelete.Name = "btnOptionDelete";
            this.btnOptionDelete.Size = new System.Drawing.Size(75, 23);
            this.btnOptionDelete.TabIndex = 16;
            this.btnOptionDelete.Text = "Delete";
            this.btnOptionDelete.Click += new System.EventHandler(this.btnOptionDelete_Click);
            // 
            // btnOptionEdit
            // 
            this.btnOptionEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnOptionEdit.Enabled = false;
            this.btnOptionEdit.Location = new System.Drawing.Point(328, 236);
            this.btnOptionEdit.Name = "btnOptionEdit";
            this.btnOptionEdit.Size = new System.Drawing.Size(75, 23);
            this.btnOptionEdit.TabIndex = 15;
            this.btnOptionEdit.Text = "Edit";
            this.btnOptionEdit.Click += new System.EventHandler(this.btnOptionEdit_Click);
            // 
            // btnOptionAdd
            // 
            this.btnOptionAdd.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnOptionAdd.Enabled = false;
            this.btnOptionAdd.Location = new System.Drawing.Point(328, 208);
            this.btnOptionAdd.Name = "btnOptionAdd";
            this.btnOptionAdd.Size = new System.Drawing.Size(75, 23);
            this.btnOptionAdd.TabIndex = 14;
            this.btnOptionAdd.Text = "Add";
            this.btnOptionAdd.Click += new System.EventHandler(this.btnOptionAdd_Click);
            // 
            // btnCommandUp
            // 
            this.btnCommandUp.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnCommandUp.Location = new System.Drawing.Point(328, 128);
            this.btnCommandUp.Name = "btnCommandUp";
            this.btnCommandUp.Size = new System.Drawing.Size(75, 23);
            this.btnCommandUp.TabIndex = 17;
            this.btnCommandUp.Text = "Up";
            this.btnCommandUp.Click += new System.EventHandler(this.btnCommandUp_Click);
            // 
            // btnCommandDown
            // 
            this.btnCommandDown.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnCommandDown.Location = new System.Drawing.Point(328, 152);
            this.btnCommandDown.Name = "btnCommandDown";
            this.btnCommandDown.Size = new System.Drawing.Size(75, 23);
            this.btnCommandDown.TabIndex = 18;
            this.btnCommandDown.Text = "Down";
            this.btnCommandDown.Click += new System.EventHandler(this.btnCommandDown_Click);
            // 
            // btnOptionDn
            // 
            this.btnOptionDn.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnOptionDn.Enabled = false;
            this.btnOptionDn.Location = new System.Drawing.Point(328, 336);
            this.btnOptionDn.Name = "btnOptionDn";
            this.btnOptionDn.Size = new System.Drawing.Size(75, 23);
            this.btnOptionDn.TabIndex = 20;
            this.btnOptionDn.Text = "Down";
            this.btnOptionDn.Click += new System.EventHandler(this.btnOptionDn_Click);
            // 
            // btnOptionUp
            // 
            this.btnOptionUp.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnOptionUp.Enabled = false;
            this.btnOptionUp.Location = new System.Drawing.Point(328, 312);
            this.btnOptionUp.Name = "btnOptionUp";
            this.btnOptionUp.Size = new System.Drawing.Size(75, 23);
            this.btnOptionUp.TabIndex = 19;
            this.btnOptionUp.Text = "Up";
            this.btnOptionUp.Click += new System.EventHandler(this.btnOptionUp_Click);
            // 
            // commandContextMenu
            // 
            this.commandContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.copyMenuItem,
            this.pasteMenuItem});
            this.commandContextMenu.Name = "contextMenuStrip1";
            this.commandContextMenu.Popup += new System.EventHandler(this.commandContextMenu_Popup);
            // 
            // copyMenuItem
            // 
            this.copyMenuItem.Name = "copyToolStripMenuItem";
            this.copyMenuItem.Text = "Copy";
            this.copyMenuItem.Click += new System.EventHandler(this.copyMenuItem_Click);
            // 
            // pasteMenuItem
            // 
            this.pasteMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteMenuItem.Text = "Paste";
            this.pasteMenuItem.Click += new System.EventHandler(this.pasteMenuItem_Click);
            // 
            // listViewContainer
            // 
            this.listViewContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewContainer.Location = new System.Drawing.Point(8, 24);
            this.listViewContainer.Name = "splitContainer1";
            this.listViewContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // listViewContainer.Panel1
            // 
            this.listViewContainer.Panel1.Controls.Add(this.listViewCommand);
            this.listViewContainer.Panel1MinSize = 20;
            // 
            // listViewContainer.Panel2
            // 
            this.listViewContainer.Panel2.Controls.Add(this.listViewOption);
            this.listViewContainer.Panel2MinSize = 20;
            this.listViewContainer.Size = new System.Drawing.Size(312, 304);
            this.listViewContainer.SplitterWidth = 6;
            // 
            // frmAddStatus
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(408, 414);
            this.Controls.Add(this.btnOptionDn);
            this.Controls.Add(this.btnOptionUp);
            this.Controls.Add(this.btnCommandDown);
            this.Controls.Add(this.btnCommandUp);
            this.Controls.Add(this.btnOptionDelete);
            this.Controls.Add(this.btnOptionEdit);
            this.Controls.Add(this.btnOptionAdd);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.listViewContainer);
            this.Controls.Add(this.btnCommandDelete);
            this.Controls.Add(this.btnCommandEdit);
            this.Controls.Add(this.btnCommadAdd);
            this.Name = "frmAddStatus";
            this.Text = "Edit Status Commands";
            this.Load += new System.EventHandler(this.frmAddStatus_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Button btnOptionDelete;
        private System.Windows.Forms.Button btnOptionEdit;
        private System.Windows.Forms.Button btnOptionAdd;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.Button btnCommandUp;
        private System.Windows.Forms.Button btnCommandDown;
        private System.Windows.Forms.Button btnOptionDn;
        private System.Windows.Forms.Button btnOptionUp;
        private System.Windows.Forms.Button btnCommadAdd;
        private System.Windows.Forms.Button btnCommandEdit;
        private System.Windows.Forms.Button btnCommandDelete;
        private System.Windows.Forms.ListView listViewCommand;
        private System.Windows.Forms.ListView listViewOption;
        private System.Windows.Forms.SplitContainer listViewContainer;
        private System.Windows.Forms.ContextMenu commandContextMenu;
        private System.Windows.Forms.MenuItem copyMenuItem;
        private System.Windows.Forms.MenuItem pasteMenuItem;
    }
}
