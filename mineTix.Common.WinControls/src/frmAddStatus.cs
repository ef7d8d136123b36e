/*
 * Edits the status commands of a port configuration in a modal dialog: a list of commands on top
 * and, for the selected command, its options below. ShowStatusPortConfiguration builds a working
 * port configuration and a working command collection from the caller's port, and writes them back
 * only when the dialog closes with OK. Each add, edit, delete or move changes _deviceCommands or a
 * command's Options, then renumbers indices and rebuilds the list views from the data, so the
 * collections, not the list items, hold the order. _commandIndices counts commands per command
 * type and supplies each command's CommandIndex, which is its position among commands of the same
 * type. Copy and paste move a command through the clipboard as text under a custom data format.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using mineTix.Common.MonitorConfiguration;
using mineTix.Common.Driver;


namespace mineTix.Common.WinControls
{
public partial class frmAddStatus : Form
    { 
        #region Public Methods

        public frmAddStatus()
        {
            // InitializeComponent must come first because the later steps and the event handlers
            // it wires use the controls it creates.
            InitializeComponent();

            // The table has to exist before ClearIndices, which fills it.
            _commandIndices = new Hashtable();

            // Seeds a zero counter for every command type, so the (int) casts on lookups in
            // CommandAdd and paste find a key even before any command is shown.
            ClearIndices();

            // Starts empty; ShowStatusPortConfiguration fills it from the port's driver.
            _deviceCommands = new tvDeviceCommandCollection();
        }

        /// <summary>
        /// Exposes the working collection that the dialog edits, including edits that were later
        /// cancelled.
        /// </summary>
        public tvDeviceCommandCollection DeviceCommands
        {
            get
            {
                return _deviceCommands;
            }
        }

        /// <summary>
        /// Returns true and replaces statusPort only when the user closes with Ok; on Cancel the
        /// caller's reference is left as it was.
        /// </summary>
        public bool ShowStatusPortConfiguration(ref tvPortConfiguration statusPort)
        {
            // Intialize the dialog box with the current value
            _status = new tvPortConfiguration(statusPort);

            // Copy any commands from the original port
            foreach (tvDeviceCommandStatus k in _status.Driver.Commands)
            {
                // Each command is added as a new object built from the original, so edits in the
                // dialog act on these objects and not on the instances in the port's command list.
                tvDeviceCommandStatus newStatus = new tvDeviceCommandStatus(k);
                _deviceCommands.Add(newStatus);
            }

            // Fills the command list and sets the per-type counters before the dialog appears.
            CommandShow();

            // Blocks until the dialog closes; Ok and Cancel carry DialogResult values, so a click
            // on either ends this call.
            this.ShowDialog();

            // Set the output value if we saved
            if (this.DialogResult == DialogResult.OK)
            {
                // The edited collection replaces the driver's command list on the working
                // configuration before that configuration is handed back.
                _status.Driver.Commands = _deviceCommands;
                statusPort = _status;
            }    

            return (this.DialogResult == DialogResult.OK);

        }

        #endregion // Public Methods

        #region Private Methods

        //
        // Support Routines
        //
        private void ClearIndices()
        {
            // Clears and re-adds every enum value with a zero count, so every type has a counter
            // even when no command of that type exists.
            _commandIndices.Clear();

            foreach (tvDeviceCommandType k in Enum.GetValues(typeof(tvDeviceCommandType)))
            {
                _commandIndices.Add(k, 0);
            }
        }

        /// <summary>
        /// Gives each command its position among commands of the same type, in collection order,
        /// and copies it to the command's options. For example, Byte, Mutex, Byte gets indices 0, 0
        /// and 1.
        /// </summary>
        private void ReOrderIndices()
        {
            ClearIndices();

            foreach (tvDeviceCommandStatus k in _deviceCommands)
            {
                // The counter's current value is this command's index; it is then incremented for
                // the next command of the same type.
                k.CommandIndex = (int)_commandIndices[k.CommandType];
                int value = (int)_commandIndices[k.CommandType];
                _commandIndices[k.CommandType] = value + 1;

                foreach (tvDeviceCommandStatusOption l in k.Options)
                {
                    // Options carry their parent command's index, so they have to be renumbered
                    // along with it.
                    l.CommandIndex = k.CommandIndex;
                }
            }
        }

        /// <summary>
        /// Returns null when nothing is selected; the list allows a single selection only, so the
        /// first selected item is the only one.
        /// </summary>
        private tvDeviceCommandStatus GetSelectedCommand()
        {
            tvDeviceCommandStatus selectedCommand = null;

            if (this.listViewCommand.SelectedItems.Count > 0)
            {
                // The Tag holds the command object that CommandShow attached to the row.
                selectedCommand = (tvDeviceCommandStatus)this.listViewCommand.SelectedItems[0].Tag;
            }

            return selectedCommand;
        }

        /// <summary>
        /// Same as GetSelectedCommand, for the option list, whose Tags are set in
        /// CommandShowOptions.
        /// </summary>
        private tvDeviceCommandStatusOption GetSelectedOption()
        {
            tvDeviceCommandStatusOption selectedOption = null;

            if (this.listViewOption.SelectedItems.Count > 0)
            {
                selectedOption = (tvDeviceCommandStatusOption)this.listViewOption.SelectedItems[0].Tag;
            }

            return selectedOption;
        }

        /// <summary>
        /// Gives the text for the Type column; a type with no case here yields an empty string.
        /// </summary>
        private string GetCommandTypeString(tvDeviceCommandType commandType)
        {
            string returnValue = string.Empty;

            switch (commandType)
            {
                case tvDeviceCommandType.tvDeviceCommandByte:
                    returnValue = "Byte";
                    break;

                case tvDeviceCommandType.tvDeviceCommandInteger:
                    returnValue = "Integer";
                    break;

                case tvDeviceCommandType.tvDeviceCommandString:
                    returnValue = "String";
                    break;

                case tvDeviceCommandType.tvDeviceCommandStatusBitwise:
                    returnValue = "Status (Bitwise)";
                    break;

                case tvDeviceCommandType.tvDeviceCommandStatusMutex:
                    returnValue = "Status (Mutually Exclusive)";
                    break;
            }

            return returnValue;
        }

        /// <summary>
        /// Enables or disables the option list together with all five of its buttons.
        /// </summary>
        private void SetOptionListEnabled(bool enabled)
        {
            this.listViewOption.Enabled = enabled;
            this.btnOptionAdd.Enabled = enabled;
            this.btnOptionEdit.Enabled = enabled;
            this.btnOptionDelete.Enabled = enabled;
            this.btnOptionUp.Enabled = enabled;
            this.btnOptionDn.Enabled = enabled;
        }

        private void CommandShowOptions(tvDeviceCommandStatus command)
        {
            // Clearing first means a null command leaves the option list empty.
            this.listViewOption.Items.Clear();

            if (command == null)
            {
                return;
            }

            foreach (tvDeviceCommandStatusOption k in command.Options)
            {
                ListViewItem item = new ListViewItem(k.Name);
                item.Tag = k;
                this.listViewOption.Items.Add(item);
            }
        }

        //
        // Command Board
        //
        private void CommandShow()
        {
            // Rebuilds the command list from _deviceCommands and recounts commands per type, so
            // afterwards each counter equals the number of commands of that type, which is the
            // next free index for that type.
            this.listViewCommand.Items.Clear();

            ClearIndices();

            foreach (tvDeviceCommandStatus k in _deviceCommands)
            {
                ListViewItem item = new ListViewItem(k.Name);
                item.SubItems.Add(GetCommandTypeString(k.CommandType));
                item.Tag = k;
                this.listViewCommand.Items.Add(item);

                // Counts only; the CommandIndex values themselves are set by ReOrderIndices or
                // when a command is added.
                int value = (int)_commandIndices[k.CommandType];
                _commandIndices[k.CommandType] = value + 1;
            }
        }

        /// <summary>
        /// Runs the command entry dialog and appends the result; a null result means nothing was
        /// added.
        /// </summary>
        private void CommandAdd()
        {
            frmDeviceCommandStatus caddcmd = new frmDeviceCommandStatus();

            tvDeviceCommandStatus newItem = (tvDeviceCommandStatus)caddcmd.CommandAdd();

            if (newItem != null)
            {
                // Uses the count left by the last CommandShow as the new index. With two Byte
                // commands already present, a new Byte command gets index 2, and CommandShow then
                // raises the Byte count to 3.
                newItem.CommandIndex = (int)_commandIndices[newItem.CommandType];

                _deviceCommands.Add(newItem);

                CommandShow();

                // Select the item so it's obvious
                this.listViewCommand.Items[this.listViewCommand.Items.Count - 1].Selected = true;
            }
        }

        /// <summary>
        /// Edits the selected command in place through frmDeviceCommandStatus and then renumbers
        /// and redraws the whole list.
        /// </summary>
        private void CommandEdit()
        {
            // Retrieve the current selection
            tvDeviceCommandStatus selectedItem = GetSelectedCommand();

            if (selectedItem == null)
            {
                MessageBox.Show("Please select command to edit");
                return;
            }

            frmDeviceCommandStatus cEventcmd = new frmDeviceCommandStatus();

            // The position is taken before the edit because the ref call may hand back a different
            // object, which is then written back into this slot.
            int index = _deviceCommands.IndexOf(selectedItem);

            if (cEventcmd.CommandEdit(ref selectedItem))
            {
                // Change the option indices
                foreach (tvDeviceCommandStatusOption l in selectedItem.Options)
                {
                    // Options follow the edited command's index and take the option type that
                    // matches its command type; a String command has no matching case, so its
                    // options keep their type.
                    l.CommandIndex = selectedItem.CommandIndex;
                    switch (selectedItem.CommandType)
                    {
                        case tvDeviceCommandType.tvDeviceCommandByte:
                            l.CommandOptionType = tvDeviceCommandOptionType.tvDeviceCommandOptionByte;
                            break;

                        case tvDeviceCommandType.tvDeviceCommandInteger:
                            l.CommandOptionType = tvDeviceCommandOptionType.tvDeviceCommandOptionInteger;
                            break;

                        case tvDeviceCommandType.tvDeviceCommandStatusBitwise:
                            l.CommandOptionType = tvDeviceCommandOptionType.tvDeviceCommandOptionStatusBitwise;
                            break;

                        case tvDeviceCommandType.tvDeviceCommandStatusMutex:
                            l.CommandOptionType = tvDeviceCommandOptionType.tvDeviceCommandOptionStatusMutex;
                            break;

                        default:
                            break;
                    }
                }
                _deviceCommands[index] = selectedItem;
            }

            // Runs even when the edit was cancelled, because the command's type may have changed
            // and per-type indices depend on it.
            ReOrderIndices();

            CommandShow();
        }

        private void CommandDelete()
        {
            // Retrieve the current selection
            tvDeviceCommandStatus selectedItem = GetSelectedCommand();

            if (selectedItem == null)
            {
                MessageBox.Show("Please select command to delete");
                return;
            }

            // Find the item in the collection
            _deviceCommands.Remove(selectedItem);

            // Removing a command leaves a gap in its type's indices, so all commands are
            // renumbered.
            ReOrderIndices();

            CommandShow();

            // The deleted command's options are no longer valid, so the option list is cleared.
            CommandShowOptions(null);
        }

        /// <summary>
        /// Swaps the selected command with the one above it in the collection, then redraws and
        /// keeps it selected.
        /// </summary>
        private void OnCommandMoveUp()
        {
            // Retrieve the current selection
            tvDeviceCommandStatus selectedItem = GetSelectedCommand();

            if (selectedItem == null)
            {
                MessageBox.Show("Cannot Move Command: Command Not Selected");
                return;
            }

            // Check for single command case
            if (_deviceCommands.Count == 1)
            {
                return;
            }

            int newIndex = _deviceCommands.IndexOf(selectedItem);

            // Index 0 is already at the top, so nothing moves.
            if (newIndex < 1)
            {
                return;
            }

            _deviceCommands.Remove(selectedItem);

            // Removing then inserting at one less moves it up one place. With A, B, C and C
            // selected (index 2), the result is A, C, B.
            _deviceCommands.Insert(newIndex - 1, selectedItem);

            // Moving changes the order among same-type commands, so the per-type indices are
            // reassigned.
            ReOrderIndices();

            CommandShow();

            // Move the highlighted item
            this.listViewCommand.Items[newIndex - 1].Selected = true;
        }

        /// <summary>
        /// Mirror of OnCommandMoveUp, moving the selected command one place down.
        /// </summary>
        private void OnCommandMoveDown()
        {
            // Retrieve the current selection
            tvDeviceCommandStatus selectedItem = GetSelectedCommand();

            if (selectedItem == null)
            {
                MessageBox.Show("Cannot Move Command: Command Not Selected");
                return;
            }

            // Check for single command case
            if (_deviceCommands.Count == 1)
            {
                return;
            }

            int newIndex = _deviceCommands.IndexOf(selectedItem);

            // The last command cannot move further down.
            if (newIndex == _deviceCommands.Count - 1)
            {
                return;
            }

            _deviceCommands.Remove(selectedItem);

            // After the removal, the positions after the old one have shifted down by one, so
            // inserting at newIndex + 1 places the command just after its old neighbour.
            _deviceCommands.Insert(newIndex + 1, selectedItem);

            ReOrderIndices();

            CommandShow();

            // Move the highlighted item
            this.listViewCommand.Items[newIndex + 1].Selected = true;
        }

        //
        // Options Board
        //
        private void OptionAdd()
        {
            // Asks for an option name and a case flag; an empty name means the dialog was
            // cancelled.
            frmDeviceCommandStatusOption caddoptionstatus = new frmDeviceCommandStatusOption();

            bool IsUpperCase = false;

            string name = caddoptionstatus.OptionAdd(ref IsUpperCase);

            if (name != string.Empty)
            {
                tvDeviceCommandStatus selectedCommand = GetSelectedCommand();

                tvDeviceCommandStatusOption newItem = new tvDeviceCommandStatusOption(IsUpperCase);

                newItem.Name = name;
                // The option takes the selected command's index so it stays tied to its parent.
                newItem.CommandIndex = selectedCommand.CommandIndex;

                // The value returned by Options.Add is stored as the option's index.
                newItem.CommandOptionIndex = selectedCommand.Options.Add(newItem);

                // The option type follows the command type; String has no matching case and leaves
                // the type as the constructor set it.
                switch (selectedCommand.CommandType)
                {
                    case tvDeviceCommandType.tvDeviceCommandByte:
                        newItem.CommandOptionType = tvDeviceCommandOptionType.tvDeviceCommandOptionByte;
                        break;

                    case tvDeviceCommandType.tvDeviceCommandInteger:
                        newItem.CommandOptionType = tvDeviceCommandOptionType.tvDeviceCommandOptionInteger;
                        break;

                    case tvDeviceCommandType.tvDeviceCommandStatusBitwise:
                        newItem.CommandOptionType = tvDeviceCommandOptionType.tvDeviceCommandOptionStatusBitwise;
                        break;

                    case tvDeviceCommandType.tvDeviceCommandStatusMutex:
                        newItem.CommandOptionType = tvDeviceCommandOptionType.tvDeviceCommandOptionStatusMutex;
                        break;

                    default:
                        break;
                }

                CommandShowOptions(selectedCommand);

                // Select the item so it's obvious
                this.listViewOption.Items[this.listViewOption.Items.Count - 1].Selected = true;
            }
        }


        private void OptionEdit()
        {
            // Retrieve the current selection
            tvDeviceCommandStatus selectedCommand = GetSelectedCommand();
            tvDeviceCommandStatusOption selectedOption = GetSelectedOption();

            // Find the item in the collection
            if (selectedCommand == null)
            {
                MessageBox.Show("Make sure a command is selected");
                return;
            }

            if (selectedOption == null)
            {
                MessageBox.Show("Please select option to edit");
                return;
            }

            int commandIndex = selectedCommand.Options.IndexOf(selectedOption);

            frmDeviceCommandStatusOption cedit = new frmDeviceCommandStatusOption();

            string cDescription = selectedOption.Name;
            // The case flag is read from the second header byte: 'K' means upper case, anything
            // else means not.
            bool cIsUpperCase = (selectedOption.Header[1] == (byte)'K');

            if (cedit.OptionUpdate(ref cDescription, ref cIsUpperCase))
            {
                selectedOption.Name = cDescription;

                // The byte is reset to 'J' first and set to 'K' only when upper case was chosen,
                // so only these two values are written.
                selectedOption.Header[1] = (byte)'J';

                if (cIsUpperCase)
                {
                    selectedOption.Header[1] = (byte)'K';
                }
            }

            // Redraws so that a renamed option shows its new name.
            CommandShowOptions(selectedCommand);
        }

        private void OptionDelete()
        {
            // Retrieve the current selection
            tvDeviceCommandStatus selectedCommand = GetSelectedCommand();
            tvDeviceCommandStatusOption selectedOption = GetSelectedOption();

            // Find the item in the collection
            if (selectedOption == null)
            {
                MessageBox.Show("Please select option to edit");
                return;
            }

            // Removing an option shifts the ones after it, so each remaining option's
            // CommandOptionIndex is reset to its new position.
            selectedCommand.Options.Remove(selectedOption);

            foreach (tvDeviceCommandStatusOption k in selectedCommand.Options)
            {
                k.CommandOptionIndex = selectedCommand.Options.IndexOf(k);
            }

            CommandShowOptions(selectedCommand);
        }

        /// <summary>
        /// Moves the selected option up one place within its command and keeps the option indices
        /// equal to list positions.
        /// </summary>
        private void OnOptionMoveUp()
        {
            // Retrieve the current selection
            tvDeviceCommandStatus selectedCommand = GetSelectedCommand();
            tvDeviceCommandStatusOption selectedOption = GetSelectedOption();

            if (selectedOption == null)
            {
                MessageBox.Show("Cannot Move Option: Option Not Selected");
                return;
            }

            // Check for single command case
            if (selectedCommand.Options.Count == 1)
            {
                return;
            }

            int newIndex = selectedCommand.Options.IndexOf(selectedOption);

            // The first option cannot move up.
            if (newIndex < 1)
            {
                return;
            }

            selectedCommand.Options.Remove(selectedOption);

            selectedCommand.Options.Insert(newIndex - 1, selectedOption);


            // Every option is renumbered after the move, because the two options that swapped both
            // change position.
            foreach (tvDeviceCommandStatusOption k in selectedCommand.Options)
            {
                k.CommandOptionIndex = selectedCommand.Options.IndexOf(k);
            }

            CommandShowOptions(selectedCommand);

            // Move the highlighted item
            this.listViewOption.Items[newIndex - 1].Selected = true;
        }

        /// <summary>
        /// Mirror of OnOptionMoveUp, moving the selected option one place down.
        /// </summary>
        private void OnOptionMoveDown()
        {
            // Retrieve the current selection
            tvDeviceCommandStatus selectedCommand = GetSelectedCommand();
            tvDeviceCommandStatusOption selectedOption = GetSelectedOption();

            if (selectedOption == null)
            {
                MessageBox.Show("Cannot Move Option: Option Not Selected");
                return;
            }

            // Check for single command case
            if (selectedCommand.Options.Count == 1)
            {
                return;
            }

            int newIndex = selectedCommand.Options.IndexOf(selectedOption);

            // The last option cannot move down.
            if (newIndex == selectedCommand.Options.Count - 1)
            {
                return;
            }

            selectedCommand.Options.Remove(selectedOption);

            // Reinsertion at one past the old position places the option after its former next
            // neighbour.
            selectedCommand.Options.Insert(newIndex + 1, selectedOption);


            foreach (tvDeviceCommandStatusOption k in selectedCommand.Options)
            {
                k.CommandOptionIndex = selectedCommand.Options.IndexOf(k);
            }

            CommandShowOptions(selectedCommand);

            // Move the highlighted item
            this.listViewOption.Items[newIndex + 1].Selected = true;
        }
        
        #endregion // Private Methods

        #region Event Handlers

        private void frmAddStatus_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Options are editable only for Byte, bitwise and mutex commands; for Integer and String
        /// commands the option list and its buttons are disabled.
        /// </summary>
        private void listViewCommand_SelectedIndexChanged(object sender, EventArgs e)
        {
            tvDeviceCommandStatus selectedItem = GetSelectedCommand();

            if (selectedItem != null)
            {
                switch (selectedItem.CommandType)
                {
                    case tvDeviceCommandType.tvDeviceCommandByte:
                    case tvDeviceCommandType.tvDeviceCommandStatusBitwise:
                    case tvDeviceCommandType.tvDeviceCommandStatusMutex:
                        SetOptionListEnabled(true);
                        break;

                    case tvDeviceCommandType.tvDeviceCommandInteger:
                    case tvDeviceCommandType.tvDeviceCommandString:
                        SetOptionListEnabled(false);
                        break;
                }
                // Select the options
                CommandShowOptions(selectedItem);
            }
            else
            {
                SetOptionListEnabled(false);
            }

        }

        private void btnCommandAdd_Click(object sender, EventArgs e)
        {
            CommandAdd();
        }

        private void btnCommandEdit_Click(object sender, EventArgs e)
        {
            CommandEdit();
        }

        private void btnCommandDelete_Click(object sender, EventArgs e)
        {
            CommandDelete();
        }

        private void btnCommandUp_Click(object sender, EventArgs e)
        {
            OnCommandMoveUp();
        }

        private void btnCommandDown_Click(object sender, EventArgs e)
        {
            OnCommandMoveDown();
        }

        private void listViewOption_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void btnOptionAdd_Click(object sender, EventArgs e)
        {
            OptionAdd();
        }

        private void btnOptionEdit_Click(object sender, EventArgs e)
        {
            OptionEdit();
        }

        private void btnOptionDelete_Click(object sender, EventArgs e)
        {
            OptionDelete();
        }

        private void btnOptionUp_Click(object sender, EventArgs e)
        {
            OnOptionMoveUp();
        }

        private void btnOptionDn_Click(object sender, EventArgs e)
        {
            OnOptionMoveDown();
        }

        /// <summary>
        /// The second menu item is Paste, so it is enabled only when the clipboard holds data under
        /// the command's custom format name.
        /// </summary>
        private void commandContextMenu_Popup(object sender, EventArgs e)
        {
            if (Clipboard.ContainsData("tvDeviceCommandStatus"))
            {
                this.commandContextMenu.MenuItems[1].Enabled = true;
            }
            else
            {
                this.commandContextMenu.MenuItems[1].Enabled = false;
            }
        }

        private void copyMenuItem_Click(object sender, EventArgs e)
        {
            tvDeviceCommandStatus selectedCommand = GetSelectedCommand();

            if (selectedCommand == null)
            {
                return;
            }

            // The command is placed on the clipboard as its text form, which pasteMenuItem_Click
            // parses back into a command.
            string command = selectedCommand.ToString();

            Clipboard.SetData("tvDeviceCommandStatus", command);
        }

        private void pasteMenuItem_Click(object sender, EventArgs e)
        {
            if ( Clipboard.ContainsData("tvDeviceCommandStatus"))
            {
                // Create a new command
                string command = Clipboard.GetData("tvDeviceCommandStatus").ToString();

                // A null result means the text could not be turned into a command, so nothing is
                // added.
                tvDeviceCommandStatus newCommand = tvDeviceCommandStatus.ToDeviceCommandStatus(command);

                if (newCommand != null)
                {
                    // Will always be legal command
                    newCommand.CommandIndex = (int)_commandIndices[newCommand.CommandType];

                    _deviceCommands.Add(newCommand);

                    // Gives the pasted command's options the same index as the command.
                    ReOrderIndices();

                    CommandShow();

                    // Select the item so it's obvious
                    this.listViewCommand.Items[this.listViewCommand.Items.Count - 1].Selected = true;      
                }
                // Runs even when parsing failed; a null command just leaves the option list empty.
                CommandShowOptions(newCommand);
            }
        }
        #endregion // Event Handlers

        #region Private Members
        
        /// <summary>
        /// Working copy of the port configuration, set in ShowStatusPortConfiguration and returned
        /// to the caller only on Ok.
        /// </summary>
        tvPortConfiguration                         _status;
        /// <summary>
        /// Working list of commands; its order is the order shown and the order used for numbering.
        /// </summary>
        tvDeviceCommandCollection                   _deviceCommands;
        /// <summary>
        /// Maps each tvDeviceCommandType to a boxed int count of commands of that type, rebuilt by
        /// ClearIndices, CommandShow and ReOrderIndices.
        /// </summary>
        System.Collections.Hashtable                _commandIndices;
 
        #endregion // Private Members
    }
}
