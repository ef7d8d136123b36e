using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
    /// <summary>
    /// Live control panel of one monitor port: a row per command the access level may use, with
    /// the command's current value and a button per option (or a box and a Set button for an
    /// integer or text command). A button raises CommandRequested with the bytes to send: the
    /// option's header, or the command's header, length and new value. ProcessStatus writes the
    /// monitor's current values into the rows.
    /// </summary>
    public class ucControlPanel : System.Windows.Forms.UserControl
    {
        #region Private Members

        private const int ROW_HEIGHT = 28;
        private const int NAME_WIDTH = 150;
        private const int VALUE_WIDTH = 110;
        private const int BUTTON_WIDTH = 72;

        /// <summary>
        /// Command header to the label that shows its value.
        /// </summary>
        private tvCommandControlTable _valueLabels = new tvCommandControlTable();
        private tvButtonColor _buttonColors = new tvButtonColor();
        private ArrayList _buttons = new ArrayList();
        private tvMonitorActive _monitor;
        private bool _isBuilt;

        private System.Windows.Forms.ContextMenu cmColors;
        private System.Windows.Forms.MenuItem mnuButtonColor;
        private System.Windows.Forms.MenuItem mnuTextColor;
        private System.ComponentModel.Container components = null;

        #endregion Private Members

        #region Events

        /// <summary>
        /// Raised by a button with the bytes to send in ControlStream.
        /// </summary>
        public event tvControlEventHandler CommandRequested;

        /// <summary>
        /// Raised after the user changed the button colours; ButtonColors holds them.
        /// </summary>
        public event tvEventHandler ColorChanged;

        /// <summary>
        /// Raised after CommandRequested with a Refresh of the monitor, so the host can read its
        /// new status.
        /// </summary>
        public tvEventHandler _updateEvent;

        #endregion Events

        #region Constructor

        public ucControlPanel()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Public Properties

        /// <summary>
        /// The colours of the buttons. The instance is kept, not copied, so panels given the same
        /// instance share a colour change.
        /// </summary>
        public tvButtonColor ButtonColors
        {
            get { return _buttonColors; }
            set
            {
                _buttonColors = value;
                ColorsApply();
            }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Builds the rows for the commands of port portId that the access level's port
        /// selectors enable. A monitor without that port gives an empty panel. ports (the ids
        /// of every port the monitor reports) is not needed for one port's rows.
        /// </summary>
        public void PanelBuild(ref tvMonitorActive monitor, tvProjectAccessLevel level, int portId, ArrayList ports)
        {
            Controls.Clear();
            _valueLabels.Clear();
            _buttons.Clear();
            _monitor = monitor;
            _isBuilt = true;

            int index = monitor.Ports.IndexOfPort(portId);
            if (index < 0)
                return;

            tvPort port = monitor.Ports[index];
            tvPortSelectorCollection selectors = SelectorsGet(monitor, level);
            int top = 8;

            foreach (tvDeviceCommand command in port.Commands)
            {
                if (selectors == null || !selectors.IsSelected(port.PortName, command.Name))
                    continue;

                Label name = new Label();
                name.Text = command.Name;
                name.Location = new Point(8, top + 4);
                name.Size = new Size(NAME_WIDTH, ROW_HEIGHT - 8);
                Controls.Add(name);

                Label value = new Label();
                value.BorderStyle = BorderStyle.Fixed3D;
                value.Location = new Point(8 + NAME_WIDTH, top + 2);
                value.Size = new Size(VALUE_WIDTH, ROW_HEIGHT - 8);
                Controls.Add(value);
                _valueLabels.Add(command.Header, value);

                int left = 16 + NAME_WIDTH + VALUE_WIDTH;
                if (command.OptionCount > 0)
                {
                    foreach (tvDeviceCommandOption option in command.Options)
                    {
                        // Unused macro and message slots are named "Undefined", as the project
                        // tree's macro menu also skips them.
                        if (option.Name == "Undefined")
                            continue;
                        ButtonAdd(option.Name, option.Header, null, left, top);
                        left += BUTTON_WIDTH + 4;
                    }
                }
                else if (!command.IsReadOnly
                    && (command.CommandType == tvDeviceCommandType.tvDeviceCommandInteger
                        || command.CommandType == tvDeviceCommandType.tvDeviceCommandString))
                {
                    TextBox text = new TextBox();
                    text.Location = new Point(left, top + 2);
                    text.Size = new Size(BUTTON_WIDTH, ROW_HEIGHT - 8);
                    Controls.Add(text);
                    ButtonAdd("Set", null, new object[] { command, text }, left + BUTTON_WIDTH + 4, top);
                }
                top += ROW_HEIGHT;
            }
            ColorsApply();
        }

        /// <summary>
        /// Shows the monitor's current value of each command of the panel. Does nothing on a
        /// panel that was never built.
        /// </summary>
        public void ProcessStatus(ref tvMonitorActive monitor)
        {
            if (!_isBuilt)
                return;

            _monitor = monitor;
            foreach (byte[] header in _valueLabels.GetCommands())
            {
                tvDeviceCommand command = monitor.DeviceCommandGet(header);
                if (command != null)
                    _valueLabels.GetControl(header).Text = command.ValueString;
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// An option button sends the option's header; a Set button (tag: command and its text
        /// box) sends the command with the typed value.
        /// </summary>
        private void ButtonAdd(string text, byte[] stream, object[] setTag, int left, int top)
        {
            Button button = new Button();
            button.Text = text;
            button.Location = new Point(left, top);
            button.Size = new Size(BUTTON_WIDTH, ROW_HEIGHT - 4);
            button.Tag = (stream != null) ? (object)stream : setTag;
            button.Click += new EventHandler(button_Click);
            Controls.Add(button);
            _buttons.Add(button);
        }

        private void ColorsApply()
        {
            foreach (Button button in _buttons)
            {
                button.BackColor = _buttonColors.BackGroundColor;
                button.ForeColor = _buttonColors.ForeGroundColor;
            }
        }

        private static tvPortSelectorCollection SelectorsGet(tvMonitorActive monitor, tvProjectAccessLevel level)
        {
            switch (level)
            {
                case tvProjectAccessLevel.Administrator:
                    return monitor.ControlAdministrator;
                case tvProjectAccessLevel.HelpDesk:
                    return monitor.ControlHelpdesk;
                case tvProjectAccessLevel.Monitor:
                    return monitor.ControlMonitor;
            }
            return null;
        }

        private void OnCommandRequested(byte[] controlStream)
        {
            if (CommandRequested != null)
                CommandRequested(this, new tvControlEventArgs(controlStream));
            if (_updateEvent != null)
                _updateEvent(this, new tvEventArgs(_monitor, tvObjectAction.Refresh));
        }

        #endregion Private Methods

        #region Event Handlers

        private void button_Click(object sender, EventArgs e)
        {
            object tag = ((Button)sender).Tag;
            if (tag is byte[])
            {
                OnCommandRequested((byte[])tag);
                return;
            }

            tvDeviceCommand command = new tvDeviceCommand((tvDeviceCommand)((object[])tag)[0]);
            TextBox text = (TextBox)((object[])tag)[1];
            try
            {
                command.SetValue(text.Text);
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException)
            {
                MessageBox.Show(this, "\"" + text.Text + "\" is not a value for " + command.Name + ".", "Control");
                return;
            }
            OnCommandRequested(command.ToBytes());
        }

        private void mnuButtonColor_Click(object sender, EventArgs e)
        {
            ColorDialog dialog = new ColorDialog();
            dialog.Color = _buttonColors.BackGroundColor;
            if (dialog.ShowDialog(this) != DialogResult.OK)
                return;

            _buttonColors.BackGroundColor = dialog.Color;
            ColorsApply();
            if (ColorChanged != null)
                ColorChanged(this, new tvEventArgs());
        }

        private void mnuTextColor_Click(object sender, EventArgs e)
        {
            ColorDialog dialog = new ColorDialog();
            dialog.Color = _buttonColors.ForeGroundColor;
            if (dialog.ShowDialog(this) != DialogResult.OK)
                return;

            _buttonColors.ForeGroundColor = dialog.Color;
            ColorsApply();
            if (ColorChanged != null)
                ColorChanged(this, new tvEventArgs());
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
        private void InitializeComponent()
        {
            this.cmColors = new System.Windows.Forms.ContextMenu();
            this.mnuButtonColor = new System.Windows.Forms.MenuItem();
            this.mnuTextColor = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // cmColors
            // 
            this.cmColors.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuButtonColor,
            this.mnuTextColor});
            // 
            // mnuButtonColor
            // 
            this.mnuButtonColor.Index = 0;
            this.mnuButtonColor.Text = "Button Color...";
            this.mnuButtonColor.Click += new System.EventHandler(this.mnuButtonColor_Click);
            // 
            // mnuTextColor
            // 
            this.mnuTextColor.Index = 1;
            this.mnuTextColor.Text = "Button Text Color...";
            this.mnuTextColor.Click += new System.EventHandler(this.mnuTextColor_Click);
            // 
            // ucControlPanel
            // 
            this.AutoScroll = true;
            this.ContextMenu = this.cmColors;
            this.Name = "ucControlPanel";
            this.Size = new System.Drawing.Size(452, 295);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
