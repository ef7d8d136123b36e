/*
 * A Windows Forms user control that lists monitors in a one-column list view and turns user
 * actions into events for its host. The host fills it with MonitorsShow or MonitorAdd, keeps it
 * current with MonitorUpdate and MonitorRemove, and sets the access level, which gates removal and
 * dragging. Each item keeps its monitor in Tag, and every lookup finds active monitors by serial
 * number and phantom monitors by name. Selecting an item picks a context menu by monitor type and
 * raises ObjectEvent. Menu commands raise further events or act directly, by launching an external
 * telnet tool or sending a restart over TCP, and drops raise MonitorDropped once per monitor.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;

namespace mineTix.Common.WinControls
{
	public class ucMonitorList : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Indexes into the ilSmall image list, whose six images are keyed 0 to 5 in
		/// InitializeComponent; reordering them changes which icon each state shows.
		/// </summary>
		private const int ICON_PHANTOM					= 0;
		private const int ICON_ONLINE_OK				= 1;
		private const int ICON_ONLINE_ERROR				= 2;
		private const int ICON_ONLINE_NOTCONFIG			= 3;
		private const int ICON_ONLINE_NOTCONFIG_ERROR	= 4;
		private const int ICON_OFFLINE					= 5;

		/// <summary>
		/// Raised with the actions Select, Refresh, Remove, Control and LinkList; the host tells
		/// them apart by the tvObjectAction in the event args.
		/// </summary>
		public event tvEventHandler ObjectEvent;
		public event tvEventHandler MonitorDropped;
		public event EventHandler MonitorRefreshHolding;
		public event tvEventHandler MonitorGetNew;


		/// <summary>
		/// Set only through SetAccessLevel; only Administrator enables Remove and lets items be
		/// dragged out of the list.
		/// </summary>
		private tvProjectAccessLevel _accessLevel;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListView lvList;
		private System.Windows.Forms.ColumnHeader chSerialNumber;
		private System.Windows.Forms.ContextMenu cmActive;
		private System.Windows.Forms.MenuItem cmActiveRefresh;
		private System.Windows.Forms.MenuItem cmActiveRemove;
		private System.Windows.Forms.MenuItem mnuActiveSpace1;
		private System.Windows.Forms.MenuItem mnuActiveView;
		private System.Windows.Forms.MenuItem mnuActiveSpace2;
		private System.Windows.Forms.MenuItem mnuActiveRefreshHolding;
		private System.Windows.Forms.MenuItem cmActiveResetPorts;
		private System.Windows.Forms.MenuItem cmMonitorTelnet;
		private System.Windows.Forms.ContextMenu cmPhantom;
		private System.Windows.Forms.ImageList ilSmall;
		private System.Windows.Forms.MenuItem mnuViewLinks;
		private System.Windows.Forms.MenuItem mnuRestartTPC;

		public ucMonitorList()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public bool MultipleSelectionEnabled
		{
			set { lvList.MultiSelect = value; }
		}
			
		public void MonitorsShow( tvMonitorCollection monitors )
		{
			// Clearing first means the list shows exactly the given collection; duplicates within
			// it are dropped by MonitorAdd's own check.
			lvList.Items.Clear();
			foreach( object item in monitors )
			{
				IMonitor monitor = (IMonitor)item;
				MonitorAdd( ref monitor );
			}
		}

		/// <summary>
		/// A monitor already present, matched by serial number or name, is ignored, and types other
		/// than active and phantom add nothing.
		/// </summary>
		public void MonitorAdd( ref IMonitor monitor )
		{
			if( ! HasMonitor( ref monitor ) )
			{
				switch(monitor.MonitorType)
				{
					case tvMonitorType.tvMonitorActive:
						// The item is built from a new tvMonitorActive made from the argument
						// rather than the argument itself.
						tvMonitorActive active = new tvMonitorActive((tvMonitorActive)monitor);
						lvList.Items.Add( GetNewListViewItem( active ) );
						break;
					case tvMonitorType.tvMonitorPhantom:
						tvMonitorPhantom phantom = new tvMonitorPhantom((tvMonitorPhantom)monitor);
						lvList.Items.Add( GetNewListViewItem( phantom ) );
						break;
				}
			}
		}

		/// <summary>
		/// Only monitors already listed are touched. Unlike MonitorAdd, Tag receives the passed
		/// object itself, and only active monitors get their text and icon recomputed.
		/// </summary>
		public void MonitorUpdate( ref IMonitor monitor )
		{
			ListViewItem item = ListViewItemFind( monitor );
			if( item != null )
			{
				item.Tag = monitor;
				if(monitor.MonitorType == tvMonitorType.tvMonitorActive)
				{
					tvMonitorActive a = (tvMonitorActive)monitor;
					// Example: name "Pump", serial "1234", version "2.11" gives "Pump (1234)
					// v.2.11"; an empty name shows just "1234".
					item.Text	= (monitor.Name == string.Empty ? monitor.SerialNumber : monitor.Name + " (" + monitor.SerialNumber + ") v." + a.SoftwareVersion);
					// Offline wins over everything, then an incomplete location, then the error
					// flag, so an offline monitor with an error still shows the offline icon.
					if( a.IsOnline )
					{
						if( a.HasCompleteLocation() )
						{
							if( ! a.HasError )
							{
								item.ImageIndex			= ICON_ONLINE_OK;
								item.StateImageIndex	= ICON_ONLINE_OK;
							}
							else
							{
								item.ImageIndex			= ICON_ONLINE_ERROR;
								item.StateImageIndex	= ICON_ONLINE_ERROR;
							}
						}
						else
						{
							item.ImageIndex			= ICON_ONLINE_NOTCONFIG;
							item.StateImageIndex	= ICON_ONLINE_NOTCONFIG;
						}
					}
					else
					{
						item.ImageIndex			= ICON_OFFLINE;
						item.StateImageIndex	= ICON_OFFLINE;
					}
				}
			}
		}

		public void MonitorRemove( IMonitor monitor )
		{
			ListViewItem item = ListViewItemFind( monitor );
			if( item != null )
			{				
				lvList.Items.Remove( item );
			}
		}

		public bool MonitorFind( IMonitor monitor )
		{
			return ( ListViewItemFind( monitor ) != null );
		}

		/// <summary>
		/// Returns an empty list when nothing is selected; callers that index [0] rely on a
		/// selection existing.
		/// </summary>
		public ArrayList SelectedMonitors()
		{
			ArrayList monitors = new ArrayList();
			if( lvList.SelectedItems.Count != 0 )
			{
				foreach( ListViewItem item in lvList.SelectedItems )
				{
					monitors.Add( (IMonitor)item.Tag );
				}
			}
			return monitors;
		}

		public void FlagSelectedMonitor( IMonitor monitor )
		{
			ListViewItem item = ListViewItemFind( monitor );
			if( item != null )
			{
				// Each call appends another asterisk; a later MonitorUpdate of an active monitor
				// rewrites the text and drops them.
				item.Text = item.Text + "*";
			}
		}

		public void SetSelectedMonitor( IMonitor monitor )
		{
			// Every item is assigned, so all non-matching items are deselected. The key is chosen
			// by the passed monitor's type, serial number for active and name otherwise, without
			// checking the item's own type.
			foreach( ListViewItem item in lvList.Items )
			{
				IMonitor thisMonitor = (IMonitor)item.Tag;

				if(monitor.MonitorType == tvMonitorType.tvMonitorActive)
					item.Selected = monitor.SerialNumber == thisMonitor.SerialNumber;
				else
					item.Selected = monitor.Name == thisMonitor.Name;
			}
		}

		public void SetAccessLevel( tvProjectAccessLevel accessLevel )
		{
			_accessLevel = accessLevel;
			cmActiveRemove.Enabled = ( _accessLevel == tvProjectAccessLevel.Administrator );
		}

		private void cmActiveRefresh_Click(object sender, EventArgs e)
		{
			tvObjectInterface data = new tvArrayList( SelectedMonitors() );
			// With no selection the context menu is detached so it cannot be reopened on an empty
			// selection.
			if( SelectedMonitors().Count == 0 )
			{
				lvList.ContextMenu = null;
				return;
			}
				
			if( ObjectEvent != null ) ObjectEvent( this, new tvEventArgs( data, tvObjectAction.Refresh ) );
		}

		private void mnuActiveRefreshHolding_Click(object sender, EventArgs e)
		{
			if( this.MonitorRefreshHolding != null ) this.MonitorRefreshHolding( this, new EventArgs() );
		}

		private void cmActiveRemove_Click(object sender, EventArgs e)
		{
			// The Remove event is raised only after the user answers Yes; the host does the
			// removal and the list is not changed here.
			if( MessageBox.Show("Remove TekMonitor(s)?","PrivaLia",MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes )  
			{
				tvObjectInterface data = new tvArrayList( SelectedMonitors() );
				IMonitor monitor = (IMonitor)SelectedMonitors()[0];
				if( SelectedMonitors().Count == 0 )
				{
					lvList.ContextMenu = null;
					return;
				}
				
				if( ObjectEvent != null ) ObjectEvent( this, new tvEventArgs( data, tvObjectAction.Remove ) );
			}
		}

		private void mnuActiveControl_Click(object sender, EventArgs e)
		{
			this.OnMonitorControl();
		}

		private void cmActiveResetPorts_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("Reset TekMonitor Controls?", "PrivaLia", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// Only the first selected monitor is sent, and only when a handler is attached.
				if (this.MonitorGetNew != null)
				{
					IMonitor monitor = (IMonitor)this.SelectedMonitors()[0];
					if (monitor != null)
					{
						this.MonitorGetNew(this, new tvEventArgs((tvObjectInterface)monitor));
					}
				}
			}
		}


		private void cmMonitorTelnet_Click(object sender, EventArgs e)
		{
			IMonitor monitor = (IMonitor)SelectedMonitors()[0];
			if(monitor != null)
			{
				if( monitor.MonitorType == tvMonitorType.tvMonitorActive)
				{
					tvMonitorActive a = (tvMonitorActive)monitor;
					// The tool gets the address, pass code and model number as one comma-separated
					// argument.
					string args = a.IPAddress + "," + a.PassCode.ToString()+
						"," +a.ModelNumber.ToString();
					string filename = "tektelnet.exe";
					tvShell32Access shell32 = new tvShell32Access();
					string directory;
					// The (x86) folder is used whenever it exists; otherwise the shell's program
					// path is used, and the MineTix\PrivaLia subfolder is added to either.
					if (System.IO.Directory.Exists("c:\\Program Files (x86)"))
						directory = "c:\\Program Files (x86)";
					else
						directory = shell32.GetProgramPath();
					// The tool is expected in a MineTix\PrivaLia subfolder of the chosen program
					// folder, with a trailing separator so the file name can be appended directly.
					directory = System.IO.Path.Combine(directory, "MineTix", "PrivaLia") + System.IO.Path.DirectorySeparatorChar;
 
					// A missing tool is reported and nothing is started.
					if(! System.IO.File.Exists(directory+filename) )
					{
						MessageBox.Show(("Telnet Debugger " + filename + " not found"),"PrivaLia");
						return;
					}
				
					Process prc = new Process();
					// The full path is given: Mono, unlike the Windows shell, does not look a
					// bare file name up in the working directory.
					prc.StartInfo.FileName = directory + filename;
					prc.StartInfo.Arguments = args ;
					prc.StartInfo.WorkingDirectory = directory;
					prc.StartInfo.UseShellExecute = true;
					prc.Start();
				}
				else
					MessageBox.Show("Not an active TekMonitor");

			}
			else
				MessageBox.Show("Invalid TekMonitor");
		}

		private void mnuViewLinks_Click(object sender, System.EventArgs e)
		{
			IMonitor monitor = (IMonitor)SelectedMonitors()[0];
			if (monitor == null)
			{
				MessageBox.Show("Please select a monitor to view links.");
				return;
			}

			// The monitor is cast to tvMonitorActive, so this item only fits active monitors.
			if (this.ObjectEvent != null) this.ObjectEvent(this, new tvEventArgs((tvMonitorActive)monitor, tvObjectAction.LinkList));
		}

		private void mnuRestartTPC_Click( object sender, EventArgs e )
		{
			tvMonitorActive monitor = (tvMonitorActive)SelectedMonitors()[0];
			// Only model number 5 is accepted; OnMonitorSelected already hides this item unless
			// the software version is also at least 2.11.
			if(monitor == null || monitor.ModelNumber != 5)
			{
				MessageBox.Show("Please select a TEKPC.");
				return;
			}
			TcpClient tcpclient = new TcpClient();
			try
			{
				string msg = "Do you want to restart TEKPC : " + monitor.Name + " (" + monitor.SerialNumber + ")?";
				string title = "Restart Confirmation";
				MessageBoxButtons buttons = MessageBoxButtons.YesNo;

				if (MessageBox.Show(msg, title, buttons) == DialogResult.Yes)
				{
					// The restart request is the pass code written as one line to port 5060 of the
					// monitor's address; flushing before closing makes sure the line is sent.
					tcpclient.Connect(monitor.IPAddress, 5060);
					StreamWriter s = new StreamWriter(tcpclient.GetStream());
					s.WriteLine(monitor.PassCode);
					s.Flush();
					s.Close();
					MessageBox.Show("Restarting TEKPC.");
				}
			}
			catch(Exception ex)
			{
				// Any failure to connect or write is shown in a message box, and the method
				// returns there.
				MessageBox.Show("Cannot Restart TEKPC : " + ex.Message);
				return;
			}

			tcpclient.Close();
		}

		private void lvList_ItemDrag(object sender, ItemDragEventArgs e)
		{
			ArrayList  dragNodes = new ArrayList();

			// Non-administrators get no drag at all, since the drag never starts.
			if( _accessLevel != tvProjectAccessLevel.Administrator ) return;

			if( SelectedMonitors().Count > 0 )
			{
				foreach( IMonitor monitor in SelectedMonitors() )
				{
					// Each monitor is wrapped in a TreeNode with the monitor as Tag, the same
					// shape lvList_DragDrop expects, so lists and trees can exchange drags.
					TreeNode node = new TreeNode();
					node.Tag = monitor;
					dragNodes.Add( node );
				}
			}
			
			tvObjectInterface dragData = new tvArrayList(dragNodes);
			// The payload records this control's name as the source together with the object type
			// and the wrapped list.
			DataObject data = new DataObject(new tvDragDropData( this.Name, dragData.objectType, dragData ));
			this.DoDragDrop( data, DragDropEffects.Move );
		}

		private void lvList_DragEnter(object sender, DragEventArgs e)
		{
			// Only payloads stored under tvDragDropData's full type name are accepted, so the cast
			// in lvList_DragDrop sees only that type.
			if( e.Data.GetDataPresent("mineTix.Common.WinControls.tvDragDropData", false) )
				e.Effect = DragDropEffects.Move;
			else
				e.Effect = DragDropEffects.None;
		}

		private void lvList_DragOver(object sender, DragEventArgs e)
		{
		}

		private void lvList_DragDrop(object sender, DragEventArgs e)
		{
			tvDragDropData droppedData	= (tvDragDropData)((DataObject)e.Data).GetData("mineTix.Common.WinControls.tvDragDropData", false);
			tvArrayList data			= (tvArrayList)droppedData.ObjectData;
			ArrayList monitors			= new ArrayList();

			foreach( TreeNode node in data.List )
			{
				// A node without a Tag is treated as a grouping node, and every monitor beneath it
				// is collected through ucMonitorTree.WalkTreeNodes.
				if( node.Tag == null )
				{
					tvMonitorCollection projectMonitors	= new tvMonitorCollection();
					ucMonitorTree.WalkTreeNodes( node, ref projectMonitors, false );
					foreach( IMonitor monitor in projectMonitors )
					{
						monitors.Add( monitor );
					}
					continue;
				}

				IMonitor tMonitor	= (IMonitor)node.Tag;
				monitors.Add( tMonitor );
				continue;
			}

			// Dropping does not add items to this list; it only raises MonitorDropped per monitor,
			// and any change to the list is left to the handlers.
			foreach( IMonitor tMonitor in monitors )
			{
				OnMonitorDropped( tMonitor );
			}
		}

		private void OnMonitorDropped( IMonitor monitor )
		{
			if( MonitorDropped != null ) MonitorDropped( this, new tvEventArgs( (tvObjectInterface)monitor ) );
		}

		/// <summary>
		/// Selecting items and entering the control share one rule: with a selection the menu is
		/// chosen and Select is raised, without one the context menu is removed.
		/// </summary>
		private void lvList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( lvList.SelectedItems.Count > 0 )
			{
				OnMonitorSelected();
			}
			else
			{
				lvList.ContextMenu = null;
			}
		}

		private void lvList_Enter(object sender, System.EventArgs e)
		{
			if( lvList.SelectedItems.Count > 0 )
			{
				OnMonitorSelected();
			}
			else
			{
				lvList.ContextMenu = null;
			}
		}

		private void lvList_DoubleClick(object sender, System.EventArgs e)
		{
			OnMonitorControl();
		}

		/// <summary>
		/// Only the first selected monitor decides the context menu and is reported, even when
		/// several are selected.
		/// </summary>
		private void OnMonitorSelected()
		{
			IMonitor monitor = (IMonitor)SelectedMonitors()[0];
			if( monitor == null )
			{
				lvList.ContextMenu = null;
				return;
			}

			switch( monitor.MonitorType )
			{
				case tvMonitorType.tvMonitorActive:
					lvList.ContextMenu = cmActive;
					tvMonitorActive tm = monitor as tvMonitorActive;
					double sversion;
					try
					{
						// A version that fails to parse counts as 0.0, which hides the restart
						// item; for example "2.2" passes the 2.11 test, while "2.1" does not.
						sversion = Double.Parse(tm.SoftwareVersion);
					}
					catch
					{
						sversion = 0.0;
					}
					if(tm.ModelNumber == 5 && sversion >= 2.11)
						mnuRestartTPC.Visible = true;
					else
						mnuRestartTPC.Visible = false;

					break;
				case tvMonitorType.tvMonitorPhantom:
					lvList.ContextMenu = cmPhantom;
					break;
			}
			if( ObjectEvent != null ) ObjectEvent( this, new tvEventArgs( (tvObjectInterface)monitor, tvObjectAction.Select ) );
		}

		/// <summary>
		/// Shared by double-click and the menu's control item; phantom monitors get a message
		/// instead of an event.
		/// </summary>
		private void OnMonitorControl()
		{
			IMonitor monitor = (IMonitor)SelectedMonitors()[0];
			if( monitor == null )
			{
				MessageBox.Show( "Please select the monitor you wish to control." );
				return;
			}
			
			if( monitor.MonitorType != tvMonitorType.tvMonitorActive )
			{
				MessageBox.Show( "Please select an Active Monitor." );
				return;
			}

			if( ObjectEvent != null ) ObjectEvent( this, new tvEventArgs( (tvMonitorActive)monitor, tvObjectAction.Control ) );
		}

		/// <summary>
		/// A linear scan that first requires equal monitor types, then compares serial numbers for
		/// active monitors and names for phantoms; it returns the first match, or null if none
		/// matches.
		/// </summary>
		private ListViewItem ListViewItemFind( IMonitor monitorToFind )
		{
			ListViewItem ItemFound = null;

			foreach( ListViewItem item in lvList.Items )
			{
				IMonitor monitor = (IMonitor)item.Tag;
				if( monitorToFind.MonitorType == monitor.MonitorType )
				{
					switch( monitor.MonitorType )
					{
						case tvMonitorType.tvMonitorActive:
							if( monitorToFind.SerialNumber == monitor.SerialNumber )
							{
								ItemFound = item;
							}
							break;
						case tvMonitorType.tvMonitorPhantom:
							if( monitorToFind.Name == monitor.Name )
							{
								ItemFound = item;
							}
							break;
					}
					if( ItemFound != null ) break;
				}
			}
			return ItemFound;
		}
 
		/// <summary>
		/// Uses the same text and icon rules as MonitorUpdate; phantom items show only their name
		/// and set no state image.
		/// </summary>
		private ListViewItem GetNewListViewItem( IMonitor monitor )
		{
			ListViewItem item = new ListViewItem();
			switch( monitor.MonitorType )
			{
				case tvMonitorType.tvMonitorActive:
					tvMonitorActive a = (tvMonitorActive)monitor;
					item.Text = monitor.Name == string.Empty ? monitor.SerialNumber : monitor.Name + " (" + monitor.SerialNumber + ") v." + a.SoftwareVersion;
					tvMonitorActive active = (tvMonitorActive)monitor;
					if( active.IsOnline )
					{
						if( active.HasCompleteLocation() )
						{
							if( ! active.HasError )
							{
								item.ImageIndex			= ICON_ONLINE_OK;
								item.StateImageIndex	= ICON_ONLINE_OK;
							}
							else
							{
								item.ImageIndex			= ICON_ONLINE_ERROR;
								item.StateImageIndex	= ICON_ONLINE_ERROR;
							}
						}
						else
						{
							item.ImageIndex			= ICON_ONLINE_NOTCONFIG;
							item.StateImageIndex	= ICON_ONLINE_NOTCONFIG;
						}
					}
					else
					{
						item.ImageIndex			= ICON_OFFLINE;
						item.StateImageIndex	= ICON_OFFLINE;
					}
					break;
				case tvMonitorType.tvMonitorPhantom:
					item.Text = monitor.Name;
					item.ImageIndex = ICON_PHANTOM;
					break;
			}
			item.Tag = monitor;
			return item;
		}

		private bool HasMonitor( ref IMonitor monitor )
		{
			return ( ListViewItemFind( monitor ) != null );
		}

		private void lvList_SizeChanged(object sender, EventArgs e)
		{
			// Keeps the single column as wide as the control less 10 pixels, for example 342
			// pixels at the designed width of 352.
			lvList.Columns[0].Width = this.Width - 10;
		}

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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucMonitorList));
			this.lvList = new System.Windows.Forms.ListView();
			this.chSerialNumber = new System.Windows.Forms.ColumnHeader();
			this.ilSmall = new System.Windows.Forms.ImageList(this.components);
			this.cmActive = new System.Windows.Forms.ContextMenu();
			this.cmActiveRefresh = new System.Windows.Forms.MenuItem();
			this.mnuActiveRefreshHolding = new System.Windows.Forms.MenuItem();
			this.mnuActiveSpace1 = new System.Windows.Forms.MenuItem();
			this.mnuActiveView = new System.Windows.Forms.MenuItem();
			this.mnuActiveSpace2 = new System.Windows.Forms.MenuItem();
			this.cmActiveRemove = new System.Windows.Forms.MenuItem();
			this.cmActiveResetPorts = new System.Windows.Forms.MenuItem();
			this.cmMonitorTelnet = new System.Windows.Forms.MenuItem();
			this.mnuViewLinks = new System.Windows.Forms.MenuItem();
			this.cmPhantom = new System.Windows.Forms.ContextMenu();
			this.mnuRestartTPC = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// lvList
			// 
			this.lvList.AllowDrop = true;
			this.lvList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lvList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lvList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					 this.chSerialNumber});
			this.lvList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.lvList.FullRowSelect = true;
			this.lvList.HideSelection = false;
			this.lvList.Location = new System.Drawing.Point(0, 0);
			this.lvList.MultiSelect = false;
			this.lvList.Name = "lvList";
			this.lvList.Size = new System.Drawing.Size(352, 143);
			this.lvList.SmallImageList = this.ilSmall;
			this.lvList.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lvList.TabIndex = 2;
			this.lvList.UseCompatibleStateImageBehavior = false;
			this.lvList.View = System.Windows.Forms.View.Details;
			this.lvList.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.lvList_ItemDrag);
			this.lvList.SelectedIndexChanged += new System.EventHandler(this.lvList_SelectedIndexChanged);
			this.lvList.SizeChanged += new System.EventHandler(this.lvList_SizeChanged);
			this.lvList.DragDrop += new System.Windows.Forms.DragEventHandler(this.lvList_DragDrop);
			this.lvList.DragEnter += new System.Windows.Forms.DragEventHandler(this.lvList_DragEnter);
			this.lvList.DragOver += new System.Windows.Forms.DragEventHandler(this.lvList_DragOver);
			this.lvList.DoubleClick += new System.EventHandler(this.lvList_DoubleClick);
			this.lvList.Enter += new System.EventHandler(this.lvList_Enter);
			// 
			// chSerialNumber
			// 
			this.chSerialNumber.Text = "TekMonitor";
			this.chSerialNumber.Width = 150;
			// 
			// ilSmall
			// 
			this.ilSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilSmall.ImageStream")));
			this.ilSmall.TransparentColor = System.Drawing.Color.Transparent;
			this.ilSmall.Images.SetKeyName(0, "");
			this.ilSmall.Images.SetKeyName(1, "");
			this.ilSmall.Images.SetKeyName(2, "");
			this.ilSmall.Images.SetKeyName(3, "");
			this.ilSmall.Images.SetKeyName(4, "");
			this.ilSmall.Images.SetKeyName(5, "");
			// 
			// cmActive
			// 
			this.cmActive.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.cmActiveRefresh,
																					  this.mnuActiveRefreshHolding,
																					  this.mnuActiveSpace1,
																					  this.mnuActiveView,
																					  this.mnuActiveSpace2,
																					  this.cmActiveRemove,
																					  this.cmActiveResetPorts,
																					  this.cmMonitorTelnet,
																					  this.mnuViewLinks,
																					  this.mnuRestartTPC});
			// 
			// cmActiveRefresh
			// 
			this.cmActiveRefresh.Index = 0;
			this.cmActiveRefresh.Text = "Refresh Selected";
			this.cmActiveRefresh.Click += new System.EventHandler(this.cmActiveRefresh_Click);
			// 
			// mnuActiveRefreshHolding
			// 
			this.mnuActiveRefreshHolding.Index = 1;
			this.mnuActiveRefreshHolding.Text = "Refresh All (Holding)";
			this.mnuActiveRefreshHolding.Click += new System.EventHandler(this.mnuActiveRefreshHolding_Click);
			// 
			// mnuActiveSpace1
			// 
			this.mnuActiveSpace1.Index = 2;
			this.mnuActiveSpace1.Text = "-";
			// 
			// mnuActiveView
			// 
			this.mnuActiveView.Index = 3;
			this.mnuActiveView.Text = "TekMonitor Control";
			this.mnuActiveView.Click += new System.EventHandler(this.mnuActiveControl_Click);
			// 
			// mnuActiveSpace2
			// 
			this.mnuActiveSpace2.Index = 4;
			this.mnuActiveSpace2.Text = "-";
			// 
			// cmActiveRemove
			// 
			this.cmActiveRemove.Index = 5;
			this.cmActiveRemove.Text = "Remove";
			this.cmActiveRemove.Click += new System.EventHandler(this.cmActiveRemove_Click);
			// 
			// cmActiveResetPorts
			// 
			this.cmActiveResetPorts.Index = 6;
			this.cmActiveResetPorts.Text = "Update TekMonitor";
			this.cmActiveResetPorts.Click += new System.EventHandler(this.cmActiveResetPorts_Click);
			// 
			// cmMonitorTelnet
			// 
			this.cmMonitorTelnet.Index = 7;
			this.cmMonitorTelnet.Text = "Open Telnet Session";
			this.cmMonitorTelnet.Click += new System.EventHandler(this.cmMonitorTelnet_Click);
			// 
			// mnuViewLinks
			// 
			this.mnuViewLinks.Index = 8;
			this.mnuViewLinks.Text = "View Linked Files";
			this.mnuViewLinks.Click += new System.EventHandler(this.mnuViewLinks_Click);
			// 
			// mnuRestartTPC
			// 
			this.mnuRestartTPC.Index = 9;
			this.mnuRestartTPC.Text = "Restart TekPC";
			this.mnuRestartTPC.Click += new System.EventHandler(this.mnuRestartTPC_Click);
			// 
			// ucMonitorList
			// 
			this.Controls.Add(this.lvList);
			this.Name = "ucMonitorList";
			this.Size = new System.Drawing.Size(352, 146);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
