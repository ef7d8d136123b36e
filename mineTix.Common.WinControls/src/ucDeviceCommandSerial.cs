/*
 * Edits one serial device command in a WinForms control: CommandShow copies a
 * tvDeviceCommandSerial into the controls and CommandUpdate writes the edited values back into the
 * same object. The data type combo picks which lower panel is visible: the option list for byte
 * and status types, the set-value panel for integer, and neither for string. Operation flags move
 * between an int and two eight-item checklists through tvSerialOperation. Option-list actions
 * raised by ucOptions are re-raised as this control's own events with this control as sender.
 * _originalCommandType and _commandTypeChanged are set in CommandShow and the combo handler, and
 * CommandUpdate reads them to decide whether to clear the options, so CommandShow must run first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using mineTix.Common.Driver;
using mineTix.Common.Helpers;
namespace mineTix.Common.WinControls
{
    public class ucDeviceCommandSerial : UserControl
    {
        /// <summary>
        /// Type the command had when CommandShow loaded it. The combo handler and CommandUpdate
        /// compare the current selection against it.
        /// </summary>
        private tvDeviceCommandType _originalCommandType;
        /// <summary>
        /// Becomes true once the combo has shown a type other than _originalCommandType, and stays
        /// true even if the user selects the original type again. Only CommandShow resets it.
        /// </summary>
        private bool _commandTypeChanged;
        /// <summary>
        /// Raised with a fresh CommandOptionEventArgs(0), not with the arguments that ucOptions
        /// sent.
        /// </summary>
        public event CommandOptionEventHandler commandOptionAdd;
        public event CommandOptionEventHandler commandOptionEdit;
        public event CommandOptionEventHandler commandOptionRemove;
        public event CommandOptionEventHandler commandOptionMoveUp;
        public event CommandOptionEventHandler commandOptionMoveDown;
        public event CommandOptionEventHandler commandOptionCopyPaste;
        public event CommandOptionEventHandler commandOptionCopy;
        public event CommandOptionEventHandler commandOptionPaste;
        public event CommandOptionEventHandler commandOptionFindReplace;
        public event CommandOptionEventHandler commandOptionChangeOperation;
        /// <summary>
        /// Uses its own handler and argument type, and is raised directly in
        /// ucOptions_commandOptionMove rather than through an On method.
        /// </summary>
        public event CommandOptionEventMoveHandler commandOptionMove;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private GroupBox groupBox1;
        private TextBox txtTX;
        private ucDeviceCommandOptionList ucOptions;
        private TextBox txtCommandName;
        private ComboBox cboDataType;
        private TextBox txtRX;
        private CheckedListBox clbOperation;
        private Button cmdReceiveHelp;
        private GroupBox gbOptions;
        private GroupBox gbInteger;
        private Label label6;
        private TextBox txtIntegerTX;
        private Label label7;
        private TextBox txtIntegerOperational;
        private CheckedListBox clbIntegerOperation;
        private Button cmdSetValHelp;
        private Container components;
        public ucDeviceCommandSerial()
        {
            InitializeComponent();
            // Every ucOptions event except commandOptionAdd is hooked here. commandOptionAdd is
            // hooked inside InitializeComponent, so both places must stay in sync when events are
            // added.
            ucOptions.commandOptionEdit += ucOptions_commandOptionEdit;
            ucOptions.commandOptionRemove += ucOptions_commandOptionRemove;
            ucOptions.commandOptionMoveUp += ucOptions_commandOptionMoveUp;
            ucOptions.commandOptionMoveDown += ucOptions_commandOptionMoveDown;
            ucOptions.commandOptionMove += ucOptions_commandOptionMove;
            ucOptions.commandOptionCopyPaste += ucOptions_commandOptionCopyPaste;
            ucOptions.commandOptionCopy += ucOptions_commandOptionCopy;
            ucOptions.commandOptionPaste += ucOptions_commandOptionPaste;
            ucOptions.commandOptionFindReplace += ucOptions_commandOptionFindReplace;
            ucOptions.commandOptionChangeOperation += ucOptions_commandOptionChangeOperation;
        }
        /// <summary>
        /// Loads the command into the controls. The command is only read here, although it is
        /// passed by ref.
        /// </summary>
        public void CommandShow(ref tvDeviceCommandSerial command)
        {
            // These must be set before setDeviceCommandType. Changing SelectedIndex fires
            // cboDataType_SelectedIndexChanged, which compares against _originalCommandType.
            // Because the original is already stored, loading the command's own type does not mark
            // it as changed.
            _originalCommandType = command.CommandType;
            _commandTypeChanged = false;
            setDeviceCommandType(command.CommandType);
            txtCommandName.Text = command.Name;
            SetOperation(command.Operation);
            txtTX.Text = command.Transmit;
            txtRX.Text = command.Receive;
            SetIntegerOperation(command.IntegerOperation);
            txtIntegerTX.Text = command.IntegerTransmit;
            txtIntegerOperational.Text = command.IntegerOperational;
            // The list is configured for the serial port type before the options are handed to it.
            ucOptions.SetListForPortType(tvPortType.Serial, frmDeviceCommandOutputOption.OutputType.IO_Type);
            ucOptions.DeviceCommandOptionsShow(command.Options);
        }
        /// <summary>
        /// Writes the controls back into the caller's command object. Options are edited through
        /// the forwarded events, so only clearing happens here.
        /// </summary>
        public void CommandUpdate(ref tvDeviceCommandSerial command)
        {
            command.CommandType = getDeviceCommandType();
            command.Name = txtCommandName.Text;
            command.Operation = GetOperation();
            command.Transmit = txtTX.Text;
            command.Receive = txtRX.Text;
            command.IntegerOperation = GetIntegerOperation();
            command.IntegerTransmit = txtIntegerTX.Text;
            command.IntegerOperational = txtIntegerOperational.Text;
            // Clearing depends on the type history. If the final type differs from the original,
            // the options are cleared without asking. If the user changed the type and then
            // returned to the original, a Yes/No prompt decides. If the type never changed, the
            // options are kept.
            if (_commandTypeChanged)
            {
                if (_originalCommandType == command.CommandType)
                {
                    if (MessageBox.Show("Do you want to clear the command options?", "Device Command Serial Save", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        command.Options.Clear();
                    }
                }
                else
                {
                    command.Options.Clear();
                }
            }
        }
        /// <summary>
        /// Only the query transmit and receive strings are checked with tvByteStreamHelper.IsValid;
        /// the integer transmit and operational fields are not. Both checks run even when the first
        /// fails, and the result is true only when both pass.
        /// </summary>
        public bool IsValid()
        {
            bool result = true;
            if (!tvByteStreamHelper.IsValid(txtTX.Text))
            {
                result = false;
            }
            if (!tvByteStreamHelper.IsValid(txtRX.Text))
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Runs on every selection change, including the programmatic one from
        /// setDeviceCommandType. gbInteger and gbOptions share the same location, so at most one is
        /// made visible here.
        /// </summary>
        private void cboDataType_SelectedIndexChanged(object sender, EventArgs e)
        {
            tvDeviceCommandType deviceCommandType = getDeviceCommandType();
            if (_originalCommandType != deviceCommandType)
            {
                _commandTypeChanged = true;
            }
            // Example: selecting index 1 yields tvDeviceCommandInteger, which hides the option
            // list and shows the set-value panel. Selecting index 2 (string) falls to default and
            // hides both panels.
            switch (deviceCommandType)
            {
                case tvDeviceCommandType.tvDeviceCommandByte:
                case tvDeviceCommandType.tvDeviceCommandStatusMutex:
                case tvDeviceCommandType.tvDeviceCommandStatusBitwise:
                {
                    gbInteger.Visible = false;
                    gbOptions.Visible = true;
                    break;
                }
                case tvDeviceCommandType.tvDeviceCommandInteger:
                {
                    gbOptions.Visible = false;
                    gbInteger.Visible = true;
                    break;
                }
                default:
                {
                    gbOptions.Visible = false;
                    gbInteger.Visible = false;
                    break;
                }
            }
        }
        /// <summary>
        /// Ignores the incoming arguments and forwards no index.
        /// </summary>
        private void ucOptions_commandOptionAdd(object sender, CommandOptionEventArgs e)
        {
            OnCommandOptionAdd();
        }
        private void ucOptions_commandOptionEdit(object sender, CommandOptionEventArgs e)
        {
            OnCommandOptionEdit(e);
        }
        private void ucOptions_commandOptionRemove(object sender, CommandOptionEventArgs e)
        {
            OnCommandOptionRemove(e);
        }
        private void ucOptions_commandOptionMoveUp(object sender, CommandOptionEventArgs e)
        {
            OnCommandOptionMoveUp(e);
        }
        private void ucOptions_commandOptionMoveDown(object sender, CommandOptionEventArgs e)
        {
            OnCommandOptionMoveDown(e);
        }
        /// <summary>
        /// Each On method checks for null before invoking, so an event with no subscriber is
        /// silently skipped.
        /// </summary>
        private void OnCommandOptionAdd()
        {
            if (commandOptionAdd != null)
            {
                commandOptionAdd(this, new CommandOptionEventArgs(0));
            }
        }
        private void OnCommandOptionEdit(CommandOptionEventArgs e)
        {
            if (commandOptionEdit != null)
            {
                commandOptionEdit(this, e);
            }
        }
        private void OnCommandOptionRemove(CommandOptionEventArgs e)
        {
            if (commandOptionRemove != null)
            {
                commandOptionRemove(this, e);
            }
        }
        private void OnCommandOptionMoveUp(CommandOptionEventArgs e)
        {
            if (commandOptionMoveUp != null)
            {
                commandOptionMoveUp(this, e);
            }
        }
        private void OnCommandOptionMoveDown(CommandOptionEventArgs e)
        {
            if (commandOptionMoveDown != null)
            {
                commandOptionMoveDown(this, e);
            }
        }
        private void OnCommandOptionCopyPaste(CommandOptionEventArgs e)
        {
            if (commandOptionCopyPaste != null)
            {
                commandOptionCopyPaste(this, e);
            }
        }
        private void OnCommandOptionCopy(CommandOptionEventArgs e)
        {
            if (commandOptionCopy != null)
            {
                commandOptionCopy(this, e);
            }
        }
        private void OnCommandOptionPaste(CommandOptionEventArgs e)
        {
            if (commandOptionPaste != null)
            {
                commandOptionPaste(this, e);
            }
        }
        private void OnCommandOptionFindReplace(CommandOptionEventArgs e)
        {
            if (commandOptionFindReplace != null)
            {
                commandOptionFindReplace(this, e);
            }
        }
        private void OnCommandOptionChangeOperation(CommandOptionEventArgs e)
        {
            if (commandOptionChangeOperation != null)
            {
                commandOptionChangeOperation(this, e);
            }
        }
        /// <summary>
        /// Maps a command type to a combo index. The order 0 to 4 must match the item list in
        /// InitializeComponent and getDeviceCommandType. A type not listed leaves the current
        /// selection, and therefore the visible panel, unchanged.
        /// </summary>
        private void setDeviceCommandType(tvDeviceCommandType commandType)
        {
            switch (commandType)
            {
                case tvDeviceCommandType.tvDeviceCommandByte:
                {
                    cboDataType.SelectedIndex = 0;
                    break;
                }
                case tvDeviceCommandType.tvDeviceCommandInteger:
                {
                    cboDataType.SelectedIndex = 1;
                    break;
                }
                case tvDeviceCommandType.tvDeviceCommandString:
                {
                    cboDataType.SelectedIndex = 2;
                    break;
                }
                case tvDeviceCommandType.tvDeviceCommandStatusBitwise:
                {
                    cboDataType.SelectedIndex = 3;
                    break;
                }
                case tvDeviceCommandType.tvDeviceCommandStatusMutex:
                {
                    cboDataType.SelectedIndex = 4;
                    break;
                }
            }
        }
        /// <summary>
        /// Reverse of setDeviceCommandType. With no selection (SelectedIndex -1) or an index
        /// outside 0 to 4, the result falls back to tvDeviceCommandByte.
        /// </summary>
        private tvDeviceCommandType getDeviceCommandType()
        {
            tvDeviceCommandType result = tvDeviceCommandType.tvDeviceCommandByte;
            switch (cboDataType.SelectedIndex)
            {
                case 0:
                {
                    result = tvDeviceCommandType.tvDeviceCommandByte;
                    break;
                }
                case 1:
                {
                    result = tvDeviceCommandType.tvDeviceCommandInteger;
                    break;
                }
                case 2:
                {
                    result = tvDeviceCommandType.tvDeviceCommandString;
                    break;
                }
                case 3:
                {
                    result = tvDeviceCommandType.tvDeviceCommandStatusBitwise;
                    break;
                }
                case 4:
                {
                    result = tvDeviceCommandType.tvDeviceCommandStatusMutex;
                    break;
                }
            }
            return result;
        }
        /// <summary>
        /// Unpacks the flags into the eight query checklist items. Item i must correspond to the
        /// property set at position i, in the same order GetOperation reads them back. The cast
        /// keeps only the low eight bits, so 257 is treated as 1.
        /// </summary>
        private void SetOperation(int operation)
        {
            tvSerialOperation tvSerialOperation = new tvSerialOperation((byte)operation);
            clbOperation.SetItemChecked(0, tvSerialOperation.AllowTransmit);
            clbOperation.SetItemChecked(1, tvSerialOperation.CheckForReturn);
            clbOperation.SetItemChecked(2, tvSerialOperation.AllowDuringPowerOff);
            clbOperation.SetItemChecked(3, tvSerialOperation.UseReturnArray);
            clbOperation.SetItemChecked(4, tvSerialOperation.UseSpecialFeedback);
            clbOperation.SetItemChecked(5, tvSerialOperation.ReportError);
            clbOperation.SetItemChecked(6, tvSerialOperation.ReturnReceivedValue);
            clbOperation.SetItemChecked(7, tvSerialOperation.IncludeChecksum);
        }
        /// <summary>
        /// Same unpacking as SetOperation, applied to the set-value checklist.
        /// </summary>
        private void SetIntegerOperation(int operation)
        {
            tvSerialOperation tvSerialOperation = new tvSerialOperation((byte)operation);
            clbIntegerOperation.SetItemChecked(0, tvSerialOperation.AllowTransmit);
            clbIntegerOperation.SetItemChecked(1, tvSerialOperation.CheckForReturn);
            clbIntegerOperation.SetItemChecked(2, tvSerialOperation.AllowDuringPowerOff);
            clbIntegerOperation.SetItemChecked(3, tvSerialOperation.UseReturnArray);
            clbIntegerOperation.SetItemChecked(4, tvSerialOperation.UseSpecialFeedback);
            clbIntegerOperation.SetItemChecked(5, tvSerialOperation.ReportError);
            clbIntegerOperation.SetItemChecked(6, tvSerialOperation.ReturnReceivedValue);
            clbIntegerOperation.SetItemChecked(7, tvSerialOperation.IncludeChecksum);
        }
        /// <summary>
        /// Builds a tvSerialOperation from the check states, reading items in the same order
        /// SetOperation writes them, and returns its packed value. Only CheckState.Checked counts
        /// as set, so an indeterminate item reads as false.
        /// </summary>
        private int GetOperation()
        {
            tvSerialOperation tvSerialOperation = new tvSerialOperation();
            tvSerialOperation.AllowTransmit = (clbOperation.GetItemCheckState(0) == CheckState.Checked);
            tvSerialOperation.CheckForReturn = (clbOperation.GetItemCheckState(1) == CheckState.Checked);
            tvSerialOperation.AllowDuringPowerOff = (clbOperation.GetItemCheckState(2) == CheckState.Checked);
            tvSerialOperation.UseReturnArray = (clbOperation.GetItemCheckState(3) == CheckState.Checked);
            tvSerialOperation.UseSpecialFeedback = (clbOperation.GetItemCheckState(4) == CheckState.Checked);
            tvSerialOperation.ReportError = (clbOperation.GetItemCheckState(5) == CheckState.Checked);
            tvSerialOperation.ReturnReceivedValue = (clbOperation.GetItemCheckState(6) == CheckState.Checked);
            tvSerialOperation.IncludeChecksum = (clbOperation.GetItemCheckState(7) == CheckState.Checked);
            return tvSerialOperation.GetOperation();
        }
        /// <summary>
        /// Packs the set-value checklist exactly as GetOperation packs the query checklist, so the
        /// two flag sets are stored independently.
        /// </summary>
        private int GetIntegerOperation()
        {
            tvSerialOperation tvSerialOperation = new tvSerialOperation();
            tvSerialOperation.AllowTransmit = (clbIntegerOperation.GetItemCheckState(0) == CheckState.Checked);
            tvSerialOperation.CheckForReturn = (clbIntegerOperation.GetItemCheckState(1) == CheckState.Checked);
            tvSerialOperation.AllowDuringPowerOff = (clbIntegerOperation.GetItemCheckState(2) == CheckState.Checked);
            tvSerialOperation.UseReturnArray = (clbIntegerOperation.GetItemCheckState(3) == CheckState.Checked);
            tvSerialOperation.UseSpecialFeedback = (clbIntegerOperation.GetItemCheckState(4) == CheckState.Checked);
            tvSerialOperation.ReportError = (clbIntegerOperation.GetItemCheckState(5) == CheckState.Checked);
            tvSerialOperation.ReturnReceivedValue = (clbIntegerOperation.GetItemCheckState(6) == CheckState.Checked);
            tvSerialOperation.IncludeChecksum = (clbIntegerOperation.GetItemCheckState(7) == CheckState.Checked);
            return tvSerialOperation.GetOperation();
        }
        /// <summary>
        /// Creates and shows a new modeless help window on every click, so repeated clicks open
        /// several windows.
        /// </summary>
        private void cmdReceiveHelp_Click(object sender, EventArgs e)
        {
            frmReceiveHelp frmReceiveHelp = new frmReceiveHelp();
            frmReceiveHelp.Show();
        }
        private void ucOptions_commandOptionMove(object sender, CommandOptionEventMoveArgs e)
        {
            if (commandOptionMove != null)
            {
                commandOptionMove(this, e);
            }
        }
        private void ucOptions_commandOptionCopyPaste(object sender, CommandOptionEventArgs e)
        {
            OnCommandOptionCopyPaste(e);
        }
        private void ucOptions_commandOptionCopy(object sender, CommandOptionEventArgs e)
        {
            OnCommandOptionCopy(e);
        }
        private void ucOptions_commandOptionPaste(object sender, CommandOptionEventArgs e)
        {
            OnCommandOptionPaste(e);
        }
        private void ucOptions_commandOptionFindReplace(object sender, CommandOptionEventArgs e)
        {
            OnCommandOptionFindReplace(e);
        }
        private void ucOptions_commandOptionChangeOperation(object sender, CommandOptionEventArgs e)
        {
            OnCommandOptionChangeOperation(e);
        }
        private void cmdSetValHelp_Click(object sender, EventArgs e)
        {
            frmSetValHelp frmSetValHelp = new frmSetValHelp();
            frmSetValHelp.Show();
        }
        /// <summary>
        /// Disposes the designer components container when disposing explicitly, then lets the base
        /// class release the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the layout. Both checklists hold eight items whose order must match the indexes
        /// used by SetOperation and GetOperation. The combo's five items must match the index
        /// mapping in setDeviceCommandType and getDeviceCommandType. gbInteger and gbOptions are
        /// placed at the same point and rely on the combo handler to show one of them. The transmit
        /// and receive boxes limit input to 256 characters.
        /// </summary>
        private void InitializeComponent()
        {
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            label5 = new Label();
            groupBox1 = new GroupBox();
            cmdReceiveHelp = new Button();
            clbOperation = new CheckedListBox();
            txtRX = new TextBox();
            txtTX = new TextBox();
            gbOptions = new GroupBox();
            txtCommandName = new TextBox();
            cboDataType = new ComboBox();
            gbInteger = new GroupBox();
            clbIntegerOperation = new CheckedListBox();
            txtIntegerOperational = new TextBox();
            label7 = new Label();
            txtIntegerTX = new TextBox();
            label6 = new Label();
            cmdSetValHelp = new Button();
            ucOptions = new ucDeviceCommandOptionList();
            groupBox1.SuspendLayout();
            gbOptions.SuspendLayout();
            gbInteger.SuspendLayout();
            SuspendLayout();
            label1.Location = new Point(0, 0);
            label1.Name = "label1";
            label1.Size = new Size(80, 23);
            label1.TabIndex = 0;
            label1.Text = "Data Type:";
            label2.Location = new Point(0, 24);
            label2.Name = "label2";
            label2.Size = new Size(96, 23);
            label2.TabIndex = 2;
            label2.Text = "Command Name:";
            label3.Location = new Point(16, 16);
            label3.Name = "label3";
            label3.Size = new Size(64, 23);
            label3.TabIndex = 0;
            label3.Text = "Operation";
            label4.Location = new Point(16, 152);
            label4.Name = "label4";
            label4.Size = new Size(56, 23);
            label4.TabIndex = 2;
            label4.Text = "Transmit";
            label5.Location = new Point(16, 176);
            label5.Name = "label5";
            label5.Size = new Size(64, 16);
            label5.TabIndex = 4;
            label5.Text = "Receive";
            groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox1.Controls.Add(cmdReceiveHelp);
            groupBox1.Controls.Add(clbOperation);
            groupBox1.Controls.Add(txtRX);
            groupBox1.Controls.Add(txtTX);
            groupBox1.Controls.Add(label5);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(label3);
            groupBox1.Location = new Point(0, 48);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(312, 208);
            groupBox1.TabIndex = 4;
            groupBox1.TabStop = false;
            groupBox1.Text = "Query";
            cmdReceiveHelp.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            cmdReceiveHelp.Location = new Point(32, 120);
            cmdReceiveHelp.Name = "cmdReceiveHelp";
            cmdReceiveHelp.Size = new Size(16, 18);
            cmdReceiveHelp.TabIndex = 21;
            cmdReceiveHelp.Text = "?";
            cmdReceiveHelp.TextAlign = ContentAlignment.MiddleLeft;
            cmdReceiveHelp.Click += cmdReceiveHelp_Click;
            clbOperation.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            clbOperation.Items.AddRange(new object[]
		    {
  		    "Allow Transmit",
		    "Check for Return",
  		    "Allow during power off",
  		    "Use Return Length Value/Use Return Array",
  		    "Convert",
  		    "Report Error",
  		    "Return Received Value",
  		    "Include Checksum"
		    });
            clbOperation.Location = new Point(88, 16);
            clbOperation.Name = "clbOperation";
            clbOperation.Size = new Size(216, 124);
            clbOperation.TabIndex = 1;
            txtRX.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtRX.Font = new Font("Microsoft Sans Serif", 14f);
            txtRX.Location = new Point(88, 176);
            txtRX.MaxLength = 256;
            txtRX.Name = "txtRX";
            txtRX.Size = new Size(216, 29);
            txtRX.TabIndex = 5;
            txtTX.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtTX.Font = new Font("Microsoft Sans Serif", 14f);
            txtTX.Location = new Point(88, 152);
            txtTX.MaxLength = 256;
            txtTX.Name = "txtTX";
            txtTX.Size = new Size(216, 29);
            txtTX.TabIndex = 3;
            gbOptions.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gbOptions.Controls.Add(ucOptions);
            gbOptions.Location = new Point(0, 256);
            gbOptions.Name = "gbOptions";
            gbOptions.Size = new Size(312, 445);
            gbOptions.TabIndex = 5;
            gbOptions.TabStop = false;
            gbOptions.Text = "Options";
            txtCommandName.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtCommandName.Location = new Point(88, 24);
            txtCommandName.Name = "txtCommandName";
            txtCommandName.Size = new Size(224, 20);
            txtCommandName.TabIndex = 3;
            cboDataType.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            cboDataType.DropDownStyle = ComboBoxStyle.DropDownList;
            cboDataType.Items.AddRange(new object[]
		    {
  		    "Byte",
		    "Integer",
  		    "String",
  		    "Status (Bitwise)",
  		    "Status (Mutually Exclusive)"
		    });
            cboDataType.Location = new Point(88, 0);
            cboDataType.Name = "cboDataType";
            cboDataType.Size = new Size(224, 21);
            cboDataType.TabIndex = 1;
            cboDataType.SelectedIndexChanged += cboDataType_SelectedIndexChanged;
            gbInteger.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            gbInteger.Controls.Add(clbIntegerOperation);
            gbInteger.Controls.Add(txtIntegerOperational);
            gbInteger.Controls.Add(label7);
            gbInteger.Controls.Add(txtIntegerTX);
            gbInteger.Controls.Add(label6);
            gbInteger.Controls.Add(cmdSetValHelp);
            gbInteger.Location = new Point(0, 256);
            gbInteger.Name = "gbInteger";
            gbInteger.Size = new Size(312, 208);
            gbInteger.TabIndex = 6;
            gbInteger.TabStop = false;
            gbInteger.Text = "Set Value";
            clbIntegerOperation.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            clbIntegerOperation.Items.AddRange(new object[]
		    {
  		    "Allow Transmit",
		    "Check for Return",
  		    "Allow during power off",
  		    "Use Return Length Value/Use Return Array",
  		    "Convert",
  		    "Report Error",
  		    "Return Received Value",
  		    "Include Checksum"
		    });
            clbIntegerOperation.Location = new Point(88, 16);
            clbIntegerOperation.Name = "clbIntegerOperation";
            clbIntegerOperation.Size = new Size(216, 124);
            clbIntegerOperation.TabIndex = 4;
            txtIntegerOperational.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtIntegerOperational.Font = new Font("Microsoft Sans Serif", 14f);
            txtIntegerOperational.Location = new Point(88, 168);
            txtIntegerOperational.Name = "txtIntegerOperational";
            txtIntegerOperational.Size = new Size(216, 29);
            txtIntegerOperational.TabIndex = 3;
            label7.Location = new Point(16, 168);
            label7.Name = "label7";
            label7.Size = new Size(72, 16);
            label7.TabIndex = 2;
            label7.Text = "Operational:";
            txtIntegerTX.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtIntegerTX.Font = new Font("Microsoft Sans Serif", 14f);
            txtIntegerTX.Location = new Point(88, 144);
            txtIntegerTX.Name = "txtIntegerTX";
            txtIntegerTX.Size = new Size(216, 29);
            txtIntegerTX.TabIndex = 1;
            label6.Location = new Point(16, 144);
            label6.Name = "label6";
            label6.Size = new Size(56, 16);
            label6.TabIndex = 0;
            label6.Text = "Transmit:";
            cmdSetValHelp.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            cmdSetValHelp.Location = new Point(32, 112);
            cmdSetValHelp.Name = "cmdSetValHelp";
            cmdSetValHelp.Size = new Size(16, 18);
            cmdSetValHelp.TabIndex = 22;
            cmdSetValHelp.Text = "?";
            cmdSetValHelp.TextAlign = ContentAlignment.MiddleLeft;
            cmdSetValHelp.Click += cmdSetValHelp_Click;
            ucOptions.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ucOptions.Location = new Point(8, 16);
            ucOptions.Name = "ucOptions";
            ucOptions.Size = new Size(296, 423);
            ucOptions.TabIndex = 0;
            ucOptions.commandOptionAdd += ucOptions_commandOptionAdd;
            Controls.Add(cboDataType);
            Controls.Add(txtCommandName);
            Controls.Add(groupBox1);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(gbInteger);
            Controls.Add(gbOptions);
            Name = "ucDeviceCommandSerial";
            Size = new Size(312, 704);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            gbOptions.ResumeLayout(false);
            gbInteger.ResumeLayout(false);
            gbInteger.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
