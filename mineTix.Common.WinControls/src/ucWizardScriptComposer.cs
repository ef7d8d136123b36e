/*
 * A user control for picking one of a device's macros from a drop-down, editing it in an embedded
 * macro editor, and renaming, inserting or testing macros. SettingsShow builds a working
 * collection _macros from the device settings and fills the list. Choosing an entry loads that
 * macro into the editor. Editor events either mark the edit unsaved or commit it through
 * saveMacro, which writes it back into _macros and refreshes the platform's macro names and ports.
 * SettingsUpdate offers to save any pending edit, then hands _macros back to the device settings.
 * _index, _macro and _macrosSaved must stay in step with the drop-down's selection.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using mineTix.Common.MonitorConfiguration;

namespace mineTix.Common.WinControls
{
    public class ucWizardScriptComposer : UserControl
    {
        /// <summary>
        /// Working set of macros, one per slot; a slot's position matches its item index in
        /// cboSelect.
        /// </summary>
        private tvMacroCollection _macros;
        private tvMacroCollection _originalMacros;
        private tvMacro _macro;
        private int _index;
        /// <summary>
        /// Set false whenever the editor reports a change; checked before switching, inserting or
        /// handing macros back.
        /// </summary>
        private bool _macrosSaved = true;
        /// <summary>
        /// Makes the next SelectedIndexChanged return at once, so relabelling a reset macro doesn't
        /// prompt or reload the editor.
        /// </summary>
        private bool _resetActive;
        private ArrayList _macroErrors = new ArrayList();
        private frmMacroError _frmMacroError;
        private tvDeviceSettings _deviceSettings;
        private tvPlatformConfiguration _platformConfiguration;
        private Container components;
        private ComboBox cboSelect;
        private Label label3;
        private ucMacro ucScript1;
        private Button btnRename;
        private Button macroTest;
        private Button wsc_btnInsert;

        /// <summary>
        /// The editor's events are wired here, after InitializeComponent has created ucScript1.
        /// </summary>
        public ucWizardScriptComposer()
        {
            InitializeComponent();
            ucScript1.ApplyMacro += ucMacro1_ApplyMacro;
            ucScript1.UpdateSaveMacro += ucMacro1_UpdateSaveMacro;
        }

        /// <summary>
        /// Requires deviceSettings.Macros to hold at least MaxMacros entries. If no macro is named
        /// macroName, the first slot is preselected. If several share the name, the last match
        /// wins, because the loop doesn't break.
        /// </summary>
        public void SettingsShow(ref tvMonitorSettings monitorSettings, ref tvDeviceSettings deviceSettings,
            string macroName, tvMacroCollection originalMacros)
        {
            var newIndex = 0;
            ArrayList newMessageList = new ArrayList();

            _deviceSettings = deviceSettings;

            _originalMacros = originalMacros;

            deviceSettings.SetNames(monitorSettings.MessagesNormal, monitorSettings.MessagesSecurity,
                deviceSettings.MaxMacros);

            _platformConfiguration = deviceSettings.PlatformConfiguration;
            var newPorts = _platformConfiguration.Ports;
            ucScript1.IsTEK2 = (deviceSettings.ModelNumber == 2);

            // clear collections and drop down list
            cboSelect.Items.Clear();
            // read settings
            _macros = new tvMacroCollection();
            _macros.Clear();
            _macrosSaved = true;
            for (var i = 0; i < deviceSettings.MaxMacros; i++)
            {
                // copy macros to list
                _macros.Add(new tvMacro(deviceSettings.Macros[i]));
                // Each working copy gets the platform's current port list.
                _macros[i].Ports = newPorts;
                // add macro command name to drop down
                cboSelect.Items.Add("Macro " + (i + 1) + ": " + deviceSettings.Macros[i].MacroName);

                if (macroName == deviceSettings.Macros[i].MacroName)
                {
                    // save index of preselected macro
                    newIndex = i;
                }
            }

            // select a macro in drop down
            cboSelect.SelectedIndex = newIndex;

            // set new index
            _index = newIndex;

            _macroErrors.Clear();
            // Passes null instead of _macros, unlike macroTest_Click, which tests the working
            // copies.
            _macroErrors = tvMacroHelper.TestMacros(deviceSettings, null, newMessageList, true);

            // if there are errors display them
            if (_macroErrors.Count > 0)
            {
                // An error form already open under this name is reused; a new one is created only
                // when none is open.
                var openFormFrmMacroError = Application.OpenForms["frmMacroError"];
                if (openFormFrmMacroError == null)
                {
                    _frmMacroError = new frmMacroError();
                }
                _frmMacroError.Owner = ParentForm;
                _frmMacroError.OriginalMacros = originalMacros;
                _frmMacroError.ErrorEvent += macroError_ErrorEvent;
                _frmMacroError.ShowErrors(_macroErrors);
                _frmMacroError.Show();
            }
        }

        /// <summary>
        /// The error form reports a macro by name; selecting it in the drop-down makes
        /// SelectedIndexChanged load it into the editor.
        /// </summary>
        private void macroError_ErrorEvent(object sender, string e)
        {
            selectMacro(e);
        }

        /// <summary>
        /// If the user declines the save prompt, the editor's pending changes are not stored.
        /// Always returns true.
        /// </summary>
        public bool SettingsUpdate(ref tvDeviceSettings deviceSettings)
        {
            CheckedMacroSaved();

            // copy macros back to device settings
            deviceSettings.Macros = _macros;
            return true;
        }

        /// <summary>
        /// Items read "Macro N: name"; splitting at the first colon only keeps colons inside names,
        /// so "Macro 3: A:B" yields "A:B". There is no break, so the last item with that name is
        /// selected.
        /// </summary>
        private void selectMacro(string macroName)
        {
            foreach (string option in cboSelect.Items)
            {
                var macro = option.Split(new[] { ':' }, 2)[1].Trim();
                if (macro.Equals(macroName))
                {
                    cboSelect.SelectedIndex = cboSelect.FindString(option);
                }
            }
        }

        /// <summary>
        /// The order matters: keep the slot's ports, pull the editor's contents into _macro, store
        /// it, rebuild the platform's name array from the first MaxMacros slots, reassign ports to
        /// every slot, then redisplay.
        /// </summary>
        private void saveMacro()
        {
            _macro.Ports = _macros[_index].Ports;

            //Copies the data of the open macro into the _macro instance
            ucScript1.MacroUpdate(ref _macro);

            //Puts the _macro data into the collection
            _macros[_index] = _macro;

            // Needs _macros to hold at least the platform's MaxMacros entries.
            var macroNames = new string[_platformConfiguration.MaxMacros];

            for (var i = 0; i < _platformConfiguration.MaxMacros; i++)
            {
                macroNames[i] = _macros[i].MacroName;
            }

            _platformConfiguration.MacroNames = macroNames;

            var newPorts = _platformConfiguration.Ports;

            for (var i = 0; i < _platformConfiguration.MaxMacros; i++)
            {
                _macros[i].Ports = newPorts;
            }

            //Shows the user the changes - otherwise they may not be visible
            ucScript1.MacroShow(ref _macro);
            _macrosSaved = true;
        }
        /// <summary>
        /// Prompts only when the edit is dirty. Answering No leaves _macrosSaved false, and callers
        /// such as the selection handler then set it true, which drops the edit.
        /// </summary>
        private void CheckedMacroSaved()
        {

            if (!_macrosSaved)
            {
                // ask to save macro
                if (MessageBox.Show("Macro Not Saved!\n Save Macro?", "PrivaLia",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question)
                    == DialogResult.Yes)
                {
                    saveMacro();
                }
            }
        }

        private void cboSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            ArrayList messageList = new ArrayList();

            if (_resetActive)
            {
                _resetActive = false;
                return;
            }

            CheckedMacroSaved();

            // _index changes only after the save prompt, so saveMacro writes the pending edit into
            // the previously selected slot.
            _index = cboSelect.SelectedIndex;
            _macro = new tvMacro();
            _macro = _macros[_index];
            tvMacroHelper.RebuildMacroSteps(_macro.Ports, _macro.Steps, ref messageList);
            ucScript1.MacroShow(ref _macro);
            _macrosSaved = true;
        }

        private void cboSelect_KeyDown(object sender, KeyEventArgs e)
        {
            // Up and Down are swallowed only for the Simple style. The designer sets DropDownList,
            // so as configured these keys still change the selection.
            if ((e.KeyCode.ToString().Equals("Up") || e.KeyCode.ToString().Equals("Down")))
            {
                // if we can't select from keyboard, disable the key
                if (cboSelect.DropDownStyle == ComboBoxStyle.Simple)
                {
                    e.Handled = true;
                }
            }
        }

        private void cboSelect_TextChanged(object sender, EventArgs e)
        {
            btnRename.Enabled = true;
        }

        private void btnRename_Click(object sender, EventArgs e)
        {
            // get macro command name
            string macroCommandName = _macro.MacroName;

            // The displayed number is 1-based: slot 0 shows as "Macro 1: ...".
            var macro = _index + 1;

            // open a dialog so user can enter macro command name
            var frmDialogTextLine1 = new frmDialogTextLine();
            frmDialogTextLine1.CaptionAndLabelSet("Rename Macro", "Macro Name:");
            // initialize dialog
            frmDialogTextLine1.TextShow(ref macroCommandName);

            // get new name
            if (frmDialogTextLine1.ShowDialog() == DialogResult.OK)
            {
                // TextUpdate copies the entered text back into macroCommandName through the ref.
                frmDialogTextLine1.TextUpdate(ref macroCommandName);

                // copy macro command name
                _macro.MacroName = macroCommandName;

                // update dropdown list
                cboSelect.Items[_index] = "Macro " + macro + ": " + macroCommandName;
            }
        }

        /// <summary>
        /// The editor's apply action commits the current edit into _macros.
        /// </summary>
        private void ucMacro1_ApplyMacro(object sender, EventArgs e)
        {
            saveMacro();
        }

        /// <summary>
        /// Any change in the editor marks the edit unsaved. A reset also relabels the slot
        /// "Undefined", which makes that slot available to Insert.
        /// </summary>
        private void ucMacro1_UpdateSaveMacro(object sender, EventArgs e)
        {
            if (ucScript1.IsReset())
            {
                var index = _index + 1;
                var macroCommandName = "Undefined";
                _macro.MacroName = macroCommandName;
                // Set before replacing the item text, so the selection event this may raise is
                // ignored.
                _resetActive = true;
                cboSelect.Items[_index] = "Macro " + index + ": " + macroCommandName;
            }
            _macrosSaved = false;
        }

        private void macroTest_Click(object sender, EventArgs e)
        {
            ArrayList messageList = new ArrayList();

            _macroErrors.Clear();
            // Tests the working copies, including edits not yet handed back to the device
            // settings.
            _macroErrors = tvMacroHelper.TestMacros(_deviceSettings, _macros, messageList, true);

            var openFormFrmMacroError = Application.OpenForms["frmMacroError"];
            // if there are errors display them
            if (_macroErrors.Count > 0)
            {
                if (openFormFrmMacroError == null)
                {
                    _frmMacroError = new frmMacroError();
                }
                _frmMacroError.Owner = ParentForm;
                _frmMacroError.OriginalMacros = _originalMacros;
                _frmMacroError.ErrorEvent += macroError_ErrorEvent;
                _frmMacroError.ShowErrors(_macroErrors);
                _frmMacroError.Show();
            }
            else
            {
                // With no errors, an open error form is refreshed with the empty list so stale
                // entries clear; otherwise a message box reports success.
                if (openFormFrmMacroError != null)
                {
                    _frmMacroError.ShowErrors(_macroErrors);
                }
                else
                {
                    MessageBox.Show("No Errors Found!");
                }
            }
        }

        /// <summary>
        /// Finds the first "Undefined" slot at or after the current one and shifts the entries
        /// between them down one slot. It then puts a new undefined macro in the current slot.
        /// Example: current 2, first free 5 gives 4→5, 3→4, 2→3 and a new macro at 2. The old macro
        /// in slot 5 is dropped, and slots after 5 are untouched.
        /// </summary>
        private void wsc_btnInsert_Click(object sender, EventArgs e)
        {
            var index = cboSelect.SelectedIndex;
            var defaultIndex = -1;
            if (MessageBox.Show("Insert Macro Above Current Macro?", "Warning", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }
            CheckedMacroSaved();
            // Marks the state saved even if the user declined, so the discarded edit is not
            // prompted again.
            _macrosSaved = true;
            for (var i = index; i < _deviceSettings.MaxMacros; i++)
            {
                if (_macros[i].MacroName == "Undefined")
                {
                    defaultIndex = i;
                    break;
                }
            }
            if (defaultIndex == -1)
            {
                MessageBox.Show("No available undefined macros for insertion");
                return;
            }

            for (var i = defaultIndex; i > index; i--)
            {
                _macros[i] = _macros[i - 1];
            }

            _macros[index] = new tvMacro("Undefined");
            _macros[index].Ports = _deviceSettings.PlatformConfiguration.Ports;


            // Labels are rebuilt because slot numbers no longer match the shifted names.
            cboSelect.Items.Clear();
            for (var i = 0; i < _deviceSettings.MaxMacros; i++)
            {
                cboSelect.Items.Add("Macro " + (i + 1) + ": " + _macros[i].MacroName);
            }

            // Clearing reset the selection, so assigning the index raises SelectedIndexChanged,
            // which loads the new blank macro into the editor.
            cboSelect.SelectedIndex = index;
            _index = index;
        }

        #region Component Designer generated code
        /// <summary>
        /// Releases designer-managed components before the base control disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. DropDownList keeps the user from typing into the selector, and the
        /// combo box's handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            cboSelect = new ComboBox();
            label3 = new Label();
            btnRename = new Button();
            macroTest = new Button();
            wsc_btnInsert = new Button();
            ucScript1 = new ucMacro();
            SuspendLayout();
            // 
            // cboSelect
            // 
            cboSelect.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                                                | AnchorStyles.Right)));
            cboSelect.DisplayMember = "ScriptName";
            cboSelect.DropDownStyle = ComboBoxStyle.DropDownList;
            cboSelect.Location = new Point(72, 0);
            cboSelect.MaxLength = 20;
            cboSelect.Name = "cboSelect";
            cboSelect.Size = new Size(232, 21);
            cboSelect.TabIndex = 1;
            cboSelect.SelectedIndexChanged += cboSelect_SelectedIndexChanged;
            cboSelect.TextChanged += cboSelect_TextChanged;
            cboSelect.KeyDown += cboSelect_KeyDown;
            // 
            // label3
            // 
            label3.Location = new Point(0, 0);
            label3.Name = "label3";
            label3.Size = new Size(80, 16);
            label3.TabIndex = 0;
            label3.Text = "Select Macro:";
            // 
            // btnRename
            // 
            btnRename.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            btnRename.Location = new Point(360, 0);
            btnRename.Name = "btnRename";
            btnRename.Size = new Size(56, 22);
            btnRename.TabIndex = 3;
            btnRename.Text = "Rename";
            btnRename.Click += btnRename_Click;
            // 
            // macroTest
            // 
            macroTest.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            macroTest.Location = new Point(421, 1);
            macroTest.Name = "macroTest";
            macroTest.Size = new Size(56, 21);
            macroTest.TabIndex = 4;
            macroTest.Text = "Test";
            macroTest.UseVisualStyleBackColor = true;
            macroTest.Click += macroTest_Click;
            // 
            // wsc_btnInsert
            // 
            wsc_btnInsert.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            wsc_btnInsert.Location = new Point(312, 0);
            wsc_btnInsert.Name = "wsc_btnInsert";
            wsc_btnInsert.Size = new Size(43, 22);
            wsc_btnInsert.TabIndex = 5;
            wsc_btnInsert.Text = "Insert";
            wsc_btnInsert.UseVisualStyleBackColor = true;
            wsc_btnInsert.Click += wsc_btnInsert_Click;
            // 
            // ucScript1
            // 
            ucScript1.AllowDrop = true;
            ucScript1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                                                | AnchorStyles.Left)
                                               | AnchorStyles.Right)));
            ucScript1.IsTEK2 = false;
            ucScript1.Location = new Point(0, 24);
            ucScript1.Name = "ucScript1";
            ucScript1.Size = new Size(480, 264);
            ucScript1.TabIndex = 2;
            // 
            // ucWizardScriptComposer
            // 
            Controls.Add(wsc_btnInsert);
            Controls.Add(macroTest);
            Controls.Add(btnRename);
            Controls.Add(ucScript1);
            Controls.Add(cboSelect);
            Controls.Add(label3);
            Name = "ucWizardScriptComposer";
            Size = new Size(480, 288);
            ResumeLayout(false);
        }
        #endregion
    }
}
