namespace mineTix.Common.WinControls
{
    partial class ucMonitorPanel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucMonitorPanel));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.lbl24v = new System.Windows.Forms.Label();
            this.lblGround1 = new System.Windows.Forms.Label();
            this.lblR2b = new System.Windows.Forms.Label();
            this.lblR2a = new System.Windows.Forms.Label();
            this.lblR1b = new System.Windows.Forms.Label();
            this.lblR1a = new System.Windows.Forms.Label();
            this.lblGround5 = new System.Windows.Forms.Label();
            this.lblPullUp2 = new System.Windows.Forms.Label();
            this.lblDigitalOut2 = new System.Windows.Forms.Label();
            this.lblPullUp1 = new System.Windows.Forms.Label();
            this.lblDigital1 = new System.Windows.Forms.Label();
            this.lblGround2 = new System.Windows.Forms.Label();
            this.lblGround3 = new System.Windows.Forms.Label();
            this.lblDigitalIn4 = new System.Windows.Forms.Label();
            this.lblDigitalIn3 = new System.Windows.Forms.Label();
            this.lblDigitalIn2 = new System.Windows.Forms.Label();
            this.lblGround4 = new System.Windows.Forms.Label();
            this.lblDigitalIn1 = new System.Windows.Forms.Label();
            this.lblTx = new System.Windows.Forms.Label();
            this.lblRx = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(388, 54);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // lbl24v
            // 
            this.lbl24v.BackColor = System.Drawing.Color.LightGray;
            this.lbl24v.Location = new System.Drawing.Point(23, 24);
            this.lbl24v.Name = "lbl24v";
            this.lbl24v.Size = new System.Drawing.Size(8, 14);
            this.lbl24v.TabIndex = 2;
            this.toolTip.SetToolTip(this.lbl24v, "Power: 24VDC 0.5A");
            this.lbl24v.MouseEnter += new System.EventHandler(this.Label_MouseEnter);
            this.lbl24v.MouseLeave += new System.EventHandler(this.Label_MouseLeave);
            // 
            // lblGround1
            // 
            this.lblGround1.BackColor = System.Drawing.Color.LightGray;
            this.lblGround1.Location = new System.Drawing.Point(33, 24);
            this.lblGround1.Name = "lblGround1";
            this.lblGround1.Size = new System.Drawing.Size(8, 14);
            this.lblGround1.TabIndex = 3;
            this.toolTip.SetToolTip(this.lblGround1, "Ground");
            this.lblGround1.MouseEnter += new System.EventHandler(this.Label_MouseEnter);
            this.lblGround1.MouseLeave += new System.EventHandler(this.Label_MouseLeave);
            // 
            // lblR2b
            // 
            this.lblR2b.BackColor = System.Drawing.Color.LightGray;
            this.lblR2b.Location = new System.Drawing.Point(43, 24);
            this.lblR2b.Name = "lblR2b";
            this.lblR2b.Size = new System.Drawing.Size(8, 14);
            this.lblR2b.TabIndex = 4;
            this.toolTip.SetToolTip(this.lblR2b, "Relay 2");
            this.lblR2b.MouseEnter += new System.EventHandler(this.Label_MouseEnter);
            this.lblR2b.MouseLeave += new System.EventHandler(this.Label_MouseLeave);
            // 
            // lblR2a
            // 
            this.lblR2a.BackColor = System.Drawing.Color.LightGray;
            this.lblR2a.Location = new System.Drawing.Point(53, 24);
            this.lblR2a.Name = "lblR2a";
            this.lblR2a.Size = new System.Drawing.Size(8, 14);
            this.lblR2a.TabIndex = 5;
            this.toolTip.SetToolTip(this.lblR2a, "Relay 2");
            this.lblR2a.MouseEnter += new System.EventHandler(this.Label_MouseEnter);
            this.lblR2a.MouseLeave += new System.EventHandler(this.Label_MouseLeave);
            // 
            // lblR1b
            // 
            this.lblR1b.BackColor = System.Drawing.Color.LightGray;
            this.lblR1b.Location = new System.Drawing.Point(63, 24);
            this.lblR1b.Name = "lblR1b";
            this.lblR1b.Size = new System.Drawing.Size(8, 14);
            this.lblR1b.TabIndex = 6;
            this.toolTip.SetToolTip(this.lblR1b, "Relay 1");
            this.lblR1b.MouseEnter += new System.EventHandler(this.Label_MouseEnter);
            this.lblR1b.MouseLeave += new System.EventHandler(this.Label_MouseLeave);
            // 
            // lblR1a
            // 
            this.lblR1a.BackColor = System.Drawing.Color.LightGray;
            this.lblR1a.Location = new System.Drawing.Point(72, 24);
            this.lblR1a.Name = "lblR1a";
            this.lblR1a.Size = new System.Drawing.Size(8, 14);
            this.lblR1a.TabIndex = 7;
            this.toolTip.SetToolTip(this.lblR1a, "Relay 1");
            this.lblR1a.MouseEnter += new System.EventHandler(this.Label_MouseEnter);
            this.lblR1a.MouseLeave += new System.EventHandler(this.Label_MouseLeave);
            // 
            // lblGround5
            // 
            this.lblGround5.BackColor = System.Drawing.Color.LightGray;
            this.lblGround5.Location = new System.Drawing.Point(224, 24);
            this.lblGround5.Name = "lblGround5";
            this.lblGround5.Size = new System.Drawing.Size(8, 14);
            this.lblGround5.TabIndex = 8;
            this.toolTip.SetToolTip(this.lblGround5, "Ground");
            this.lblGround5.MouseEnter += new System.EventHandler(this.Label_MouseEnter);
            this.lblGround5.MouseLeave += new System.EventHandler(this.Label_MouseLeave);
            // 
            // lblPullUp2
            // 
            this.lblPullUp2.BackColor = System.Drawing.Color.LightGray;
            this.lblPullUp2.Location = new System.Drawing.Point(82, 24);
            this.lblPullUp2.Name = "lblPullUp2";
            this.lblPullUp2.Size = new System.Drawing.Size(8, 14);
            this.lblPullUp2.TabIndex = 9;
            this.toolTip.SetToolTip(this.lblPullUp2, "Pull Up 2");
            this.lblPullUp2.MouseEnter += new System.EventHandler(this.Label_MouseEnter);
            this.lblPullUp2.MouseLeave += new System.EventHandler(this.Label_MouseLeave);
            // 
            // lblDigitalOut2
            // 
            this.lblDigitalOut2.BackColor = System.Drawing.Color.LightGray;
            this.lblDigitalOut2.Location = new System.Drawing.Point(92, 24);
            this.lblDigitalOut2.Name = "lblDigitalOut2";
            this.lblDigitalOut2.Size = new System.Drawing.Size(8, 14);
            this.lblDigitalOut2.TabIndex = 10;
            this.toolTip.SetToolTip(this.lblDigitalOut2, "Digital Out 2");
            this.lblDigitalOut2.MouseEnter += new System.EventHandler(this.Label_MouseEnter);
            this.lblDigitalOut2.MouseLeave += new System.EventHandler(this.Label_MouseLeave);
            // 
            // lblPullUp1
            // 
            this.lblPullUp1.BackColor = System.Drawing.Color.LightGray;
            this.lblPullUp1.Location = new System.Drawing.Point(102, 24);
            this.lblPullUp1.Name = "lblPullUp1";
            this.lblPullUp1.Size = new System.Drawing.Size(8, 14);
            this.lblPullUp1.TabIndex = 11;
            this.toolTip.SetToolTip(this.lblPullUp1, "Pull Up 1");
            this.lblPullUp1.MouseEnter += new System.EventHandler(this.Label_MouseEnter);
            this.lblPullUp1.MouseLeave += new System.EventHandler(this.Label_MouseLeave);
            // 
            // lblDigital1
            // 
            this.lblDigital1.BackColor = System.Drawing.Color.LightGray;
            this.lblDigital1.Location = new System.Drawing.Point(112, 24);
            this.lblDigital1.Name = "lblDigital1";
            this.lblDigital1.Size = new System.Drawing.Size(8, 14);
            this.lblDigital1.TabIndex = 12;
            this.toolTip.SetToolTip(this.lblDigital1, "Digital Out 1");
            this.lblDigital1.MouseEnter += new System.EventHandler(this.Label_MouseEnter);
            this.lblDigital1.MouseLeave += new System.EventHandler(this.Label_MouseLeave);
            // 
            // lblGround2
            // 
            this.lblGround2.BackColor = System.Drawing.Color.LightGray;
            this.lblGround2.Location = new System.Drawing.Point(135, 24);
            this.lblGround2.Name = "lblGround2";
            this.lblGround2.Size = new System.Drawing.Size(8, 14);
            this.lblGround2.TabIndex = 13;
            this.toolTip.SetToolTip(this.lblGround2, "Ground");
            this.lblGround2.MouseEnter += new System.EventHandler(this.Label_MouseEnter);
            this.lblGround2.MouseLeave += new System.EventHandler(this.Label_MouseLeave);
            // 
            // lblGround3
            // 
            this.lblGround3.BackColor = System.Drawing.Color.LightGray;
            this.lblGround3.Location = new System.Drawing.Point(145, 24);
            this.lblGround3.Name = "lblGround3";
            this.lblGround3.Size = new System.Drawing.Size(8, 14);
            this.lblGround3.TabIndex = 14;
            this.toolTip.SetToolTip(this.lblGround3, "Ground");
            this.lblGround3.MouseEnter += new System.EventHandler(this.Label_MouseEnter);
            this.lblGround3.MouseLeave += new System.EventHandler(this.Label_MouseLeave);
            // 
            // lblDigitalIn4
            // 
            this.lblDigitalIn4.BackColor = System.Drawing.Color.LightGray;
            this.lblDigitalIn4.Location = new System.Drawing.Point(154, 24);
            this.lblDigitalIn4.Name = "lblDigitalIn4";
            this.lblDigitalIn4.Size = new System.Drawing.Size(8, 14);
            this.lblDigitalIn4.TabIndex = 15;
            this.toolTip.SetToolTip(this.lblDigitalIn4, "Logic Input 4");
            this.lblDigitalIn4.MouseEnter += new System.EventHandler(this.Label_MouseEnter);
            this.lblDigitalIn4.MouseLeave += new System.EventHandler(this.Label_MouseLeave);
            // 
            // lblDigitalIn3
            // 
            this.lblDigitalIn3.BackColor = System.Drawing.Color.LightGray;
            this.lblDigitalIn3.Location = new System.Drawing.Point(164, 24);
            this.lblDigitalIn3.Name = "lblDigitalIn3";
            this.lblDigitalIn3.Size = new System.Drawing.Size(8, 14);
            this.lblDigitalIn3.TabIndex = 16;
            this.toolTip.SetToolTip(this.lblDigitalIn3, "Logic Input 3");
            this.lblDigitalIn3.MouseEnter += new System.EventHandler(this.Label_MouseEnter);
            this.lblDigitalIn3.MouseLeave += new System.EventHandler(this.Label_MouseLeave);
            // 
            // lblDigitalIn2
            // 
            this.lblDigitalIn2.BackColor = System.Drawing.Color.LightGray;
            this.lblDigitalIn2.Location = new System.Drawing.Point(174, 24);
            this.lblDigitalIn2.Name = "lblDigitalIn2";
            this.lblDigitalIn2.Size = new System.Drawing.Size(8, 14);
            this.lblDigitalIn2.TabIndex = 17;
            this.toolTip.SetToolTip(this.lblDigitalIn2, "Logic Input 2");
            this.lblDigitalIn2.MouseEnter += new System.EventHandler(this.Label_MouseEnter);
            this.lblDigitalIn2.MouseLeave += new System.EventHandler(this.Label_MouseLeave);
            // 
            // lblGround4
            // 
            this.lblGround4.BackColor = System.Drawing.Color.LightGray;
            this.lblGround4.Location = new System.Drawing.Point(194, 24);
            this.lblGround4.Name = "lblGround4";
            this.lblGround4.Size = new System.Drawing.Size(8, 14);
            this.lblGround4.TabIndex = 18;
            this.toolTip.SetToolTip(this.lblGround4, "Ground");
            this.lblGround4.MouseEnter += new System.EventHandler(this.Label_MouseEnter);
            this.lblGround4.MouseLeave += new System.EventHandler(this.Label_MouseLeave);
            // 
            // lblDigitalIn1
            // 
            this.lblDigitalIn1.BackColor = System.Drawing.Color.LightGray;
            this.lblDigitalIn1.Location = new System.Drawing.Point(184, 24);
            this.lblDigitalIn1.Name = "lblDigitalIn1";
            this.lblDigitalIn1.Size = new System.Drawing.Size(8, 14);
            this.lblDigitalIn1.TabIndex = 19;
            this.toolTip.SetToolTip(this.lblDigitalIn1, "Logic Input 1");
            this.lblDigitalIn1.MouseEnter += new System.EventHandler(this.Label_MouseEnter);
            this.lblDigitalIn1.MouseLeave += new System.EventHandler(this.Label_MouseLeave);
            // 
            // lblTx
            // 
            this.lblTx.BackColor = System.Drawing.Color.LightGray;
            this.lblTx.Location = new System.Drawing.Point(204, 24);
            this.lblTx.Name = "lblTx";
            this.lblTx.Size = new System.Drawing.Size(8, 14);
            this.lblTx.TabIndex = 20;
            this.toolTip.SetToolTip(this.lblTx, "Serial Port");
            this.lblTx.MouseEnter += new System.EventHandler(this.Label_MouseEnter);
            this.lblTx.MouseLeave += new System.EventHandler(this.Label_MouseLeave);
            // 
            // lblRx
            // 
            this.lblRx.BackColor = System.Drawing.Color.LightGray;
            this.lblRx.Location = new System.Drawing.Point(214, 24);
            this.lblRx.Name = "lblRx";
            this.lblRx.Size = new System.Drawing.Size(8, 14);
            this.lblRx.TabIndex = 21;
            this.toolTip.SetToolTip(this.lblRx, "Serial Port");
            this.lblRx.MouseEnter += new System.EventHandler(this.Label_MouseEnter);
            this.lblRx.MouseLeave += new System.EventHandler(this.Label_MouseLeave);
            // 
            // ucMonitorPanel
            // 
            this.Controls.Add(this.lblRx);
            this.Controls.Add(this.lblTx);
            this.Controls.Add(this.lblDigitalIn1);
            this.Controls.Add(this.lblGround4);
            this.Controls.Add(this.lblDigitalIn2);
            this.Controls.Add(this.lblDigitalIn3);
            this.Controls.Add(this.lblDigitalIn4);
            this.Controls.Add(this.lblGround3);
            this.Controls.Add(this.lblGround2);
            this.Controls.Add(this.lblDigital1);
            this.Controls.Add(this.lblPullUp1);
            this.Controls.Add(this.lblDigitalOut2);
            this.Controls.Add(this.lblPullUp2);
            this.Controls.Add(this.lblGround5);
            this.Controls.Add(this.lblR1a);
            this.Controls.Add(this.lblR1b);
            this.Controls.Add(this.lblR2a);
            this.Controls.Add(this.lblR2b);
            this.Controls.Add(this.lblGround1);
            this.Controls.Add(this.lbl24v);
            this.Controls.Add(this.pictureBox1);
            this.Name = "ucMonitorPanel";
            this.Size = new System.Drawing.Size(388, 54);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label lbl24v;
        private System.Windows.Forms.Label lblGround1;
        private System.Windows.Forms.Label lblR2b;
        private System.Windows.Forms.Label lblR2a;
        private System.Windows.Forms.Label lblR1b;
        private System.Windows.Forms.Label lblR1a;
        private System.Windows.Forms.Label lblPullUp2;
        private System.Windows.Forms.Label lblDigitalOut2;
        private System.Windows.Forms.Label lblPullUp1;
        private System.Windows.Forms.Label lblDigital1;
        private System.Windows.Forms.Label lblGround2;
        private System.Windows.Forms.Label lblGround3;
        private System.Windows.Forms.Label lblDigitalIn4;
        private System.Windows.Forms.Label lblDigitalIn3;
        private System.Windows.Forms.Label lblDigitalIn2;
        private System.Windows.Forms.Label lblGround4;
        private System.Windows.Forms.Label lblDigitalIn1;
        private System.Windows.Forms.Label lblTx;
        private System.Windows.Forms.Label lblRx;
        private System.Windows.Forms.Label lblGround5;
    }
}
