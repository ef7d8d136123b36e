/*
 * Runs a modal editor for one output device command: CommandAdd or CommandUpdate loads the command
 * into the embedded control, shows the dialog, and on OK reads the control's values back into the
 * command. While the dialog is open, seven control events route to handlers that add, edit,
 * remove, reorder or duplicate the command's options, with add and edit going through a separate
 * option dialog. Each handler works on the shared _command field, calls the resequencing step
 * after any change to the list's membership or order, and then redraws the control with
 * CommandShow. The output type chosen at construction goes to every CommandShow call and every
 * option dialog.
 */
using System;
using System.Windows.Forms;

using mineTix.Common.Driver;
using mineTix.Common.WinControls;

namespace mineTix.Common.WinControls
{
    public class frmDeviceCommandOutput : frmDeviceCommand
    {
        #region Private Members

        /// <summary>
        /// The command under edit, shared by the public entry points and every option handler; it
        /// is set before ShowDialog so the handlers, which run only while the dialog is open, can
        /// index into its Options.
        /// </summary>
        tvDeviceCommandOutput _command;
        /// <summary>
        /// Fixed at construction and passed to the control and to each option dialog, so all option
        /// editing in one form uses the same output type.
        /// </summary>
        frmDeviceCommandOutputOption.OutputType _outputType;
        private ucDeviceCommandOutput ucCommand;
        private System.ComponentModel.IContainer components; 

        #endregion Private Members

        #region Constructor

