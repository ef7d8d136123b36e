/*
 * Runs a modal editor for one serial device command, following the same load, ShowDialog,
 * read-back-on-OK cycle as the output editor, with the control's CommandUpdate doing the
 * read-back. Eleven control events route to handlers that change the shared _command: add and edit
 * open an option dialog, remove and the three move handlers reorder the list, and copy-paste
 * duplicates an option. Copy and paste move a single option through the clipboard as Base64 text
 * under a custom format name. Find-replace and change-operation pass the option collection to
 * their own dialogs. Structural changes are resequenced, and every change ends with a CommandShow
 * redraw. Closing with OK is refused until the control reports valid content.
 */
using System;
using System.IO;

using System.Windows.Forms;

using mineTix.Common.Driver;

namespace mineTix.Common.WinControls
{
    public class frmDeviceCommandSerial : frmDeviceCommand
    {
        #region Private Members

        /// <summary>
        /// The command under edit; it is set by CommandAdd or CommandUpdate before ShowDialog, and
        /// all option handlers read and change it while the dialog is open.
        /// </summary>
        tvDeviceCommandSerial _command;

        ucDeviceCommandSerial ucCommand;
        private System.ComponentModel.IContainer components; 

        #endregion Private Members

        #region Constructor

        public frmDeviceCommandSerial()
        {
            InitializeComponent();

            ucCommand.commandOptionAdd += new CommandOptionEventHandler(ucCommand_commandOptionAdd);
            ucCommand.commandOptionEdit += new CommandOptionEventHandler(ucCommand_commandOptionEdit);
            ucCommand.commandOptionRemove += new CommandOptionEventHandler(ucCommand_commandOptionRemove);
            ucCommand.commandOptionMoveUp += new CommandOptionEventHandler(ucCommand_commandOptionMoveUp);
            ucCommand.commandOptionMoveDown += new CommandOptionEventHandler(ucCommand_commandOptionMoveDown);
            ucCommand.commandOptionMove += new CommandOptionEventMoveHandler(ucCommand_commandOptionMove);
            ucCommand.commandOptionCopyPaste += new CommandOptionEventHandler(ucCommand_commandOptionCopyPaste);
            ucCommand.commandOptionCopy += new CommandOptionEventHandler(ucCommand_commandOptionCopy);
            ucCommand.commandOptionPaste += new CommandOptionEventHandler(ucCommand_commandOptionPaste);
            ucCommand.commandOptionFindReplace += new CommandOptionEventHandler(ucCommand_commandOptionFindReplace);
            ucCommand.commandOptionChangeOperation += new CommandOptionEventHandler(ucCommand_commandOptionChangeOperation);
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// CommandAdd - This method is used to adding a Serial Device Command. This method is called from the Device
        /// screen when the user needs to add a Serial Device Command to the driver.
        /// </summary>
		public override IDeviceCommand CommandAdd()
        {
			// A new command is created for each call, so a cancelled add leaves nothing behind and
			// returns null.
			_command = new tvDeviceCommandSerial("New Serial Command");

            ucCommand.CommandShow(ref _command);

            ShowDialog();

            // On OK the control's field values are written into _command; on cancel the result is
            // null, so callers must test for null.
            if (_returnValue)
                ucCommand.CommandUpdate(ref _command);
            else
                _command = null;

            return (IDeviceCommand)_command;
        }

		public override bool CommandUpdate(ref IDeviceCommand icommand)
		{
			// The cast requires a tvDeviceCommandSerial; any other IDeviceCommand throws
			// InvalidCastException before the dialog opens.
			_command = (tvDeviceCommandSerial)icommand;

			ucCommand.CommandShow(ref _command);

			ShowDialog();

			// Only on OK is the caller's reference reassigned, and the return value tells the
			// caller which case happened.
			if (_returnValue)
			{
				ucCommand.CommandUpdate(ref _command);
				icommand = (IDeviceCommand)_command;
			}

			return _returnValue;
		}

        #endregion Public Methods

        #region Private Command Option Events

        private void ucCommand_commandOptionAdd(object sender, CommandOptionEventArgs e)
        {
            frmDeviceCommandSerialOption serialOption = new frmDeviceCommandSerialOption();

            tvDeviceCommandSerialOption newCommandOption = serialOption.CommandOptionAdd();
            if (newCommandOption != null)
            {
                _command.Options.Add(newCommandOption);
                // Pending field edits are read from the control before resequencing, so the
                // CommandShow redraw that follows does not discard them.
                ucCommand.CommandUpdate(ref _command);

                tvOrderDriverCommandsAndOptions.SequenceSerialCommandOptions(ref _command);

                ucCommand.CommandShow(ref _command);
            }
        }

        void ucCommand_commandOptionEdit(object sender, CommandOptionEventArgs e)
        {
            frmDeviceCommandSerialOption updateOption = new frmDeviceCommandSerialOption();

            tvDeviceCommandSerialOption commandOption = (tvDeviceCommandSerialOption)_command.Options[e.Index];
            // The option is edited in place through the list reference, so on success only a
            // read-back and redraw are needed, with no resequencing.
            if (updateOption.ComandOptionUpdate(ref commandOption))
            {
                ucCommand.CommandUpdate(ref _command);
                ucCommand.CommandShow(ref _command);
            }
        }

        void ucCommand_commandOptionRemove(object sender, CommandOptionEventArgs e)
        {
            tvDeviceCommandSerialOption commandOption = (tvDeviceCommandSerialOption)_command.Options[e.Index];
            _command.Options.Remove(commandOption);

            tvOrderDriverCommandsAndOptions.SequenceSerialCommandOptions(ref _command);

            ucCommand.CommandShow(ref _command);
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
            // An empty list returns at once and nothing is changed.
            if (_command.Options.Count < 1) return;

            IDeviceCommandOption commandOption = _command.Options[index];
            // Because the option is removed first, the insert index applies to the shorter list:
            // with [A,B,C] and index 1, moving up gives [B,A,C] and moving down gives [A,C,B].
            _command.Options.Remove(commandOption);
            if (moveUp)
                _command.Options.Insert(index - 1, commandOption);
            else
                _command.Options.Insert(index + 1, commandOption);

            tvOrderDriverCommandsAndOptions.SequenceSerialCommandOptions(ref _command);

            ucCommand.CommandShow(ref _command);
        }

        void ucCommand_commandOptionMove(object sender, CommandOptionEventMoveArgs e)
        {
            IDeviceCommandOption commandOption = _command.Options[e.FromIndex];
            _command.Options.Remove(commandOption);
            // ToIndex is applied after removal: [A,B,C] with FromIndex 0 and ToIndex 2 gives
            // [B,C,A].
            _command.Options.Insert(e.ToIndex, commandOption);

            tvOrderDriverCommandsAndOptions.SequenceSerialCommandOptions(ref _command);

            ucCommand.CommandShow(ref _command);
        }

        void ucCommand_commandOptionCopyPaste(object sender, CommandOptionEventArgs e)
        {
            tvDeviceCommandSerialOption newCommandOption = (tvDeviceCommandSerialOption)_command.Options[e.Index];
            // The duplicate is built from the selected option with the flag set to true and is
            // always appended at the end of the list.
            newCommandOption = new tvDeviceCommandSerialOption(newCommandOption, true);
            _command.Options.Add(newCommandOption);

            tvOrderDriverCommandsAndOptions.SequenceSerialCommandOptions(ref _command);

            ucCommand.CommandShow(ref _command);
        }

        void ucCommand_commandOptionCopy(object sender, CommandOptionEventArgs e)
        {
            string data = string.Empty;

            // The option's byte form is Base64-encoded so it can be stored as text under the
            // custom clipboard format that the paste handler checks for.
            data = Convert.ToBase64String(((tvDeviceCommandSerialOption)_command.Options[e.Index]).ToBytes());
            Clipboard.SetData("tvDeviceCommandSerialOption", data);
        }

        void ucCommand_commandOptionPaste(object sender, CommandOptionEventArgs e)
        {
            // Nothing happens unless the clipboard holds data under this format name, so text from
            // other sources is ignored.
            if (Clipboard.ContainsData("tvDeviceCommandSerialOption"))
            {
                BinaryReader br = new BinaryReader(new MemoryStream(Convert.FromBase64String(Clipboard.GetData("tvDeviceCommandSerialOption").ToString())));
                // The paste goes ahead only if the first 16-bit value equals 12752; the option
                // reader then continues from the position just after that value.
                if (br.ReadUInt16() == 12752)
                {
                    tvDeviceCommandSerialOption newCommandOption = tvDeviceCommandSerialOption.DeviceCommandSerialOptionGet(ref br);

                    // A non-negative index inserts before that position: pasting P at index 2 into
                    // [A,B,C] gives [A,B,P,C]; a negative index appends P.
                    if (e.Index >= 0)
                        _command.Options.Insert(e.Index, newCommandOption);
                    else
                        _command.Options.Add(newCommandOption);

                    tvOrderDriverCommandsAndOptions.SequenceSerialCommandOptions(ref _command);

                    ucCommand.CommandShow(ref _command);
                }
            }
        }

        void ucCommand_commandOptionFindReplace(object sender, CommandOptionEventArgs e)
        {
            tvDeviceCommandOptionCollection commandOptions = _command.Options;
            // The dialog receives the command's own option collection, so any replacements it
            // makes change _command directly.
            frmDeviceCommandFindReplace commandOption = new frmDeviceCommandFindReplace(ref commandOptions);

            int index = e.Index;
            // A negative event index (no selection) is clamped to 0, so the search starts from the
            // first option.
            if (index < 0) index = 0;

            // On success the control is read back and redrawn without resequencing, since the
            // collection was changed in place.
            if (commandOption.CommandOptionFindReplace(index))
            {
                ucCommand.CommandUpdate(ref _command);
                ucCommand.CommandShow(ref _command);
            }
        }

        void ucCommand_commandOptionChangeOperation(object sender, CommandOptionEventArgs e)
        {
            tvDeviceCommandOptionCollection commandOptions = _command.Options;
            frmDeviceCommandChangeOperation commandOption = new frmDeviceCommandChangeOperation(ref commandOptions);

            int index = e.Index;
            // As with find-replace, a negative index is clamped to 0 so the dialog starts at the
            // first option.
            if (index < 0) index = 0;

            if (commandOption.CommandOptionChangeOperation(index))
            {
                ucCommand.CommandUpdate(ref _command);
                ucCommand.CommandShow(ref _command);
            }
        }

        #endregion Private Command Option Events

        /// <summary>
        /// OK is refused while the transmit or receive text is not a valid byte stream.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Validation runs only for an OK close, so Cancel always closes; setting Cancel keeps
            // the dialog open, so ShowDialog does not return until the text is valid or the user
            // cancels.
            if (DialogResult == DialogResult.OK && !ucCommand.IsValid())
            {
                MessageBox.Show("The transmit or receive text is not valid.", "Serial Device Command", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                e.Cancel = true;
            }

            // The base handler runs even when the close is refused, so FormClosing subscribers
            // still see e.Cancel.
            base.OnFormClosing(e);
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDeviceCommandSerial));
            this.ucCommand = new mineTix.Common.WinControls.ucDeviceCommandSerial();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(384, 632);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(464, 632);
            // 
            // ucCommand
            // 
            this.ucCommand.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ucCommand.Location = new System.Drawing.Point(0, 8);
            this.ucCommand.Name = "ucCommand";
            this.ucCommand.Size = new System.Drawing.Size(552, 608);
            this.ucCommand.TabIndex = 2;
            // 
            // frmDeviceCommandSerial
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(552, 662);
            this.Controls.Add(this.ucCommand);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmDeviceCommandSerial";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Serial Device Command";
            this.Controls.SetChildIndex(this.ucCommand, 0);
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
    }
}
