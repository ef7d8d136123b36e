using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace mineTix.Common.WinControls
{
    public partial class ucMonitorGrid
    {
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucMonitorGrid));
            this.dgGrid = new System.Windows.Forms.DataGrid();
            this.cmGrid = new System.Windows.Forms.ContextMenu();
            this.mnuGridViewEditor = new System.Windows.Forms.MenuItem();
            this.mnuGridMonitorControl = new System.Windows.Forms.MenuItem();
            this.mnuGridSpace1 = new System.Windows.Forms.MenuItem();
            this.mnuGridRemove = new System.Windows.Forms.MenuItem();
            this.mnuGridSpace2 = new System.Windows.Forms.MenuItem();
            this.mnuGridCopyToClipboard = new System.Windows.Forms.MenuItem();
            this.mnuGridMoveToHoldingArea = new System.Windows.Forms.MenuItem();
            this.ilLED = new System.Windows.Forms.ImageList(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip();
            ((System.ComponentModel.ISupportInitialize)(this.dgGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // dgGrid
            // 
            this.dgGrid.AlternatingBackColor = System.Drawing.Color.WhiteSmoke;
            this.dgGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgGrid.BackgroundColor = System.Drawing.Color.White;
            this.dgGrid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dgGrid.CaptionBackColor = System.Drawing.SystemColors.Control;
            this.dgGrid.CaptionVisible = false;
            this.dgGrid.DataMember = "";
            this.dgGrid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgGrid.Location = new System.Drawing.Point(-2, 0);
            this.dgGrid.Name = "dgGrid";
            this.dgGrid.Size = new System.Drawing.Size(426, 146);
            this.dgGrid.TabIndex = 6;
            this.dgGrid.DoubleClick += new System.EventHandler(this.dgGrid_DoubleClick);
            this.dgGrid.CurrentCellChanged += new System.EventHandler(this.dgGrid_CurrentCellChanged);
            this.dgGrid.Paint += new System.Windows.Forms.PaintEventHandler(this.dgGrid_Paint);
            // 
            // cmGrid
            // 
            this.cmGrid.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuGridViewEditor,
            this.mnuGridMonitorControl,
            this.mnuGridSpace1,
            this.mnuGridRemove,
            this.mnuGridSpace2,
            this.mnuGridCopyToClipboard,
            this.mnuGridMoveToHoldingArea});
            // 
            // mnuGridViewEditor
            // 
            this.mnuGridViewEditor.Index = 0;
            this.mnuGridViewEditor.Text = "TekMonitor View Editor";
            this.mnuGridViewEditor.Click += new System.EventHandler(this.mnuGridViewEditor_Click);
            // 
            // mnuGridMonitorControl
            // 
            this.mnuGridMonitorControl.Index = 1;
            this.mnuGridMonitorControl.Text = "TekMonitor Control";
            this.mnuGridMonitorControl.Click += new System.EventHandler(this.mnuGridMonitorControl_Click);
            // 
            // mnuGridSpace1
            // 
            this.mnuGridSpace1.Index = 2;
            this.mnuGridSpace1.Text = "-";
            // 
            // mnuGridRemove
            // 
            this.mnuGridRemove.Index = 3;
            this.mnuGridRemove.Text = "Remove";
            this.mnuGridRemove.Click += new System.EventHandler(this.contextDelete_Click);
            // 
            // mnuGridSpace2
            // 
            this.mnuGridSpace2.Index = 4;
            this.mnuGridSpace2.Text = "-";
            // 
            // mnuGridCopyToClipboard
            // 
            this.mnuGridCopyToClipboard.Index = 5;
            this.mnuGridCopyToClipboard.Text = "Copy To Clipboard";
            this.mnuGridCopyToClipboard.Click += new System.EventHandler(this.contextCopyToClipboard_Click);
            // 
            // mnuGridMoveToHoldingArea
            // 
            this.mnuGridMoveToHoldingArea.Index = 6;
            this.mnuGridMoveToHoldingArea.Text = "Move To Holding Area";
            this.mnuGridMoveToHoldingArea.Click += new System.EventHandler(this.moveToHoldingArea_Click);
            // 
            // ilLED
            // 
            this.ilLED.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilLED.ImageStream")));
            this.ilLED.TransparentColor = System.Drawing.Color.Transparent;
            this.ilLED.Images.SetKeyName(0, "");
            this.ilLED.Images.SetKeyName(1, "");
            this.ilLED.Images.SetKeyName(2, "");
            this.ilLED.Images.SetKeyName(3, "");
            this.ilLED.Images.SetKeyName(4, "");
            this.ilLED.Images.SetKeyName(5, "");
            this.ilLED.Images.SetKeyName(6, "");
            this.ilLED.Images.SetKeyName(7, "");
            // 
            // ucMonitorGrid
            // 
            this.ContextMenu = this.cmGrid;
            this.Controls.Add(this.dgGrid);
            this.Name = "ucMonitorGrid";
            this.Size = new System.Drawing.Size(424, 146);
            ((System.ComponentModel.ISupportInitialize)(this.dgGrid)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        private System.Windows.Forms.DataGrid dgGrid;
        private System.Windows.Forms.ContextMenu cmGrid;
        private System.Windows.Forms.MenuItem mnuGridSpace1;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList ilLED;
        private System.Windows.Forms.MenuItem mnuGridRemove;
        private System.Windows.Forms.MenuItem mnuGridSpace2;
        private System.Windows.Forms.MenuItem mnuGridCopyToClipboard;
        private System.Windows.Forms.MenuItem mnuGridMoveToHoldingArea;
        private System.Windows.Forms.MenuItem mnuGridMonitorControl;
        private System.Windows.Forms.MenuItem mnuGridViewEditor;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
