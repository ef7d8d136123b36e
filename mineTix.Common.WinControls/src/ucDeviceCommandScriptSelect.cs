/*
 * Edits a macro condition made of one test, or two tests joined by a boolean operator. The
 * Multi-Condition check box enables ucTest2 and the relationship list for the second test. IsTEK2
 * must be set before PortsSet, because PortsSet copies the flag and the ports into both test
 * controls at that moment. ScriptStepShow fills the controls from a condition, and
 * ScriptStepUpdate writes them back into the same object, setting Test2 to null when only one test
 * is used.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
	/// <summary>
	/// This ucDeviceCommandScriptSelect lets the user define a conditional test
	/// for use in a macro step.  This is a wrapper control for 2 ucScriptConditionTest
	/// controls.
	/// </summary>
	public class ucDeviceCommandScriptSelect : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Is read only by PortsSet, so setting IsTEK2 after PortsSet does not reach the test
		/// controls.
		/// </summary>
		private bool _isTEK2;
		private System.Windows.Forms.ComboBox cboBooleanRelationship;
		private System.Windows.Forms.Label label9;
		private mineTix.Common.WinControls.ucScriptConditionTest ucTest1;
		private mineTix.Common.WinControls.ucScriptConditionTest ucTest2;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.CheckBox chkMultiCondition;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ucDeviceCommandScriptSelect()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Starts at "(none)", so ScriptBooleanJoinType yields None if the user never picks a
			// join.
			this.cboBooleanRelationship.SelectedIndex = 0;
		}

		public bool IsTEK2
		{
			set { _isTEK2 = value; }
		}
		
		public void PortsSet (ref	tvPortCollection ports)
		{
			ucTest1.IsTEK2 = _isTEK2;
			ucTest1.PortsSet (ports);
			
			ucTest2.IsTEK2 = _isTEK2;
			ucTest2.PortsSet (ports);
		}
		
		public void ScriptStepShow (ref tvMacroElementCondition condition)
		{
			this.ucTest1.ConditionTestShow (condition.Test1);

			this.SetMultiConditionJoin (condition.BooleanJoin);
			// Can raise CheckedChanged, whose handler re-applies the same enabled state.
			this.SetMultiConditionEnabledDisabled (condition.IsMultiCondition);

			// For a single test, ucTest2 keeps whatever it showed before.
			if (condition.IsMultiCondition)
			{
				this.ucTest2.ConditionTestShow (condition.Test2);
			}
		}
		
		/// <summary>
		/// Always returns true, and it changes the caller's condition object in place instead of
		/// replacing the reference.
		/// </summary>
		public bool ScriptStepUpdate (ref tvMacroElementCondition condition)
		{
			condition.Test1 = this.ucTest1.ConditionTestGet ();
			condition.IsMultiCondition = this.chkMultiCondition.Checked;
			
			if (condition.IsMultiCondition) 
			{
				// The join is written only for multi-conditions; a single condition keeps its
				// previous BooleanJoin.
				condition.BooleanJoin = this.ScriptBooleanJoinType();
				condition.Test2 = this.ucTest2.ConditionTestGet();
			}
			else
			{
				condition.Test2 = null;
			}

			return true;
		}

		private void chkMultiCondition_CheckedChanged(object sender, System.EventArgs e)
		{
			this.SetMultiConditionEnabledDisabled (this.chkMultiCondition.Checked);
		}

		/// <summary>
		/// This index-to-join mapping must stay the exact inverse of SetMultiConditionJoin, or a
		/// step will change its join on a show/update round trip. Each index maps to the join of the
		/// same value, so the label and the stored byte agree. An unlisted index gives None.
		/// </summary>
		private tvMacroBooleanJoinType ScriptBooleanJoinType ()
		{
			tvMacroBooleanJoinType returnValue = tvMacroBooleanJoinType.None;

			switch (cboBooleanRelationship.SelectedIndex)	
			{
				case 0:	// none
					returnValue = tvMacroBooleanJoinType.None;
					break;
				case 1:	// or
					returnValue = tvMacroBooleanJoinType.ScriptBooleanOr;
					break;
				case 2:	// nor
					returnValue = tvMacroBooleanJoinType.ScriptBooleanNOr;
					break;
				case 3:	// and
					returnValue = tvMacroBooleanJoinType.ScriptBooleanAnd;
					break;
				case 4:	// nand
					returnValue = tvMacroBooleanJoinType.ScriptBooleanNAnd;
					break;
				case 5:	// xor
					returnValue = tvMacroBooleanJoinType.ScriptBooleanExclusiveOr;
					break;
			}

			return returnValue;
		}
		
		private void SetMultiConditionEnabledDisabled (bool enabled)
		{
			// When the value changes, this re-enters through chkMultiCondition_CheckedChanged,
			// which calls back with the same value, so the second call raises no further event.
			this.chkMultiCondition.Checked = enabled;

			cboBooleanRelationship.Enabled = enabled;
			ucTest2.Enabled = enabled;
		}

		private void SetMultiConditionJoin (tvMacroBooleanJoinType join)
		{
			// Unlisted joins leave the selection unchanged. Each index must match the item order
			// in InitializeComponent: 0 none, 1 Or, 2 Nor, 3 And, 4 Nand, 5 XOr.
			switch (join)
			{
				case tvMacroBooleanJoinType.None:
					cboBooleanRelationship.SelectedIndex = 0;
					break;
				case tvMacroBooleanJoinType.ScriptBooleanAnd:
					cboBooleanRelationship.SelectedIndex = 3;
					break;
				case tvMacroBooleanJoinType.ScriptBooleanExclusiveOr:
					cboBooleanRelationship.SelectedIndex = 5;
					break;
				case tvMacroBooleanJoinType.ScriptBooleanNAnd:
					cboBooleanRelationship.SelectedIndex = 4;
					break;
				case tvMacroBooleanJoinType.ScriptBooleanNOr:
					cboBooleanRelationship.SelectedIndex = 2;
					break;
				case tvMacroBooleanJoinType.ScriptBooleanOr:
					cboBooleanRelationship.SelectedIndex = 1;
					break;
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.chkMultiCondition = new System.Windows.Forms.CheckBox();
			this.cboBooleanRelationship = new System.Windows.Forms.ComboBox();
			this.label9 = new System.Windows.Forms.Label();
			this.ucTest1 = new mineTix.Common.WinControls.ucScriptConditionTest();
			this.ucTest2 = new mineTix.Common.WinControls.ucScriptConditionTest();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// chkMultiCondition
			// 
			this.chkMultiCondition.Location = new System.Drawing.Point(224, 8);
			this.chkMultiCondition.Name = "chkMultiCondition";
			this.chkMultiCondition.Size = new System.Drawing.Size(104, 16);
			this.chkMultiCondition.TabIndex = 1;
			this.chkMultiCondition.Text = "Multi-Condition";
			this.chkMultiCondition.CheckedChanged += new System.EventHandler(this.chkMultiCondition_CheckedChanged);
			// 
			// cboBooleanRelationship
			// 
			this.cboBooleanRelationship.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboBooleanRelationship.Enabled = false;
			this.cboBooleanRelationship.Items.AddRange(new object[] {
																		"(none)",
																		"Or",
																		"Nor",
																		"And",
																		"Nand",
																		"XOr"});
			this.cboBooleanRelationship.Location = new System.Drawing.Point(224, 48);
			this.cboBooleanRelationship.Name = "cboBooleanRelationship";
			this.cboBooleanRelationship.Size = new System.Drawing.Size(112, 21);
			this.cboBooleanRelationship.TabIndex = 3;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(224, 32);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(72, 16);
			this.label9.TabIndex = 2;
			this.label9.Text = "Relationship:";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ucTest1
			// 
			this.ucTest1.Location = new System.Drawing.Point(8, 16);
			this.ucTest1.Name = "ucTest1";
			this.ucTest1.Size = new System.Drawing.Size(200, 96);
			this.ucTest1.TabIndex = 0;
			// 
			// ucTest2
			// 
			this.ucTest2.Enabled = false;
			this.ucTest2.Location = new System.Drawing.Point(8, 16);
			this.ucTest2.Name = "ucTest2";
			this.ucTest2.Size = new System.Drawing.Size(200, 96);
			this.ucTest2.TabIndex = 0;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.ucTest1);
			this.groupBox2.Location = new System.Drawing.Point(0, 0);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(216, 120);
			this.groupBox2.TabIndex = 0;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Condition 1";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.ucTest2);
			this.groupBox3.Location = new System.Drawing.Point(344, 0);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(216, 120);
			this.groupBox3.TabIndex = 4;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Condition 2";
			// 
			// ucDeviceCommandScriptSelect
			// 
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.chkMultiCondition);
			this.Controls.Add(this.cboBooleanRelationship);
			this.Controls.Add(this.label9);
			this.Name = "ucDeviceCommandScriptSelect";
			this.Size = new System.Drawing.Size(560, 120);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
