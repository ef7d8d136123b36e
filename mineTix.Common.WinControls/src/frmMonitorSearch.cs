/*
 * Presents a window where the user keeps a list of IP ranges and searches either the highlighted
 * range or every checked range for monitors through a shared search manager. A search starts by
 * attaching MessageUpdateFilter to a dispatch manager and passing a range and passcode to the
 * manager. Each reply comes back through the filter, which removes the replying address from the
 * manager's pending _searchIP list and moves the work onto the UI thread with Invoke.
 * ProcessSearchComplete then drives the progress bars and status text from the pending count and
 * ends the search when that count reaches zero, while ProcessSearchFind parses completed replies.
 * ShowSearch must run before any search, range edit or close, because it sets _searchManager and
 * _ranges, which those handlers use.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;

using System.Net;
using System.Net.Sockets;

using mineTix.Common;
using mineTix.Common.CommunicationService;
 
namespace mineTix.Common.WinControls
{
	/// <summary>
	/// Dialog that searches IP ranges for monitors.
	/// </summary>
	public class frmMonitorSearch : System.Windows.Forms.Form
	{
	    /// <summary>
	    /// Set only by ShowSearch. Its _searchIP list holds the addresses still waiting for a reply
	    /// and is shared by the filter, the progress logic and every cancel path.
	    /// </summary>
	    private tvCommunicationSearch _searchManager;
        /// <summary>
        /// Working copy of the caller's ranges, filled through the tvIPRange copy constructor, so
        /// add, edit, remove and reorder change only this copy. ResetSearch clears it, so it needs
        /// ShowSearch to have created it first.
        /// </summary>
        private Collection<tvIPRange> _ranges;
        
        /// <summary>
        /// MessageUpdateFilter is attached here when a search starts and detached on cancel or
        /// close, so replies reach the form only during that window.
        /// </summary>
        tvMessageDispatchManager _dispatchManager = new tvMessageDispatchManager();

        /// <summary>
        /// Raised through Invoke from MessageUpdateFilter, so its handlers run on the UI thread.
        /// The constructor subscribes ProcessSearchComplete.
        /// </summary>
        public event LocalUpdateHandler SearchUpdate;
        
        private bool _isSearching;
        private bool _returnValue;
        /// <summary>
        /// List position stored when a search starts or a range is edited or moved. Cancel restores
        /// it, and range removal tries to reselect it.
        /// </summary>
        private int _selectedIndex;
        /// <summary>
        /// An empty string means nothing has been found in the current search. Each new search
        /// resets it. It holds either a serial number or a serial number followed by "?" for a
        /// reply that was not parsed as an active monitor.
        /// </summary>
        private string _lastFoundMonitor;
        /// <summary>
        /// Passed to the manager as ActiveSearchIPs when Full Search is unchecked.
        /// </summary>
        private ArrayList _activeIPList;
        private rxQueItem _lastItemFound;
        /// <summary>
        /// Used as the search passcode unless the alternate passcode box is checked. It can be
        /// replaced through DefaultPasscode.
        /// </summary>
        private int _defaultPasscode = 6373;


        private const int SEARCHTIMEOUT = 5;    // Provides this default timeout with broadcast messages

        private System.Windows.Forms.StatusBar statusBar1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.ProgressBar progressBar2;
        private System.Windows.Forms.GroupBox groupBox1;
        private ucIPRangeList ucRanges;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.StatusBarPanel statusBarPanel1;
        private System.Windows.Forms.Label lblIPAddress;
        private System.Windows.Forms.CheckBox chkAllIPs;
        private System.Windows.Forms.Button btn_SearchSelected;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox chkboxPasscode;
        private System.Windows.Forms.TextBox txtPasscode;
        

        #region Constructors
        /// <summary>
        /// Search Monitors
        /// </summary>
        public frmMonitorSearch(Form owner)
        {
            Owner = owner;
            InitializeComponent();

            _isSearching = false;
            _lastFoundMonitor = "";

            // Runs after InitializeComponent, so it overrides the designer's CenterParent setting.
            this.StartPosition = FormStartPosition.CenterScreen;
            
            
            _activeIPList = new ArrayList();

            // Each of these handlers edits _ranges and redraws the list from it. They assume
            // ShowSearch has already created the copy.
            ucRanges.RangeAdd += new EventHandler(ucRanges_RangeAdd);
            ucRanges.RangeEdit += new EventHandler(ucRanges_RangeEdit);
            ucRanges.RangeRemove += new EventHandler(ucRanges_RangeRemove);
            ucRanges.RangeChange += new EventHandler(ucRanges_RangeChange);
            ucRanges.RangeUp += new EventHandler(ucRanges_MoveUp);
            ucRanges.RangeDown += new EventHandler(ucRanges_MoveDown);
            Closing += new System.ComponentModel.CancelEventHandler(frmMonitorSearch_Closing);
            // Resolves the host's addresses once, at construction. The label is not refreshed
            // later.
            lblIPAddress.Text = "Local IP: " + IPAddressList();

            // Wires every accepted reply to the progress and status update.
            SearchUpdate += new LocalUpdateHandler(ProcessSearchComplete);
        }
        #endregion Constructors

        #region Search Methods
        /// <summary>
        /// Incoming Message Filter - Search UDP responses
        /// Direct EvntMessage to Correct Form
        /// </summary>
        public void MessageUpdateFilter(object sender, rxQueItemArgs e)
        {
            #region If IP Address not in list, Already got a response to this message from this IP - Ignore

            // Each searched address is accepted once. A second reply from the same address, or a
            // reply from an address outside the pending list, is dropped here.
            if (!_searchManager._searchIP.Contains(e.rxData.IPAddress))
                return;

            #endregion

            #region If it matches an IP in list, Remove it from list and update counters

                // Removed before the Invoke below, so ProcessSearchComplete already sees the
                // reduced pending count. Example: 254 pending becomes 253 before the bars are
                // redrawn.
                _searchManager._searchIP.Remove(e.rxData.IPAddress);

                rxQueItemArgs updateArgs = new rxQueItemArgs(e.rxData);
                object[] parameters = new object[] { this, updateArgs };

                try
                {
                    // Invoke blocks until ProcessSearchComplete finishes on the UI thread. If
                    // Invoke throws, for example once the window handle is gone, the reply is
                    // dropped and no find processing happens.
                    this.Invoke(this.SearchUpdate, parameters);

                }
                catch (Exception /*ex*/)
                {
                    return;
                }

                #region If the packet is complete - Start find processing
                // Only the first server message's ReceiveComplete flag decides this. An incomplete
                // reply still counts toward progress, but it is not parsed.
                if (e.rxData.ServerMessages[0].ReceiveComplete)
                {
                    LocalUpdateHandler find = new LocalUpdateHandler(this.ProcessSearchFind);
                    object[] parms = new object[] { sender, e };
                    this.Invoke(find, parms);
                }
                #endregion If the packet is complete - Start find processing
            
            #endregion If it matches an IP in list, Remove it from list and update counters
        }

       
        /// <summary>
        /// Runs on the UI thread through Invoke. It parses a completed reply with the UDP service
        /// and records what was found for the status text.
        /// </summary>
        private void ProcessSearchFind(Object sender, rxQueItemArgs e)
        {
            // Replies to any other request are ignored. Only SearchIPAddressForMonitor replies are parsed.
            if (e.rxData.Action != tvTransmitRequest.SearchIPAddressForMonitor) 
                return; // Should be a response to our query (we set als SearchIPAddressForMonitor)

            byte[] bData = null;
            // A null result means the reply was not recognised as an active monitor, and the
            // fallback branch below handles it.
            tvMonitorActive activeMonitor = _searchManager._udpService.ProcessMonitorFound(e.rxData, ref bData);

            _lastItemFound = e.rxData;


            if (activeMonitor != null)
            {
                // No Need to Process further
                _lastFoundMonitor = activeMonitor.SerialNumber;
                // Passes the reply on to the manager's monitor-found event with a null sender.
                _searchManager.FireMonitorFoundEvent(null, e);
            }
            else
            {
                // A failed reply that is also not a monitor leaves _lastFoundMonitor unchanged.
                if (e.rxData.Success)
                {
                    // A response that was not fully processed as a monitor;
                    // record that it responded
                    _lastFoundMonitor = e.rxData.SerialNumber + "?";
                    
                }
            }
        }
        
        /// <summary>
        /// Shows the search dialog with a copy of the given ranges.
        /// </summary>
        public bool ShowSearch(tvCommunicationSearch searchManager, ref Collection<tvIPRange> ranges)
        {
            // Copies each range so that edits in this window do not touch the caller's collection.
            // The window opens modeless with Show, so the method returns _returnValue as it stands
            // at that moment, before the user acts.
            _searchManager = searchManager;
            // Make a copy of the Ranges
            _ranges = new Collection<tvIPRange>();
            foreach (tvIPRange rng in ranges)
            {
                _ranges.Add(new tvIPRange(rng));
            }
            ucRanges.RangesShow(ref _ranges);
            // Highlights the first range so that the Search button, enabled next, has a target.
            ucRanges.SetSelectedIndex(0);
            btnSearch.Enabled = true;


            this.Show();
            return _returnValue;
        }
        
        /// <summary>
        /// Stops a running search in the same way as the cancel paths do, then reloads the range
        /// list from the caller. A null collection keeps the current list. An empty one shows a
        /// message and also keeps the current list.
        /// </summary>
        public void ResetSearch(ref Collection<tvIPRange> ranges)
        {
            if (_isSearching)
            {
                // The buttons are disabled while SearchAbort runs, then re-enabled.
                _isSearching = false;
                btnCancel.Enabled = false;
                btnSearch.Enabled = false;
                btn_SearchSelected.Enabled = false;

                _searchManager.SearchAbort(); 

                _searchManager._searchIP.Clear();

                btnSearch.Text = "Search";
                btnCancel.Enabled = true;
                btnSearch.Enabled = true;
                btn_SearchSelected.Enabled = true;

                progressBar1.Value = 0;
                progressBar2.Value = 0;
                statusBar1.Panels[0].Text = "Search Cancelled";

                ucRanges.SetSelectedIndex(_selectedIndex);
            }

            if (ranges != null)
            {
                // Returns before _ranges is cleared, so the old ranges stay visible.
                if (ranges.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show("IP Range(s) Not Configured - Add IP Range in Project/Settings", "PrivaLia - Search Range", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // Make a copy of the Ranges
                _ranges.Clear();
                foreach (tvIPRange rng in ranges)
                {
                    _ranges.Add(new tvIPRange(rng));
                }
                ucRanges.RangesShow(ref _ranges);
                ucRanges.SetSelectedIndex(0);
            }
        }
        #endregion Search Methods

        #region Search Completion
        /// <summary>
        /// The list handed to the manager when Full Search is unchecked. Replacing it here does not
        /// change what the manager already holds until the checkbox toggles again.
        /// </summary>
        public ArrayList ActiveIPList
        {
            get { return _activeIPList; }
            set { _activeIPList = value; }
        }

        
        public bool IsSearching
        {
            get { return _isSearching; }
        }

        public int DefaultPasscode
        {
            get { return _defaultPasscode; }
            set { _defaultPasscode = value; }
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// Runs on every close. It needs _searchManager, so ShowSearch must have been called. It
        /// detaches the filter first so that no reply reaches the form while the UDP queue shuts
        /// down.
        /// </summary>
        private void frmMonitorSearch_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            _dispatchManager.Detach(MessageUpdateFilter);

            _searchManager._udpService.QueueShutDown(false);

        }

        /// <summary>
        /// Progress is the number of addresses answered. Example: a range of 254 gives both bars a
        /// maximum of 254. With 250 still pending, progressBar1 shows 254 - 250 = 4.
        /// </summary>
        private void ProcessSearchComplete(object sender, rxQueItemArgs e)
        {
            #region Update Progress Bar
            if (_isSearching)
            {
                // The modulo keeps this bar within its maximum when the pending count exceeds it.
                // Example: 120 pending with a maximum of 50 gives 50 - 20 = 30.
                progressBar2.Value = progressBar2.Maximum - (_searchManager._searchIP.Count % progressBar2.Maximum);
                progressBar1.Value = progressBar1.Maximum - _searchManager._searchIP.Count;
            }
            else
            {
                progressBar2.Value = 0;
            }
            #endregion Update Progress Bar

            statusBar1.Panels[0].Text = "Searching: " + e.rxData.IPAddress;
            if (_lastFoundMonitor != "")
            {
                statusBar1.Panels[0].Text += "  Found: " + _lastFoundMonitor;
            }
            // Completion happens only while a search is active and once no address is still
            // pending. It restores the idle caption and buttons.
            if (_isSearching && (_searchManager._searchIP.Count == 0))
            {
                _isSearching = false;
                btnSearch.Text = "Search";
                btnSearch.Enabled = true;
                btn_SearchSelected.Enabled = true;

                progressBar2.Value = 0;
                progressBar1.Value = 0;
                statusBar1.Panels[0].Text = "Search Complete";

                ucRanges.Focus();
            }
        }

        /// <summary>
        /// Toggles the search. While a search runs the button reads Cancel and aborts it. Otherwise
        /// it starts a search of the highlighted range.
        /// </summary>
        private void btnSearch_Click(object sender, System.EventArgs e)
        {
            if (_isSearching)
            {
                // Detaching first stops late replies from updating the bars after the pending list
                // is cleared below.
                _dispatchManager.Detach(MessageUpdateFilter);
                
                _isSearching = false;
                btnCancel.Enabled = false;
                btnSearch.Enabled = false;

                _searchManager.SearchAbort();

                _searchManager._searchIP.Clear();

                btnSearch.Text = "Search";
                btnCancel.Enabled = true;
                btnSearch.Enabled = true;
                btn_SearchSelected.Enabled = true;
                                
                progressBar2.Value = 0;
                progressBar1.Value = 0;
                statusBar1.Panels[0].Text = "Search Cancelled";

                ucRanges.SetSelectedIndex(_selectedIndex);
            }
            else
            {
                _isSearching = true;
                _lastFoundMonitor = "";

                btnSearch.Text = "Cancel";
                btn_SearchSelected.Enabled = false;
                // Repaints the Cancel caption right away, because the rest of this handler runs on
                // the UI thread before any normal repaint.
                btnSearch.Update();

                #region Clean Up Prior Searches
                // Clears addresses left over from an earlier search so the progress counts start
                // fresh.
                _searchManager._searchIP.Clear();
                #endregion Clean Up Prior Searches

                #region Set Searches

                _selectedIndex = ucRanges.GetSelectedIndex();

                tvIPRange searchRange = ucRanges.GetSelectedRange();

                // No highlighted range: restores the idle state and starts nothing.
                if (searchRange == null)
                {
                    MessageBox.Show("IP Range Not Selected");
                    _isSearching = false;
                    btnSearch.Enabled = true;
                    btn_SearchSelected.Enabled = true;
                    btnSearch.Text = "Search";
                    return;
                }
                searchRange.TimeOut = SEARCHTIMEOUT;
                // Both bars measure this one range, one step per address.
                progressBar1.Maximum = searchRange.Count();
                progressBar2.Maximum = searchRange.Count();
                ucRanges.Focus();

                #endregion Set Searches

                // Uses the default passcode unless the alternate box is checked. In that case the
                // text must parse as an int. Empty text or text such as "12a" fails, shows a
                // warning and aborts the start.
                int passcode = _defaultPasscode;
                if (chkboxPasscode.Checked)
                {
                    int p;
                    if (int.TryParse(txtPasscode.Text, out p))
                    {
                        passcode = p;
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Invalid Passcode", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        _isSearching = false;
                        btnSearch.Enabled = true;
                        btn_SearchSelected.Enabled = true;

                        btnSearch.Text = "Search";
                        return;
                    }
                }
                // Attached before SearchForMonitors so that early replies are not missed. The
                // registration is keyed by the getServerInfo command and this form's Name.
                _dispatchManager.Attach(MessageUpdateFilter, tvServerOperationalCommand.getServerInfo, this.Name);
                _searchManager.SearchForMonitors(searchRange, passcode, chkboxPasscode.Checked);
            }
        }

        /// <summary>
        /// Searches every checked range. While a search runs, a click here aborts it instead.
        /// </summary>
        private void btnSearchSelected_Clicked(object sender, System.EventArgs e)
        {
            if (_isSearching)
            {
                _dispatchManager.Detach(MessageUpdateFilter);

                _isSearching = false;
                btnCancel.Enabled = false;
                btnSearch.Enabled = false;

                _searchManager.SearchAbort();

                _searchManager._searchIP.Clear();

                btnSearch.Text = "Search";
                btnCancel.Enabled = true;
                btnSearch.Enabled = true;

                progressBar2.Value = 0;
                statusBar1.Panels[0].Text = "Search Cancelled";

                ucRanges.SetSelectedIndex(_selectedIndex);
            }
            else
            {
                _isSearching = true;
                _lastFoundMonitor = "";

                btnSearch.Text = "Cancel";
                btnSearch.Update();
                btn_SearchSelected.Enabled = false;

                #region Clean Up Prior Searches
                _searchManager._searchIP.Clear();
                
                #endregion Clean Up Prior Searches

                #region Set Searches

                _selectedIndex = ucRanges.GetSelectedIndex();

                tvIPRange[] searchRanges = ucRanges.GetCheckedRanges();

                if (searchRanges.Length == 0)
                {
                    MessageBox.Show("IP Range Not Selected");
                    _isSearching = false;
                    btnSearch.Enabled = true;
                    btn_SearchSelected.Enabled = true;
                    btnSearch.Text = "Search";
                    return;
                }

                // Reset here and then summed over all checked ranges below, so this bar covers the
                // whole batch.
                progressBar1.Maximum = 0;

                #endregion Set Searches

                int passcode = _defaultPasscode;
                if (chkboxPasscode.Checked)
                {
                    int p;
                    if (int.TryParse(txtPasscode.Text, out p))
                    {
                        passcode = p;
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Invalid Passcode", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        _isSearching = false;
                        btnSearch.Enabled = true;
                        btn_SearchSelected.Enabled = true;

                        btnSearch.Text = "Search";
                        return;
                    }
                }

                // Example: checked ranges of 100, 50 and 20 addresses give progressBar1 a maximum
                // of 170. progressBar2 ends at 20, the size of the last range.
                for (int S = 0; S < searchRanges.Length; S++)
                {
                    tvIPRange r = searchRanges[S];
                    
                    r.TimeOut = SEARCHTIMEOUT;
                    progressBar1.Maximum += r.Count();
                    progressBar2.Maximum = r.Count();
                    ucRanges.Focus();

                    // Every range except the last is queued with AddRangeToList. Only the last
                    // range attaches the filter and starts the search, so the filter is attached
                    // once per batch.
                    if (S == searchRanges.Length - 1)   // Last Search Range Fireoff - Other Range will be queued
                    {
                        _dispatchManager.Attach(MessageUpdateFilter, tvServerOperationalCommand.getServerInfo, this.Name);
                        _searchManager.SearchForMonitors(r, passcode, chkboxPasscode.Checked);
                    }
                    else
                    {
                        _searchManager.AddRangeToList(r);
                    }
                }
                
            }

        }


        /// <summary>
        /// Always detaches the filter, even when idle. If a search is running, it shuts the manager
        /// down first. Close then raises Closing, which detaches again and shuts down the UDP
        /// queue.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            _dispatchManager.Detach(MessageUpdateFilter);
            
            if (_isSearching)
            {
                _isSearching = false;
                btnCancel.Enabled = false;
                btnSearch.Enabled = false;

                _searchManager.ShutDown(false);
                _searchManager._searchIP.Clear();

                btnSearch.Text = "Search";
                btnCancel.Enabled = true;
                btnSearch.Enabled = true;

                progressBar2.Value = 0;
            }

            _returnValue = false;
            this.Close();
        }
        #endregion Event Handlers

        #region RangeTree Events

        
        /// <summary>
        /// Event handles the "Add Range" Follows a "Add Range" which highlights and existing range then "Add" handles
        /// the creation of a "New" IP Range and assigning parameters.
        /// </summary>
        private void ucRanges_RangeAdd(object sender, EventArgs e)
        {

            // A null result from the range dialog leaves the list unchanged. A new range is
            // appended to the end of the list and selected.
            frmIPRange ipRange = new frmIPRange();
            tvIPRange range = ipRange.RangeAdd();

            if (range != null)
            {
                _ranges.Add(range);
                ucRanges.RangesShow(ref _ranges);
                int listcount = ucRanges.GetListCount();
                ucRanges.SetSelectedIndex(listcount - 1);
            }
        }

        /// <summary>
        /// Selects a <see cref="IpRange">IP Range Settings</see> for edit. 
        /// </summary>
        private void ucRanges_RangeEdit(object sender, EventArgs e)
        {
            frmIPRange ipRange = new frmIPRange();


            // The edited range replaces the entry at the list's selected index. This relies on the
            // list showing _ranges in the same order.
            tvIPRange range = ucRanges.GetSelectedRange();
            _selectedIndex = ucRanges.GetSelectedIndex();

            if (ipRange.RangeUpdate(ref range))
            {
                _ranges[_selectedIndex] = range;
                ucRanges.RangesShow(ref _ranges);
                ucRanges.SetSelectedIndex(_selectedIndex);
                btnSearch.Enabled = true;
            }

        }
        /// <summary>
        ///	Event for handling Removal of a <see cref="IpRange">IP Range</see>
        /// which is subsequently removed from the <see cref="IpRanges">Collection</see>
        /// </summary>
        private void ucRanges_RangeRemove(object sender, EventArgs e)
        {
            tvIPRange range = ucRanges.GetSelectedRange();
            // Removal is by reference. With no selection, the list is only redrawn.
            if (range != null) _ranges.Remove(range);
            ucRanges.RangesShow(ref _ranges);

            int listcount = ucRanges.GetListCount();

            // _selectedIndex is the position stored at the last search, edit or move, not
            // necessarily the removed item. Example: remembered index 3 with 3 items left gives 2
            // >= 3, which is false, so the first item is selected.
            if (listcount - 1 >= _selectedIndex)
            {
                // Set to remembered position
                ucRanges.SetSelectedIndex(_selectedIndex);
            }
            else if (listcount > 0)
            {
                // Set to Top - Greater than 0
                ucRanges.SetSelectedIndex(0);
            }
            else
            {
                btnSearch.Enabled = false;
            }
        }

        /// <summary>
        /// Moves the indexed <see cref="IpRange">IP Range</see> "Up".
        /// </summary>
        private void ucRanges_MoveUp(object sender, EventArgs e)
        {
            // Moves the selected range one place up. The first range wraps to the end. Example:
            // with three ranges, the item at index 0 is removed and appended, ending at index 2.
            tvIPRange range = ucRanges.GetSelectedRange();
            _selectedIndex = ucRanges.GetSelectedIndex();

            if (range != null)
            {
                int index = _selectedIndex;

                if (index > 0)
                {
                    int newIndex = index - 1;
                    _ranges.RemoveAt(_selectedIndex);
                    _ranges.Insert(newIndex, range);
                }
                else
                {
                    _ranges.RemoveAt(_selectedIndex);
                    _ranges.Add(range);
                }
                ucRanges.RangesShow(ref _ranges);
            }
        }
        /// <summary>
        /// Moves the indexed <see cref="IpRange">IP Range</see> "Down".
        /// </summary>
        private void ucRanges_MoveDown(object sender, EventArgs e)
        {
            // Moves the selected range one place down. The last range wraps to index 0.
            tvIPRange range = ucRanges.GetSelectedRange();
            _selectedIndex = ucRanges.GetSelectedIndex();

            if (range != null)
            {
                int index = _selectedIndex;

                if (index < _ranges.Count - 1)
                {
                    int newIndex = index + 1;
                    _ranges.RemoveAt(_selectedIndex);
                    _ranges.Insert(newIndex, range);
                }
                else
                {
                    _ranges.RemoveAt(_selectedIndex);
                    _ranges.Insert(0, range);
                }
                ucRanges.RangesShow(ref _ranges);
            }
        }

        /// <summary>
        /// Selects a <see cref="IpRange">IP Range Settings</see>
        /// </summary>
        private void ucRanges_RangeChange(object sender, EventArgs e)
        {
            // The Search button stays usable only while the list has entries.
            if (ucRanges.ListViewIndexCount > 0)
                btnSearch.Enabled = true;
            else
                btnSearch.Enabled = false;
        }
        #endregion

        #region Local Helper Methods
        /// <summary>
        /// Create a comma separated list of the Computer's IP Addresses.
        /// </summary>
        private string IPAddressList()
        {
            // Returns the IPv4 addresses of this host joined with ", ". It returns an empty string
            // when none are found.
            string theStatus = string.Empty;
            IPAddress test = null;
            IPHostEntry host;

            // Only the per-address work sits inside the try, so a failing host lookup here throws
            // out of the constructor.
            host = Dns.GetHostEntry(Dns.GetHostName());
            for (int i = 0; i < host.AddressList.Length; i++)
            {
                try
                {
                    test = host.AddressList[i];
                    if (test.AddressFamily == AddressFamily.InterNetworkV6)
                        continue;                  // IPV6 Address

                    if (theStatus == string.Empty)
                        theStatus = test.ToString();
                    else
                        theStatus += ", " + test.ToString();
                }
                catch (SocketException /*sockErr*/)
                {
                }
            }

            return theStatus;
        }
        #endregion Local Helper Methods

        /// <summary>
        /// Checked gives the manager an empty list. Unchecked gives it _activeIPList. Both paths
        /// need _searchManager, so ShowSearch must have been called.
        /// </summary>
        private void chkAllIPs_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chkAllIPs.Checked)
                _searchManager.ActiveSearchIPs = new ArrayList();
            else
                _searchManager.ActiveSearchIPs = _activeIPList;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The Search button starts disabled, and ShowSearch or a range edit
        /// enables it. The cancel button is captioned Close.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMonitorSearch));
            this.statusBar1 = new System.Windows.Forms.StatusBar();
            this.statusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.progressBar2 = new System.Windows.Forms.ProgressBar();
            this.btnSearch = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.chkAllIPs = new System.Windows.Forms.CheckBox();
            this.btn_SearchSelected = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.chkboxPasscode = new System.Windows.Forms.CheckBox();
            this.txtPasscode = new System.Windows.Forms.TextBox();
            this.ucRanges = new ucIPRangeList();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusBar1
            // 
            this.statusBar1.Location = new System.Drawing.Point(0, 323);
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] { this.statusBarPanel1 });
            this.statusBar1.ShowPanels = true;
            this.statusBar1.Size = new System.Drawing.Size(745, 20);
            this.statusBar1.TabIndex = 0;
            this.statusBar1.Text = "statusBar1";
            // 
            // statusBarPanel1
            // 
            this.statusBarPanel1.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.statusBarPanel1.Name = "statusBarPanel1";
            this.statusBarPanel1.Width = 728;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Current Range";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "All Ranges";
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.progressBar1.Location = new System.Drawing.Point(96, 14);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(640, 16);
            this.progressBar1.TabIndex = 3;
            // 
            // progressBar2
            // 
            this.progressBar2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.progressBar2.Location = new System.Drawing.Point(96, 38);
            this.progressBar2.Name = "progressBar2";
            this.progressBar2.Size = new System.Drawing.Size(640, 16);
            this.progressBar2.TabIndex = 4;
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnSearch.Enabled = false;
            this.btnSearch.Location = new System.Drawing.Point(619, 294);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(52, 23);
            this.btnSearch.TabIndex = 6;
            this.btnSearch.Text = "Search";
            this.toolTip1.SetToolTip(this.btnSearch, "Searches the highlighted range");
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.Location = new System.Drawing.Point(676, 294);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(60, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Close";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.progressBar1);
            this.groupBox1.Controls.Add(this.progressBar2);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(0, 215);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(745, 62);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Progress";
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.lblIPAddress.AutoSize = true;
            this.lblIPAddress.Location = new System.Drawing.Point(16, 280);
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.Size = new System.Drawing.Size(49, 13);
            this.lblIPAddress.TabIndex = 9;
            this.lblIPAddress.Text = "Local IP:";
            // 
            // chkAllIPs
            // 
            this.chkAllIPs.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.chkAllIPs.AutoSize = true;
            this.chkAllIPs.Location = new System.Drawing.Point(422, 298);
            this.chkAllIPs.Name = "chkAllIPs";
            this.chkAllIPs.Size = new System.Drawing.Size(79, 17);
            this.chkAllIPs.TabIndex = 10;
            this.chkAllIPs.Text = "Full Search";
            this.toolTip1.SetToolTip(this.chkAllIPs, "Search will poll TekMonitors already in the project");
            this.chkAllIPs.UseVisualStyleBackColor = true;
            this.chkAllIPs.CheckedChanged += new System.EventHandler(this.chkAllIPs_CheckedChanged);
            // 
            // btn_SearchSelected
            // 
            this.btn_SearchSelected.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btn_SearchSelected.Location = new System.Drawing.Point(506, 294);
            this.btn_SearchSelected.Name = "btn_SearchSelected";
            this.btn_SearchSelected.Size = new System.Drawing.Size(107, 23);
            this.btn_SearchSelected.TabIndex = 11;
            this.btn_SearchSelected.Text = "Search Checked";
            this.toolTip1.SetToolTip(this.btn_SearchSelected, "Searches all ranges with a checkmark");
            this.btn_SearchSelected.Click += new System.EventHandler(this.btnSearchSelected_Clicked);
            // 
            // chkboxPasscode
            // 
            this.chkboxPasscode.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.chkboxPasscode.Location = new System.Drawing.Point(18, 296);
            this.chkboxPasscode.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.chkboxPasscode.Name = "chkboxPasscode";
            this.chkboxPasscode.Size = new System.Drawing.Size(149, 21);
            this.chkboxPasscode.TabIndex = 13;
            this.chkboxPasscode.Text = "Use Alternate Passcode:";
            this.toolTip1.SetToolTip(this.chkboxPasscode, "When checked will use passcode entered in box to the right instead of passcode set for the ranges");
            this.chkboxPasscode.UseVisualStyleBackColor = true;
            // 
            // txtPasscode
            // 
            this.txtPasscode.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.txtPasscode.Location = new System.Drawing.Point(167, 297);
            this.txtPasscode.Name = "txtPasscode";
            this.txtPasscode.PasswordChar = '*';
            this.txtPasscode.Size = new System.Drawing.Size(81, 20);
            this.txtPasscode.TabIndex = 12;
            // 
            // ucRanges
            // 
            this.ucRanges.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ucRanges.Location = new System.Drawing.Point(0, 0);
            this.ucRanges.Name = "ucRanges";
            this.ucRanges.Size = new System.Drawing.Size(749, 209);
            this.ucRanges.TabIndex = 5;
            // 
            // frmMonitorSearch
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(745, 343);
            this.Controls.Add(this.chkboxPasscode);
            this.Controls.Add(this.txtPasscode);
            this.Controls.Add(this.btn_SearchSelected);
            this.Controls.Add(this.chkAllIPs);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.ucRanges);
            this.Controls.Add(this.lblIPAddress);
            this.Controls.Add(this.statusBar1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMonitorSearch";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "TekMonitor Search";
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

	}
}