        public frmDeviceCommandOutput(frmDeviceCommandOutputOption.OutputType outputType)
        {
            _outputType = outputType;

            InitializeComponent();

            ucCommand.commandOptionAdd += new CommandOptionEventHandler(ucCommand_commandOptionAdd);
            ucCommand.commandOptionEdit += new CommandOptionEventHandler(ucCommand_commandOptionEdit);
            ucCommand.commandOptionRemove += new CommandOptionEventHandler(ucCommand_commandOptionRemove);
            ucCommand.commandOptionMoveUp += new CommandOptionEventHandler(ucCommand_commandOptionMoveUp);
            ucCommand.commandOptionMoveDown += new CommandOptionEventHandler(ucCommand_commandOptionMoveDown);
            ucCommand.commandOptionMove += new CommandOptionEventMoveHandler(ucCommand_commandOptionMove);
            ucCommand.commandOptionCopyPaste += new CommandOptionEventHandler(ucCommand_commandOptionCopyPaste);

            // This runs after InitializeComponent because the designer sets ClientSize to 368x357;
            // setting it earlier would be overwritten.
            if (_outputType == frmDeviceCommandOutputOption.OutputType.IR_Type)
                this.ClientSize = new System.Drawing.Size(850, 312);
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// CommandAdd - This method is used to adding a Output Device Command. This method is called from the Device
        /// screen when the user needs to add a Output Device Command to the driver.
        /// </summary>
        public override IDeviceCommand CommandAdd()
        {
            // A fresh command is created for each call, so options added in an earlier dialog
            // session are not carried over.
            _command = new tvDeviceCommandOutput("New Output Command");

            ucCommand.CommandShow(ref _command, _outputType);

            // ShowDialog blocks until the form closes, and the option handlers below change
            // _command during that time.
            ShowDialog();

            // _returnValue is inherited and decides the outcome; on OK the control's field values
            // are copied into the command, and otherwise the result is null, so callers must check
            // for null before adding it.
            if (_returnValue)
                ucCommand.CommandGet(ref _command);
            else
                _command = null;

            return (IDeviceCommand)_command;
        }

        public override bool CommandUpdate(ref IDeviceCommand commandToUpdate)
        {
            // The cast requires the caller to pass a tvDeviceCommandOutput; any other
            // IDeviceCommand throws InvalidCastException here.
            _command = (tvDeviceCommandOutput)commandToUpdate;

            ucCommand.CommandShow(ref _command, _outputType);

            ShowDialog();

            if (_returnValue)
            {
                ucCommand.CommandGet(ref _command);
                commandToUpdate = (IDeviceCommand)_command;
            }

            // The caller's reference is reassigned only on OK; on cancel it is left as passed in
            // and false is returned.
            return _returnValue;
        }

        #endregion Public Methods

        #region Private Command Option Events

        private void ucCommand_commandOptionAdd(object sender, CommandOptionEventArgs e)
        {
            frmDeviceCommandOutputOption outputOption = new frmDeviceCommandOutputOption(_outputType);

            tvDeviceCommandOptionOutput newCommandOption = outputOption.CommandOptionAdd();
            if (newCommandOption != null)
            {
                _command.Options.Add(newCommandOption);
                // Reading the control back before the list is resequenced and redrawn keeps
                // unsaved field edits from being lost when CommandShow repaints from _command.
                ucCommand.CommandGet(ref _command);

                tvOrderDriverCommandsAndOptions.SequenceOutputCommandOptions(ref _command);

                ucCommand.CommandShow(ref _command, _outputType);
            }
        }

        void ucCommand_commandOptionEdit(object sender, CommandOptionEventArgs e)
        {
            frmDeviceCommandOutputOption updateOption = new frmDeviceCommandOutputOption(_outputType);

            // The option is edited in place through the list reference, so on success the control's
            // pending edits are read back and then the control is redrawn.
            tvDeviceCommandOptionOutput commandOption = (tvDeviceCommandOptionOutput)_command.Options[e.Index];
            if (updateOption.ComandOptionUpdate(ref commandOption))
            {
                ucCommand.CommandGet(ref _command);
                ucCommand.CommandShow(ref _command, _outputType);
            }
        }

        void ucCommand_commandOptionRemove(object sender, CommandOptionEventArgs e)
        {
            tvDeviceCommandOptionOutput commandOption = (tvDeviceCommandOptionOutput)_command.Options[e.Index];
            // The option is looked up by the event's index and then removed by reference.
            _command.Options.Remove(commandOption);

            tvOrderDriverCommandsAndOptions.SequenceOutputCommandOptions(ref _command);

            ucCommand.CommandShow(ref _command, _outputType);
        }

        void ucCommand_commandOptionMoveUp(object sender, CommandOptionEventArgs e)
        {
            CommandOptionMove(e.Index, true);
        }

        void ucCommand_commandOptionMoveDown(object sender, CommandOptionEventArgs e)
        {
            CommandOptionMove(e.Index, false);
        }

        void CommandOptionMove(int index, bool moveUp)
        {
            // An empty list returns at once, so nothing is removed or inserted.
            if (_command.Options.Count < 1) return;

            IDeviceCommandOption commandOption = _command.Options[index];
            // The option is removed before it is inserted, so the target index applies to the
            // shortened list: with [A,B,C] and index 1, moving up gives [B,A,C] and moving down
            // gives [A,C,B].
            _command.Options.Remove(commandOption);
            if (moveUp)
                _command.Options.Insert(index - 1, commandOption);
            else
                _command.Options.Insert(index + 1, commandOption);

            tvOrderDriverCommandsAndOptions.SequenceOutputCommandOptions(ref _command);

            ucCommand.CommandShow(ref _command, _outputType);
        }

        void ucCommand_commandOptionMove(object sender, CommandOptionEventMoveArgs e)
        {
            // ToIndex also applies after removal: with [A,B,C], FromIndex 0 and ToIndex 2 give
            // [B,C,A].
            IDeviceCommandOption commandOption = _command.Options[e.FromIndex];
            _command.Options.Remove(commandOption);
            _command.Options.Insert(e.ToIndex, commandOption);

            tvOrderDriverCommandsAndOptions.SequenceOutputCommandOptions(ref _command);

            ucCommand.CommandShow(ref _command, _outputType);
        }

        void ucCommand_commandOptionCopyPaste(object sender, CommandOptionEventArgs e)
        {
            tvDeviceCommandOptionOutput newCommandOption = (tvDeviceCommandOptionOutput)_command.Options[e.Index];
            // The copy is built from the selected option with the flag set to true, then appended
            // at the end of the list, not placed next to its source.
            newCommandOption = new tvDeviceCommandOptionOutput(newCommandOption, true);
            _command.Options.Add(newCommandOption);

            tvOrderDriverCommandsAndOptions.SequenceOutputCommandOptions(ref _command);

            ucCommand.CommandShow(ref _command, _outputType);
        }

        #endregion Private Command Option Events

        /// <summary>
        /// The components container is disposed only on explicit disposal, and the base form is
        /// disposed in both cases.
        /// </summary>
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

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDeviceCommandOutput));
            this.ucCommand = new mineTix.Common.WinControls.ucDeviceCommandOutput();
            this.SuspendLayout();
            // 
            // ucCommand
            // 
            this.ucCommand.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ucCommand.Location = new System.Drawing.Point(0, 8);
            this.ucCommand.Name = "ucCommand";
            this.ucCommand.Size = new System.Drawing.Size(368, 312);
            this.ucCommand.TabIndex = 2;
            // 
            // frmDeviceCommandOutput
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(368, 357);
            this.Controls.Add(this.ucCommand);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmDeviceCommandOutput";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Controls.SetChildIndex(this.ucCommand, 0);
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
    }
}
