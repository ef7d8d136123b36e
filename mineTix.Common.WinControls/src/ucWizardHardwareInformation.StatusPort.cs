/*
 * Lets the user edit the command list of a status port's driver in a working copy, keep a list of
 * monitored commands, and switch network port rows on and off. ShowStatusPortConfiguration copies
 * the port into _status and fills _deviceCommands with copies of its commands. The command and
 * option buttons set _statusDirty, change that working list and redraw both list views.
 * btnOk_Click copies the list back into _status and stores it in _statusConfiguration, and
 * entering or leaving the status tab does the same when edits are pending. _commandIndices counts
 * commands per type so each command gets a sequence number within its type. The monitor list is
 * filled by drag and drop and written to _settings.CommandMonitors by btnApply_Click, with
 * _ezLinkDirty tracking unapplied changes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using mineTix.Common.MonitorConfiguration;

namespace mineTix.Common.WinControls
{
    public partial class ucWizardHardwareInformation : UserControl
    {
        #region IO Events
        
        /// <summary>
        /// Lets the user pick a driver file and attaches it to port configuration slot 7, showing
        /// manufacturer and model in txtDigitalOut2. A null result from the wizard, such as a
        /// cancel, leaves the port and the text box unchanged. FormControlsShow and OnPortChanged
        /// run only after a driver was set.
        /// </summary>
        private void btnIO1Select_Click(object sender, EventArgs e)
        {
            frmDriverWizard wizard = new frmDriverWizard();
            Driver.tvDeviceOutput device = wizard.SelectIODriver(_pathDrivers, ".tvd");
            if (device != null)
            {
                tvPortConfiguration port = _settings.PlatformConfiguration.PortConfigurations[7];
                Driver.IDeviceDriver dtmp = (Driver.IDeviceDriver)device;
                port.SetDriver(dtmp);
                port.PortName = device.Manufacturer;
                txtDigitalOut2.Text = device.Manufacturer + " " + device.SelectedModel;
                txtDigitalOut2.ReadOnly = false;
                FormControlsShow();
                OnPortChanged();
            }
        }

        /// <summary>
        /// Works the same way as btnIO1Select_Click, but fills port configuration slot 8 and shows
        /// the result in txtRelay1.
        /// </summary>
        private void btnIO2Select_Click(object sender, EventArgs e)
        {
            frmDriverWizard wizard = new frmDriverWizard();
            Driver.tvDeviceOutput device = wizard.SelectIODriver(_pathDrivers, ".tvd");
            if (device != null)
            {
                tvPortConfiguration port = _settings.PlatformConfiguration.PortConfigurations[8];
                Driver.IDeviceDriver dtmp = (Driver.IDeviceDriver)device;
                port.SetDriver(dtmp);
                port.PortName = device.Manufacturer;
                txtRelay1.Text = device.Manufacturer + " " + device.SelectedModel;
                txtRelay1.ReadOnly = false;
                FormControlsShow();
                OnPortChanged();
            }
        }
        #endregion IO Events

        #region Status Members and Accessors

        #region Data Members
        /// <summary>
        /// Marker value written into byte 2 of an option's header to mean enabled.
        /// CommandShowOptions and OptionEdit compare that byte with it, and any other value shows
        /// as Disabled.
        /// </summary>
        private const byte OptionEnabled = 111;
        #endregion

        #region Accessors
        /// <summary>
        /// Returns the working list under edit, not the commands stored on the port. Changes to it
        /// reach the port only when btnOk_Click copies them over.
        /// </summary>
        public tvDeviceCommandCollection DeviceCommands
        {
            get
            {
                return _deviceCommands;
            }
        }


        #endregion

        #endregion Status Members

        #region Status Member Functions

        /// <summary>
        /// Copies the port through its copy constructor, then builds a new object for each driver
        /// command. Edits in the list views therefore touch neither statusPort nor _status until
        /// btnOk_Click. statusPort is never reassigned and the result is always true. CommandShow
        /// then fills the command list and recounts the per-type totals.
        /// </summary>
        public bool ShowStatusPortConfiguration(ref tvPortConfiguration statusPort)
        {
            _status = new tvPortConfiguration(statusPort);
            // Without this clear, reopening a port would append its commands after those already
            // in the list.
            _deviceCommands.Clear();

            foreach (Driver.tvDeviceCommandStatus command in _status.Driver.Commands)
            {
                Driver.tvDeviceCommandStatus newCommand = new Driver.tvDeviceCommandStatus(command);
                _deviceCommands.Add(newCommand);
            }

            CommandShow();


            return true;
        }

        /// <summary>
        /// Resets _commandIndices to a zero counter for every value of tvDeviceCommandType. Later
        /// lookups by any command type therefore always find a key, even for a type with no
        /// commands yet.
        /// </summary>
        private void ClearIndices()
        {
            _commandIndices.Clear();
            foreach (tvDeviceCommandType type in Enum.GetValues(typeof(tvDeviceCommandType)))
            {
                _commandIndices.Add(type, 0);
            }
        }


        /// <summary>
        /// Renumbers each command by its position among commands of the same type. For example, a
        /// list of Byte, Integer, Byte gets indices 0, 0, 1. Each option takes its command's new
        /// index so the two never drift apart. When the loop ends, the counters hold the number of
        /// commands of each type.
        /// </summary>
        private void ReOrderIndices()
        {
            ClearIndices();
            foreach (Driver.tvDeviceCommandStatus cmd in _deviceCommands)
            {
                // The counter is read before it is incremented, so the first command of a type
                // gets 0.
                cmd.CommandIndex = (int)_commandIndices[cmd.CommandType];
                int val = (int)_commandIndices[cmd.CommandType];
                _commandIndices[cmd.CommandType] = val + 1;

                foreach (Driver.tvDeviceCommandStatusOption option in cmd.Options)
                {
                    option.CommandIndex = cmd.CommandIndex;
                }
            }

        }

        /// <summary>
        /// Returns the command stored in the Tag of the first selected row, or null when nothing is
        /// selected. CommandShow puts the command object into each Tag.
        /// </summary>
        private Driver.tvDeviceCommandStatus GetSelectedCommand()
        {
            Driver.tvDeviceCommandStatus cmd = null;
            if (listViewCommand.SelectedItems.Count > 0)
            {
                cmd = (Driver.tvDeviceCommandStatus)listViewCommand.SelectedItems[0].Tag;
            }

            return cmd;
        }

        /// <summary>
        /// Returns the option from the Tag set by CommandShowOptions, or null when no option row is
        /// selected.
        /// </summary>
        private Driver.tvDeviceCommandStatusOption GetSelectedOption()
        {
            Driver.tvDeviceCommandStatusOption option = null;
            if (listViewOption.SelectedItems.Count > 0)
            {
                option = (Driver.tvDeviceCommandStatusOption)listViewOption.SelectedItems[0].Tag;
            }

            return option;
        }

        /// <summary>
        /// Gives the text for the type column. A type with no case here shows as an empty string.
        /// </summary>
        private string GetCommandTypeString(tvDeviceCommandType commandType)
        {
            string typeString = string.Empty;
            switch (commandType)
            {
                case tvDeviceCommandType.tvDeviceCommandByte:
                    typeString = "Byte";
                    break;
                case tvDeviceCommandType.tvDeviceCommandInteger:
                    typeString = "Integer";
                    break;
                case tvDeviceCommandType.tvDeviceCommandString:
                    typeString = "String";
                    break;
                case tvDeviceCommandType.tvDeviceCommandStatusBitwise:
                    typeString = "Status (Bitwise)";
                    break;
                case tvDeviceCommandType.tvDeviceCommandStatusMutex:
                    typeString = "Status (Mutually Exclusive)";
                    break;
            }
            return typeString;
        }

        /// <summary>
        /// Enables or disables the option list together with all five option buttons, so none of
        /// them can act while the list is off.
        /// </summary>
        private void SetOptionListEnabled(bool enabled)
        {
            listViewOption.Enabled = enabled;
            btnOptionAdd.Enabled = enabled;
            btnOptionEdit.Enabled = enabled;
            btnOptionDelete.Enabled = enabled;
            btnOptionUp.Enabled = enabled;
            btnOptionDn.Enabled = enabled;
        }

        /// <summary>
        /// Rebuilds the option rows for a command. Passing null only empties the list, which
        /// CommandDelete relies on after removing the selected command.
        /// </summary>
        private void CommandShowOptions(Driver.tvDeviceCommandStatus command)
        {
            listViewOption.Items.Clear();

            if (command == null) return;

            foreach (Driver.tvDeviceCommandStatusOption option in command.Options)
            {
                string s = option.Name;

                // For a mutually exclusive command, any option whose header byte 2 is not the
                // mutex option type is flagged in its displayed name. The option itself is not
                // changed.
                if ((command.CommandType == tvDeviceCommandType.tvDeviceCommandStatusMutex) && (option.Header[2] != (byte)tvDeviceCommandOptionType.tvDeviceCommandOptionStatusMutex))
                {
                    s = s + " BAD OPTION";
                }


                ListViewItem li = new ListViewItem(s);
                li.Tag = option;
                // The status column depends only on header byte 2. The value of OptionEnabled
                // shows Enabled, and every other value shows Disabled, including the mutex option
                // type code.
                if (option.Header[2] == OptionEnabled)
                {
                    li.SubItems.Add("Enabled");
                }
                else
                {
                    li.SubItems.Add("Disabled");
                }

                listViewOption.Items.Add(li);
            }
        }

        /// <summary>
        /// Goes through the button handler rather than OptionEdit so that a double-click also sets
        /// _statusDirty.
        /// </summary>
        private void ListViewOption_DoubleClick(object sender, EventArgs e)
        {
            btnOptionEdit_Click(sender, e);
        }

        #endregion Status Member Functions

        #region Command Functions

        /// <summary>
        /// Rebuilds the command list from _deviceCommands in order and recounts after ClearIndices.
        /// Each command adds one to its type's counter, so the counters end as per-type totals.
        /// CommandAdd and paste use that total as the next index. This method does not change any
        /// CommandIndex; ReOrderIndices does that.
        /// </summary>
        private void CommandShow()
        {
            listViewCommand.Items.Clear();
            ClearIndices();

            foreach (IDeviceCommand cmd in _deviceCommands)
            {
                ListViewItem li = new ListViewItem(cmd.Name);
                li.SubItems.Add(GetCommandTypeString(cmd.CommandType));
                li.Tag = cmd;

                listViewCommand.Items.Add(li);

                // Does the same counting as ReOrderIndices but does not write CommandIndex.
                int val = (int)_commandIndices[cmd.CommandType];
                _commandIndices[cmd.CommandType] = val + 1;
            }
        }


        /// <summary>
        /// A new command gets the current count for its type as its index. With two Byte commands
        /// already listed, a new Byte command gets 2. The cast assumes the dialog returns a
        /// tvDeviceCommandStatus. After CommandShow, the last row is the new command, so selecting
        /// it shows its options.
        /// </summary>
        private void CommandAdd()
        {
            frmDeviceCommandStatus dlg = new frmDeviceCommandStatus();

            IDeviceCommand command = dlg.CommandAdd();

            if (command != null)
            {
                (command as Driver.tvDeviceCommandStatus).CommandIndex = (int)_commandIndices[command.CommandType];
                _deviceCommands.Add(command);
                CommandShow();
                listViewCommand.Items[listViewCommand.Items.Count - 1].Selected = true;
            }
        }

        /// <summary>
        /// Needs a selected command. Its position is taken before the dialog runs because
        /// CommandEdit receives the reference by ref, and the result is written back at that same
        /// position. When the dialog confirms, every option gets the command's index and an option
        /// type that matches the command type.
        /// </summary>
        private void CommandEdit()
        {
            Driver.tvDeviceCommandStatus command = GetSelectedCommand();

            if (command == null)
            {
                MessageBox.Show("Please select command to edit");
                return;
            }

            frmDeviceCommandStatus dlg = new frmDeviceCommandStatus();
            int index = _deviceCommands.IndexOf(command);
            if (dlg.CommandEdit(ref command))
            {
                //  Update commandOption CommandType string's
                foreach (Driver.tvDeviceCommandStatusOption option in command.Options)
                {
                    option.CommandIndex = command.CommandIndex;
                    // Maps the command type to the matching option type. String has no case, so
                    // options of a String command keep whatever type they had.
                    switch (command.CommandType)
                    {
                        case tvDeviceCommandType.tvDeviceCommandByte:
                            option.CommandOptionType = tvDeviceCommandOptionType.tvDeviceCommandOptionByte;
                            break;
                        case tvDeviceCommandType.tvDeviceCommandInteger:
                            option.CommandOptionType = tvDeviceCommandOptionType.tvDeviceCommandOptionInteger;
                            break;
                        case tvDeviceCommandType.tvDeviceCommandStatusBitwise:
                            option.CommandOptionType = tvDeviceCommandOptionType.tvDeviceCommandOptionStatusBitwise;
                            break;
                        case tvDeviceCommandType.tvDeviceCommandStatusMutex:
                            option.CommandOptionType = tvDeviceCommandOptionType.tvDeviceCommandOptionStatusMutex;
                            break;
                    }
                }
                _deviceCommands[index] = command;
            }

            // Runs whether or not the dialog confirmed. The command type may have changed, so the
            // numbering within each type has to be redone before the list is redrawn.
            ReOrderIndices();
            CommandShow();
        }

        /// <summary>
        /// Removes the selected command and renumbers the rest, so the indices of its type close
        /// the gap. For example, Byte commands 0, 1, 2 become 0, 1 after the middle one is deleted.
        /// The option list is emptied because no command stays selected.
        /// </summary>
        private void CommandDelete()
        {
            Driver.tvDeviceCommandStatus command = GetSelectedCommand();

            if (command == null)
            {
                MessageBox.Show("Please select command to delete");
                return;
            }

            _deviceCommands.Remove(command);
            ReOrderIndices();
            CommandShow();
            CommandShowOptions(null);
        }

        /// <summary>
        /// Swaps the selected command with the one above it by removing it and inserting it one
        /// slot earlier. A single item or the first position changes nothing. The numbering within
        /// each type follows list order, so it is redone. The row is selected again because
        /// CommandShow rebuilds the list without a selection.
        /// </summary>
        private void OnCommandMoveUp()
        {
            Driver.tvDeviceCommandStatus command = GetSelectedCommand();
            if (command == null)
            {
                MessageBox.Show("Cannot Move Command: Command Not Selected");
                return;
            }

            if (_deviceCommands.Count == 1) return;

            int cmdIndex = _deviceCommands.IndexOf(command);
            if (cmdIndex < 1) return;

            IDeviceCommand cmd = command;
            _deviceCommands.Remove(cmd);
            _deviceCommands.Insert(cmdIndex - 1, cmd);

            ReOrderIndices();

            CommandShow();
            listViewCommand.Items[cmdIndex - 1].Selected = true;
        }

        /// <summary>
        /// Mirrors OnCommandMoveUp, moving one slot down. The last position is left unchanged.
        /// </summary>
        private void OnCommandMoveDown()
        {
            Driver.tvDeviceCommandStatus command = GetSelectedCommand();
            if (command == null)
            {
                MessageBox.Show("Cannot Move Command: Command Not Selected");
                return;
            }

            if (_deviceCommands.Count == 1) return;

            int cmdIndex = _deviceCommands.IndexOf(command);
            if (cmdIndex == _deviceCommands.Count - 1) return;

            IDeviceCommand cmd = command;
            _deviceCommands.Remove(cmd);
            _deviceCommands.Insert(cmdIndex + 1, cmd);

            ReOrderIndices();

            CommandShow();
            listViewCommand.Items[cmdIndex + 1].Selected = true;
        }


        /// <summary>
        /// Goes through the button handler so that a double-click on a command also marks the
        /// status list dirty.
        /// </summary>
        private void ListViewCommand_DoubleClick(object sender, EventArgs e)
        {
            btnCommandEdit_Click(sender, e);
        }



        #endregion Command Functions

        #region Option Functions

        /// <summary>
        /// The dialog returns the option name and fills in its on state; an empty name means
        /// nothing is added. A command must be selected, otherwise the method returns after the
        /// dialog without adding anything. The option takes its command's index and the value
        /// returned by Options.Add as its option index. Its type then follows the command type, in
        /// the same way as in CommandEdit.
        /// </summary>
        private void OptionAdd()
        {
            frmDeviceCommandStatusOption dlg = new frmDeviceCommandStatusOption();
            bool on = false;
            string name = dlg.OptionAdd(ref on);
            if (name != String.Empty)
            {
                Driver.tvDeviceCommandStatus command = GetSelectedCommand();

                if (command == null) return;

                Driver.tvDeviceCommandStatusOption option = new Driver.tvDeviceCommandStatusOption(on);
                option.Name = name;
                option.CommandIndex = command.CommandIndex;
                option.CommandOptionIndex = command.Options.Add(option);

                switch (command.CommandType)
                {
                    case tvDeviceCommandType.tvDeviceCommandByte:
                        option.CommandOptionType = tvDeviceCommandOptionType.tvDeviceCommandOptionByte;
                        break;
                    case tvDeviceCommandType.tvDeviceCommandInteger:
                        option.CommandOptionType = tvDeviceCommandOptionType.tvDeviceCommandOptionInteger;
                        break;
                    case tvDeviceCommandType.tvDeviceCommandStatusBitwise:
                        option.CommandOptionType = tvDeviceCommandOptionType.tvDeviceCommandOptionStatusBitwise;
                        break;
                    case tvDeviceCommandType.tvDeviceCommandStatusMutex:
                        option.CommandOptionType = tvDeviceCommandOptionType.tvDeviceCommandOptionStatusMutex;
                        break;
                }

                CommandShowOptions(command);
                // The new option was appended, so after the redraw it is the last row.
                listViewOption.Items[listViewOption.Items.Count - 1].Selected = true;
            }
        }

        /// <summary>
        /// Needs both a command and an option selected. The dialog starts from the current name and
        /// from whether header byte 2 equals OptionEnabled. On confirm, the name is always saved.
        /// For options that are not mutex, byte 2 is reset to the byte option type and then set to
        /// OptionEnabled if enabled was chosen. Mutex options keep their type byte, so the enabled
        /// choice has no effect on them.
        /// </summary>
        private void OptionEdit()
        {
            Driver.tvDeviceCommandStatus command = GetSelectedCommand();
            Driver.tvDeviceCommandStatusOption option = GetSelectedOption();

            if (command == null)
            {
                MessageBox.Show("Make sure a command is selected");
                return;
            }

            if (option == null)
            {
                MessageBox.Show("Please select option to edit");
                return;
            }

            int index = command.Options.IndexOf(option);

            frmDeviceCommandStatusOption dlg = new frmDeviceCommandStatusOption();

            string name = option.Name;
            bool optonIsEnabled = (option.Header[2] == OptionEnabled);
            if (dlg.OptionUpdate(ref name, ref optonIsEnabled))
            {
                option.Name = name;
                if (option.Header[2] != (byte)tvDeviceCommandOptionType.tvDeviceCommandOptionStatusMutex)
                {
                    option.Header[2] = (byte)tvDeviceCommandOptionType.tvDeviceCommandOptionByte;
                    if (optonIsEnabled)
                    {
                        option.Header[2] = OptionEnabled;
                    }
                }
            }

            // Redraws even when the dialog was cancelled, which leaves the rows as they were.
            CommandShowOptions(command);
        }

        /// <summary>
        /// Removes the selected option and renumbers the rest by position. For example, deleting
        /// the second of three options leaves option indices 0 and 1.
        /// </summary>
        private void OptionDelete()
        {
            Driver.tvDeviceCommandStatus command = GetSelectedCommand();
            Driver.tvDeviceCommandStatusOption option = GetSelectedOption();

            if (option == null)
            {
                MessageBox.Show("Please select option to edit");
                return;
            }

            command.Options.Remove(option);
            foreach (Driver.tvDeviceCommandStatusOption tmpOption in command.Options)
            {
                tmpOption.CommandOptionIndex = command.Options.IndexOf(tmpOption);
            }

            CommandShowOptions(command);
        }

        /// <summary>
        /// Checks the option before the command, then swaps the option with the one above it.
        /// Afterwards every option's index is reset to its new position. A single option or the
        /// first position changes nothing. The moved row is selected again after the redraw.
        /// </summary>
        private void OnOptionMoveUp()
        {
            Driver.tvDeviceCommandStatus command = GetSelectedCommand();
            Driver.tvDeviceCommandStatusOption option = GetSelectedOption();

            if (option == null)
            {
                MessageBox.Show("Cannot Move Option: Option Not Selected");
                return;
            }

            if (command == null)
            {
                MessageBox.Show("Cannot Move Option: Command Not Selected");
                return;
            }

            if (command.Options.Count == 1) return;

            int optionIndex = command.Options.IndexOf(option);
            if (optionIndex < 1) return;

            Driver.tvDeviceCommandStatusOption option1 = option;
            command.Options.Remove(option1);
            command.Options.Insert(optionIndex - 1, option1);

            //  resequence options
            foreach (Driver.tvDeviceCommandStatusOption tmpOption in command.Options)
            {
                tmpOption.CommandOptionIndex = command.Options.IndexOf(tmpOption);
            }

            CommandShowOptions(command);
            listViewOption.Items[optionIndex - 1].Selected = true;
        }

        /// <summary>
        /// Mirrors OnOptionMoveUp, moving the option one slot down. The last position is left
        /// unchanged.
        /// </summary>
        private void OnOptionMoveDown()
        {
            Driver.tvDeviceCommandStatus command = GetSelectedCommand();
            Driver.tvDeviceCommandStatusOption option = GetSelectedOption();

            if (option == null)
            {
                MessageBox.Show("Cannot Move Option: Option Not Selected");
                return;
            }

            if (command == null)
            {
                MessageBox.Show("Cannot Move Option: Command Not Selected");
                return;
            }

            if (command.Options.Count == 1) return;

            int optionIndex = command.Options.IndexOf(option);
            if (optionIndex == command.Options.Count - 1) return;

            Driver.tvDeviceCommandStatusOption option1 = option;
            command.Options.Remove(option1);
            command.Options.Insert(optionIndex + 1, option1);

            //  resequence options
            foreach (Driver.tvDeviceCommandStatusOption tmpOption in command.Options)
            {
                tmpOption.CommandOptionIndex = command.Options.IndexOf(tmpOption);
            }

            CommandShowOptions(command);
            listViewOption.Items[optionIndex + 1].Selected = true;
        }

        #endregion Option Functions

        #region Command Button Event Handlers

        /// <summary>
        /// Enables options for Byte and for both status types, and disables them for String and
        /// Integer. Any other type leaves the current state alone. The selected command's options
        /// are listed whatever its type, and clearing the selection disables the list.
        /// </summary>
        private void listViewCommand_SelectedIndexChanged(object sender, EventArgs e)
        {
            Driver.tvDeviceCommandStatus command = GetSelectedCommand();
            if (command != null)
            {
                switch (command.CommandType)
                {
                    case tvDeviceCommandType.tvDeviceCommandByte:
                    case tvDeviceCommandType.tvDeviceCommandStatusBitwise:
                    case tvDeviceCommandType.tvDeviceCommandStatusMutex:
                        SetOptionListEnabled(true);
                        break;
                    case tvDeviceCommandType.tvDeviceCommandString:
                    case tvDeviceCommandType.tvDeviceCommandInteger:
                        SetOptionListEnabled(false);
                        break;
                    default:
                        break;
                }
                CommandShowOptions(command);
            }
            else
            {
                SetOptionListEnabled(false);
            }
        }

        /// <summary>
        /// Each edit button sets _statusDirty before acting, even when the action is cancelled or
        /// finds nothing selected. Leaving or entering the tab then commits the working list.
        /// </summary>
        private void btnCommandAdd_Click(object sender, EventArgs e)
        {
            _statusDirty = true;
            CommandAdd();
        }

        private void btnCommandEdit_Click(object sender, EventArgs e)
        {
            _statusDirty = true;
            CommandEdit();
        }

        private void btnCommandDelete_Click(object sender, EventArgs e)
        {
            _statusDirty = true;
            CommandDelete();
        }

        private void btnCommandUp_Click(object sender, EventArgs e)
        {
            _statusDirty = true;
            OnCommandMoveUp();
        }

        private void btnCommandDown_Click(object sender, EventArgs e)
        {
            _statusDirty = true;
            OnCommandMoveDown();
        }

        #endregion Command Button Event Handlers

        #region Option Button Event Handlers

        private void btnOptionAdd_Click(object sender, EventArgs e)
        {
            _statusDirty = true;
            OptionAdd();
        }

        private void btnOptionEdit_Click(object sender, EventArgs e)
        {
            _statusDirty = true;
            OptionEdit();
        }

        private void btnOptionDelete_Click(object sender, EventArgs e)
        {
            _statusDirty = true;
            OptionDelete();
        }

        private void btnOptionUp_Click(object sender, EventArgs e)
        {
            _statusDirty = true;
            OnOptionMoveUp();
        }

        private void btnOptionDn_Click(object sender, EventArgs e)
        {
            _statusDirty = true;
            OnOptionMoveDown();
        }

        #endregion Option Button Event Handlers

        /// <summary>
        /// Enables the second menu item only when the clipboard holds data under the same format
        /// name that copyMenuItem_Click writes.
        /// </summary>
        private void commandContextMenu_Popup(object sender, EventArgs e)
        {
            if (Clipboard.ContainsData("tvDeviceCommandStatus"))
            {
                contextMenuStrip1.MenuItems[1].Enabled = true;
            }
            else
            {
                contextMenuStrip1.MenuItems[1].Enabled = false;
            }
        }

        /// <summary>
        /// Throws away the working edits and reloads the commands from _statusConfiguration. Going
        /// through ShowStatusPortConfiguration also replaces _status with a fresh copy.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            listViewCommand.Items.Clear();
            listViewOption.Items.Clear();
            _deviceCommands.Clear();
            ClearIndices();
            ShowStatusPortConfiguration(ref _statusConfiguration);
        }

        /// <summary>
        /// Replaces the driver commands on _status with a new collection of copies, so later edits
        /// to the working list do not reach what was committed. It then stores _status in
        /// _statusConfiguration and empties the working list, both views and the counters. The
        /// editor stays empty until ShowStatusPortConfiguration runs again.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            _status.Driver.Commands = new tvDeviceCommandCollection();
            foreach (Driver.tvDeviceCommandStatus command in _deviceCommands)
            {
                Driver.tvDeviceCommandStatus status = new Driver.tvDeviceCommandStatus(command);
                _status.Driver.Commands.Add(status);
            }
            _statusConfiguration = _status;
            listViewCommand.Items.Clear();
            listViewOption.Items.Clear();
            _deviceCommands.Clear();
            ClearIndices();
        }

        /// <summary>
        /// Marks every option of the selected command as enabled and redraws the rows. Nothing
        /// happens when no command is selected.
        /// </summary>
        private void setMenuItem_Click(object sender, EventArgs e)
        {
            Driver.tvDeviceCommandStatus cmd = GetSelectedCommand();
            if (cmd != null)
            {
                foreach (Driver.tvDeviceCommandStatusOption opt in cmd.Options)
                {
                    // Writes the enabled marker into every option of the command except switch
                    // options, which keep their type byte.
                    if (opt.Header[2] != (byte)tvDeviceCommandOptionType.tvDeviceCommandOptionStatusMutex)
                    {
                        opt.Header[2] = OptionEnabled;
                    }
                }
                CommandShowOptions(cmd);
            }
            return;
        }

        /// <summary>
        /// Writes the byte option type into byte 2 of every option, mutex ones included. All rows
        /// then show Disabled, and the options of a mutex command show the bad-option suffix.
        /// </summary>
        private void clearMenuItem_Click(object sender, EventArgs e)
        {
            Driver.tvDeviceCommandStatus cmd = GetSelectedCommand();
            if (cmd != null)
            {
                foreach (Driver.tvDeviceCommandStatusOption opt in cmd.Options)
                {
                    opt.Header[2] = (byte)tvDeviceCommandOptionType.tvDeviceCommandOptionByte;
                }
                CommandShowOptions(cmd);
            }
            return;
        }



        /// <summary>
        /// Puts the command's string form on the clipboard under a custom format name.
        /// pasteMenuItem_Click reads it back through ToDeviceCommandStatus.
        /// </summary>
        private void copyMenuItem_Click(object sender, EventArgs e)
        {
            Driver.tvDeviceCommandStatus cmd = GetSelectedCommand();
            if (cmd == null) return;

            string s = cmd.ToString();
            Clipboard.SetData("tvDeviceCommandStatus", s);
        }

        /// <summary>
        /// Parses the clipboard text into a command. On success, the command gets the current count
        /// for its type as its index, shares that index with its options, and is appended and
        /// selected. _statusDirty is set only when parsing succeeds. CommandShowOptions is called
        /// even when cmd is null, which just empties the option list.
        /// </summary>
        private void pasteMenuItem_Click(object sender, EventArgs e)
        {
            if (Clipboard.ContainsData("tvDeviceCommandStatus"))
            {
                Driver.tvDeviceCommandStatus cmd = Driver.tvDeviceCommandStatus.ToDeviceCommandStatus(Clipboard.GetData("tvDeviceCommandStatus").ToString());
                if (cmd != null)
                {
                    //  Set the index subordinate id
                    cmd.CommandIndex = (int)_commandIndices[cmd.CommandType];
                    foreach (Driver.tvDeviceCommandStatusOption option in cmd.Options)
                    {
                        option.CommandIndex = cmd.CommandIndex;
                    }
                    _deviceCommands.Add(cmd);
                    CommandShow();
                    listViewCommand.Items[listViewCommand.Items.Count - 1].Selected = true;
                    _statusDirty = true;
                }
                CommandShowOptions(cmd);
            }
        }

        /// <summary>
        /// When edits are pending, entering the tab commits them through btnOk_Click. The flag is
        /// cleared first.
        /// </summary>
        private void tabPageStatusCtrl_Enter(object sender, EventArgs e)
        {
            if (_statusDirty)
            {
                _statusDirty = false;
                btnOk_Click(this, new EventArgs());
            }
        }

        /// <summary>
        /// Commits pending edits the same way when leaving the tab, so switching tabs keeps what
        /// was edited.
        /// </summary>
        private void tabPageStatusCtrl_Leave(object sender, EventArgs e)
        {
            if (_statusDirty)
            {
                _statusDirty = false;
                btnOk_Click(this, new EventArgs());
            }
        }

        /// <summary>
        /// Draws each list item with its 1-based number at the left and its text at x = 12. A
        /// selected item is drawn without the Selected state and with a yellow background, so the
        /// system highlight is not used. A negative index, as when an empty list is drawn, draws
        /// nothing.
        /// </summary>
        private void lstCommands_DrawItem(object sender, DrawItemEventArgs e)
        {
            var pos = e.Bounds.Top;
            var index = e.Index + 1;

            if (e.Index < 0) return;

            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                e = new DrawItemEventArgs(e.Graphics,
                                          e.Font,
                                          e.Bounds,
                                          e.Index,
                                          e.State ^ DrawItemState.Selected,
                                          e.ForeColor,
                                          Color.Yellow); //Choose the color
            }

            // Draw the background of the ListBox control for each item.
            e.DrawBackground();

            Brush myBrush = Brushes.Black;
            e.Graphics.DrawString(index.ToString(), e.Font, myBrush, e.Bounds, StringFormat.GenericDefault);
            e.Graphics.DrawString(lstCommands.Items[e.Index].ToString(), e.Font, myBrush, 12, pos, StringFormat.GenericDefault);
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Shows the ports in ucCommands and refills lstCommands from the saved monitors. Any
        /// reordering that was not applied is replaced.
        /// </summary>
        public void ExtControlShow(tvPortCollection ports)
        {
            ucCommands.CommandsShow(ports);

            lstCommands.Items.Clear();
            foreach (tvCommandMonitor cmd in _settings.CommandMonitors)
            {
                ListBoxItem item = new ListBoxItem(cmd.CommandOption, cmd);
                lstCommands.Items.Add(item);
            }
        }

        /// <summary>
        /// Shows a move effect for any drag entering the list. The data is checked only on drop.
        /// </summary>
        private void lstCommands_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Acts only on tvDragDropData. The drop point is turned into a list index, and
        /// IndexFromPoint gives -1 below the last item, in which case the new entry is appended.
        /// _ezLinkDirty is set before the data type is checked, even when nothing ends up being
        /// added.
        /// </summary>
        private void lstCommands_DragDrop(object sender, DragEventArgs e)
        {
            tvDragDropData dd = (tvDragDropData)e.Data.GetData(typeof(tvDragDropData).ToString(), false);
            if (dd == null) return;

            //  Get position to perform drop
            Point cp = new Point(e.X, e.Y);
            cp = lstCommands.PointToClient(cp);
            int index = lstCommands.IndexFromPoint(cp);

            string type = dd.ObjectTypeString;

            _ezLinkDirty = true;

            // A whole command is added under its own name when header byte 2 is the Integer type
            // or header byte 0 is 70. A Byte command is added with "/Base" appended. Any other
            // command type produces a warning instead.
            if (type == "mineTix.Common.tvDeviceCommand")
            {
                tvDeviceCommand cmd = (tvDeviceCommand)(dd.NodeFromTree);
                if (cmd.Header[2] == (byte)tvDeviceCommandType.tvDeviceCommandInteger || cmd.Header[0] == 70)
                {
                    string cmdString = cmd.PortName + "/" + cmd.Name;
                    tvCommandMonitor monitor = new tvCommandMonitor(cmd.Header, (byte)cmd.CommandIndex, cmdString);

                    // FindString matches items whose text starts with the given name, ignoring
                    // case. An entry that begins with this name therefore also counts as already
                    // listed.
                    ListBoxItem item = new ListBoxItem(cmdString, monitor);

                    //  Check to see if name is already in list box
                    if (lstCommands.FindString(item.Name) == -1)
                    {
                        if (index >= 0)
                        {
                            lstCommands.Items.Insert(index, item);
                        }
                        else
                        {
                            lstCommands.Items.Add(item);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Command already in list", "WARNING", MessageBoxButtons.OK);
                    }
                }
                else
                {
                    if (cmd.Header[2] == (byte)tvDeviceCommandType.tvDeviceCommandByte)
                    {
                        string cmdString = cmd.PortName + "/" + cmd.Name + "/Base";
                        tvCommandMonitor monitor = new tvCommandMonitor(cmd.Header, (byte)cmd.CommandIndex, cmdString);

                        ListBoxItem item = new ListBoxItem(cmdString, monitor);

                        //  Check to see if name is already in list box
                        if (lstCommands.FindString(item.Name) == -1)
                        {
                            // A duplicate Base entry is skipped silently, while the other branches
                            // show a warning.
                            if (index >= 0)
                            {
                                lstCommands.Items.Insert(index, item);
                            }
                            else
                            {
                                lstCommands.Items.Add(item);
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("A command option must be selected", "WARNING", MessageBoxButtons.OK);
                    }
                }

            }
            else if (type == "mineTix.Common.tvDeviceCommandOption")
            {
                tvDeviceCommandOption cmdOption = (tvDeviceCommandOption)(dd.NodeFromTree);
                string cmdString = cmdOption.PortName + "/" + cmdOption.CommandName + "/" + cmdOption.Name;
                // An option entry is named port/command/option, and its monitor takes the option's
                // own index instead of the command index.
                tvCommandMonitor monitor = new tvCommandMonitor(cmdOption.Header, (byte)cmdOption.CommandOptionIndex, cmdString);

                ListBoxItem item = new ListBoxItem(cmdString, monitor);

                //  Check to see if name is already in list box
                if (lstCommands.FindString(item.Name) == -1)
                {
                    if (index >= 0)
                    {
                        lstCommands.Items.Insert(index, item);
                    }
                    else
                    {
                        lstCommands.Items.Add(item);
                    }
                }
                else
                {
                    MessageBox.Show("Command option already in list", "WARNING", MessageBoxButtons.OK);
                }
            }
            else
            {
                return;
            }
        }

        /// <summary>
        /// Replaces the saved monitors with the list items, in their displayed order, and clears
        /// the pending flag.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            _settings.CommandMonitors.Clear();
            foreach (ListBoxItem item in lstCommands.Items)
            {
                _settings.CommandMonitors.Add(item.Value);
            }
            _ezLinkDirty = false;
        }

        /// <summary>
        /// Applies pending monitor list changes when the user leaves the tab.
        /// </summary>
        private void tabPageTekEzLink_Leave(object sender, EventArgs e)
        {
            if (_ezLinkDirty)
            {
                btnApply_Click(this, new EventArgs());
                _ezLinkDirty = false;
            }
        }


        private void lstCommands_MouseDown(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// Moves the selected entry up one place and keeps it selected. The first entry or no
        /// selection changes nothing, but the list is still marked dirty.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            int index = lstCommands.SelectedIndex;
            if (index >= 1)
            {
                ListBoxItem item = (ListBoxItem)lstCommands.Items[index];
                lstCommands.Items.RemoveAt(index);
                lstCommands.Items.Insert(index - 1, item);
                lstCommands.SelectedIndex = index - 1;
            }
            _ezLinkDirty = true;

        }

        /// <summary>
        /// Moves the selected entry down one place and keeps it selected. The last entry or no
        /// selection changes nothing.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            int index = lstCommands.SelectedIndex;
            if ((index >= 0) && (index < lstCommands.Items.Count - 1))
            {
                ListBoxItem item = (ListBoxItem)lstCommands.Items[index];
                lstCommands.Items.RemoveAt(index);
                lstCommands.Items.Insert(index + 1, item);
                lstCommands.SelectedIndex = index + 1;
            }
            _ezLinkDirty = true;
        }

        /// <summary>
        /// Removes the selected entry, if any. The list is marked dirty in either case.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            int index = lstCommands.SelectedIndex;
            if (index >= 0)
            {
                lstCommands.Items.RemoveAt(index);
            }
            _ezLinkDirty = true;
        }


        /// <summary>
        /// Matches the sender against the eight network check boxes, and the array position found
        /// gives the port text box, driver text box and select button on the same row. Checked
        /// makes that row editable and unchecked locks it again. A sender that is not one of these
        /// boxes changes nothing.
        /// </summary>
        private void chkNet_CheckedChanged(object sender, EventArgs e)
        {
            TextBox[] portTxtBoxes = new TextBox[8];
            TextBox[] driverTxtBoxes = new TextBox[8];
            Button[] buttons = new Button[8];

            // place all the textboxes into the arrays
            portTxtBoxes[0] = txtNet1Port;
            portTxtBoxes[1] = txtNet2Port;
            portTxtBoxes[2] = txtNet3Port;
            portTxtBoxes[3] = txtNet4Port;
            portTxtBoxes[4] = txtNet5Port;
            portTxtBoxes[5] = txtNet6Port;
            portTxtBoxes[6] = txtNet7Port;
            portTxtBoxes[7] = txtNet8Port;

            // place all the textboxes into the arrays
            driverTxtBoxes[0] = txtNet1Driver;
            driverTxtBoxes[1] = txtNet2Driver;
            driverTxtBoxes[2] = txtNet3Driver;
            driverTxtBoxes[3] = txtNet4Driver;
            driverTxtBoxes[4] = txtNet5Driver;
            driverTxtBoxes[5] = txtNet6Driver;
            driverTxtBoxes[6] = txtNet7Driver;
            driverTxtBoxes[7] = txtNet8Driver;

            // place all the buttons into the array
            buttons[0] = btnNet1Select;
            buttons[1] = btnNet2Select;
            buttons[2] = btnNet3Select;
            buttons[3] = btnNet4Select;
            buttons[4] = btnNet5Select;
            buttons[5] = btnNet6Select;
            buttons[6] = btnNet7Select;
            buttons[7] = btnNet8Select;

            CheckBox[] netChkBoxes = new CheckBox[8];
            // place all the checkboxes into the arrays
            netChkBoxes[0] = chkNet1;
            netChkBoxes[1] = chkNet2;
            netChkBoxes[2] = chkNet3;
            netChkBoxes[3] = chkNet4;
            netChkBoxes[4] = chkNet5;
            netChkBoxes[5] = chkNet6;
            netChkBoxes[6] = chkNet7;
            netChkBoxes[7] = chkNet8;

            // start counter
            int i = 0;
            // loop through the checkboxes and check if any of them were the sender of the event, changed
            foreach (CheckBox cb in netChkBoxes)
            {
                if (sender == cb)
                {
                    if (cb.Checked)
                    {
                        portTxtBoxes[i].ReadOnly = false;
                        driverTxtBoxes[i].ReadOnly = false;
                        buttons[i].Enabled = true;
                    }
                    else
                    {
                        portTxtBoxes[i].ReadOnly = true;
                        driverTxtBoxes[i].ReadOnly = true;
                        buttons[i].Enabled = false;
                    }
                    break;
                }
                i++;
            }



            return;
           
        }

    } //  class



} //  namespace
