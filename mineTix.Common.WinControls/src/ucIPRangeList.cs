using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
	/// <summary>
	/// List of IP ranges.
	/// </summary>
	public class ucIPRangeList : UserControl
	{
        #region Events
        
        public event EventHandler RangeAdd;
		public event EventHandler RangeEdit;
		public event EventHandler RangeRemove;
		public event EventHandler ToggleSearch;
        public event EventHandler RangeChange;
        public event EventHandler RangeUp;
        public event EventHandler RangeDown;
        public event EventHandler RangeChecked;
        #endregion
        private Label label1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ContextMenu cmRange;
        private MenuItem mnuRangeAdd;
        private MenuItem mnuRangeRemove;
        private MenuItem mnuRangeSpace1;
        private MenuItem mnuRangeSearch;
        private ColumnHeader columnHeader5;
        private ListView lvList;
        private MenuItem mnuRangeEdit;
        public int ListViewIndexCount;

        #region GUI_Code
        /// <summary>
        /// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        private MenuItem mnuMoveUp;
        private MenuItem mnuMoveDown;
        private MenuItem menuItem1;
        private ColumnHeader columnHeader6;


        /// <summary>
		/// Constructor
		/// </summary>
		public ucIPRangeList()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			
		}
        #endregion
        #region Public_Methods
        /// <summary>
        /// Show List of IPRanges
        /// </summary>
        public void RangesShow(ref Collection<tvIPRange> ranges)
		{
			// Clear list
			lvList.Items.Clear();
			// Add ranges
			foreach(tvIPRange range in ranges)
			{
                // The item's Checked is set from isChecked while adding, which raises ItemChecked
                // and writes the same value back to the range through the Tag.
                lvList.Items.Add(GetListViewItem(range)).Checked = range.isChecked;
			}//foreach
		}//Method RangesShow
		/// <summary>
		/// Return selected IPRange
		/// </summary>
		public tvIPRange GetSelectedRange() 
		{
			// Stays null when nothing is selected, so callers must test the result before use.
			tvIPRange range = null;
            if (lvList.SelectedItems.Count > 0)
            {
                // MultiSelect is off, so the first selected item is the only one; its Tag holds
                // the tvIPRange placed there by GetListViewItem.
                range = (tvIPRange)lvList.SelectedItems[0].Tag;
            }//if
			return(range);
		}//Method GetSelectedRange
        /// <summary>
		/// Set currently selected index
		/// </summary>
		public void SetSelectedIndex(int itemIndex) 
		{
			// Throws ArgumentOutOfRangeException when itemIndex is negative or not below the item
			// count.
			lvList.Items[itemIndex].Selected = true;
		}//Method SetSelectedIndex
        /// <summary>
		/// Return currently selected index
		/// </summary>
		public int GetSelectedIndex() 
		{
			// Throws when nothing is selected, so callers should first check the selection count
			// or GetSelectedRange for null.
			return( lvList.SelectedIndices[0] );
		}//Method GetSelectedIndex

        /// <summary>
        /// Return checked status of selected index
        /// </summary>
        public bool GetSelectedIndexChecked()
        {
            System.Windows.Forms.ListView.SelectedIndexCollection Collection = lvList.SelectedIndices;

            // Same rule as GetSelectedIndex: an empty selection makes the indexer throw.
            return (lvList.Items[Collection[0]].Checked);
        }//Method GetSelectedIndexChecked

        /// <summary>
		/// Return count of list items
		/// </summary>
		public int GetListCount() 
		{
            return( lvList.Items.Count );
		}//Method GetListCount
        /// <summary>
		/// Return all of the checked ranges
		/// </summary>
		public tvIPRange[] GetCheckedRanges() 
		{
			System.Windows.Forms.ListView.CheckedListViewItemCollection collection = lvList.CheckedItems;
			// Returns an empty array rather than null when no item is checked; order follows the
			// list order.
			tvIPRange[] ranges = new tvIPRange[collection.Count];
			for (int index=0; index<ranges.Length; ++index) 
			{
				ranges[index] = (tvIPRange)collection[index].Tag;
			}//for (index)
			return(ranges);
		}//Method GetCheckedRanges

        #endregion
        #region Event_Handlers
        /// <summary>
        /// Set search status before showing popup so correct status is displayed
        /// </summary>
        public void SearchStatusSet(bool isSearching)
		{
			// Menu text only; the search state itself is held by whoever handles ToggleSearch.
			mnuRangeSearch.Text = isSearching ? "Stop Search" : "Search";
		}//Method SearchStatusSet
		/// <summary>
		/// New Range
		/// </summary>
		private void mnuRangeAdd_Click(object sender, System.EventArgs e)
		{
			OnRangeAdd();
		}//EventHandler mnuRangeAdd_Click
		/// <summary>
		/// Edit Range
		/// </summary>
		private void mnuRangeEdit_Click(object sender, System.EventArgs e)
		{
			// Test if there is a selected range
            if (lvList.SelectedItems.Count == 0)
			{
				return;
			}//if
			OnRangeEdit();
		}//EventHandler mnuRangeEdit_Click
		/// <summary>
		/// Remove Range
		/// </summary>
		private void mnuRangeRemove_Click(object sender, System.EventArgs e)
		{
            // The confirmation is asked before the selection test, so the user may confirm and
            // then nothing is removed when no item is selected.
            DialogResult Result = MessageBox.Show("Remove Range?", "PrivaLia", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (Result == DialogResult.Yes)
            {

                // Test if there is a selected range
                if (lvList.SelectedItems.Count == 0)
                {
                    return;
                }//if
                OnRangeRemove();
            }
		}//EventHandler mnuRangeRemove_Click
		/// <summary>
		/// Start/Stop Search
		/// </summary>
		private void mnuRangeSearch_Click(object sender, System.EventArgs e)
		{
			OnSearchToggle();
		}//EventHandler mnuRangeSearch_Click
        /// <summary>
        /// Passes index of selected item up stream to enable and disable edit buttons
        /// </summary>
        private void lvList_MouseUp(object sender, MouseEventArgs e)
        {
            // Recorded before raising RangeChange so handlers can read ListViewIndexCount to
            // enable or disable edit buttons; it is only refreshed on mouse up, not on keyboard
            // selection.
            ListViewIndexCount = lvList.SelectedItems.Count;
            OnRangeChange();
            
        }//lvList_MouseUp

        #endregion
        #region Event_Triggers
        /// <summary>
		/// Toggle Add Range
		/// </summary>
		public void OnRangeAdd()
		{
			if (RangeAdd != null) RangeAdd(this, new EventArgs());
		}//Method OnRangeAdd()
		/// <summary>
		/// Toggle Edit Range
		/// </summary>
		public void OnRangeEdit()
		{
			if (RangeEdit != null) RangeEdit(this, new EventArgs());
		}//Method OnRangeEdit()
		/// <summary>
		/// Toggle Remove Range
		/// </summary>
		public void OnRangeRemove()
		{
			if (RangeRemove != null) RangeRemove(this, new EventArgs());
		}//Method OnRangeRemove()
		/// <summary>
		/// Toggle Search
		/// </summary>
		public void OnSearchToggle()
		{
			if (ToggleSearch != null) ToggleSearch(this, new EventArgs());
		}//Method OnSearchToggle()
        
        /// <summary>
        /// Change Range
        /// </summary>
        public void OnRangeChange()
        {
            if (RangeChange != null) RangeChange(this, new EventArgs());

        }//Method OnRangeChange()
        /// <summary>
        /// Move Range Up
        /// </summary>
        public void OnRangeUp()
        {
            if (RangeUp != null) RangeUp(this, new EventArgs());

        }//Method OnRangeUp()
        /// <summary>
        /// Move Range Down
        /// </summary>
        public void OnRangeDown()
        {
            if (RangeDown != null) RangeDown(this, new EventArgs());

        }//Method OnRangeDown()
        /// <summary>
        /// Update check status of Range
        /// </summary>
        public void OnRangeChecked()
        {
            if (RangeChecked != null) RangeChecked(this, new EventArgs());

        }//Method OnRangeChecked()

        #endregion
        #region Private_Methods
        
        /// <summary>
		/// Get ListViewItem from IPRange
		/// </summary>
		private ListViewItem GetListViewItem(tvIPRange ipRange)
		{
            ListViewItem listItem;
            
            // Column order here must match the header order: start, end, discovery port, gateway
            // start, gateway end, description.
            listItem = new ListViewItem( ipRange.BeginAddress);
            
            listItem.SubItems.Add( ipRange.EndAddress);
			listItem.SubItems.Add( ipRange.PortPatrol.ToString());
			listItem.SubItems.Add( ipRange.PatrolPortRangeStart.ToString());
			listItem.SubItems.Add( ipRange.PatrolPortRangeEnd.ToString());
			listItem.SubItems.Add( ipRange.Description);
			// The Tag links the row back to the same range object, so checkbox changes and
			// selection lookups act on the caller's collection items.
			listItem.Tag = ipRange;
			listItem.Checked = ipRange.isChecked;
			return(listItem);
		}//Method GetListViewItem
		#endregion

        private void lvList_DoubleClick(object sender, EventArgs e)
        {
            // Open Range for editing if selected item exists
            
            if(lvList.SelectedItems.Count > 0)
            {
                OnRangeEdit();
            }//if
        }

        private void mnuMoveUp_Click(object sender, EventArgs e)
        {
            // Move selected Range Up in priority if selected item exists

            if (lvList.SelectedItems.Count > 0)
            {
                OnRangeUp();
            }//if

        }

        private void mnuMoveDown_Click(object sender, EventArgs e)
        {
            // Move selected Range down in priority if selected item exists

            if (lvList.SelectedItems.Count > 0)
            {
                OnRangeDown();
            }//if

        }

        /// <summary>
        /// Keeps the range's isChecked in step with its checkbox, so GetCheckedRanges and a later
        /// RangesShow agree.
        /// </summary>
        private void lvList_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            ((tvIPRange)e.Item.Tag).isChecked = e.Item.Checked;
        }//lvList_ItemChecked

        #region Windows_Form_Designer_generated_code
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
			base.Dispose(disposing);
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.lvList = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.cmRange = new System.Windows.Forms.ContextMenu();
            this.mnuRangeAdd = new System.Windows.Forms.MenuItem();
            this.mnuRangeEdit = new System.Windows.Forms.MenuItem();
            this.mnuRangeRemove = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.mnuMoveUp = new System.Windows.Forms.MenuItem();
            this.mnuMoveDown = new System.Windows.Forms.MenuItem();
            this.mnuRangeSpace1 = new System.Windows.Forms.MenuItem();
            this.mnuRangeSearch = new System.Windows.Forms.MenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // lvList
            // 
            this.lvList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvList.CheckBoxes = true;
            this.lvList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6});
            this.lvList.ContextMenu = this.cmRange;
            this.lvList.FullRowSelect = true;
            this.lvList.HideSelection = false;
            this.lvList.Location = new System.Drawing.Point(0, 16);
            this.lvList.MultiSelect = false;
            this.lvList.Name = "lvList";
            this.lvList.Size = new System.Drawing.Size(192, 144);
            this.lvList.TabIndex = 0;
            this.lvList.UseCompatibleStateImageBehavior = false;
            this.lvList.View = System.Windows.Forms.View.Details;
            this.lvList.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvList_ItemChecked);
            this.lvList.DoubleClick += new System.EventHandler(this.lvList_DoubleClick);
            this.lvList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvList_MouseUp);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Start Address";
            this.columnHeader1.Width = 100;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "End Address";
            this.columnHeader2.Width = 100;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Discovery Port";
            this.columnHeader3.Width = 100;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Gateway Start";
            this.columnHeader4.Width = 80;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Gateway End";
            this.columnHeader5.Width = 80;
            // 
            // cmRange
            // 
            this.cmRange.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuRangeAdd,
            this.mnuRangeEdit,
            this.mnuRangeRemove,
            this.menuItem1,
            this.mnuMoveUp,
            this.mnuMoveDown,
            this.mnuRangeSpace1,
            this.mnuRangeSearch});
            // 
            // mnuRangeAdd
            // 
            this.mnuRangeAdd.Index = 0;
            this.mnuRangeAdd.Text = "Add Range";
            this.mnuRangeAdd.Click += new System.EventHandler(this.mnuRangeAdd_Click);
            // 
            // mnuRangeEdit
            // 
            this.mnuRangeEdit.Index = 1;
            this.mnuRangeEdit.Text = "Edit Range";
            this.mnuRangeEdit.Click += new System.EventHandler(this.mnuRangeEdit_Click);
            // 
            // mnuRangeRemove
            // 
            this.mnuRangeRemove.Index = 2;
            this.mnuRangeRemove.Text = "Remove Range";
            this.mnuRangeRemove.Click += new System.EventHandler(this.mnuRangeRemove_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 3;
            this.menuItem1.Text = "-";
            // 
            // mnuMoveUp
            // 
            this.mnuMoveUp.Index = 4;
            this.mnuMoveUp.Text = "Move Up";
            this.mnuMoveUp.Click += new System.EventHandler(this.mnuMoveUp_Click);
            // 
            // mnuMoveDown
            // 
            this.mnuMoveDown.Index = 5;
            this.mnuMoveDown.Text = "Move Down";
            this.mnuMoveDown.Click += new System.EventHandler(this.mnuMoveDown_Click);
            // 
            // mnuRangeSpace1
            // 
            this.mnuRangeSpace1.Index = 6;
            this.mnuRangeSpace1.Text = "-";
            this.mnuRangeSpace1.Visible = false;
            // 
            // mnuRangeSearch
            // 
            this.mnuRangeSearch.Index = 7;
            this.mnuRangeSearch.Text = "Search";
            this.mnuRangeSearch.Visible = false;
            this.mnuRangeSearch.Click += new System.EventHandler(this.mnuRangeSearch_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(152, 23);
            this.label1.TabIndex = 4;
            this.label1.Text = "IP Ranges";
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Description";
            this.columnHeader6.Width = 250;
            // 
            // ucIPRangeList
            // 
            this.Controls.Add(this.lvList);
            this.Controls.Add(this.label1);
            this.Name = "ucIPRangeList";
            this.Size = new System.Drawing.Size(192, 160);
            this.ResumeLayout(false);

        }
		#endregion
		#endregion

    }
	//Class ucIPRangeList
}//namespace mineTix.Common.WinControls
