/*
 * Shows a picture of a device connector panel with small coloured pin labels laid over it, and
 * switches the picture and the set of visible pins by model number. ChangeImage loads a panel
 * image from this control's embedded resources, shows or hides each pin label, and rewrites some
 * tooltips. It also stores the model number in _modelNumber. The two mouse handlers are wired to
 * every pin label in InitializeComponent and read that stored number to pick which labels light up
 * together. Entering a label paints its whole group light yellow, and leaving paints the same
 * group back to LightGray.
 */
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
    public partial class ucMonitorPanel : UserControl
    {
        /// <summary>
        /// Last value passed to ChangeImage, read only by the hover handlers. It starts at 0, so a
        /// panel whose ChangeImage was never called shows the full default layout but hovers with
        /// the groups of the handlers' final branch, not the model 1 groups.
        /// </summary>
        private int _modelNumber = 0;

        public ucMonitorPanel()
        {
            // Builds the default layout: the default picture, every pin label visible with a
            // LightGray background, and the default tooltips. ChangeImage is needed to switch to
            // any other layout.
            InitializeComponent();
        }

        /// <summary>
        /// Picks a layout: 2, 3 and 4 show a reduced pin set over their own picture, 5 and 6 hide
        /// every pin label and stretch their picture, and any other value restores the default
        /// picture with all labels. Tooltip texts and SizeMode set by one branch stay until a later
        /// call sets them again. The result therefore depends on earlier calls as well as on this
        /// argument.
        /// </summary>
        public void ChangeImage(int modelNumber)
        {
            // Stored before any branch runs, so the hover grouping changes at once, also for
            // values that fall through to the default layout.
            _modelNumber = modelNumber; //Save model number locally

            // Looks up the resource set named after this type, the same one InitializeComponent
            // reads for the default picture. Image keys used below must exist there. A new manager
            // is created on each call.
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucMonitorPanel));
            // Net result for model 2: lblDigital1, lblDigitalIn1 to lblDigitalIn4, lblDigitalOut2,
            // lblGround2 to lblGround5, lblPullUp1, lblRx and lblTx are shown. The pull-up 2,
            // relay, lblGround1 and lbl24v labels are hidden.
            if (modelNumber == 2)
            {
                pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("tek2panel")));

                lbl24v.Enabled = true;
                lbl24v.Visible = true;

                lblDigital1.Enabled = true;
                lblDigital1.Visible = true;

                lblDigitalIn1.Enabled = true;
                lblDigitalIn1.Visible = true;

                lblDigitalIn2.Enabled = true;
                lblDigitalIn2.Visible = true;

                lblDigitalIn3.Enabled = true;
                lblDigitalIn3.Visible = true;

                lblDigitalIn4.Enabled = true;
                lblDigitalIn4.Visible = true;

                lblDigitalOut2.Enabled = true;
                lblDigitalOut2.Visible = true;

                lblGround1.Enabled = true;
                lblGround1.Visible = true;

                lblGround2.Enabled = true;
                lblGround2.Visible = true;

                lblGround3.Enabled = true;
                lblGround3.Visible = true;

                lblGround4.Enabled = true;
                lblGround4.Visible = true;

                lblGround5.Enabled = true;
                lblGround5.Visible = true;

                lblPullUp1.Enabled = true;
                lblPullUp1.Visible = true;

                lblRx.Enabled = true;
                lblRx.Visible = true;

                lblTx.Enabled = true;
                lblTx.Visible = true;

                lblPullUp2.Enabled = false;
                lblPullUp2.Visible = false;

                lblR1a.Enabled = false;
                lblR1a.Visible = false;

                lblR1b.Enabled = false;
                lblR1b.Visible = false;

                lblR2a.Enabled = false;
                lblR2a.Visible = false;

                lblR2b.Enabled = false;
                lblR2b.Visible = false;

                // lblGround1 and lbl24v were switched on earlier in this branch. These later
                // assignments decide the final state, so both end hidden.
                lblGround1.Enabled = false;
                lblGround1.Visible = false;

                lbl24v.Enabled = false;
                lbl24v.Visible = false;

                // Renames the reused pin positions for this panel. A ToolTip keeps one text per
                // control, so a second SetToolTip on the same label replaces the first: lblGround2
                // ends as "Pull Up 3". lblGround4 and lblGround5 are not set by any branch and
                // keep "Ground".
                toolTip.SetToolTip(this.lblRx, "Serial Port 2");
                toolTip.SetToolTip(this.lblTx, "Serial Port 2");
                toolTip.SetToolTip(this.lblGround2, "Pull Up 2");
                toolTip.SetToolTip(this.lblDigitalIn1, "Logic Input 3");
                toolTip.SetToolTip(this.lblDigitalIn2, "Logic Input 4");
                toolTip.SetToolTip(this.lblDigitalIn3, "Digital Out 2");
                toolTip.SetToolTip(this.lblDigitalIn4, "Pull Up 2");
                toolTip.SetToolTip(this.lblGround3, "Digital Out 3");
                toolTip.SetToolTip(this.lblGround2, "Pull Up 3");
                toolTip.SetToolTip(this.lblDigital1, "Ground");
                toolTip.SetToolTip(this.lblPullUp1, "Logic Input 2");
                toolTip.SetToolTip(this.lblDigitalOut2, "+24v");

            }
            else if (modelNumber == 3)
            {
                // Models 3 and 4 differ only in the image key. Their label visibility and tooltips
                // are the same, so the two stay alike only if both branches are edited together.
                pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("tek3panel")));

                lbl24v.Enabled = true;
                lbl24v.Visible = true;

                lblDigital1.Enabled = true;
                lblDigital1.Visible = true;

                lblDigitalIn1.Enabled = true;
                lblDigitalIn1.Visible = true;

                lblDigitalIn2.Enabled = true;
                lblDigitalIn2.Visible = true;

                lblDigitalIn3.Enabled = true;
                lblDigitalIn3.Visible = true;

                lblDigitalIn4.Enabled = true;
                lblDigitalIn4.Visible = true;

                lblDigitalOut2.Enabled = true;
                lblDigitalOut2.Visible = true;

                lblGround1.Enabled = true;
                lblGround1.Visible = true;

                lblGround2.Enabled = true;
                lblGround2.Visible = true;

                lblGround3.Enabled = true;
                lblGround3.Visible = true;

                lblGround4.Enabled = true;
                lblGround4.Visible = true;

                lblGround5.Enabled = true;
                lblGround5.Visible = true;

                lblPullUp1.Enabled = true;
                lblPullUp1.Visible = true;

                lblRx.Enabled = true;
                lblRx.Visible = true;

                lblTx.Enabled = true;
                lblTx.Visible = true;

                lblPullUp2.Enabled = false;
                lblPullUp2.Visible = false;

                lblR1a.Enabled = false;
                lblR1a.Visible = false;

                lblR1b.Enabled = false;
                lblR1b.Visible = false;

                lblR2a.Enabled = false;
                lblR2a.Visible = false;

                lblR2b.Enabled = false;
                lblR2b.Visible = false;

                lblGround1.Enabled = false;
                lblGround1.Visible = false;

                lbl24v.Enabled = false;
                lbl24v.Visible = false;

                toolTip.SetToolTip(this.lblRx, "Serial Port 2");
                toolTip.SetToolTip(this.lblTx, "Serial Port 2");
                // Here lblGround2 and lblDigitalOut2 both read "+24v", and lblDigitalIn3 and
                // lblDigital1 both read "Ground", like lblGround4 and lblGround5. These labels
                // form the groups in the handlers' final branch, so hovering one "+24v" pin lights
                // the other.
                toolTip.SetToolTip(this.lblGround2, "+24v");
                toolTip.SetToolTip(this.lblDigitalIn1, "I/O 1");
                toolTip.SetToolTip(this.lblDigitalIn2, "I/O 2");
                toolTip.SetToolTip(this.lblDigitalIn3, "Ground");
                toolTip.SetToolTip(this.lblDigitalIn4, "Serial 3 RX -");
                toolTip.SetToolTip(this.lblGround3, "Serial 3 TX +");
                toolTip.SetToolTip(this.lblDigital1, "Ground");
                toolTip.SetToolTip(this.lblPullUp1, "Logic Input 2");
                toolTip.SetToolTip(this.lblDigitalOut2, "+24v");

            }
            else if (modelNumber == 4)
            {
                // The key "tek4Panel" has a capital P, unlike "tek2panel" and "tek3panel".
                // ResourceManager matches keys case-sensitively by default, so the spelling must
                // match the resource file exactly.
                pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("tek4Panel")));

                lbl24v.Enabled = true;
                lbl24v.Visible = true;

                lblDigital1.Enabled = true;
                lblDigital1.Visible = true;

                lblDigitalIn1.Enabled = true;
                lblDigitalIn1.Visible = true;

                lblDigitalIn2.Enabled = true;
                lblDigitalIn2.Visible = true;

                lblDigitalIn3.Enabled = true;
                lblDigitalIn3.Visible = true;

                lblDigitalIn4.Enabled = true;
                lblDigitalIn4.Visible = true;

                lblDigitalOut2.Enabled = true;
                lblDigitalOut2.Visible = true;

                lblGround1.Enabled = true;
                lblGround1.Visible = true;

                lblGround2.Enabled = true;
                lblGround2.Visible = true;

                lblGround3.Enabled = true;
                lblGround3.Visible = true;

                lblGround4.Enabled = true;
                lblGround4.Visible = true;

                lblGround5.Enabled = true;
                lblGround5.Visible = true;


                lblPullUp1.Enabled = true;
                lblPullUp1.Visible = true;

                lblRx.Enabled = true;
                lblRx.Visible = true;

                lblTx.Enabled = true;
                lblTx.Visible = true;

                lblPullUp2.Enabled = false;
                lblPullUp2.Visible = false;

                lblR1a.Enabled = false;
                lblR1a.Visible = false;

                lblR1b.Enabled = false;
                lblR1b.Visible = false;

                lblR2a.Enabled = false;
                lblR2a.Visible = false;

                lblR2b.Enabled = false;
                lblR2b.Visible = false;

                lblGround1.Enabled = false;
                lblGround1.Visible = false;

                lbl24v.Enabled = false;
                lbl24v.Visible = false;

                toolTip.SetToolTip(this.lblRx, "Serial Port 2");
                toolTip.SetToolTip(this.lblTx, "Serial Port 2");
                toolTip.SetToolTip(this.lblGround2, "+24v");
                toolTip.SetToolTip(this.lblDigitalIn1, "I/O 1");
                toolTip.SetToolTip(this.lblDigitalIn2, "I/O 2");
                toolTip.SetToolTip(this.lblDigitalIn3, "Ground");
                toolTip.SetToolTip(this.lblDigitalIn4, "Serial 3 RX -");
                toolTip.SetToolTip(this.lblGround3, "Serial 3 TX +");
                toolTip.SetToolTip(this.lblDigital1, "Ground");
                toolTip.SetToolTip(this.lblPullUp1, "Logic Input 2");
                toolTip.SetToolTip(this.lblDigitalOut2, "+24v");

            }
            else if (modelNumber == 6)
            {
                // Models 6 and 5 hide every pin label, and hidden controls get no mouse events.
                // Only the picture remains, with no hover highlight and no pin tooltips.
                pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("tek4proPanel")));

                lbl24v.Enabled = false;
                lbl24v.Visible = false;

                lblDigital1.Enabled = false;
                lblDigital1.Visible = false;

                lblDigitalIn1.Enabled = false;
                lblDigitalIn1.Visible = false;

                lblDigitalIn2.Enabled = false;
                lblDigitalIn2.Visible = false;

                lblDigitalIn3.Enabled = false;
                lblDigitalIn3.Visible = false;

                lblDigitalIn4.Enabled = false;
                lblDigitalIn4.Visible = false;

                lblDigitalOut2.Enabled = false;
                lblDigitalOut2.Visible = false;

                lblGround1.Enabled = false;
                lblGround1.Visible = false;

                lblGround2.Enabled = false;
                lblGround2.Visible = false;

                lblGround3.Enabled = false;
                lblGround3.Visible = false;

                lblGround4.Enabled = false;
                lblGround4.Visible = false;

                lblGround5.Enabled = false;
                lblGround5.Visible = false;

                lblPullUp1.Enabled = false;
                lblPullUp1.Visible = false;

                lblRx.Enabled = false;
                lblRx.Visible = false;

                lblTx.Enabled = false;
                lblTx.Visible = false;

                lblPullUp2.Enabled = false;
                lblPullUp2.Visible = false;

                lblR1a.Enabled = false;
                lblR1a.Visible = false;

                lblR1b.Enabled = false;
                lblR1b.Visible = false;

                lblR2a.Enabled = false;
                lblR2a.Visible = false;

                lblR2b.Enabled = false;
                lblR2b.Visible = false;

                lblGround1.Enabled = false;
                lblGround1.Visible = false;

                lbl24v.Enabled = false;
                lbl24v.Visible = false;
                // StretchImage scales the picture to fill the 388 by 54 box. No other branch sets
                // SizeMode, so after a call with 5 or 6 later layouts are stretched as well,
                // instead of using the default Normal mode.
                pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            }
            else if (modelNumber == 5)
            {
                // Gives the same label state and size mode as model 6, with the "TEKPCPanel"
                // picture. Setting the image last here does not change the final state.
                lbl24v.Enabled = false;
                lbl24v.Visible = false;

                lblDigital1.Enabled = false;
                lblDigital1.Visible = false;

                lblDigitalIn1.Enabled = false;
                lblDigitalIn1.Visible = false;

                lblDigitalIn2.Enabled = false;
                lblDigitalIn2.Visible = false;

                lblDigitalIn3.Enabled = false;
                lblDigitalIn3.Visible = false;

                lblDigitalIn4.Enabled = false;
                lblDigitalIn4.Visible = false;

                lblDigitalOut2.Enabled = false;
                lblDigitalOut2.Visible = false;

                lblGround1.Enabled = false;
                lblGround1.Visible = false;

                lblGround2.Enabled = false;
                lblGround2.Visible = false;

                lblGround3.Enabled = false;
                lblGround3.Visible = false;

                lblGround4.Enabled = false;
                lblGround4.Visible = false;

                lblGround5.Enabled = false;
                lblGround5.Visible = false;

                lblPullUp1.Enabled = false;
                lblPullUp1.Visible = false;

                lblRx.Enabled = false;
                lblRx.Visible = false;

                lblTx.Enabled = false;
                lblTx.Visible = false;

                lblPullUp2.Enabled = false;
                lblPullUp2.Visible = false;

                lblR1a.Enabled = false;
                lblR1a.Visible = false;

                lblR1b.Enabled = false;
                lblR1b.Visible = false;

                lblR2a.Enabled = false;
                lblR2a.Visible = false;

                lblR2b.Enabled = false;
                lblR2b.Visible = false;

                lblGround1.Enabled = false;
                lblGround1.Visible = false;

                lbl24v.Enabled = false;
                lbl24v.Visible = false;

                pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("TEKPCPanel")));
                pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            }
            else
            {
                // Reached for 1, 0, negatives and any unlisted number. It reloads the default
                // picture and shows every pin label.
                pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));

                lbl24v.Enabled = true;
                lbl24v.Visible = true;

                lblDigital1.Enabled = true;
                lblDigital1.Visible = true;

                lblDigitalIn1.Enabled = true;
                lblDigitalIn1.Visible = true;

                lblDigitalIn2.Enabled = true;
                lblDigitalIn2.Visible = true;

                lblDigitalIn3.Enabled = true;
                lblDigitalIn3.Visible = true;

                lblDigitalIn4.Enabled = true;
                lblDigitalIn4.Visible = true;

                lblDigitalOut2.Enabled = true;
                lblDigitalOut2.Visible = true;

                lblGround1.Enabled = true;
                lblGround1.Visible = true;

                lblGround2.Enabled = true;
                lblGround2.Visible = true;

                lblGround3.Enabled = true;
                lblGround3.Visible = true;

                lblGround4.Enabled = true;
                lblGround4.Visible = true;

                lblGround5.Enabled = true;
                lblGround5.Visible = true;

                lblPullUp1.Enabled = true;
                lblPullUp1.Visible = true;

                lblRx.Enabled = true;
                lblRx.Visible = true;

                lblTx.Enabled = true;
                lblTx.Visible = true;

                lblPullUp2.Enabled = true;
                lblPullUp2.Visible = true;

                lblR1a.Enabled = true;
                lblR1a.Visible = true;

                lblR1b.Enabled = true;
                lblR1b.Visible = true;

                lblR2a.Enabled = true;
                lblR2a.Visible = true;

                lblR2b.Enabled = true;
                lblR2b.Visible = true;

                lblGround1.Enabled = true;
                lblGround1.Visible = true;

                lbl24v.Enabled = true;
                lbl24v.Visible = true;

                // Restores the default text of these nine labels only. lblDigitalIn1 and
                // lblDigitalIn2 are not set here, so after an earlier call with 3 they still read
                // "I/O 1" and "I/O 2".
                toolTip.SetToolTip(this.lblRx, "Serial Port");
                toolTip.SetToolTip(this.lblTx, "Serial Port");
                toolTip.SetToolTip(this.lblDigitalIn3, "Logic Input 3");
                toolTip.SetToolTip(this.lblDigitalIn4, "Logic Input 4");
                toolTip.SetToolTip(this.lblGround3, "Ground");
                toolTip.SetToolTip(this.lblGround2, "Ground");
                toolTip.SetToolTip(this.lblDigital1, "Digital Out 1");
                toolTip.SetToolTip(this.lblPullUp1, "Pull Up 1");
                toolTip.SetToolTip(this.lblDigitalOut2, "Digital Out 2");
            }
        }

        /// <summary>
        /// Reverses Label_MouseEnter by painting the group chosen from _modelNumber and the label's
        /// Name back to LightGray, the default background. The groups must mirror those in
        /// Label_MouseEnter, or a highlighted label stays yellow after the pointer leaves.
        /// </summary>
        private void Label_MouseLeave(System.Object sender, System.EventArgs e)
        {
            // The handler is attached only to Label controls. Wiring it to another control type
            // would make this cast throw InvalidCastException.
            Label l = (Label)sender;
            if (_modelNumber == 1)
            {
                // Matches the Name string set in InitializeComponent, not the field. A label
                // renamed without updating these cases falls to the default branch, where only
                // that label changes colour.
                switch (l.Name)
                {
                    case "lblR1a":
                    case "lblR1b":
                        lblR1a.BackColor = System.Drawing.Color.LightGray;
                        lblR1b.BackColor = System.Drawing.Color.LightGray;
                        break;
                    case "lblR2a":
                    case "lblR2b":
                        lblR2a.BackColor = System.Drawing.Color.LightGray;
                        lblR2b.BackColor = System.Drawing.Color.LightGray;
                        break;
                    case "lblTx":
                    case "lblRx":
                        lblTx.BackColor = System.Drawing.Color.LightGray;
                        lblRx.BackColor = System.Drawing.Color.LightGray;
                        break;
                    // Any ground pin resets all five ground labels and lblDigital1 as well. The
                    // matching enter branch does not colour lblDigital1, and it is already
                    // LightGray unless it is hovered itself, so the extra reset has no visible
                    // effect.
                    case "lblGround1":
                    case "lblGround2":
                    case "lblGround3":
                    case "lblGround4":
                    case "lblGround5":
                        lblDigital1.BackColor = System.Drawing.Color.LightGray;
                        lblGround1.BackColor = System.Drawing.Color.LightGray;
                        lblGround2.BackColor = System.Drawing.Color.LightGray;
                        lblGround3.BackColor = System.Drawing.Color.LightGray;
                        lblGround4.BackColor = System.Drawing.Color.LightGray;
                        lblGround5.BackColor = System.Drawing.Color.LightGray;
                        break;
                    default:
                        l.BackColor = System.Drawing.Color.LightGray;
                        break;
                }
            }
            else if (_modelNumber == 2)
            {
                // For model 2, lblDigital1, lblGround4 and lblGround5 form one group, and all
                // three carry the "Ground" tooltip in that layout.
                switch (l.Name)
                {
                    case "lblTx":
                    case "lblRx":
                        lblTx.BackColor = System.Drawing.Color.LightGray;
                        lblRx.BackColor = System.Drawing.Color.LightGray;
                        break;
                    case "lblGround4":
                    case "lblGround5":
                    case "lblDigital1":
                        lblDigital1.BackColor = System.Drawing.Color.LightGray;
                        lblGround4.BackColor = System.Drawing.Color.LightGray;
                        lblGround5.BackColor = System.Drawing.Color.LightGray;
                        break;
                    default:
                        l.BackColor = System.Drawing.Color.LightGray;
                        break;
                }
            }
            else // All other models
            {
                // Used for models 3 to 6, for the initial 0 and for any other value except 1 and
                // 2. For example, leaving lblDigitalIn3 resets lblDigital1, lblGround4, lblGround5
                // and lblDigitalIn3 together.
                switch (l.Name)
                {
                    case "lblDigitalOut2":
                    case "lblGround2":
                        lblDigitalOut2.BackColor = System.Drawing.Color.LightGray;
                        lblGround2.BackColor = System.Drawing.Color.LightGray;
                        break;
                    case "lblTx":
                    case "lblRx":
                        lblTx.BackColor = System.Drawing.Color.LightGray;
                        lblRx.BackColor = System.Drawing.Color.LightGray;
                        break;
                    case "lblGround4":
                    case "lblGround5":
                    case "lblDigital1":
                    case "lblDigitalIn3":
                        lblDigital1.BackColor = System.Drawing.Color.LightGray;
                        lblGround4.BackColor = System.Drawing.Color.LightGray;
                        lblGround5.BackColor = System.Drawing.Color.LightGray;
                        lblDigitalIn3.BackColor = System.Drawing.Color.LightGray;
                        break;
                    default:
                        l.BackColor = System.Drawing.Color.LightGray;
                        break;
                }
            }
            
        }

        /// <summary>
        /// Highlights the hovered pin and the pins grouped with it, using the light yellow (255,
        /// 255, 192). With model 1, entering lblR2b colours lblR2a and lblR2b, entering lblGround3
        /// colours all five ground labels, and entering lbl24v hits the default case and colours
        /// only itself.
        /// </summary>
        private void Label_MouseEnter(System.Object sender, System.EventArgs e)
        {
            Label l = (Label)sender;
            // Read on every hover, so the grouping follows the latest ChangeImage call without
            // rewiring the handlers.
            if (_modelNumber == 1)
            {
                switch (l.Name)
                {
                    case "lblR1a":
                    case "lblR1b":
                        lblR1a.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
                        lblR1b.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
                        break;
                    case "lblR2a":
                    case "lblR2b":
                        lblR2a.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
                        lblR2b.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
                        break;
                    case "lblTx":
                    case "lblRx":
                        lblTx.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
                        lblRx.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
                        break;
                    case "lblGround1":
                    case "lblGround2":
                    case "lblGround3":
                    case "lblGround4":
                    case "lblGround5":
                        lblGround1.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
                        lblGround2.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
                        lblGround3.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
                        lblGround4.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
                        lblGround5.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
                        break;
                    default:
                        l.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
                        break;
                }
            }
            else if (_modelNumber == 2)
            {
                // Only the serial pair and the three "Ground" labels of the model 2 layout are
                // grouped. Every other pin, including lblDigitalOut2 ("+24v"), lights alone.
                switch (l.Name)
                {
                    case "lblTx":
                    case "lblRx":
                        lblTx.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
                        lblRx.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
                        break;
                    case "lblDigital1":
                    case "lblGround4":
                    case "lblGround5":
                        lblDigital1.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
                        lblGround4.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
                        lblGround5.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
                        break;
                    default:
                        l.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
                        break;
                }
            }
            else
            {
                // Uses the same groups as the final branch of Label_MouseLeave. With model 3
                // tooltips, entering lblGround2 ("+24v") also lights lblDigitalOut2 ("+24v"), and
                // entering lblDigitalIn3 ("Ground") lights all four ground pins.
                switch (l.Name)
                {
                    case "lblTx":
                    case "lblRx":
                        lblTx.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
                        lblRx.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
                        break;
                    case "lblDigitalOut2":
                    case "lblGround2":
                        lblDigitalOut2.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
                        lblGround2.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
                        break;
                    case "lblDigital1":
                    case "lblDigitalIn3":
                    case "lblGround4":
                    case "lblGround5":
                        lblDigital1.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
                        lblGround4.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
                        lblGround5.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
                        lblDigitalIn3.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
                        break;
                    default:
                        l.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
                        break;
                }
            }            
        }
    }
}
