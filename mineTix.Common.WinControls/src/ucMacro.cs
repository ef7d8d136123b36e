/*
 * Edits the steps of a macro using three parts: a command tree of the macro's ports, a step list,
 * and a condition editor. _steps is the working list; each edit changes it and then redraws the
 * step list from it. MacroShow loads a fresh copy of the macro's steps and its ports, and
 * MacroUpdate replaces macro.Steps with what the step list control fills in. Each step change
 * raises UpdateSaveMacro, while Apply only raises ApplyMacro and leaves saving to whoever handles
 * it. IsTEK2 must be set before MacroShow, which hands it to the tree and the condition editor.
 */
using System;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
    /// <summary>
    /// Editor of one macro. Commands are taken from the command tree of the macro's ports
    /// (dragged onto the step list, or added with Add), waits from the step list's menu, and
    /// condition steps from the condition editor below. The steps are worked on in a copy of
    /// the list; MacroUpdate writes them back into the macro.
    /// UpdateSaveMacro is raised on every change, ApplyMacro when Apply is pressed.
    /// </summary>
    public class ucMacro : System.Windows.Forms.UserControl
    {
        #region Private Members

        /// <summary>
        /// Created at declaration so the handlers work before any MacroShow. MacroShow and Reset
        /// replace this collection rather than clearing it.
        /// </summary>
        private tvMacroElementCollection _steps = new tvMacroElementCollection();
        /// <summary>
        /// Null until MacroShow, and it stays null when the macro has no ports.
        /// </summary>
        private tvPortCollection _ports;
        /// <summary>
        /// Only MacroShow passes this flag on, so a change made after MacroShow takes effect at the
        /// next MacroShow.
        /// </summary>
        private bool _isTEK2;
        private bool _isReset;

        private mineTix.Common.WinControls.ucDeviceCommandTree ucCommands;
        private mineTix.Common.WinControls.ucMacroList ucSteps;
        private mineTix.Common.WinControls.ucDeviceCommandScriptSelect ucCondition;
        private System.Windows.Forms.Panel pnlCondition;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnAddCondition;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Button btnApply;
        private System.ComponentModel.Container components = null;

        #endregion Private Members

        #region Public Events

        public event EventHandler ApplyMacro;
        public event EventHandler UpdateSaveMacro;

        #endregion Public Events

        #region Constructor

        public ucMacro()
        {
            InitializeComponent();
            // This handler is attached in code, while the other ucSteps events are wired in
            // InitializeComponent.
            ucSteps.selectionChanged += new EventHandler(ucSteps_selectionChanged);
            ucSteps.SetEvents();
        }

        #endregion Constructor

        #region Public Properties

        public bool IsTEK2
        {
            set { _isTEK2 = value; }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// True once Reset has emptied the macro shown; the next MacroShow clears it.
        /// </summary>
        public bool IsReset()
        {
            return _isReset;
        }

        public void MacroShow(ref tvMacro macro)
        {
            _isReset = false;
            _ports = macro.Ports;
            // A new collection is filled with the macro's steps, so adding, removing or reordering
            // here leaves macro.Steps as it was until MacroUpdate.
            _steps = new tvMacroElementCollection();
            if (macro.Steps != null)
            {
                foreach (IMacroElement step in macro.Steps)
                {
                    _steps.Add(step);
                }
            }

            ucCommands.IsTEK2 = _isTEK2;
            ucCondition.IsTEK2 = _isTEK2;
            // Without ports, the tree and the condition editor keep whatever they showed before.
            if (_ports != null)
            {
                ucCommands.CommandsShow(_ports);
                ucCondition.PortsSet(ref _ports);
            }
            ucSteps.MacroShow(_steps);
        }

        public void MacroUpdate(ref tvMacro macro)
        {
            // macro.Steps receives this new collection object, never _steps itself.
            tvMacroElementCollection steps = new tvMacroElementCollection();

            ucSteps.ScriptUpdate(ref steps);
            macro.Steps = steps;
        }

        #endregion Public Methods

        #region Private Methods

        private void OnUpdateSaveMacro()
        {
            if (UpdateSaveMacro != null)
                UpdateSaveMacro(this, EventArgs.Empty);
        }

        /// <summary>
        /// A command or an option of the tree becomes a step at the end of the macro; ports and
        /// anything else are ignored.
        /// </summary>
        private void StepAdd(object command)
        {
            IMacroElement step = null;

            // Options are tested first, so an object matching both types becomes an option step.
            if (command is tvDeviceCommandOption)
                step = new tvMacroElement((tvDeviceCommandOption)command);
            else if (command is tvDeviceCommand)
                step = new tvMacroElement((tvDeviceCommand)command);
            // A null selection, or any object of another type, adds nothing and raises no event.
            if (step == null)
                return;

            _steps.Add(step);
            ucSteps.MacroShow(_steps);
            OnUpdateSaveMacro();
        }

        #endregion Private Methods

        #region Event Handlers

        private void ucSteps_CommandDropped(object sender, tvDeviceCommandEventArgs e)
        {
            StepAdd(e.Command);
        }

        private void ucSteps_WaitAdd(object sender, tvDeviceCommandEventArgs e)
        {
            // The cast throws if the event carries something that is not an IMacroElement. Unlike
            // the other edits, the list is not redrawn from _steps here.
            _steps.Add((IMacroElement)e.Command);
            OnUpdateSaveMacro();
        }

        private void ucSteps_StepRemove(object sender, tvDeviceCommandEventArgs e)
        {
            _steps.Remove((IMacroElement)e.Command);
            ucSteps.MacroShow(_steps);
            OnUpdateSaveMacro();
        }

        private void ucSteps_StepUp(object sender, tvDeviceCommandEventArgs e)
        {
            // The index is taken before the move so the selection follows the step. For example, a
            // step at 3 moves to 2, and index 2 is then selected.
            int index = _steps.IndexOf((IMacroElement)e.Command);

            _steps.MoveUp((IMacroElement)e.Command);
            ucSteps.MacroShow(_steps);
            ucSteps.SetSelectedIndex(index - 1);
            OnUpdateSaveMacro();
        }

        private void ucSteps_StepDn(object sender, tvDeviceCommandEventArgs e)
        {
            // For example, a step at 3 moves to 4, and index 4 is selected after the redraw.
            int index = _steps.IndexOf((IMacroElement)e.Command);

            _steps.MoveDown((IMacroElement)e.Command);
            ucSteps.MacroShow(_steps);
            ucSteps.SetSelectedIndex(index + 1);
            OnUpdateSaveMacro();
        }

        private void ucSteps_StepEdit(object sender, tvDeviceCommandEventArgs e)
        {
            // _steps is not changed here; the list is only redrawn from it and the change is
            // announced.
            ucSteps.MacroShow(_steps);
            OnUpdateSaveMacro();
        }

        /// <summary>
        /// A condition step picked in the list is shown in the condition editor.
        /// </summary>
        private void ucSteps_selectionChanged(object sender, EventArgs e)
        {
            // The 'as' cast yields null for commands and waits, which leaves the condition editor
            // as it was.
            tvMacroElementCondition condition = ucSteps.GetSelectedItem() as tvMacroElementCondition;

            if (condition != null)
                ucCondition.ScriptStepShow(ref condition);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            StepAdd(ucCommands.GetSelectedNode());
        }

        private void btnAddCondition_Click(object sender, EventArgs e)
        {
            tvMacroElementCondition condition = new tvMacroElementCondition();

            // The editor fills the new condition. A condition with no Test1 is refused, and
            // nothing is added or raised.
            ucCondition.ScriptStepUpdate(ref condition);
            if (condition.Test1 == null)
            {
                MessageBox.Show("Select the command to test", "WARNING", MessageBoxButtons.OK);
                return;
            }
            _steps.Add(condition);
            ucSteps.MacroShow(_steps);
            OnUpdateSaveMacro();
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            // Only the working list is emptied. The macro keeps its steps until MacroUpdate writes
            // back the now empty list.
            _steps = new tvMacroElementCollection();
            ucSteps.MacroShow(_steps);
            _isReset = true;
            OnUpdateSaveMacro();
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            // Apply changes no data here; anything that happens next is done by the event's
            // subscribers.
            if (ApplyMacro != null)
                ApplyMacro(this, EventArgs.Empty);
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
            this.ucCommands = new mineTix.Common.WinControls.ucDeviceCommandTree();
            this.ucSteps = new mineTix.Common.WinControls.ucMacroList();
            this.pnlCondition = new System.Windows.Forms.Panel();
            this.ucCondition = new mineTix.Common.WinControls.ucDeviceCommandScriptSelect();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnAddCondition = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.pnlCondition.SuspendLayout();
            this.SuspendLayout();
            // 
            // ucCommands
            // 
            this.ucCommands.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.ucCommands.Location = new System.Drawing.Point(0, 0);
            this.ucCommands.Name = "ucCommands";
            this.ucCommands.Size = new System.Drawing.Size(168, 132);
            this.ucCommands.TabIndex = 0;
            // 
            // ucSteps
            // 
            this.ucSteps.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ucSteps.ListName = "Macro Steps";
            this.ucSteps.Location = new System.Drawing.Point(176, 0);
            this.ucSteps.Name = "ucSteps";
            this.ucSteps.Size = new System.Drawing.Size(304, 104);
            this.ucSteps.TabIndex = 1;
            this.ucSteps.CommandDropped += new mineTix.Common.WinControls.tvDeviceCommandEventHandler(this.ucSteps_CommandDropped);
            this.ucSteps.WaitAdd += new mineTix.Common.WinControls.tvDeviceCommandEventHandler(this.ucSteps_WaitAdd);
            this.ucSteps.StepRemove += new mineTix.Common.WinControls.tvDeviceCommandEventHandler(this.ucSteps_StepRemove);
            this.ucSteps.StepUp += new mineTix.Common.WinControls.tvDeviceCommandEventHandler(this.ucSteps_StepUp);
            this.ucSteps.StepDn += new mineTix.Common.WinControls.tvDeviceCommandEventHandler(this.ucSteps_StepDn);
            this.ucSteps.StepEdit += new mineTix.Common.WinControls.tvDeviceCommandEventHandler(this.ucSteps_StepEdit);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAdd.Location = new System.Drawing.Point(176, 108);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(64, 23);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Text = "Add";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnAddCondition
            // 
            this.btnAddCondition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddCondition.Location = new System.Drawing.Point(244, 108);
            this.btnAddCondition.Name = "btnAddCondition";
            this.btnAddCondition.Size = new System.Drawing.Size(96, 23);
            this.btnAddCondition.TabIndex = 3;
            this.btnAddCondition.Text = "Add Condition";
            this.btnAddCondition.Click += new System.EventHandler(this.btnAddCondition_Click);
            // 
            // btnReset
            // 
            this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReset.Location = new System.Drawing.Point(344, 108);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(64, 23);
            this.btnReset.TabIndex = 4;
            this.btnReset.Text = "Reset";
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnApply
            // 
            this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApply.Location = new System.Drawing.Point(412, 108);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(64, 23);
            this.btnApply.TabIndex = 5;
            this.btnApply.Text = "Apply";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // pnlCondition
            // 
            this.pnlCondition.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlCondition.AutoScroll = true;
            this.pnlCondition.Controls.Add(this.ucCondition);
            this.pnlCondition.Location = new System.Drawing.Point(0, 136);
            this.pnlCondition.Name = "pnlCondition";
            this.pnlCondition.Size = new System.Drawing.Size(480, 128);
            this.pnlCondition.TabIndex = 6;
            // 
            // ucCondition
            // 
            this.ucCondition.Location = new System.Drawing.Point(0, 0);
            this.ucCondition.Name = "ucCondition";
            this.ucCondition.Size = new System.Drawing.Size(560, 120);
            this.ucCondition.TabIndex = 0;
            // 
            // ucMacro
            // 
            this.Controls.Add(this.ucCommands);
            this.Controls.Add(this.ucSteps);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnAddCondition);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.pnlCondition);
            this.Name = "ucMacro";
            this.Size = new System.Drawing.Size(480, 264);
            this.pnlCondition.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
