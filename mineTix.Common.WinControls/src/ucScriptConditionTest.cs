/*
 * Builds one tvMacroConditionTest from four chained drop-downs. Picking a port fills the command
 * list with that port's tvDeviceCommand entries, and picking a command fills the option list with
 * its options. PortsSet must be called first: it stores the ports and fills the port list, whose
 * index SelectedPort then reads from _ports. ConditionTestShow selects entries by name, and
 * ConditionTestGet reads them back into a new test.
 */
using System;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
    /// <summary>
    /// One test of a macro condition: a command of a port, the comparison, and the option its
    /// value is compared with.
    /// </summary>
    public class ucScriptConditionTest : System.Windows.Forms.UserControl
    {
        #region Private Members

        /// <summary>
        /// List index plus 1 equals the tvMacroConditionType value. For example, "&gt;=" at index 5
        /// is stored as type 6.
        /// </summary>
        private static readonly string[] _conditionNames = new string[] { "=", "!=", "<", "<=", ">", ">=" };

        private bool _isTEK2;
        private tvPortCollection _ports;
        private System.Windows.Forms.ComboBox cboPort;
        private System.Windows.Forms.ComboBox cboCommand;
        private System.Windows.Forms.ComboBox cboCondition;
        private System.Windows.Forms.ComboBox cboOption;
        private System.ComponentModel.Container components = null;

        #endregion Private Members

        #region Constructor

        public ucScriptConditionTest()
        {
            InitializeComponent();
            // Starts on "=", so ConditionTestGet never casts index -1 to type 0.
            cboCondition.SelectedIndex = 0;
        }

        #endregion Constructor

        #region Public Properties

        public bool IsTEK2
        {
            set { _isTEK2 = value; }
        }

        #endregion Public Properties

        #region Public Methods

        public void PortsSet(tvPortCollection ports)
        {
            // Stored even when null, in which case SelectedPort returns null and the other lists
            // stay empty.
            _ports = ports;
            cboPort.Items.Clear();
            // Commands and options belong to the old port, so they are cleared with it.
            cboCommand.Items.Clear();
            cboOption.Items.Clear();
            if (ports == null)
                return;
            foreach (tvPort port in ports)
            {
                cboPort.Items.Add(port.PortName);
            }
        }

        /// <summary>
        /// Selects the port, command and option the test names; a name not in the lists leaves
        /// that list without a selection.
        /// </summary>
        public void ConditionTestShow(tvMacroConditionTest test)
        {
            if (test == null)
            {
                // Clearing the port fires cboPort_SelectedIndexChanged, which empties the command
                // and option lists. The comparison keeps its last choice.
                cboPort.SelectedIndex = -1;
                return;
            }
            // The order matters. Selecting the port fires its handler, which refills the commands
            // before the command name is looked up. Selecting the command in turn refills the
            // options before the option lookup.
            cboPort.SelectedIndex = cboPort.Items.IndexOf(test.DeviceName);
            cboCommand.SelectedIndex = cboCommand.Items.IndexOf(test.CommandName);
            cboOption.SelectedIndex = cboOption.Items.IndexOf(test.OptionName);
            // Type values of 0 or less show as "="; for example, type 3 selects index 2, "<".
            cboCondition.SelectedIndex = Math.Max(0, (int)test.ConditionType - 1);
        }

        /// <summary>
        /// Returns the test as selected, its command carrying the value of the selected option;
        /// null when no command is selected.
        /// </summary>
        public tvMacroConditionTest ConditionTestGet()
        {
            // Null when no port or no command is selected, or when no listed command matches the
            // shown name.
            tvDeviceCommand command = SelectedCommand();

            if (command == null)
                return null;

            tvMacroConditionTest test = new tvMacroConditionTest();
            test.DeviceName = cboPort.Text;
            test.CommandName = command.Name;
            test.ConditionType = (tvMacroConditionType)(cboCondition.SelectedIndex + 1);
            // SetValue below acts on this new object rather than on the command held by the port.
            test.Command = new tvDeviceCommand(command);
            if (cboOption.SelectedIndex >= 0)
            {
                // The option list was filled from command.Options in the same order, so the list
                // index addresses the matching option.
                IDeviceCommandOption option = command.Options[cboOption.SelectedIndex];
                test.OptionName = option.Name;
                // Options of any other IDeviceCommandOption type keep their name but set no value.
                if (option is tvDeviceCommandOption)
                    test.Command.SetValue((tvDeviceCommandOption)option);
            }
            else
            {
                test.OptionName = string.Empty;
            }

            return test;
        }

        #endregion Public Methods

        #region Private Methods

        private tvPort SelectedPort()
        {
            if (_ports == null || cboPort.SelectedIndex < 0)
                return null;

            // The port list was filled from _ports in enumeration order, and this indexer relies
            // on that order.
            return _ports[cboPort.SelectedIndex];
        }

        /// <summary>
        /// Only commands of type tvDeviceCommand are listed, so the list index is found by name.
        /// </summary>
        private tvDeviceCommand SelectedCommand()
        {
            tvPort port = SelectedPort();

            if (port == null || port.Commands == null || cboCommand.SelectedIndex < 0)
                return null;
            // If two commands share a name, the first one in port.Commands wins.
            foreach (IDeviceCommand command in port.Commands)
            {
                if (command is tvDeviceCommand && command.Name == cboCommand.Text)
                    return (tvDeviceCommand)command;
            }

            return null;
        }

        #endregion Private Methods

        #region Event Handlers

        private void cboPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            tvPort port = SelectedPort();

            // Emptying the commands also empties the options, even when the new selection is no
            // port.
            cboCommand.Items.Clear();
            cboOption.Items.Clear();
            if (port == null || port.Commands == null)
                return;
            foreach (IDeviceCommand command in port.Commands)
            {
                if (command is tvDeviceCommand)
                    cboCommand.Items.Add(command.Name);
            }
        }

        private void cboCommand_SelectedIndexChanged(object sender, EventArgs e)
        {
            tvDeviceCommand command = SelectedCommand();

            cboOption.Items.Clear();
            if (command == null || command.Options == null)
                return;
            // Options are listed in collection order, which ConditionTestGet relies on when it
            // reads command.Options by index.
            foreach (IDeviceCommandOption option in command.Options)
            {
                cboOption.Items.Add(option.Name);
            }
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

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cboPort = new System.Windows.Forms.ComboBox();
            this.cboCommand = new System.Windows.Forms.ComboBox();
            this.cboCondition = new System.Windows.Forms.ComboBox();
            this.cboOption = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // cboPort
            // 
            this.cboPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPort.Location = new System.Drawing.Point(0, 0);
            this.cboPort.Name = "cboPort";
            this.cboPort.Size = new System.Drawing.Size(200, 21);
            this.cboPort.TabIndex = 0;
            this.cboPort.SelectedIndexChanged += new System.EventHandler(this.cboPort_SelectedIndexChanged);
            // 
            // cboCommand
            // 
            this.cboCommand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCommand.Location = new System.Drawing.Point(0, 24);
            this.cboCommand.Name = "cboCommand";
            this.cboCommand.Size = new System.Drawing.Size(200, 21);
            this.cboCommand.TabIndex = 1;
            this.cboCommand.SelectedIndexChanged += new System.EventHandler(this.cboCommand_SelectedIndexChanged);
            // 
            // cboCondition
            // 
            this.cboCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCondition.Items.AddRange(_conditionNames);
            this.cboCondition.Location = new System.Drawing.Point(0, 48);
            this.cboCondition.Name = "cboCondition";
            this.cboCondition.Size = new System.Drawing.Size(64, 21);
            this.cboCondition.TabIndex = 2;
            // 
            // cboOption
            // 
            this.cboOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOption.Location = new System.Drawing.Point(0, 72);
            this.cboOption.Name = "cboOption";
            this.cboOption.Size = new System.Drawing.Size(200, 21);
            this.cboOption.TabIndex = 3;
            // 
            // ucScriptConditionTest
            // 
            this.Controls.Add(this.cboPort);
            this.Controls.Add(this.cboCommand);
            this.Controls.Add(this.cboCondition);
            this.Controls.Add(this.cboOption);
            this.Name = "ucScriptConditionTest";
            this.Size = new System.Drawing.Size(200, 96);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
