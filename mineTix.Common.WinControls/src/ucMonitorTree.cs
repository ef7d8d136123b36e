/*
 * Shows monitors in a tree with five fixed levels of facility above them: project, location,
 * building, group and room, with each monitor as a leaf. A node's depth alone gives its level, and
 * its Tag holds a monitor only at the leaves. The public calls rebuild the tree and add, move,
 * rename or remove nodes. They walk down by node text and create any missing level on the way.
 * Menus, label edits and drag and drop change the tree in place, then raise ObjectEvent or the
 * drop events so the host can apply the change to its data. The access level decides whether
 * editing is allowed and which port selectors feed the macro and power items.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.IO;
using mineTix.Common;

namespace mineTix.Common.WinControls
{
	public class ucMonitorTree : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Indexes into ilSmall, which loads seven images at positions 0 to 6. They are set on a
		/// node's ImageIndex and SelectedImageIndex. In this code only the phantom, online OK,
		/// online error and offline values are ever assigned to a node. Facility nodes keep the
		/// tree's default index of 0.
		/// </summary>
		private const int ICON_FACILITY		    = 0;
		private const int ICON_PHANTOM		    = 1;
		private const int ICON_ONLINE_OK        = 2;
		private const int ICON_ONLINE_ERROR     = 3;
        private const int ICON_ONLINE_NOTCONFIG = 4;
        private const int ICON_ONLINE_NOTCONFIG_ERROR = 4;
		private const int ICON_OFFLINE		    = 6;

		/// <summary>
		/// Set by SetAccessLevel. It chooses which port selector collection GetAccessPort returns,
		/// and dragging is only possible when it is Administrator.
		/// </summary>
		private tvProjectAccessLevel _accessLevel;

		/// <summary>
		/// Stored on every selection by OnMonitorSelected and restored by SetLastSelectedNode. It
		/// is cleared whenever the tree is rebuilt, so a node from the old tree is never
		/// reselected.
		/// </summary>
		private TreeNode			 _lastNode;
		/// <summary>
		/// Handed to the property clone dialog. It is set only through SetInHoldMonitors, so it
		/// stays null until that is called.
		/// </summary>
		private tvMonitorCollection  _monitorsInHold;
		/// <summary>
		/// Switches the hover tooltip in tvMonitors_NodeMouseHover on or off. EnableToolTips sets
		/// it. A node's ToolTipText is not affected by it.
		/// </summary>
		private bool				 _isActive;

        /// <summary>
        /// Main outbound channel. Selection, update, remove, control, macro, command, refresh,
        /// error popup and link requests all arrive here, with a tvObjectAction telling the host
        /// what to do.
        /// </summary>
        public event tvEventHandler  ObjectEvent;
        
        /// <summary>
        /// Raised for each monitor dropped here from another control, so the host can place it in
        /// its data.
        /// </summary>
        public event tvEventHandler  MonitorDropped;
        /// <summary>
        /// Raised by the view editor item with the monitor of the selected leaf.
        /// </summary>
        public event tvEventHandler  MonitorMapViewEdit;
		/// <summary>
		/// Raised by the room menu's wizard item. It carries no data about the room.
		/// </summary>
		public event EventHandler    RunTekWizard;

        /// <summary>
        /// Raised when an active monitor is dropped on a phantom monitor's leaf. It carries the
        /// phantom and the active monitor.
        /// </summary>
        public event tvMonitorLoadEventHandler MonitorLoad;

		#region Control Declarations

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Multi-select tree. Its SelectedNodes list becomes the drag payload, and its Sorted
		/// setting orders nodes by text at every level.
		/// </summary>
		private TreeViewMS tvMonitors;
		private System.Windows.Forms.ContextMenu cmLocation;
		private System.Windows.Forms.ContextMenu cmBuilding;
		private System.Windows.Forms.ContextMenu cmGroup;
		private System.Windows.Forms.ContextMenu cmRoom;
		private System.Windows.Forms.ContextMenu cmMonitor;
		/// <summary>
		/// Images shown by tvMonitors. The ICON_ constants index into it.
		/// </summary>
		private System.Windows.Forms.ImageList ilSmall;
		private System.Windows.Forms.MenuItem mnuLocationNewLocation;
		private System.Windows.Forms.MenuItem mnuLocationSpace1;
		private System.Windows.Forms.MenuItem mnuLocationNewBuilding;
		private System.Windows.Forms.MenuItem mnuLocationRemove;
		private System.Windows.Forms.MenuItem mnuLocationEdit;
		private System.Windows.Forms.MenuItem mnuBuildingNewGroup;
		private System.Windows.Forms.MenuItem mnuBuildingSpace1;
		private System.Windows.Forms.MenuItem mnuBuildingRemove;
		private System.Windows.Forms.MenuItem mnuBuildingEdit;
		private System.Windows.Forms.MenuItem mnuGroupNewRoom;
		private System.Windows.Forms.MenuItem mnuGroupSpace1;
		private System.Windows.Forms.MenuItem mnuGroupRemove;
		private System.Windows.Forms.MenuItem mnuGroupEdit;
		private System.Windows.Forms.MenuItem mnuRoomSpace1;
		private System.Windows.Forms.MenuItem mnuRoomRemove;
		private System.Windows.Forms.MenuItem mnuRoomEdit;
		private System.Windows.Forms.MenuItem mnuMonitorRemove;
		private System.Windows.Forms.MenuItem mnuMonitorMapToColumns;
		private System.Windows.Forms.MenuItem mnuMonitorSpace1;
		private System.Windows.Forms.MenuItem mnuLocationExpandAll;
		private System.Windows.Forms.MenuItem mnuLocationSpace2;
		private System.Windows.Forms.MenuItem mnuLocationExpand;
		private System.Windows.Forms.MenuItem mnuLocationSystemOff;
		private System.Windows.Forms.MenuItem mnuBuildingSystemOff;
		private System.Windows.Forms.MenuItem mnuGroupSystemOff;
		private System.Windows.Forms.MenuItem mnuRoomSystemOff;
		private System.Windows.Forms.MenuItem mnuLocationGlobalMacro;
		private System.Windows.Forms.MenuItem mnuBuildingGlobalMacro;
		private System.Windows.Forms.MenuItem mnuGroupGlobalMacro;
		private System.Windows.Forms.MenuItem mnuRoomGlobalMacro;
		private System.Windows.Forms.MenuItem mnuLocationErrorClear;
		private System.Windows.Forms.MenuItem mnuBuildingErrorClear;
		private System.Windows.Forms.MenuItem mnuGroupErrorClear;
		private System.Windows.Forms.MenuItem mnuRoomErrorClear;
		private System.Windows.Forms.MenuItem mnuMonitorControl;
		private System.Windows.Forms.MenuItem mnuRoomTekWizard;
		private System.Windows.Forms.MenuItem mnuMonitorSpace2;
		private System.Windows.Forms.MenuItem mnuMonitorRefreshSelected;
		private System.Windows.Forms.MenuItem mnuMonitorRefreshProject;
		private System.Windows.Forms.MenuItem mnuMonitorSystemOff;
		private System.Windows.Forms.MenuItem mnuMonitorMacros;
		private System.Windows.Forms.MenuItem mnuMonitorErrorClear;
		private System.Windows.Forms.MenuItem mnuMonitorTelnet;
		private System.Windows.Forms.MenuItem mnuMonitorCloneProperties;
		private System.Windows.Forms.MenuItem mnuMonitorErrors;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.MenuItem mnuViewLinks;
	    private MenuItem mnuTPCRestart;

		#endregion

		#region Constructor
		public ucMonitorTree()
		{
			// Creates the menus and the tree, which must exist before the Popup handlers below are
			// attached to them.
			InitializeComponent();
			// Mono raises Select only on an item that already has a submenu, so the macro
			// submenus are also built when their context menu pops up.
			this.cmMonitor.Popup += delegate { MacrosBuild(mnuMonitorMacros, false); };
			this.cmLocation.Popup += delegate { MacrosBuild(mnuLocationGlobalMacro, true); };
			this.cmBuilding.Popup += delegate { MacrosBuild(mnuBuildingGlobalMacro, true); };
			this.cmGroup.Popup += delegate { MacrosBuild(mnuGroupGlobalMacro, true); };
			this.cmRoom.Popup += delegate { MacrosBuild(mnuRoomGlobalMacro, true); };
		}

		/// <summary>
		/// Runs the item's Select handler for the selected node when the unit it reads (the first
		/// online one of a branch) has port selectors; a unit not yet refreshed has none, and its
		/// item is left empty.
		/// </summary>
		private void MacrosBuild(MenuItem item, bool global)
		{
			// Emptied first, so that a branch with no usable unit shows no entries left over from
			// an earlier popup.
			item.MenuItems.Clear();
			tvMonitorCollection monitors = new tvMonitorCollection();
			if (tvMonitors.SelectedNode != null)
			{
				// For the global menus, global is true and only online active monitors are
				// collected. For the single-monitor menu it is false, so an offline leaf still
				// counts.
				ucMonitorTree.WalkTreeNodes(tvMonitors.SelectedNode, ref monitors, global);
			}
			// Only the first collected unit is read. The as-cast yields null when that entry is
			// not an active monitor, and then the method returns with the item left empty, as it
			// also does when the unit has no port selectors.
			tvMonitorActive monitor = monitors[0] as tvMonitorActive;
			if (monitor == null || GetAccessPort(ref monitor).Count == 0)
			{
				return;
			}
			if (global)
			{
				// The handlers are called directly. The global handler fills the item passed as
				// sender, while the single-monitor handler always fills mnuMonitorMacros.
				mnuMonitorGlobalMacro_Click(item, EventArgs.Empty);
			}
			else
			{
				mnuMonitorMacros_Select(item, EventArgs.Empty);
			}
		}

		public void EnableToolTips(bool enable)
		{
			_isActive = enable;
		}
		#endregion

		#region CLASS CORE: Show, Set, Update, Add, Remove, and Enable
		/// <summary>
		/// Show all monitors provided
		/// </summary>
		/// <param name="monitors"></param>
		public void MonitorsShow(tvMonitorCollection monitors)
		{
			// Clearing the nodes also drops _lastNode, because the old node would no longer be
			// part of the tree.
			tvMonitors.Nodes.Clear();
			_lastNode = null;
			for(int index = 0; index < monitors.Count; index++)
			{
				IMonitor monitor = monitors[index];
				// Each monitor goes through MonitorAdd, which builds a new instance from it for
				// the node's Tag. Later changes to the caller's objects therefore do not reach the
				// tree.
				MonitorAdd(monitor);
			}
			// Expands the whole tree once everything is added, so every level is visible after a
			// rebuild.
			tvMonitors.ExpandAll();
		}

		public void SetInHoldMonitors(ref tvProject project)
		{
			// Keeps the project's collection reference itself for later use by the clone dialog.
			_monitorsInHold = project.MonitorsInHold;
		}

		public void MonitorAdd(IMonitor monitor)
		{
			IMonitor newMonitor = null;
			// Only active and phantom types are handled. The rest of the method relies on
			// newMonitor being one of them.
			switch(monitor.MonitorType)
			{
				case tvMonitorType.tvMonitorActive:
					newMonitor = new tvMonitorActive((tvMonitorActive)monitor);
					break;
				case tvMonitorType.tvMonitorPhantom:
					newMonitor = new tvMonitorPhantom((tvMonitorPhantom)monitor);
					break;
			}
			// Both types are read as tvMonitorStandard to get the facility path and the display
			// name.
			tvMonitorStandard monitorStandard = (tvMonitorStandard)newMonitor;
			string project    = monitorStandard.Project;
			string location   = monitorStandard.Location;
			string building   = monitorStandard.Building;
			string group      = monitorStandard.Group;
			string roomName   = monitorStandard.RoomName;
			string monitorName = monitorStandard.Name;
			
			// Each level is looked up by exact text under the node above it and created when
			// missing, so monitors that share a path reuse nodes. For example, monitors in P/L1
			// and P/L2 give one P root with two location children.
			TreeNode projectNode = this.GetTreeNode(project);
			if(projectNode == null)
			{
				projectNode = this.TreeNodeAdd(project);
			}

			TreeNode locationNode = this.GetTreeNode(ref projectNode, location);
			if(locationNode == null)
			{
				locationNode = this.TreeNodeAdd(ref projectNode, location);
			}

			TreeNode buildingNode = this.GetTreeNode(ref locationNode, building);
			if(buildingNode == null)
			{
				buildingNode = this.TreeNodeAdd(ref locationNode, building);
			}

			TreeNode groupNode = this.GetTreeNode(ref buildingNode, group);
			if(groupNode == null)
			{
				groupNode = this.TreeNodeAdd(ref buildingNode, group);
			}

			TreeNode roomNode = this.GetTreeNode(ref groupNode, roomName);
			if(roomNode == null)
			{
				roomNode = this.TreeNodeAdd(ref groupNode, roomName);
			}

			// Inside the room the leaf is matched by serial number, not by name, so adding a known
			// unit again adds nothing. Only a newly created active leaf gets its status text as
			// its tooltip.
			TreeNode monitorNode = this.GetTreeNode(ref roomNode, ref newMonitor);
			if(monitorNode == null)
			{
				monitorNode = this.TreeNodeAdd(ref roomNode, monitorName, newMonitor);
				if(newMonitor.MonitorType == tvMonitorType.tvMonitorActive)
				{
					monitorNode.ToolTipText = this.UpdatePopupStatus(newMonitor);
				}
			}
		}

		public void MonitorUpdate(ref IMonitor monitor)
		{
			// Works on the selected node, which must be this monitor's leaf, because the old
			// facility path is read from that node's ancestors.
			TreeNode selectedNode = tvMonitors.SelectedNode;
			tvFacility selectedFacility = this.GetFacilityFromTreeNode(ref selectedNode);
			bool facilityChanged = false;

			// A difference in any of the five path fields marks the monitor as moved.
			tvMonitorStandard monitorStandard = (tvMonitorStandard)monitor;
			if(monitorStandard.Project != selectedFacility.Project)
			{
				facilityChanged = true;
			}

			if(monitorStandard.Location != selectedFacility.Location)
			{
				facilityChanged = true;
			}

			if(monitorStandard.Building != selectedFacility.Building)
			{
				facilityChanged = true;
			}

			if(monitorStandard.Group != selectedFacility.Group)
			{
				facilityChanged = true;
			}

			if(monitorStandard.RoomName != selectedFacility.Room)
			{
				facilityChanged = true;
			}
			
			//
            // if monitorStandard does not equal the selectedFacility
            // remove the selected node and add a new monitor, finally return
            //
            if(facilityChanged == true)
			{
				// A moved monitor loses its leaf, and MonitorAdd rebuilds it under the new path,
				// creating levels as needed. Levels left empty at the old path stay in the tree.
				selectedNode.Parent.Nodes.Remove(selectedNode);
				this.MonitorAdd(monitor);

				return;
			}

			// When the path is unchanged, the leaf only takes the new name and object. Its icon is
			// not recomputed here.
			selectedNode.Text = monitor.Name;
			selectedNode.Tag  = monitor;
		}

		public void MonitorUpdate(ref IMonitor monitor, bool x)
		{
            // Finds the leaf of an active monitor with the same serial number across all six
            // levels. Each break leaves only its own loop, so the checks after each inner loop
            // carry the exit outward.
            TreeNode foundNode = null;

            foreach (TreeNode pNode in tvMonitors.Nodes) {
                foreach (TreeNode locNode in pNode.Nodes) {
                    foreach (TreeNode bNode in locNode.Nodes) {
                        foreach (TreeNode gNode in bNode.Nodes) {
                            foreach (TreeNode rNode in gNode.Nodes) {

                                foreach (TreeNode mNode in rNode.Nodes) {

                                    // Every node at the sixth level is treated as a monitor leaf
                                    // with a Tag.
                                    IMonitor checkMonitor = (IMonitor)mNode.Tag;
                                    if (checkMonitor.MonitorType == tvMonitorType.tvMonitorActive) {
                                        if (monitor.SerialNumber == checkMonitor.SerialNumber) {
                                            foundNode = mNode;
                                            break;
                                        }
                                    }
                                }
                                if (foundNode != null) break;
                            }
                            if (foundNode != null) break;
                        }
                        if (foundNode != null) break;
                    }
                    if (foundNode != null) break;
                }
                if (foundNode != null) break;
            }

            // Unknown serial numbers are ignored, so this overload never adds a monitor.
            if (foundNode == null) return;

            // Both objects are cast to tvMonitorActive, so the monitor given must be an active
            // one.
            tvMonitorActive monitorActive = (tvMonitorActive)monitor;
            tvMonitorActive checkActive = (tvMonitorActive)foundNode.Tag;

            //Set facility to old facility (will be used to check if any changes were made)
            string project = foundNode.Parent.Parent.Parent.Parent.Parent.Text;
            string location = foundNode.Parent.Parent.Parent.Parent.Text;
            string building = foundNode.Parent.Parent.Parent.Text;
            string group = foundNode.Parent.Parent.Text;
            string roomName = foundNode.Parent.Text;
            string monitorName = foundNode.Text;

            //
            // If the facilities don't match...move the monitor.
            //
            if (project != monitorActive.Project ||
                location != monitorActive.Location ||
                building != monitorActive.Building ||
                group != monitorActive.Group ||
                roomName != monitorActive.RoomName)
            {
                // The leaf moves by removal and re-adding. Unlike in MonitorAdd, the new leaf's
                // Tag is the object given here rather than a new instance built from it.
                foundNode.Parent.Nodes.Remove(foundNode);

                project = monitorActive.Project;
                location = monitorActive.Location;
                building = monitorActive.Building;
                group = monitorActive.Group;
                roomName = monitorActive.RoomName;
                monitorName = monitorActive.Name;

                TreeNode projectNode = this.GetTreeNode(project);
                if (projectNode == null) {
                    projectNode = this.TreeNodeAdd(project);
                }

                TreeNode locationNode = this.GetTreeNode(ref projectNode, location);
                if (locationNode == null) {
                    locationNode = this.TreeNodeAdd(ref projectNode, location);
                }

                TreeNode buildingNode = this.GetTreeNode(ref locationNode, building);
                if (buildingNode == null) {
                    buildingNode = this.TreeNodeAdd(ref locationNode, building);
                }

                TreeNode groupNode = this.GetTreeNode(ref buildingNode, group);
                if (groupNode == null) {
                    groupNode = this.TreeNodeAdd(ref buildingNode, group);
                }

                TreeNode roomNode = this.GetTreeNode(ref groupNode, roomName);
                if (roomNode == null) {
                    roomNode = this.TreeNodeAdd(ref groupNode, roomName);
                }

                // If a leaf with this serial number already sits in the target room it is kept,
                // and no second leaf is added.
                TreeNode monitorNode = GetTreeNode(ref roomNode, ref monitor);
                if (monitorNode == null) {
                    monitorNode = TreeNodeAdd(ref roomNode, monitorName, monitorActive);
                }
                
                //
                // Reset moved node as selected node...
                //
                if (foundNode.IsSelected) {
                    tvMonitors.SelectedNode = monitorNode;
                    foundNode = monitorNode;
                }                
            }else {

                #region Update with new info
                // When the path is unchanged, the node takes the new object and name. Its icon is
                // recomputed from the online and error state by the same rule as in TreeNodeAdd,
                // so clearing errors or going offline shows at once.
                foundNode.Tag = monitor;
                foundNode.Text = monitorActive.Name;

                if (monitorActive.IsOnline) {
                    if (!monitorActive.HasError) {
                        foundNode.ImageIndex = ICON_ONLINE_OK;
                        foundNode.SelectedImageIndex = ICON_ONLINE_OK;
                    } else {
                        foundNode.ImageIndex = ICON_ONLINE_ERROR;
                        foundNode.SelectedImageIndex = ICON_ONLINE_ERROR;
                    }
                } else {

                    foundNode.ImageIndex = ICON_OFFLINE;
                    foundNode.SelectedImageIndex = ICON_OFFLINE;

                }
                #endregion

            }
            
		}

		public void MonitorUpdate(ref tvFacility facility)
		{
			TreeNode node = tvMonitors.SelectedNode;
			// The selected node is the one that was edited. The facility holds its new path, and
			// its FacilityLevel names the level above the edited node: None for a project, Project
			// for a location, Location for a building, and so on.
			tvFacility selectedFacility = this.GetFacilityFromTreeNode(ref node);
			
			TreeNode projectNode  = null;
			TreeNode locationNode = null;
			TreeNode buildingNode = null;
			TreeNode groupNode    = null;
			TreeNode roomNode     = null;

			// First pass: find or create the path down to the parent. Then either merge the edited
			// node into an existing node that already has the new name, or rename it in place.
			switch(facility.FacilityLevel)
			{
					//
					//	Project Level
					//
				case tvFacilityLevel.None:
					projectNode = GetTreeNode(facility.Project);
					if(projectNode != null)
					{//project node already exists
						// TreeNodesMerge moves the children across and removes node, so after this
						// node is no longer part of the tree.
						TreeNodesMerge(ref projectNode, ref node);
					}
					else //the node does not exist simpy rename
					{
						node.Text = facility.Project;
					}
					break;
					//
					//	Location Level
					//
				case tvFacilityLevel.Project:
					projectNode = this.GetTreeNode(facility.Project);
					if(projectNode == null)
					{
						projectNode = this.TreeNodeAdd(facility.Project);
					}

					locationNode = this.GetTreeNode(ref projectNode, facility.Location);
                    if (locationNode != null)
                    {//node exists, merge it
                        TreeNodesMerge(ref locationNode, ref node);
                    }
                    else
                    {//node does not exist, rename
                        node.Text = facility.Location;
                    }
                    break;
					//
					//	Building Level
					//
				case tvFacilityLevel.Location:
					projectNode = this.GetTreeNode(facility.Project);
                    if (projectNode == null) {
                        projectNode = this.TreeNodeAdd(facility.Project);
                    }

                    locationNode = this.GetTreeNode(ref projectNode, facility.Location);
                    if (locationNode == null) {
                        locationNode = this.TreeNodeAdd(ref projectNode, facility.Location);
                    }

                    buildingNode = this.GetTreeNode(ref locationNode, facility.Building);
                    if (buildingNode != null) {//node exists, merge it
                        TreeNodesMerge(ref buildingNode, ref node);
                    }
                    else {//node does not exit, rename node and attach it to locationNode
                        // From the building level down, the renamed node is also re-parented,
                        // because the new path can place it under a different parent.
                        node.Text = facility.Building;
                        node.Parent.Nodes.Remove(node);
                        locationNode.Nodes.Add(node);
                    }
					break;

                    //
                    //	Group Level
                    //
                case tvFacilityLevel.Building:
                    projectNode = this.GetTreeNode(facility.Project);
                    if (projectNode == null) {
                        projectNode = this.TreeNodeAdd(facility.Project);
                    }

                    locationNode = this.GetTreeNode(ref projectNode, facility.Location);
                    if (locationNode == null) {
                        locationNode = this.TreeNodeAdd(ref projectNode, facility.Location);
                    }

                    buildingNode = this.GetTreeNode(ref locationNode, facility.Building);
                    if (buildingNode == null) {
                        buildingNode = this.TreeNodeAdd(ref locationNode, facility.Building);
                    }

                    groupNode = this.GetTreeNode(ref buildingNode, facility.Group);
                    if (groupNode != null) {//node exists, merge it
                        TreeNodesMerge(ref groupNode, ref node);
                    }
                    else {//node does not exit, rename node and attach it to buildingNode
                        node.Text = facility.Group;
                        node.Parent.Nodes.Remove(node);
                        buildingNode.Nodes.Add(node);
                    }
                    break;

                    //
					//	Room Level
					//
				case tvFacilityLevel.Group:
					projectNode = this.GetTreeNode(facility.Project);
					if(projectNode == null)
					{
						projectNode = this.TreeNodeAdd(facility.Project);
					}

					locationNode = this.GetTreeNode(ref projectNode, facility.Location);
					if(locationNode == null)
					{
						locationNode = this.TreeNodeAdd(ref projectNode, facility.Location);
					}

					buildingNode = this.GetTreeNode(ref locationNode, facility.Building);
					if(buildingNode == null)
					{
						buildingNode = this.TreeNodeAdd(ref locationNode, facility.Building);
					}

					groupNode = this.GetTreeNode(ref buildingNode, facility.Group);
					if(groupNode == null)
					{
						groupNode = this.TreeNodeAdd(ref buildingNode, facility.Group);
					}

					roomNode = this.GetTreeNode(ref groupNode, facility.Room);
					if(roomNode != null)
					{//node exists, merge it
						TreeNodesMerge(ref roomNode, ref node);
					}
					else
					{//node does not exit, rename node and attach it to groupNode
						node.Text = facility.Room;
						node.Parent.Nodes.Remove(node);
						groupNode.Nodes.Add(node);
					}
					break;
			}
			//
			//	Update the children as necessary
			//

            switch(facility.FacilityLevel)
			{
				case tvFacilityLevel.None:
					foreach(TreeNode pNode in tvMonitors.Nodes)
					{
						if(pNode.Text == facility.Project)
						{
							TreeNode firstNode = pNode;
							NodesUpdate(ref firstNode, ref facility);
							break;

						}
					}
					break;

                case tvFacilityLevel.Project:
					foreach(TreeNode lNode in projectNode.Nodes)
					{
						if(lNode.Text == facility.Location)
						{
							TreeNode firstNode = lNode;
							NodesUpdate(ref firstNode, ref facility);
							break;
						}
					}
					break;
				
                case tvFacilityLevel.Location:
					foreach(TreeNode bNode in locationNode.Nodes)
					{
						if(bNode.Text == facility.Building)
						{
							TreeNode firstNode = bNode;
							NodesUpdate(ref firstNode, ref facility);
							break;
						}
					}
					break;

				case tvFacilityLevel.Building:
					foreach(TreeNode gNode in buildingNode.Nodes)
					{
						if(gNode.Text == facility.Group)
						{
							TreeNode firstNode = gNode;
							NodesUpdate(ref firstNode, ref facility);
							break;
						}
					}
					break;

				case tvFacilityLevel.Group:
					// This case has no break, so every room with the matching name is updated. The
					// other cases stop at the first match.
					foreach(TreeNode rNode in groupNode.Nodes)
					{
						if(rNode.Text == facility.Room)
						{
							TreeNode firstNode = rNode;
							NodesUpdate(ref firstNode, ref facility);
						}
					}
					break;
			}
		}

		/// <summary>
		/// Remove the monitor from the treeview
		/// </summary>
		/// <param name="monitor"></param>
		public void MonitorRemove(IMonitor monitor)
		{
			// FindNode builds any missing levels of the monitor's path while looking. It then
			// returns the leaf with the same serial number, or null.
			TreeNode node = this.FindNode(ref monitor);
			if(node != null)
			{
				// Any exception from the removal is swallowed, so this call does not throw past
				// this point.
				try
				{
					node.Parent.Nodes.Remove(node);
				}
				catch{}
			}
		}

		public void SetSelectedMonitor(IMonitor monitor)
		{
			// MonitorFind matches active monitors only. When nothing matches, the selection is set
			// to null.
			TreeNode node = this.MonitorFind(monitor);
			tvMonitors.SelectedNode = node;
		}

		public tvObjectInterface GetSelectedObject()
		{
            tvObjectInterface returnValue = null;

            // The depth decides the result. The first four levels build a tvFacility from the
            // texts along the path; for example, a building node B under L under P gives
            // tvFacility(P, L, B). Deeper nodes return their Tag, and no selection returns null.
            TreeNode selectedNode = tvMonitors.SelectedNode;
            if (selectedNode != null) {
                if (selectedNode.Parent == null) {
                    returnValue = new tvFacility(selectedNode.Text);
                }
                else if (selectedNode.Parent.Parent == null) {
                    returnValue = new tvFacility(selectedNode.Parent.Text, selectedNode.Text);
                }
                else if (selectedNode.Parent.Parent.Parent == null) {
                    returnValue = new tvFacility(selectedNode.Parent.Parent.Text, selectedNode.Parent.Text, selectedNode.Text);
                }
                else if (selectedNode.Parent.Parent.Parent.Parent == null) {
                    returnValue = new tvFacility(selectedNode.Parent.Parent.Parent.Text, selectedNode.Parent.Parent.Text, selectedNode.Parent.Text, selectedNode.Text);
                }
                else {
                    returnValue = (tvObjectInterface)selectedNode.Tag;
                }
            }

            return returnValue;
		}

		/// <summary>
		/// SetAccessLevel
		/// </summary>
		/// <param name="accessLevel"></param>
		public void SetAccessLevel(tvProjectAccessLevel accessLevel)
		{
			_accessLevel = accessLevel;
			// Only administrators may edit labels. ControlsEnabled then switches LabelEdit off at
			// every level, and it is switched on again per action by mnuFacilityEdit_Click and
			// NodeAddAt.
			this.tvMonitors.LabelEdit = (_accessLevel == tvProjectAccessLevel.Administrator);
			switch(_accessLevel)
			{
				case tvProjectAccessLevel.Administrator:
					this.ControlsEnabled(true);
					break;

				case tvProjectAccessLevel.HelpDesk:
					this.ControlsEnabled(false);
					// The help desk level gets the bulk disable and then has only the control item
					// switched back on. An access level not listed here leaves the menus as they
					// were.
					this.mnuMonitorControl.Enabled = true;
					break;
				case tvProjectAccessLevel.Monitor:
					this.ControlsEnabled(false);
					break;
			}
		}

		/// <summary>
		/// ControlsEnabled
		/// </summary>
		/// <param name="enabled"></param>
		private void ControlsEnabled(bool enabled)
		{
			// Covers the add, remove, wizard, view editor and control items. The expand, refresh,
			// power, macro, error, telnet, clone and restart items are not touched.
			this.tvMonitors.LabelEdit = false;
			this.mnuLocationNewLocation.Enabled  = enabled;
			this.mnuLocationNewBuilding.Enabled  = enabled;
			this.mnuLocationRemove.Enabled       = enabled;
			this.mnuBuildingNewGroup.Enabled     = enabled;
			this.mnuBuildingRemove.Enabled       = enabled;
			this.mnuGroupNewRoom.Enabled         = enabled;
			this.mnuGroupRemove.Enabled          = enabled;
			this.mnuRoomTekWizard.Enabled        = enabled;
			this.mnuRoomRemove.Enabled           = enabled;
			this.mnuMonitorMapToColumns.Enabled  = enabled;
			this.mnuMonitorControl.Enabled       = enabled;
			this.mnuMonitorRemove.Enabled        = enabled;
		}

		/// <summary>
		/// GetProjectHeirarchy
		/// </summary>
		/// <returns></returns>
		public DataTable GetProjectHeirarchy()
		{
			// Builds an unnamed table with one row for each place a path ends. Every room gets a
			// full row, and a level with no children gets a shorter row padded with empty strings.
			DataTable dataTable = new DataTable("");
			// The columns are added before the rows, because the rows write by position 0 to 4.
			this.DataTableSetColumns(ref dataTable);
			this.DataTableSetRows(ref dataTable);
			return dataTable;
		}

		public void ClearLastSelectedNode()
		{
			_lastNode = null;
		}

		public bool SetLastSelectedNode()
		{
            if (tvMonitors.Nodes.Count > 0) {
                if (_lastNode != null) {
                    tvMonitors.SelectedNode = _lastNode;
                    tvMonitors.Focus();
                }
                else {
                    tvMonitors.SelectedNode = null;
                    tvMonitors.Focus();

                    tvMonitors.SelectedNode = tvMonitors.Nodes[0];
                    tvMonitors.Focus();
                }

                return true;
            }else {
                return false;
            }
		}
		#endregion

		#region DataTable:  Project Heirarchy
		/// <summary>
		/// DataTableSetColumns
		/// </summary>
		/// <param name="dataTable"></param>
		private void DataTableSetColumns(ref DataTable dataTable)
		{//Project,Location,Building,Group,RoomName
			dataTable.Columns.Add("Project");
			dataTable.Columns.Add("Location");
			dataTable.Columns.Add("Building");
			dataTable.Columns.Add("Group");
			dataTable.Columns.Add("Room Name");
		}

		/// <summary>
		/// DataTableSetRows
		/// </summary>
		/// <param name="dataTable"></param>
		private void DataTableSetRows(ref DataTable dataTable)
		{
			// The walk stops at room depth, so monitor leaves never produce rows. For example, P/L
			// with B1 empty and B2/G holding rooms R1 and R2 gives the rows (P,L,B1,,),
			// (P,L,B2,G,R1) and (P,L,B2,G,R2).
			string project  = string.Empty;
			string location = string.Empty;
			string building = string.Empty;
			string group    = string.Empty;
			string roomName = string.Empty;

			foreach(TreeNode projectNode in tvMonitors.Nodes)
			{
				project = projectNode.Text;

				if(projectNode.Nodes.Count > 0)
				{
					foreach(TreeNode locationNode in projectNode.Nodes)
					{
						location = locationNode.Text;
						
						if(locationNode.Nodes.Count > 0)
						{
							foreach(TreeNode buildingNode in locationNode.Nodes)
							{
								building = buildingNode.Text;
								
								if(buildingNode.Nodes.Count > 0)
								{
									foreach(TreeNode groupNode in buildingNode.Nodes)
									{
										group = groupNode.Text;

										if(groupNode.Nodes.Count > 0)
										{
											foreach(TreeNode roomNode in groupNode.Nodes)
											{
												roomName = roomNode.Text;
												DataTableSetRow(ref dataTable, project, location, building, group, roomName);
											}
										}
										else
										{
											this.DataTableSetRow(ref dataTable, project, location, building, group);
										}
									}
								}
								else
								{
									this.DataTableSetRow(ref dataTable, project, location, building);
								}
							}
						}
						else
						{
							this.DataTableSetRow(ref dataTable, project, location);
						}
					}
				}
				else
				{
					this.DataTableSetRow(ref dataTable, project);
				}
			}
		}

		/// <summary>
		/// DataTableSetRow
		/// </summary>
		/// <param name="dataTable"></param>
		/// <param name="project"></param>
		private void DataTableSetRow(ref DataTable dataTable, string project)
		{
			// Positions follow DataTableSetColumns. Levels below the given one are set to empty
			// strings, so no cell is left as DBNull.
			DataRow dataRow = dataTable.NewRow();
			dataRow[0] = project;
			dataRow[1] = string.Empty;
			dataRow[2] = string.Empty;
			dataRow[3] = string.Empty;
			dataRow[4] = string.Empty;
			dataTable.Rows.Add(dataRow);
		}

		/// <summary>
		/// DataTableSetRow
		/// </summary>
		/// <param name="dataTable"></param>
		/// <param name="project"></param>
		/// <param name="location"></param>
		private void DataTableSetRow(ref DataTable dataTable, string project, string location)
		{
			DataRow dataRow = dataTable.NewRow();
			dataRow[0] = project;
			dataRow[1] = location;
			dataRow[2] = string.Empty;
			dataRow[3] = string.Empty;
			dataRow[4] = string.Empty;
			dataTable.Rows.Add(dataRow);
		}

		/// <summary>
		/// DataTableSetRow
		/// </summary>
		/// <param name="dataTable"></param>
		/// <param name="project"></param>
		/// <param name="location"></param>
		/// <param name="building"></param>
		private void DataTableSetRow(ref DataTable dataTable, string project, string location, string building)
		{
			DataRow dataRow = dataTable.NewRow();
			dataRow[0] = project;
			dataRow[1] = location;
			dataRow[2] = building;
			dataRow[3] = string.Empty;
			dataRow[4] = string.Empty;
			dataTable.Rows.Add(dataRow);
		}

		/// <summary>
		/// DataTableSetRow
		/// </summary>
		/// <param name="dataTable"></param>
		/// <param name="project"></param>
		/// <param name="location"></param>
		/// <param name="building"></param>
		/// <param name="group"></param>
		private void DataTableSetRow(ref DataTable dataTable, string project, string location, string building, string group)
		{
			DataRow dataRow = dataTable.NewRow();
			dataRow[0] = project;
			dataRow[1] = location;
			dataRow[2] = building;
			dataRow[3] = group;
			dataRow[4] = string.Empty;
			dataTable.Rows.Add(dataRow);
		}

		/// <summary>
		/// DataTableSetRow
		/// </summary>
		/// <param name="dataTable"></param>
		/// <param name="project"></param>
		/// <param name="location"></param>
		/// <param name="building"></param>
		/// <param name="group"></param>
		/// <param name="room"></param>
		private void DataTableSetRow(ref DataTable dataTable, string project, string location, string building, string group, string room)
		{
			DataRow dataRow = dataTable.NewRow();
			dataRow[0] = project;
			dataRow[1] = location;
			dataRow[2] = building;
			dataRow[3] = group;
			dataRow[4] = room;
			dataTable.Rows.Add(dataRow);
		}
		#endregion

		#region Facility Management Menu Handling: Location, Building, Group, Room,

		/// <summary>
		/// mnuLocationNewLocation_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mnuLocationNewLocation_Click(object sender, System.EventArgs e)
		{
			if(tvMonitors.SelectedNode != null)
			{
				// A new location is a sibling of the selected one. cmLocation is shown for
				// location nodes, whose parent is the project root, so the new node goes under
				// that parent.
				NodeAddAt(tvMonitors.SelectedNode.Parent, "New Location");
			}
		}

		/// <summary>
		/// mnuLocationNewBuilding_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mnuLocationNewBuilding_Click(object sender, System.EventArgs e)
		{
			if(tvMonitors.SelectedNode != null)
			{
				// A new building becomes a child of the selected location.
				NodeAddAt(tvMonitors.SelectedNode, "New Building");
			}
		}

		/// <summary>
		/// mnuLocationRemove_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mnuLocationRemove_Click(object sender, System.EventArgs e)
		{
			// The confirmation comes first. On Yes, NodesRemoveAt removes the whole subtree and
			// raises one Remove event for each monitor in it.
			if(MessageBox.Show("Remove Location?", "PrivaLia", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				if(tvMonitors.SelectedNode != null)
				{
					NodesRemoveAt(tvMonitors.SelectedNode);
				}
			}
		}
		/// <summary>
		/// mnuBuildingNewGroup_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mnuBuildingNewGroup_Click(object sender, System.EventArgs e)
		{
			// The node is added under the selected building and put into label editing, so its
			// real name goes through tvMonitors_AfterLabelEdit.
			NodeAddAt(this.tvMonitors.SelectedNode, "New Group");
		}

		/// <summary>
		/// mnuBuildingRemove_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mnuBuildingRemove_Click(object sender, System.EventArgs e)
		{
			if(MessageBox.Show("Remove Building?", "PrivaLia", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				this.NodesRemoveAt(tvMonitors.SelectedNode);
			}
		}

		/// <summary>
		/// mnuGroupNewRoom_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mnuGroupNewRoom_Click(object sender, System.EventArgs e)
		{
			NodeAddAt(this.tvMonitors.SelectedNode, "New Room");
		}

		/// <summary>
		/// mnuGroupRemove_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mnuGroupRemove_Click(object sender, System.EventArgs e)
		{
			if(MessageBox.Show("Remove Group?", "PrivaLia", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				this.NodesRemoveAt(tvMonitors.SelectedNode);
			}
		}

		/// <summary>
		/// mnuRoomTekWizard_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mnuRoomTekWizard_Click(object sender, System.EventArgs e)
		{
			if(RunTekWizard != null)
			{
				// New empty arguments are sent, so subscribers have to read the selection
				// themselves if they need it.
				RunTekWizard(this, new EventArgs());
			}
		}

		/// <summary>
		/// mnuRoomRemove_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mnuRoomRemove_Click(object sender, System.EventArgs e)
		{
			if(MessageBox.Show("Remove Room?", "PrivaLia", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				this.NodesRemoveAt(tvMonitors.SelectedNode);
			}
		}

		/// <summary>
		/// mnuFacilityEdit_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mnuFacilityEdit_Click(object sender, System.EventArgs e)
		{
			// Label editing is switched on just for this edit, and tvMonitors_AfterLabelEdit
			// switches it off when the edit ends.
			tvMonitors.LabelEdit = true;
			tvMonitors.SelectedNode.BeginEdit();
		}
		#endregion

		#region Monitor Management Menu Handling
		/// <summary>
		/// mnuMonitorMapToColumns_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mnuMonitorMapToColumns_Click(object sender, System.EventArgs e)
		{
			// The selected node's Tag is passed on as is, so this item expects a monitor leaf to
			// be selected.
			IMonitor monitorStandard = (IMonitor)this.tvMonitors.SelectedNode.Tag;
			this.OnMonitorMapViewEdit(monitorStandard);
		}

		/// <summary>
		/// mnuMonitorControl_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mnuMonitorControl_Click(object sender, System.EventArgs e)
		{
			IMonitor monitor = (IMonitor)this.tvMonitors.SelectedNode.Tag;
			// Only active and phantom monitors are passed on, as a Control event.
			if(monitor != null && (monitor.MonitorType == tvMonitorType.tvMonitorActive || monitor.MonitorType == tvMonitorType.tvMonitorPhantom))
			{
				this.OnMonitorControl((IMonitor)monitor);
			}
		}

		/// <summary>
		/// mnuMonitorRemove_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mnuMonitorRemove_Click(object sender, System.EventArgs e)
		{
			if(MessageBox.Show("Remove TekMonitor?", "PrivaLia", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// Removing a leaf raises a Remove event for its monitor before the node leaves the
				// tree.
				this.NodesRemoveAt(tvMonitors.SelectedNode);
			}
		}

		/// <summary>
		/// mnuMonitorRefreshSelected_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mnuMonitorRefreshSelected_Click(object sender, System.EventArgs e)
		{
			// Only active monitors can be refreshed. Other selections do nothing.
			IMonitor monitor = (IMonitor)this.tvMonitors.SelectedNode.Tag;
			if(monitor != null)
			{
				if(monitor.MonitorType == tvMonitorType.tvMonitorActive)
				{
					tvMonitorActive monitorNetwork = (tvMonitorActive)monitor;
					this.OnMonitorRefreshSelected(monitorNetwork);
				}
			}
		}

		/// <summary>
		/// mnuMonitorRefreshProject_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mnuMonitorRefreshProject_Click(object sender, System.EventArgs e)
		{
			// Raises RefreshAll with a null monitor, so subscribers must not expect one.
			this.OnMonitorRefreshProject();
		}

		private void mnuMonitorTelnet_Click(object sender, System.EventArgs e)
		{
			IMonitor monitor = (IMonitor)this.tvMonitors.SelectedNode.Tag;
			if(monitor != null)
			{
				if(monitor.MonitorType == tvMonitorType.tvMonitorActive)
				{
					tvMonitorActive monitorNetwork = (tvMonitorActive)monitor;
					// The helper gets the IP address, pass code and model number joined by commas
					// into one argument string.
					string opts = monitorNetwork.IPAddress + "," + monitorNetwork.PassCode + "," + monitorNetwork.ModelNumber;
				    string file = "TekTelnet.exe";
					tvShell32Access tvShell32 = new tvShell32Access();

					// Uses the 32-bit program folder when it exists, and otherwise the path from
					// the shell helper. Fixed subfolders are then added with a trailing separator,
					// so that the file name can simply be appended.
					string path = Directory.Exists(@"c:\Program Files (x86)") ? 
                        @"c:\Program Files (x86)" : 
                        tvShell32.GetProgramPath();

				    path = Path.Combine(path, "MineTix", "PrivaLia") + Path.DirectorySeparatorChar;

                    if (File.Exists(path + file)) {
						Process myProcess = new Process();
						// The full path is given: Mono, unlike the Windows shell, does not look a
						// bare file name up in the working directory.
						myProcess.StartInfo.FileName = path + file;
						myProcess.StartInfo.Arguments = opts;
						// The working directory is the helper's own folder, so files next to it
						// can be found.
						myProcess.StartInfo.WorkingDirectory = path;	
						myProcess.StartInfo.UseShellExecute = true;
						myProcess.Start();
					}
					else {
						MessageBox.Show("USB Debugger " + file + " not found", "PrivaLia");
					}
				}
				else {
					MessageBox.Show("Not an active TekMonitor");
				}
			}
			else {
				MessageBox.Show("Invalid TekMonitor");
			}
		}

		public void GetAllOrderedActiveMonitors(ref tvProject project)
		{
			// Refills the project's ordered list in place: the list is cleared, then filled in
			// tree order, which is sorted by text. The walk starts from the root node whose text
			// is Project, and if no root has that text the list stays empty.
			tvMonitorCollection monitorCollection = project.OrderedMonitorsActive;
			monitorCollection.Clear();
			TreeNode startNode = GetTreeNode("Project");
			if (startNode != null)
			{
				// isOnline is false here, so offline active monitors are included.
				ucMonitorTree.WalkTreeNodes(startNode, ref monitorCollection, false);
			}
		}

		public static void WalkTreeNodes(TreeNode startNode, ref tvMonitorCollection monitorCollection, bool isOnline)
		{
			// Collects active monitors below startNode, depth first, in tree order. This first
			// block handles a start node that is itself a leaf, so that selecting a single monitor
			// still yields that monitor.
			if (startNode.Nodes.Count == 0)
			{
				if (startNode.Tag != null) //actual monitor if Tag != null
				{
					IMonitor monitor = (IMonitor)startNode.Tag;
					if (monitor.MonitorType == tvMonitorType.tvMonitorActive)
					{
						tvMonitorActive monitorActive = (tvMonitorActive)monitor;
						// With isOnline true only online units are kept. For a room with leaves A
						// (online) and B (offline), true gives [A] and false gives [A, B].
						if (monitorActive.IsOnline || isOnline == false)
						{
							monitorCollection.Add(monitorActive);
						}
					}
				}
			}
			foreach (TreeNode childNode in startNode.Nodes)
			{
				// A child with a Tag is taken as a leaf. A child without one is a facility and is
				// recursed into. Phantom leaves are skipped, so the result holds tvMonitorActive
				// objects only.
				if(childNode.Tag != null) 
				{
					IMonitor monitor = (IMonitor)childNode.Tag;
					if(monitor.MonitorType == tvMonitorType.tvMonitorActive)
					{
						tvMonitorActive monitorActive = (tvMonitorActive)monitor;
						if (monitorActive.IsOnline || isOnline == false)
						{
							monitorCollection.Add(monitorActive);
						}
					}  
				}
				else
				{
					ucMonitorTree.WalkTreeNodes(childNode, ref monitorCollection, isOnline);
				}
			}
		}

		/// <summary>
		/// mnuMonitorSystemOff_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mnuMonitorSystemOff_Click(object sender, System.EventArgs e)
		{
			TreeNode node = this.tvMonitors.SelectedNode;
			tvMonitorCollection monitors = new tvMonitorCollection();
			// Works at any level. On a leaf the walk returns just that monitor, and only if it is
			// online.
			ucMonitorTree.WalkTreeNodes(node, ref monitors, true);
			// The warning appears only for more than one unit. A single unit, or none, goes ahead
			// without asking.
			if(monitors.Count > 1)
			{
				DialogResult result = MessageBox.Show("WARNING: " + monitors.Count.ToString() + " Systems will be powered off!  Proceed?", "WARNING", MessageBoxButtons.OKCancel);
				if(result == DialogResult.Cancel)
				{
					return;
				}
			}
			foreach(tvMonitorActive monitor in monitors)
			{
				// Sends one SystemOff command event per collected online unit.
				OnMonitorCommandExecute(monitor, tvExecuteCommand.SystemOff);
			}
		}

		/// <summary>
		/// mnuMonitorGlobalMacro_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mnuMonitorGlobalMacro_Click(object sender, System.EventArgs e)
		{
			// This handler is wired to Select rather than Click (and runs as the context menu pops
			// up), so the submenu is rebuilt from scratch each time the item is highlighted. The
			// list comes from the first online active monitor under the selected node, and only
			// from that monitor's first access port.
			MenuItem item = (MenuItem)sender;
			TreeNode node = this.tvMonitors.SelectedNode;
			tvMonitorCollection monitors = new tvMonitorCollection();
			ucMonitorTree.WalkTreeNodes(node, ref monitors, true);
			// Only this first monitor's macros and port selectors build the list. The indexes kept
			// in Tag refer to its Macros list, yet they are sent to every unit in the branch at
			// execute time.
			IMonitor selMonitor = monitors[0];
			if(selMonitor != null && selMonitor.MonitorType == tvMonitorType.tvMonitorActive)
			{
				tvMonitorActive monitorNetwork = (tvMonitorActive)selMonitor;
				item.MenuItems.Clear();

				tvPortSelectorCollection ports = this.GetAccessPort(ref monitorNetwork);
				// Only the first port's commands are read.
				foreach(tvDeviceCommandSelector command in ports[0].Commands)
				{
					// An entry is added for each enabled option of the selected Run Macro command
					// whose name matches a macro other than Undefined. The break after a match
					// keeps it to one entry per option, even when several macros share that name.
					if(command.Name == "Run Macro")
					{
						if(command.IsSelected == true)
						{
							foreach(tvDeviceCommandOptionSelector option in command.Options)
							{
								if(option.Name == "Undefined")
								{
									continue;
								}
								else
								{
									for(int index = 0; index < monitorNetwork.Macros.Count; index++)
									{
										if(monitorNetwork.Macros[index].MacroName == "Undefined")
										{
											continue;
										}
										else
										{
											if(option.Name == monitorNetwork.Macros[index].MacroName && option.IsSelected == true)
											{
												MenuItem newMenu = new MenuItem();
												string menuText	 = monitorNetwork.Macros[index].MacroName;
												// A '!' in a macro name marks one that needs
												// confirmation. Here it is shown as a space, while
												// OnMonitorMacroExecute checks the stored name.
												menuText = menuText.Replace('!', ' ');
												newMenu.Text	 = menuText;
												// Tag keeps the zero-based index into Macros. The
												// execute handler adds one, and
												// OnMonitorMacroExecute subtracts it again; for
												// example, index 2 is sent as 3, and the name is
												// then read from Macros[2].
												newMenu.Tag		 = index;
												newMenu.Click   += new EventHandler(mnuGlobalMacroExecute_Click);
												item.MenuItems.Add(newMenu);
												break;
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// mnuGlobalMacroExecute_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mnuGlobalMacroExecute_Click(object sender, System.EventArgs e)
		{
			TreeNode node = this.tvMonitors.SelectedNode;
			tvMonitorCollection monitors = new tvMonitorCollection();
			// The online monitors are collected again when the item is clicked, not when the menu
			// popped up.
			ucMonitorTree.WalkTreeNodes(node, ref monitors, true);
			if(monitors.Count > 1)
			{
				DialogResult result = MessageBox.Show("WARNING: " + monitors.Count.ToString() + " Macro will be executed on all systems in this domain!  Proceed?", "WARNING", MessageBoxButtons.OKCancel);
				if(result == DialogResult.Cancel)
				{
					return;
				}
			}
			// The same index goes to every unit and is looked up in that unit's own Macros list. A
			// name containing '!' asks for confirmation separately for each unit.
			foreach(IMonitor monitor in monitors)
			{
				MenuItem item = (MenuItem)sender;
				if(item != null)
				{
					tvMonitorActive monitorActive = (tvMonitorActive)monitor;
					OnMonitorMacroExecute(monitorActive, (int)item.Tag + 1);
				}
			}
		}

		private void mnuGlobalErrorClear_Click(object sender, System.EventArgs e)
		{
			TreeNode node = this.tvMonitors.SelectedNode;
			tvMonitorCollection monitors = new tvMonitorCollection();
			// Also wired to the single-monitor item. On a leaf the walk returns just that monitor,
			// if it is online.
			ucMonitorTree.WalkTreeNodes(node, ref monitors, true);
			foreach (IMonitor monitor in monitors)
			{
				IMonitor imonitor = monitor;
				tvMonitorActive monitorActive = (tvMonitorActive)monitor;
				// Each unit gets a ClearErrors command and its local error list is emptied. Its
				// leaf is then refreshed through the serial-number overload of MonitorUpdate,
				// which recomputes the icon.
				OnMonitorCommandExecute(monitorActive, tvExecuteCommand.ClearErrors);
				monitorActive.Errors.Clear();
				this.MonitorUpdate(ref imonitor, false);
			}
		}

		/// <summary>
		/// mnuMonitorMacros_Select
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mnuMonitorMacros_Select(object sender, System.EventArgs e)
		{
            if (tvMonitors.SelectedNode == null) {
                return;
            }
			// Builds the list the same way as the global handler, but only from the selected leaf,
			// and always fills mnuMonitorMacros whatever the sender. Its entries run through
			// mnuMacroExecute_Click.
			IMonitor monitor = (IMonitor)this.tvMonitors.SelectedNode.Tag;
			if(monitor != null && monitor.MonitorType == tvMonitorType.tvMonitorActive)
			{
				tvMonitorActive monitorNetwork = (tvMonitorActive)monitor;
				mnuMonitorMacros.MenuItems.Clear();

				tvPortSelectorCollection ports = this.GetAccessPort(ref monitorNetwork);
				foreach(tvDeviceCommandSelector command in ports[0].Commands)
				{
					if(command.Name == "Run Macro")
					{
						if(command.IsSelected == true)
						{
							foreach(tvDeviceCommandOptionSelector option in command.Options)
							{
								if(option.Name == "Undefined")
								{
									continue;
								}
								else
								{
									for(int index = 0; index < monitorNetwork.Macros.Count; index++)
									{
										if(monitorNetwork.Macros[index].MacroName == "Undefined")
										{
											continue;
										}
										else
										{
											if(option.Name == monitorNetwork.Macros[index].MacroName && option.IsSelected == true)
											{
												MenuItem newMenu = new MenuItem();
												string menuText	 = monitorNetwork.Macros[index].MacroName;
												menuText = menuText.Replace('!', ' ');
												newMenu.Text	 = menuText;
												newMenu.Tag		 = index;
												newMenu.Click   += new EventHandler(mnuMacroExecute_Click);
												mnuMonitorMacros.MenuItems.Add(newMenu);
												break;
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// mnuMacroExecute_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mnuMacroExecute_Click(object sender, System.EventArgs e)
		{
			// Reads the selection when the item is clicked, and casts it to an active monitor.
			IMonitor monitor = (IMonitor)this.tvMonitors.SelectedNode.Tag;
			MenuItem item = (MenuItem)sender;
			if(item != null)
			{
				tvMonitorActive monitorNetwork = (tvMonitorActive)monitor;
				OnMonitorMacroExecute(monitorNetwork, (int)item.Tag + 1);

			}
		}
		#endregion

		/// <summary>
		/// mnuLocationExpand_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mnuLocationExpand_Click(object sender, System.EventArgs e)
		{
			if(this.tvMonitors.SelectedNode != null)
			{
				// Expands only the subtree of the selected node.
				this.tvMonitors.SelectedNode.ExpandAll();
			}
		}

		/// <summary>
		/// mnuLocationExpandAll_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mnuLocationExpandAll_Click(object sender, System.EventArgs e)
		{
			this.tvMonitors.ExpandAll();
		}

		/// <summary>
		/// mnuMonitorErrors_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mnuMonitorErrors_Click(object sender, System.EventArgs e)
		{
            if (tvMonitors.SelectedNode == null) {
                return;
            }
			// The Tag is cast to tvMonitorActive, so a phantom leaf cannot be used here. It raises
			// an ErrorPopUp event.
			tvMonitorActive monitorActive = (tvMonitorActive)this.tvMonitors.SelectedNode.Tag;
			this.OnMonitorEvent(monitorActive, tvObjectAction.ErrorPopUp);
		}

		/// <summary>
		/// mnuMonitorCloneProperties_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mnuMonitorCloneProperties_Click(object sender, System.EventArgs e)
		{
			tvMonitorActive monitorActive = (tvMonitorActive)this.tvMonitors.SelectedNode.Tag;
			// The dialog gets the held monitors and the source monitor. A project refresh is
			// requested only when the dialog reports a change.
			frmPropertyClone cloneProperties = new frmPropertyClone(_monitorsInHold, monitorActive);
			cloneProperties.ShowDialog();
			if(cloneProperties.IsDirty == true)
			{
				this.OnMonitorRefreshProject();
			}
		}

		/// <summary>
		/// mnuViewLinks_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mnuViewLinks_Click(object sender, System.EventArgs e)
		{
			tvMonitorActive monitorActive;
			try
			{
				// A phantom's Tag fails the cast and ends in the catch. A facility node has a null
				// Tag, which casts without error and is caught by the null check below.
				monitorActive = (tvMonitorActive)this.tvMonitors.SelectedNode.Tag;
			}
			catch
			{
				MessageBox.Show("Cannot View linked files for Phantom Monitor.");
				return;
			}
			if (monitorActive == null)
			{
				MessageBox.Show("Please select a monitor to view linked files.");
				return;
			}
			if (ObjectEvent != null)
			{
				this.ObjectEvent(this, new tvEventArgs(monitorActive, tvObjectAction.LinkList));
			}
		}

        private void mnuTPCRestart_Click(object sender, EventArgs e)
        {
            var monitorActive = (tvMonitorActive)tvMonitors.SelectedNode.Tag;

            // Only units with model number 5 are accepted.
            if (monitorActive == null || monitorActive.ModelNumber != 5) {
                MessageBox.Show("Please select a TEKPC.");
                return;
            }

            var versionNum = 0.0;

            try
            {
                // An unreadable version counts as 0.0 and is refused. The versions compare as
                // numbers, so 2.2 passes while 2.10, read as 2.1, does not.
                versionNum = double.Parse(monitorActive.SoftwareVersion);
            }
            catch
            {
                versionNum = 0.0;
            }

            if (versionNum < 2.11)
            {
                MessageBox.Show("Restart feature only available on TEKPC version 2.11 and up.");
                return;
            }

            var tcpClient = new TcpClient();
            
            try
            {
                string message = "Do you want to restart TEKPC : "
                                 + monitorActive.Name + " (" + monitorActive.SerialNumber + ")?";
                MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                string caption = "Restart Confirmation";

                if (MessageBox.Show(message, caption, buttons) == DialogResult.Yes)
                {
                    // After confirmation the method connects to the unit's IP address on fixed
                    // port 5060 and sends only its pass code as one line. The writer is flushed
                    // and then closed.
                    tcpClient.Connect(monitorActive.IPAddress, 5060 /*TPCmanager port*/);

                    var writer = new StreamWriter(tcpClient.GetStream());
                    writer.WriteLine(monitorActive.PassCode);
                    writer.Flush();
                    writer.Close();

                    MessageBox.Show("Restarting TEKPC.");
                }
            }
            catch (Exception ex)
            {
                // A failure to connect or write is shown to the user and the method returns.
                MessageBox.Show("Cannot Restart TEKPC : " + ex.Message);
                return;
            }
            tcpClient.Close();
        }

		#region Drag & Drop Handling
		/// <summary>
		/// tvMonitors_ItemDrag
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tvMonitors_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			// Only administrators can drag. The payload carries this control's Name as its source,
			// the multi-selection list and the focused node, so a drop can tell a move inside this
			// tree from a drop from another control.
			if(this._accessLevel == tvProjectAccessLevel.Administrator)
			{
				TreeNode node = tvMonitors.SelectedNode;
				tvArrayList nodes = new tvArrayList(tvMonitors.SelectedNodes);
                DataObject obj = new DataObject(new tvDragDropData(this.Name, nodes.objectType, nodes, node));
				this.DoDragDrop(obj, DragDropEffects.Move);
			}
		}

		/// <summary>
		/// tvMonitors_DragEnter
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tvMonitors_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Every drag that enters is offered Move, and the drop handler decides what happens.
			e.Effect = DragDropEffects.Move;
		}

		/// <summary>
		/// tvMonitors_DragOver
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tvMonitors_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
		}

		/// <summary>
		/// tvMonitors_DragDrop
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tvMonitors_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
		    // A payload of any other type gives null and is ignored.
		    tvDragDropData tvDD = (tvDragDropData)((System.Windows.Forms.DataObject)e.Data).GetData(typeof(tvDragDropData).FullName, false);
			if(tvDD == null)
			{
				return;
			}

            Point point = new Point(e.X, e.Y);
			// The drop position arrives in screen coordinates and is turned into tree coordinates
			// before the hit test.
			Point targetPoint = this.tvMonitors.PointToClient(point);
			TreeNode targetNode = this.tvMonitors.GetNodeAt(targetPoint);
			
            tvObjectInterface smallView = tvDD.ObjectData;
			// A drop on empty space forwards monitors from another control to MonitorDropped,
			// unless the payload type is an active monitor. A drop from this tree on empty space
			// does nothing.
			if(targetNode == null)
			{
				if(smallView.objectType != tvObjectType.tvMonitorActive)
				{
					if(tvDD.Source != this.Name)
					{
						foreach(TreeNode node in ((tvArrayList)tvDD.ObjectData).List)
						{
							if(node.Tag != null) //node.Tag holds monitor object
							{
								this.OnMonitorDropped((IMonitor)node.Tag);
							}
						}
					}
				}
				return;
			}

            
			foreach(TreeNode node in ((tvArrayList)tvDD.ObjectData).List)
			{
				// The target's facility is read again for every dragged node, because the room
				// case below lowers its level and the next node must start from the real value.
				tvFacility facility = this.GetFacilityFromTreeNode(ref targetNode);
				
				if(node.Tag == null) //node.Tag holds monitor object
				{//this must be a node that is a facility
					TreeNode firstNode = node;
					// A facility node may only move directly under a node one level above it. For
					// example, a building (level Location) may drop on a location node (level
					// Project), because Location minus one is Project.
					if(this.GetFacilityFromTreeNode(ref firstNode).FacilityLevel - 1 != facility.FacilityLevel)
					{
						MessageBox.Show("Can only move to same Facility Level");
						continue;
					}
					else
					{
						firstNode.Parent.Nodes.Remove(firstNode);
						targetNode.Nodes.Add(firstNode);
					}
					// After the move, every monitor under the moved node gets the target's path
					// through NodesUpdate.
					NodesUpdate(ref firstNode, ref facility);
					continue;
				}
				else
				{
					IMonitor monitor = null;
					switch (facility.FacilityLevel)
					{ 
						// The target is a room node (level Group). Monitors from another control
						// go to MonitorDropped. For monitors from this tree, NodesUpdate rewrites
						// the path to this room and raises Update, while the leaf itself stays
						// where it is in the tree.
						case tvFacilityLevel.Group:
							{
							if(node.Tag != null) //node.Tag holds monitor object
								{
								if(tvDD.Source != this.Name)
									{
									IMonitor imonitor = (IMonitor)node.Tag;
									this.OnMonitorDropped(imonitor);
									continue;
									}
								else if (tvDD.Source == this.Name)
									{
									TreeNode secondNode = node;
									NodesUpdate(ref secondNode, ref facility);
									continue;
									}
								}	//else - cannot be null since levels are checked
							continue;
							}
						case tvFacilityLevel.Room:
							{
							// The target is a monitor leaf. An active monitor dropped on a phantom
							// raises MonitorLoad with both. Any other drop from this tree takes
							// the path of the target leaf's room, by lowering the level to Group
							// so that SetFacilityOnMonitor copies the room name too.
							IMonitor monitorPhantom = (IMonitor)targetNode.Tag;
							monitor = (IMonitor)node.Tag;
							if(monitor.MonitorType == tvMonitorType.tvMonitorActive && monitorPhantom.MonitorType == tvMonitorType.tvMonitorPhantom)
								{
								this.OnMonitorLoad(monitorPhantom, monitor);
								continue;
								}
							else
								{
								if(tvDD.Source != this.Name)
									{
									this.OnMonitorDropped(monitor);
									continue;
									}
								else
									{
									TreeNode secondNode = node;
									facility.FacilityLevel = tvFacilityLevel.Group;
									NodesUpdate(ref secondNode, ref facility);
									continue;
									}
								}
							}
						default: //if this is a monitor send it back to DataCenter for processing
							{
							// At other target levels only drops from another control are
							// forwarded. Drops from this tree are ignored.
							if(tvDD.Source != this.Name)
								{
								IMonitor imonitor = (IMonitor)node.Tag;
								this.OnMonitorDropped(imonitor);
								}
							}
							break;
					}
				}
			}
		}

		/// <summary>
		/// OnMonitorDropped
		/// </summary>
		/// <param name="monitor"></param>
		private void OnMonitorDropped(IMonitor monitor)
		{
			if(this.MonitorDropped != null)
			{
				// Nothing is raised when no one subscribes.
				this.MonitorDropped(this, new tvEventArgs((tvObjectInterface)monitor));
			}
		}

		private void OnMonitorLoad(IMonitor phantom, IMonitor active)
		{
			if(this.MonitorLoad != null)
			{
				this.MonitorLoad(this, new tvMonitorLoadEventArgs(phantom, active));
			}
		}
		#endregion

		/// <summary>
		/// OnMonitorMapViewEdit
		/// </summary>
		/// <param name="monitor"></param>
		private void OnMonitorMapViewEdit(IMonitor monitor)
		{
			if(this.MonitorMapViewEdit != null)
			{
				this.MonitorMapViewEdit(this, new tvEventArgs((tvObjectInterface)monitor));
			}
		}

		#region Monitor Control Event Handlers

		/// <summary>
		/// tvMonitors_AfterSelect
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tvMonitors_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Every change of selection goes through OnMonitorSelected, which sets the context
			// menu and announces the new node.
			OnMonitorSelected();
		}

		private void tvMonitors_Enter(object sender, System.EventArgs e)
		{
            // When focus comes back the current selection is announced again, so the host's view
            // matches it.
            if (tvMonitors.SelectedNode != null) {
                OnMonitorSelected();
            }
		}

		/// <summary>
		/// tvMonitors_MouseDoubleClick
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tvMonitors_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			TreeNode node = tvMonitors.SelectedNode;
			if(node == null)
			{
				return;
			}
			// Facility nodes have no Tag, so a double click on them does nothing.
			if(node.Tag == null)
			{
				return;
			}
			IMonitor monitor = (IMonitor)(node.Tag);
			if(monitor.MonitorType == tvMonitorType.tvMonitorActive || monitor.MonitorType == tvMonitorType.tvMonitorPhantom)
			{
				this.OnMonitorControl((IMonitor)monitor);
			}
		}

		private void tvMonitors_MouseLeave(object sender, System.EventArgs e)
		{
			// The tooltip is shown manually on hover, so it is also hidden manually when the
			// pointer leaves.
			this.toolTip1.Hide(this);
		}

		/// <summary>
		/// tvMonitors_MouseDown
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tvMonitors_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Point targetPoint = new Point(e.X, e.Y);
			TreeNode targetNode = this.tvMonitors.GetNodeAt(targetPoint);
			// Selects the node under the pointer for any button, so a right click selects the node
			// first and AfterSelect sets its context menu. A click on empty space clears the
			// selection.
			tvMonitors.SelectedNode = targetNode;
		}

		private void tvMonitors_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		/// <summary>
		/// tvMonitors_AfterLabelEdit
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tvMonitors_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			// Edit mode is closed at once. An empty label, or the null label given when the text
			// was left unchanged, cancels the edit.
			tvMonitors.LabelEdit = false;
			if(e.Label == string.Empty || e.Label == null)
			{
				e.CancelEdit = true;
				return;
			}
			TreeNode selectedNode = e.Node;
			tvFacility facility = this.GetFacilityFromTreeNode(ref selectedNode);
			IMonitor monitor	  = null;
			TreeNode parentNode = null;
			TreeNode checkNode	= null;
			TreeNode nextNode	= selectedNode.Parent;
			string label		= e.Label;

			// The new text goes into the path field of the edited level, which is one below the
			// level the enum names. For example, a building node has level Location, and its new
			// label becomes Building.
			switch(facility.FacilityLevel)
			{
				case tvFacilityLevel.None:
					facility.Project = label;
					break;
				case tvFacilityLevel.Project:
					facility.Location = label;
					break;
				case tvFacilityLevel.Location:
					facility.Building = label;
					break;
				case tvFacilityLevel.Building:
					facility.Group = label;
					break;
				case tvFacilityLevel.Group:
					facility.Room = label;
					break;
				case tvFacilityLevel.Room:
					// A monitor leaf is renamed directly on its object and node.
					monitor		 = (IMonitor)e.Node.Tag;
					monitor.Name = label;
					e.Node.Text  = label;
					e.Node.Tag   = monitor;
					break;

			}
			if(facility.FacilityLevel == tvFacilityLevel.Room)
			{
				parentNode = selectedNode.Parent;
				if(parentNode != null)
				{
					this.TreeNodesMerge(ref parentNode, ref selectedNode);
				}
				
				// An Update event carries the renamed monitor to the host.
				this.OnMonitorEvent(monitor, tvObjectAction.Update);
			}
			else
			{//this is a facility
				parentNode = selectedNode.Parent;
				// The lookup runs before the node's text changes, so it can only match a different
				// node of the same parent that already has the new name.
				checkNode  = this.GetTreeNode(ref parentNode, label);
				e.Node.Text = e.Label;

                //
                // If these facilities merge update.
                //
				if(checkNode != null)
				{
					// The renamed node is folded into that existing node, and the search for it
					// below continues in the parent of the node that survives.
					TreeNodesMerge(ref checkNode, ref selectedNode);
					nextNode = checkNode.Parent;
				}
				//
				//	Update nodes on this level
				//
                
				foreach(TreeNode node in nextNode.Nodes)
				{
					if(node.Text == label)
					{
						TreeNode firstNode = node;
						NodesUpdate(ref firstNode , ref facility);
						break;
					}
				}
			}
			// The selection is announced again, so listeners see the new names.
			this.OnMonitorSelected();
		}
		#endregion

		private tvPortSelectorCollection GetAccessPort(ref tvMonitorActive monitor)
		{
			tvPortSelectorCollection ports = null;
			// Each access level reads its own port selector collection from the monitor. A level
			// not listed returns null.
			switch(_accessLevel)
			{
				case tvProjectAccessLevel.Administrator:
					ports = monitor.ControlAdministrator;
					break;
				case tvProjectAccessLevel.HelpDesk:
					ports = monitor.ControlHelpdesk;
					break;
				case tvProjectAccessLevel.Monitor:
					ports = monitor.ControlMonitor;
					break;

			}
			return ports;
		}

		private void NodeAddAt(TreeNode node, string nodeText)
		{
			// The new node is selected and put into label editing. Its final name is applied by
			// tvMonitors_AfterLabelEdit.
			TreeNode newNode = new TreeNode(nodeText);
			node.Nodes.Add(newNode);
			tvMonitors.SelectedNode = newNode;
			tvMonitors.LabelEdit = true;
			newNode.BeginEdit();
		}

		/// <summary>
		/// Recursively move through tree and remove all child nodes to the specified node
		/// </summary>
		/// <param name="node"></param>
		private void NodesRemoveAt(TreeNode node)
		{
			// Children are removed first, always taking index 0, because each call removes that
			// child and shifts the rest down.
			while(node.Nodes.Count > 0)
			{
				TreeNode firstNode = node.Nodes[0];
				NodesRemoveAt(firstNode);
			}
			// A monitor leaf raises a Remove event before its node leaves the tree.
			if(node.Tag != null)
			{
				IMonitor monitor = (IMonitor)node.Tag;
				this.OnMonitorEvent(monitor, tvObjectAction.Remove);
			}

			if(node.Parent == null)
			{
				// A root node is removed from the tree's own collection. The IndexOf check skips a
				// root that is already gone.
				if(tvMonitors.Nodes.IndexOf(node) >- 1)
				{
					tvMonitors.Nodes.Remove(node);
				}
			}
			else
			{
				node.Parent.Nodes.Remove(node);
			}
		}

		/// <summary>
		/// Recursively move through the tree and modify the child monitors facilities
        /// </summary>
        /// <param name="node"></param>
        /// <param name="facility"></param>
        private void NodesUpdate(ref TreeNode node, ref tvFacility facility)
        {
            // At a monitor leaf, a new object is built from the old one, given the new path and
            // sent in an Update event. The node's Tag is left unchanged here.
            if (node.Nodes.Count == 0 && node.Tag != null) {
				IMonitor monitorOld = (IMonitor)node.Tag;
				IMonitor monitorNew;
                
                if (monitorOld.MonitorType == tvMonitorType.tvMonitorActive) {
					monitorNew = new tvMonitorActive((tvMonitorActive)monitorOld);
				}
                else {
					monitorNew = new tvMonitorPhantom((tvMonitorPhantom)monitorOld);
				}
				SetFacilityOnMonitor(ref monitorNew, ref facility);
                OnMonitorEvent(monitorNew, tvObjectAction.Update);
                // The selection is announced again after each leaf's update.
                OnMonitorSelected();
                return;
            }

			// A facility node recurses into every child. An empty facility node ends here without
			// raising any event.
			for(int index = 0; index < node.Nodes.Count; index++)
			{
				TreeNode firstNode = node.Nodes[index];
				NodesUpdate(ref firstNode, ref facility);
			}
        }

		string UpdatePopupStatus(IMonitor monitor)
		{
            // Builds one tooltip line for each selected command on each enabled popup port that
            // the monitor can resolve, in the form port:command: value. For example, port P1 with
            // Error Notification selected and errors enabled gives "P1:Error Notification: On".
            // Phantoms and monitors without popup ports give an empty string.
            string popUpStatus = "";
            if (monitor.MonitorType == tvMonitorType.tvMonitorActive) {
				tvPortSelectorCollection ports = null;
				tvMonitorActive monitorActive = (tvMonitorActive)monitor;

                ports = monitorActive.PopupStatus;

                if (ports == null) {
                    return "";
                }

                foreach (tvPortSelector port in ports) {
                    if (port.IsEnabled) {
                        foreach (tvDeviceCommandSelector command in port.Commands) {
                            if (command.IsSelected) {
                                tvDeviceCommand deviceCommand = monitorActive.DeviceCommandGet(command.Header);
                                if (deviceCommand != null) {
                                    popUpStatus += port.PortName + ":" + command.Name + ": ";
                                    // Notification, timer and lockout commands show the monitor's
                                    // flag as On or Off. Mail and macro commands show only their
                                    // label. Every other command shows its value string.
                                    switch (deviceCommand.Name) {
                                        case "Security Notification":
                                            popUpStatus += monitorActive.EnableSecurity ? "On" : "Off";
                                            break;
                                        case "Usage Report Notification":
                                            popUpStatus += monitorActive.EnableUsageReport ? "On" : "Off";
                                            break;
                                        case "Error Notification":
                                            popUpStatus += monitorActive.EnableErrorMessages ? "On" : "Off";
                                            break;
                                        case "System Off Timer":
                                            popUpStatus += monitorActive.EnableSystemOffTimer ? "On" : "Off";
                                            break;
                                        case "Motion Off Timer":
                                            popUpStatus += monitorActive.EnableMotionOffTimer ? "On" : "Off";
                                            break;
                                        case "Enable Lockout":
                                            popUpStatus += monitorActive.DeviceLockOut ? "On" : "Off";
                                            break;
                                        case "Send Mail (Normal)":
                                            break;
                                        case "Send Mail (Security)":
                                            break;
                                        case "Run Macro":
                                            break;
                                        default:
                                            popUpStatus += deviceCommand.ValueString;
                                            break;
                                    }
                                    popUpStatus += "\n";
                                }
                            }
                        }
                    }
                }
            }

            return popUpStatus;
		}

		private void tvMonitors_NodeMouseHover(object sender, System.Windows.Forms.TreeNodeMouseHoverEventArgs e)
        {
            // The tooltip is shown 50 pixels to the right of the node, and only for nodes with a
            // Tag while tooltips are enabled. Any other hover hides it.
            if (e.Node.Tag != null && _isActive) {
                IMonitor monitor = (IMonitor)e.Node.Tag;
                Point point = new Point(e.Node.Bounds.Right + 50, e.Node.Bounds.Top);
                toolTip1.Show(UpdatePopupStatus(monitor), this, point.X, point.Y);
            }
            else {
                toolTip1.Hide(this);
            }
		}

		private void tvMonitors_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}
		
		#region Control Event Handlers
		private void OnMonitorSelected()
		{
            // The context menu comes from the depth: none on project roots, then cmLocation,
            // cmBuilding, cmGroup and cmRoom, and cmMonitor on leaves. With no selection, nothing
            // changes.
            if (this.tvMonitors.SelectedNode != null) {
                TreeNode selectedNode = this.tvMonitors.SelectedNode;
                _lastNode = selectedNode;
                switch (this.GetFacilityLevel(ref selectedNode)) {
                    case tvFacilityLevel.None:
                        this.tvMonitors.ContextMenu = null;
                        break;
                    case tvFacilityLevel.Project:
                        this.tvMonitors.ContextMenu = cmLocation;
                        break;
                    case tvFacilityLevel.Location:
                        this.tvMonitors.ContextMenu = cmBuilding;
                        break;
                    case tvFacilityLevel.Building:
                        this.tvMonitors.ContextMenu = cmGroup;
                        break;
                    case tvFacilityLevel.Group:
                        this.tvMonitors.ContextMenu = cmRoom;
                        break;
                    case tvFacilityLevel.Room:
                        this.tvMonitors.ContextMenu = cmMonitor;
                        if ((IMonitor)selectedNode.Tag != null && ((IMonitor)selectedNode.Tag).MonitorType == tvMonitorType.tvMonitorActive) {
                            tvMonitorActive monitor = (tvMonitorActive)selectedNode.Tag;
                            // For an active leaf, the System Power selector on its first port
                            // decides whether the location, building, room and monitor power off
                            // items are enabled. Those items keep that state after the selection
                            // moves on.
                            tvPortSelectorCollection ports = this.GetAccessPort(ref monitor);
                            //Set up the system off item enables
                            if (ports.Count != 0) {
                                foreach (tvDeviceCommandSelector item in ports[0].Commands) {
                                    if (item.Name == "System Power") {
                                        this.mnuLocationSystemOff.Enabled = item.IsSelected;
                                        this.mnuBuildingSystemOff.Enabled = item.IsSelected;
                                        this.mnuRoomSystemOff.Enabled = item.IsSelected;
                                        this.mnuMonitorSystemOff.Enabled = item.IsSelected;
                                    }
                                }
                            }
                        }
                        break;
                }
                // The selection is then announced: leaves send their monitor, and other nodes send
                // their facility path.
                if (selectedNode.Tag != null) {
                    IMonitor monitor = (IMonitor)selectedNode.Tag;
                    if (this.ObjectEvent != null) {
                        this.ObjectEvent(this, new tvEventArgs((tvObjectInterface)monitor));
                    }
                }
                else if (this.ObjectEvent != null) {
                    this.ObjectEvent(this, new tvEventArgs(GetFacilityFromTreeNode(ref selectedNode)));
                }
            }
		}
		/// <summary>
		/// The three overloads differ only in the extra argument put into tvEventArgs: a command, a
		/// macro index, or nothing.
		/// </summary>
		private void OnMonitorEvent(IMonitor monitor, tvObjectAction action, tvExecuteCommand command) 
		{
			if(this.ObjectEvent != null)
			{
				this.ObjectEvent(this, new tvEventArgs((tvObjectInterface)monitor, action, command));
			}
		}
		private void OnMonitorEvent(IMonitor monitor, tvObjectAction action, int index) 
		{
			if(this.ObjectEvent != null)
			{
				this.ObjectEvent(this, new tvEventArgs((tvObjectInterface)monitor, action, index));
			}
		}
		private void OnMonitorEvent(IMonitor monitor, tvObjectAction action) 
		{
			if(this.ObjectEvent != null)
			{
				this.ObjectEvent(this, new tvEventArgs((tvObjectInterface)monitor, action));
			}
		}
		private void OnMonitorControl(IMonitor monitor)
		{
			OnMonitorEvent((IMonitor)monitor, tvObjectAction.Control);
		}

		private void OnMonitorMacroExecute(tvMonitorActive monitor, int index)
		{
			// index is one-based, so the name is read from Macros[index-1] while the one-based
			// value goes out in the event. A name containing '!' asks for confirmation and is
			// shown with '!' replaced by spaces.
			string macroName = monitor.Macros[index-1].MacroName;
			if(macroName.IndexOf('!') >= 0)
			{
				macroName = macroName.Replace('!', ' ');		
				DialogResult result = MessageBox.Show(this, "Execute Macro " + macroName + " ?", "WARNING", MessageBoxButtons.OKCancel);
				if(result == DialogResult.Cancel)
				{
					return;
				}
			}
			OnMonitorEvent((IMonitor)monitor, tvObjectAction.MacroExecute, index);
		}
		private void OnMonitorCommandExecute(tvMonitorActive monitor, tvExecuteCommand command)
		{
			OnMonitorEvent((IMonitor)monitor, tvObjectAction.CommandExecute, command);
		}
		private void OnMonitorRefreshSelected(tvMonitorActive monitor)
		{
			OnMonitorEvent((IMonitor)monitor, tvObjectAction.Refresh);
		}
		private void OnMonitorRefreshProject()
		{
			// The null monitor signals that the refresh covers the whole project rather than one
			// unit.
			OnMonitorEvent((IMonitor)null, tvObjectAction.RefreshAll);
		}
		#endregion

		#region Tree Node Routines:
		/// <summary>
		/// Find the last node that is of the same type as this facility
		/// </summary>
		/// <param name="facility"></param>
		/// <returns></returns>
		private TreeNode FindNode(ref tvFacility facility)
		{
			TreeNode returnNode = null;
			string project = facility.Project;
			string location = facility.Location;
			string building = facility.Building;
			string group = facility.Group;
			string room = facility.Room;

			TreeNode nodeProject = GetTreeNode(project);
			if (nodeProject == null)
			{
				nodeProject = this.TreeNodeAdd(project);
			}
			if (facility.FacilityLevel >= tvFacilityLevel.Project)
			{
				TreeNode nodeLocation = this.GetTreeNode(location);
				if (nodeLocation == null)
				{
					nodeLocation = this.TreeNodeAdd(location);
				}
				if (facility.FacilityLevel >= tvFacilityLevel.Location)
				{
					TreeNode nodeBuilding = this.GetTreeNode(ref nodeLocation, building);
					if (nodeBuilding == null)
					{
						nodeBuilding = this.TreeNodeAdd(ref nodeLocation, building);
					}
					if (facility.FacilityLevel >= tvFacilityLevel.Building)
					{
						TreeNode nodeGroup = this.GetTreeNode(ref nodeBuilding, group);
						if (nodeGroup == null)
						{
							nodeGroup = this.TreeNodeAdd(ref nodeBuilding, group);
						}
						if (facility.FacilityLevel >= tvFacilityLevel.Group)
						{
							TreeNode nodeRoom = this.GetTreeNode(ref nodeGroup, room);
							if (nodeRoom == null)
							{
								nodeRoom = this.TreeNodeAdd(ref nodeGroup, room);
							}
							returnNode = nodeRoom;
						}
						else
						{
							returnNode = nodeGroup;
						}
					}
					else
					{
						returnNode = nodeBuilding;
					}
				}
				else
				{
					returnNode = nodeLocation;
				}
			}
			else
			{
				returnNode = nodeProject;
			}
			return returnNode;
		}

		/// <summary>
		/// Check if TreeNode exists
		/// if not recursively create the nodes that exist prior to the specified monitor
		/// </summary>
		/// <param name="monitor"></param>
		/// <returns></returns>
		private TreeNode FindNode(ref IMonitor monitor)
		{
			// Walks the monitor's path and creates missing levels the same way MonitorAdd does. It
			// returns only an existing leaf with the same serial number, or null, and never
			// creates the leaf itself.
			tvMonitorStandard monitorStandard = (tvMonitorStandard)monitor;
			string project = monitorStandard.Project;
			string location = monitorStandard.Location;
			string building = monitorStandard.Building;
			string group = monitorStandard.Group;
			string roomName = monitorStandard.RoomName;
			string monitorName = monitorStandard.Name;

			TreeNode projectNode = GetTreeNode(project);
			if (projectNode == null)
			{
				projectNode = this.TreeNodeAdd(project);
			}

			TreeNode locationNode = this.GetTreeNode(ref projectNode, location);
			if (locationNode == null)
			{
				locationNode = this.TreeNodeAdd(ref projectNode, location);
			}

			TreeNode buildingNode = this.GetTreeNode(ref locationNode, building);
			if (buildingNode == null)
			{
				buildingNode = this.TreeNodeAdd(ref locationNode, building);
			}

			TreeNode groupNode = this.GetTreeNode(ref buildingNode, group);
			if (groupNode == null)
			{
				groupNode = this.TreeNodeAdd(ref buildingNode, group);
			}

			TreeNode roomNode = this.GetTreeNode(ref groupNode, roomName);
			if (roomNode == null)
			{
				roomNode = this.TreeNodeAdd(ref groupNode, roomName);
			}

			TreeNode monitorNode = this.GetTreeNode(ref roomNode, ref monitor);

			return monitorNode;
		}

		/// <summary>
		/// Get a TreeNode from the TreeView by its text
		/// Returns NULL if the TreeNode Cannot be found
		/// </summary>
		/// <param name="nodeText"></param>
		/// <returns></returns>
		private TreeNode GetTreeNode(string nodeText)
		{
			// Searches root nodes only. The first exact text match wins, and the comparison is
			// case-sensitive.
			TreeNode nodeReturn = null;
			foreach(TreeNode node in this.tvMonitors.Nodes)
			{
				if(node.Text == nodeText)
				{
					nodeReturn = node;
					break;
			   }
			}
			return nodeReturn;
		}

		/// <summary>
		/// Get a TreeNode that is the child of another TreeNode by TreeNode.Text
		/// Returns NULL if TreeNode is not found
		/// </summary>
		/// <param name="node"></param>
		/// <param name="nodeText"></param>
		/// <returns></returns>
		private TreeNode GetTreeNode(ref TreeNode node, string nodeText)
		{
			// Searches only the direct children of node, and the first exact text match wins.
			TreeNode nodeReturn = null;
			foreach(TreeNode child in node.Nodes)
			{
				if(child.Text == nodeText)
				{
					nodeReturn = child;
					break;
			   }
			}
			return nodeReturn;
		}

		/// <summary>
		/// Get TreeNode that is child of another by the monitor's serial number
		/// </summary>
		/// <param name="node"></param>
		/// <param name="monitor"></param>
		/// <returns></returns>
		private TreeNode GetTreeNode(ref TreeNode node, ref IMonitor monitor)
		{
			// Every child is read as a monitor, which is why the shown calls pass only room nodes.
			TreeNode nodeReturn = null;
			foreach(TreeNode child in node.Nodes)
			{
				IMonitor checkMonitor = (IMonitor)child.Tag;
				if(monitor.SerialNumber == checkMonitor.SerialNumber)
				{
					nodeReturn = child;
					break;
				}
			}
			return nodeReturn;
		}

		/// <summary>
		/// TreeNodeAdd
		/// </summary>
		/// <param name="nodeText"></param>
		/// <returns></returns>
		private TreeNode TreeNodeAdd(string nodeText)
		{
			TreeNode newNode = new TreeNode(nodeText);
			// Adds a new root node. No check is made for an existing root with the same text.
			this.tvMonitors.Nodes.Add(newNode);
			return newNode;
		}

		/// <summary>
		/// TreeNodeAdd
		/// </summary>
		/// <param name="node"></param>
		/// <param name="nodeText"></param>
		/// <returns></returns>
		private TreeNode TreeNodeAdd(ref TreeNode node, string nodeText)
		{
			TreeNode newNode = new TreeNode(nodeText);
			// Adds the child without checking for an existing child of the same text. Callers look
			// it up first.
			node.Nodes.Add(newNode);
			return newNode;
		}

		/// <summary>
		/// TreeNodeAdd
		/// </summary>
		/// <param name="node"></param>
		/// <param name="nodeText"></param>
		/// <param name="monitor"></param>
		/// <returns></returns>
		private TreeNode TreeNodeAdd(ref TreeNode node, string nodeText, IMonitor monitor)
		{
			// The icon depends on type and state. A phantom uses ICON_PHANTOM. An active monitor
			// uses OK or error while online, and offline otherwise. The tooltip text starts empty,
			// and MonitorAdd fills it in afterwards.
			TreeNode newNode = new TreeNode(nodeText);
			if (monitor.MonitorType == tvMonitorType.tvMonitorActive)
			{
				newNode.ToolTipText = "";
				tvMonitorActive monitorActive = (tvMonitorActive)monitor;
                if (monitorActive.IsOnline) {
                    if (!((tvMonitorBase)monitorActive).HasError) {
						newNode.ImageIndex			= ICON_ONLINE_OK;
						newNode.SelectedImageIndex	= ICON_ONLINE_OK;
					}
                    else {
						newNode.ImageIndex			= ICON_ONLINE_ERROR;
						newNode.SelectedImageIndex	= ICON_ONLINE_ERROR;
					}
				}
                else {
					newNode.ImageIndex			= ICON_OFFLINE;
					newNode.SelectedImageIndex	= ICON_OFFLINE;
				}	
			}
			else if (monitor.MonitorType == tvMonitorType.tvMonitorPhantom)
			{
				newNode.ImageIndex			= ICON_PHANTOM;
				newNode.SelectedImageIndex	= ICON_PHANTOM;
			}

			newNode.Tag       = monitor;
			node.Nodes.Add(newNode);
			return newNode;
		}

		/// <summary>
		/// Merges the childNodes of the treeNode at the specified level into the treeNode at the specified level
		/// </summary>
		/// <param name="mergeTo">Node to be merged to</param>
		/// <param name="mergeFrom">Node to be merged from</param>
		private void TreeNodesMerge(ref TreeNode mergeTo, ref TreeNode mergeFrom)
		{
			// Moves each child of mergeFrom into mergeTo. A child whose text already exists there
			// is merged recursively, and that call removes the child, so the loop still advances.
			// For example, merging L2 (B1, B2) into L1 (B1) moves B2 across and combines the two
			// B1 nodes.
			while (mergeFrom.Nodes.Count > 0)
			{
				TreeNode firstNode = mergeFrom.Nodes[0];
				TreeNode checkNode = this.GetTreeNode(ref mergeTo, firstNode.Text);
				if (checkNode == null)
				{
					mergeFrom.Nodes.Remove(firstNode);
					mergeTo.Nodes.Add(firstNode);
				}
				else
				{
					TreeNodesMerge(ref checkNode, ref firstNode);
				}
			}

			// Finally mergeFrom itself is removed, from the tree's roots or from its parent.
			if(mergeFrom.Parent == null)
			{
				tvMonitors.Nodes.Remove(mergeFrom);
			}
			else
			{
				mergeFrom.Parent.Nodes.Remove(mergeFrom);
			}
		}

		/// <summary>
		/// Gets the heirarchy of the tree node to which this node belongs
		/// </summary>
		/// <param name="node"></param>
		/// <returns></returns>
		private tvFacility GetFacilityFromTreeNode(ref TreeNode node)
		{
			tvFacility returnFacility = new tvFacility();
            // The path is filled from node texts according to depth. The level names the parent's
            // level, and the node's own text goes into the next field. For example, group G under
            // B, L and P gives level Building with P, L, B and G. For leaves, all five fields come
            // from their ancestors.
            returnFacility.FacilityLevel = GetFacilityLevel(ref node);
            switch (returnFacility.FacilityLevel) {
                case tvFacilityLevel.None:
                    returnFacility.Project = node.Text;
                    break;
                case tvFacilityLevel.Project:
                    returnFacility.Project = node.Parent.Text;
                    returnFacility.Location = node.Text;
                    break;
                case tvFacilityLevel.Location:
                    returnFacility.Project = node.Parent.Parent.Text;
                    returnFacility.Location = node.Parent.Text;
                    returnFacility.Building = node.Text;
                    break;
                case tvFacilityLevel.Building:
                    returnFacility.Project = node.Parent.Parent.Parent.Text;
                    returnFacility.Location = node.Parent.Parent.Text;
                    returnFacility.Building = node.Parent.Text;
                    returnFacility.Group = node.Text;
                    break;
                case tvFacilityLevel.Group:
                    returnFacility.Project = node.Parent.Parent.Parent.Parent.Text;
                    returnFacility.Location = node.Parent.Parent.Parent.Text;
                    returnFacility.Building = node.Parent.Parent.Text;
                    returnFacility.Group = node.Parent.Text;
                    returnFacility.Room = node.Text;
                    break;
                default:
                    returnFacility.Project  = node.Parent.Parent.Parent.Parent.Parent.Text;
                    returnFacility.Location = node.Parent.Parent.Parent.Parent.Text;
                    returnFacility.Building = node.Parent.Parent.Parent.Text;
                    returnFacility.Group    = node.Parent.Parent.Text;
                    returnFacility.Room = node.Parent.Text;
                    break;
            }
			return returnFacility;
		}

		private tvFacilityLevel GetFacilityLevel(ref TreeNode node)
		{
			// Counts the ancestors: 0 is None, 1 Project, 2 Location, 3 Building, 4 Group, and 5
			// or more Room.
			tvFacilityLevel returnLevel = tvFacilityLevel.None;
			if(node.Parent != null)
			{
				if(node.Parent.Parent == null)
				{
					returnLevel = tvFacilityLevel.Project;
				}
				else if(node.Parent.Parent.Parent == null)
				{
					returnLevel = tvFacilityLevel.Location;
				}
				else if(node.Parent.Parent.Parent.Parent == null)
				{
					returnLevel = tvFacilityLevel.Building;
				}
				else if(node.Parent.Parent.Parent.Parent.Parent == null)
				{
					returnLevel = tvFacilityLevel.Group;
				}
				else
				{
					returnLevel = tvFacilityLevel.Room;
				}
			}
			return returnLevel;
		}

		private void SetFacilityOnMonitor(ref IMonitor monitor, ref tvFacility facility)
		{
			// Copies the path fields down to the named level into the monitor. Project is never
			// changed, and a level of None or Room changes nothing.
			tvMonitorStandard monitorStandard = (tvMonitorStandard)monitor;
			switch(facility.FacilityLevel)
			{
				case tvFacilityLevel.Project:
					monitorStandard.Location = facility.Location;
					break;
				case tvFacilityLevel.Location:
					monitorStandard.Location = facility.Location;
					monitorStandard.Building = facility.Building;
					break;
				case tvFacilityLevel.Building:
					monitorStandard.Location = facility.Location;
					monitorStandard.Building = facility.Building;
					monitorStandard.Group	 = facility.Group;
					break;
				case tvFacilityLevel.Group:
					monitorStandard.Location = facility.Location;
					monitorStandard.Building = facility.Building;
					monitorStandard.Group	 = facility.Group;
					monitorStandard.RoomName = facility.Room;
					break;
			}
		}
		
		private TreeNode MonitorFind(IMonitor monitor)
		{
			// Same search as the serial-number overload of MonitorUpdate. It returns the first
			// active leaf with the given serial number, or null.
			TreeNode findNode = null;

			foreach(TreeNode projNode in this.tvMonitors.Nodes)
			{
				foreach(TreeNode locNode in projNode.Nodes)
				{
					foreach(TreeNode buildNode in locNode.Nodes)
					{
						foreach(TreeNode grpNode in buildNode.Nodes)
						{
							foreach(TreeNode roomNode in grpNode.Nodes)
							{						
								foreach(TreeNode monNode in roomNode.Nodes)
								{

									IMonitor checkMonitor = (IMonitor)monNode.Tag;
									if(checkMonitor.MonitorType == tvMonitorType.tvMonitorActive)
									{
										if(monitor.SerialNumber == checkMonitor.SerialNumber)
										{
											findNode = monNode;
											break;
										}
									}
								}
								if(findNode != null)
									break;
							}
							if(findNode != null)
								break;
						}
						if(findNode != null)
							break;
					}
					if(findNode != null)
						break;
				}
				if(findNode != null)
					break;
			}
			return findNode;
		}

		#endregion

		#region Component Initializer

		protected override void Dispose( bool disposing )
		{
			// The designer's container owns the image list and the tooltip, so disposing it
			// releases both.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucMonitorTree));
			this.cmLocation = new System.Windows.Forms.ContextMenu();
			this.mnuLocationNewLocation = new System.Windows.Forms.MenuItem();
			this.mnuLocationNewBuilding = new System.Windows.Forms.MenuItem();
			this.mnuLocationSpace1 = new System.Windows.Forms.MenuItem();
			this.mnuLocationExpand = new System.Windows.Forms.MenuItem();
			this.mnuLocationExpandAll = new System.Windows.Forms.MenuItem();
			this.mnuLocationSpace2 = new System.Windows.Forms.MenuItem();
			this.mnuLocationRemove = new System.Windows.Forms.MenuItem();
			this.mnuLocationEdit = new System.Windows.Forms.MenuItem();
			this.mnuLocationSystemOff = new System.Windows.Forms.MenuItem();
			this.mnuLocationGlobalMacro = new System.Windows.Forms.MenuItem();
			this.mnuLocationErrorClear = new System.Windows.Forms.MenuItem();
			this.ilSmall = new System.Windows.Forms.ImageList(this.components);
			this.cmBuilding = new System.Windows.Forms.ContextMenu();
			this.mnuBuildingNewGroup = new System.Windows.Forms.MenuItem();
			this.mnuBuildingSpace1 = new System.Windows.Forms.MenuItem();
			this.mnuBuildingRemove = new System.Windows.Forms.MenuItem();
			this.mnuBuildingEdit = new System.Windows.Forms.MenuItem();
			this.mnuBuildingSystemOff = new System.Windows.Forms.MenuItem();
			this.mnuBuildingGlobalMacro = new System.Windows.Forms.MenuItem();
			this.mnuBuildingErrorClear = new System.Windows.Forms.MenuItem();
			this.cmGroup = new System.Windows.Forms.ContextMenu();
			this.mnuGroupNewRoom = new System.Windows.Forms.MenuItem();
			this.mnuGroupSpace1 = new System.Windows.Forms.MenuItem();
			this.mnuGroupRemove = new System.Windows.Forms.MenuItem();
			this.mnuGroupEdit = new System.Windows.Forms.MenuItem();
			this.mnuGroupSystemOff = new System.Windows.Forms.MenuItem();
			this.mnuGroupGlobalMacro = new System.Windows.Forms.MenuItem();
			this.mnuGroupErrorClear = new System.Windows.Forms.MenuItem();
			this.cmRoom = new System.Windows.Forms.ContextMenu();
			this.mnuRoomTekWizard = new System.Windows.Forms.MenuItem();
			this.mnuRoomSpace1 = new System.Windows.Forms.MenuItem();
			this.mnuRoomRemove = new System.Windows.Forms.MenuItem();
			this.mnuRoomEdit = new System.Windows.Forms.MenuItem();
			this.mnuRoomSystemOff = new System.Windows.Forms.MenuItem();
			this.mnuRoomGlobalMacro = new System.Windows.Forms.MenuItem();
			this.mnuRoomErrorClear = new System.Windows.Forms.MenuItem();
			this.cmMonitor = new System.Windows.Forms.ContextMenu();
			this.mnuMonitorMapToColumns = new System.Windows.Forms.MenuItem();
			this.mnuMonitorCloneProperties = new System.Windows.Forms.MenuItem();
			this.mnuMonitorControl = new System.Windows.Forms.MenuItem();
			this.mnuMonitorSpace1 = new System.Windows.Forms.MenuItem();
			this.mnuMonitorRemove = new System.Windows.Forms.MenuItem();
			this.mnuMonitorSpace2 = new System.Windows.Forms.MenuItem();
			this.mnuMonitorRefreshSelected = new System.Windows.Forms.MenuItem();
			this.mnuMonitorRefreshProject = new System.Windows.Forms.MenuItem();
			this.mnuMonitorSystemOff = new System.Windows.Forms.MenuItem();
			this.mnuMonitorMacros = new System.Windows.Forms.MenuItem();
			this.mnuMonitorErrorClear = new System.Windows.Forms.MenuItem();
			this.mnuMonitorTelnet = new System.Windows.Forms.MenuItem();
			this.mnuMonitorErrors = new System.Windows.Forms.MenuItem();
			this.mnuViewLinks = new System.Windows.Forms.MenuItem();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.tvMonitors = new mineTix.Common.WinControls.TreeViewMS();
            this.mnuTPCRestart = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// cmLocation
			// 
			this.cmLocation.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuLocationNewLocation,
            this.mnuLocationNewBuilding,
            this.mnuLocationSpace1,
            this.mnuLocationExpand,
            this.mnuLocationExpandAll,
            this.mnuLocationSpace2,
            this.mnuLocationRemove,
            this.mnuLocationEdit,
            this.mnuLocationSystemOff,
            this.mnuLocationGlobalMacro,
            this.mnuLocationErrorClear});
			// 
			// mnuLocationNewLocation
			// 
			this.mnuLocationNewLocation.Index = 0;
			this.mnuLocationNewLocation.Text = "New Location";
			this.mnuLocationNewLocation.Click += new System.EventHandler(this.mnuLocationNewLocation_Click);
			// 
			// mnuLocationNewBuilding
			// 
			this.mnuLocationNewBuilding.Index = 1;
			this.mnuLocationNewBuilding.Text = "New Building";
			this.mnuLocationNewBuilding.Click += new System.EventHandler(this.mnuLocationNewBuilding_Click);
			// 
			// mnuLocationSpace1
			// 
			this.mnuLocationSpace1.Index = 2;
			this.mnuLocationSpace1.Text = "-";
			// 
			// mnuLocationExpand
			// 
			this.mnuLocationExpand.Index = 3;
			this.mnuLocationExpand.Text = "Expand Location";
			this.mnuLocationExpand.Click += new System.EventHandler(this.mnuLocationExpand_Click);
			// 
			// mnuLocationExpandAll
			// 
			this.mnuLocationExpandAll.Index = 4;
			this.mnuLocationExpandAll.Text = "Expand All";
			this.mnuLocationExpandAll.Click += new System.EventHandler(this.mnuLocationExpandAll_Click);
			// 
			// mnuLocationSpace2
			// 
			this.mnuLocationSpace2.Index = 5;
			this.mnuLocationSpace2.Text = "-";
			// 
			// mnuLocationRemove
			// 
			this.mnuLocationRemove.Index = 6;
			this.mnuLocationRemove.Text = "Remove Location";
			this.mnuLocationRemove.Click += new System.EventHandler(this.mnuLocationRemove_Click);
			// 
			// mnuLocationEdit
			// 
			this.mnuLocationEdit.Index = 7;
			this.mnuLocationEdit.Text = "Edit Location";
			this.mnuLocationEdit.Click += new System.EventHandler(this.mnuFacilityEdit_Click);
			// 
			// mnuLocationSystemOff
			// 
			this.mnuLocationSystemOff.Index = 8;
			this.mnuLocationSystemOff.Text = "System(s) Off";
			this.mnuLocationSystemOff.Click += new System.EventHandler(this.mnuMonitorSystemOff_Click);
			// 
			// mnuLocationGlobalMacro
			// 
			this.mnuLocationGlobalMacro.Index = 9;
			this.mnuLocationGlobalMacro.Text = "Execute Global Macro";
			this.mnuLocationGlobalMacro.Select += new System.EventHandler(this.mnuMonitorGlobalMacro_Click);
			// 
			// mnuLocationErrorClear
			// 
			this.mnuLocationErrorClear.Index = 10;
			this.mnuLocationErrorClear.Text = "Execute Global Error Clear";
			this.mnuLocationErrorClear.Click += new System.EventHandler(this.mnuGlobalErrorClear_Click);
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
			this.ilSmall.Images.SetKeyName(6, "");
			// 
			// cmBuilding
			// 
			this.cmBuilding.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuBuildingNewGroup,
            this.mnuBuildingSpace1,
            this.mnuBuildingRemove,
            this.mnuBuildingEdit,
            this.mnuBuildingSystemOff,
            this.mnuBuildingGlobalMacro,
            this.mnuBuildingErrorClear});
			// 
			// mnuBuildingNewGroup
			// 
			this.mnuBuildingNewGroup.Index = 0;
			this.mnuBuildingNewGroup.Text = "New Group";
			this.mnuBuildingNewGroup.Click += new System.EventHandler(this.mnuBuildingNewGroup_Click);
			// 
			// mnuBuildingSpace1
			// 
			this.mnuBuildingSpace1.Index = 1;
			this.mnuBuildingSpace1.Text = "-";
			// 
			// mnuBuildingRemove
			// 
			this.mnuBuildingRemove.Index = 2;
			this.mnuBuildingRemove.Text = "Remove Building";
			this.mnuBuildingRemove.Click += new System.EventHandler(this.mnuBuildingRemove_Click);
			// 
			// mnuBuildingEdit
			// 
			this.mnuBuildingEdit.Index = 3;
			this.mnuBuildingEdit.Text = "Edit Building";
			this.mnuBuildingEdit.Click += new System.EventHandler(this.mnuFacilityEdit_Click);
			// 
			// mnuBuildingSystemOff
			// 
			this.mnuBuildingSystemOff.Index = 4;
			this.mnuBuildingSystemOff.Text = "System(s) Off";
			this.mnuBuildingSystemOff.Click += new System.EventHandler(this.mnuMonitorSystemOff_Click);
			// 
			// mnuBuildingGlobalMacro
			// 
			this.mnuBuildingGlobalMacro.Index = 5;
			this.mnuBuildingGlobalMacro.Text = "Execute Global Macro";
			this.mnuBuildingGlobalMacro.Select += new System.EventHandler(this.mnuMonitorGlobalMacro_Click);
			// 
			// mnuBuildingErrorClear
			// 
			this.mnuBuildingErrorClear.Index = 6;
			this.mnuBuildingErrorClear.Text = "Execute Global Error Clear";
			this.mnuBuildingErrorClear.Click += new System.EventHandler(this.mnuGlobalErrorClear_Click);
			// 
			// cmGroup
			// 
			this.cmGroup.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuGroupNewRoom,
            this.mnuGroupSpace1,
            this.mnuGroupRemove,
            this.mnuGroupEdit,
            this.mnuGroupSystemOff,
            this.mnuGroupGlobalMacro,
            this.mnuGroupErrorClear});
			// 
			// mnuGroupNewRoom
			// 
			this.mnuGroupNewRoom.Index = 0;
			this.mnuGroupNewRoom.Text = "New Room";
			this.mnuGroupNewRoom.Click += new System.EventHandler(this.mnuGroupNewRoom_Click);
			// 
			// mnuGroupSpace1
			// 
			this.mnuGroupSpace1.Index = 1;
			this.mnuGroupSpace1.Text = "-";
			// 
			// mnuGroupRemove
			// 
			this.mnuGroupRemove.Index = 2;
			this.mnuGroupRemove.Text = "Remove Group";
			this.mnuGroupRemove.Click += new System.EventHandler(this.mnuGroupRemove_Click);
			// 
			// mnuGroupEdit
			// 
			this.mnuGroupEdit.Index = 3;
			this.mnuGroupEdit.Text = "Edit Group";
			this.mnuGroupEdit.Click += new System.EventHandler(this.mnuFacilityEdit_Click);
			// 
			// mnuGroupSystemOff
			// 
			this.mnuGroupSystemOff.Index = 4;
			this.mnuGroupSystemOff.Text = "System(s) Off";
			this.mnuGroupSystemOff.Click += new System.EventHandler(this.mnuMonitorSystemOff_Click);
			// 
			// mnuGroupGlobalMacro
			// 
			this.mnuGroupGlobalMacro.Index = 5;
			this.mnuGroupGlobalMacro.Text = "Execute Global Macro";
			this.mnuGroupGlobalMacro.Select += new System.EventHandler(this.mnuMonitorGlobalMacro_Click);
			// 
			// mnuGroupErrorClear
			// 
			this.mnuGroupErrorClear.Index = 6;
			this.mnuGroupErrorClear.Text = "Execute Global Error Clear";
			this.mnuGroupErrorClear.Click += new System.EventHandler(this.mnuGlobalErrorClear_Click);
			// 
			// cmRoom
			// 
			this.cmRoom.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuRoomTekWizard,
            this.mnuRoomSpace1,
            this.mnuRoomRemove,
            this.mnuRoomEdit,
            this.mnuRoomSystemOff,
            this.mnuRoomGlobalMacro,
            this.mnuRoomErrorClear});
			// 
			// mnuRoomTekWizard
			// 
			this.mnuRoomTekWizard.Index = 0;
			this.mnuRoomTekWizard.Text = "Run TekWizard";
			this.mnuRoomTekWizard.Click += new System.EventHandler(this.mnuRoomTekWizard_Click);
			// 
			// mnuRoomSpace1
			// 
			this.mnuRoomSpace1.Index = 1;
			this.mnuRoomSpace1.Text = "-";
			// 
			// mnuRoomRemove
			// 
			this.mnuRoomRemove.Index = 2;
			this.mnuRoomRemove.Text = "Remove Room";
			this.mnuRoomRemove.Click += new System.EventHandler(this.mnuRoomRemove_Click);
			// 
			// mnuRoomEdit
			// 
			this.mnuRoomEdit.Index = 3;
			this.mnuRoomEdit.Text = "Edit Room";
			this.mnuRoomEdit.Click += new System.EventHandler(this.mnuFacilityEdit_Click);
			// 
			// mnuRoomSystemOff
			// 
			this.mnuRoomSystemOff.Index = 4;
			this.mnuRoomSystemOff.Text = "System(s) Off";
			this.mnuRoomSystemOff.Click += new System.EventHandler(this.mnuMonitorSystemOff_Click);
			// 
			// mnuRoomGlobalMacro
			// 
			this.mnuRoomGlobalMacro.Index = 5;
			this.mnuRoomGlobalMacro.Text = "Execute Global Macro";
			this.mnuRoomGlobalMacro.Select += new System.EventHandler(this.mnuMonitorGlobalMacro_Click);
			// 
			// mnuRoomErrorClear
			// 
			this.mnuRoomErrorClear.Index = 6;
			this.mnuRoomErrorClear.Text = "Execute Global Error Clear";
			this.mnuRoomErrorClear.Click += new System.EventHandler(this.mnuGlobalErrorClear_Click);
			// 
			// cmMonitor
			// 
			this.cmMonitor.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuMonitorMapToColumns,
            this.mnuMonitorCloneProperties,
            this.mnuMonitorControl,
            this.mnuMonitorSpace1,
            this.mnuMonitorRemove,
            this.mnuMonitorSpace2,
            this.mnuMonitorRefreshSelected,
            this.mnuMonitorRefreshProject,
            this.mnuMonitorSystemOff,
            this.mnuMonitorMacros,
            this.mnuMonitorErrorClear,
            this.mnuMonitorTelnet,
            this.mnuMonitorErrors,
            this.mnuViewLinks,
            this.mnuTPCRestart});
			// 
			// mnuMonitorMapToColumns
			// 
			this.mnuMonitorMapToColumns.Index = 0;
			this.mnuMonitorMapToColumns.Text = "TekMonitor View Editor";
			this.mnuMonitorMapToColumns.Click += new System.EventHandler(this.mnuMonitorMapToColumns_Click);
			// 
			// mnuMonitorCloneProperties
			// 
			this.mnuMonitorCloneProperties.Index = 1;
			this.mnuMonitorCloneProperties.Text = "Clone TekMonitor Properties";
			this.mnuMonitorCloneProperties.Click += new System.EventHandler(this.mnuMonitorCloneProperties_Click);
			// 
			// mnuMonitorControl
			// 
			this.mnuMonitorControl.Index = 2;
			this.mnuMonitorControl.Text = "TekMonitor Control";
			this.mnuMonitorControl.Click += new System.EventHandler(this.mnuMonitorControl_Click);
			// 
			// mnuMonitorSpace1
			// 
			this.mnuMonitorSpace1.Index = 3;
			this.mnuMonitorSpace1.Text = "-";
			// 
			// mnuMonitorRemove
			// 
			this.mnuMonitorRemove.Index = 4;
			this.mnuMonitorRemove.Text = "Remove TekMonitor";
			this.mnuMonitorRemove.Click += new System.EventHandler(this.mnuMonitorRemove_Click);
			// 
			// mnuMonitorSpace2
			// 
			this.mnuMonitorSpace2.Index = 5;
			this.mnuMonitorSpace2.Text = "-";
			// 
			// mnuMonitorRefreshSelected
			// 
			this.mnuMonitorRefreshSelected.Index = 6;
			this.mnuMonitorRefreshSelected.Text = "Refresh Selected";
			this.mnuMonitorRefreshSelected.Click += new System.EventHandler(this.mnuMonitorRefreshSelected_Click);
			// 
			// mnuMonitorRefreshProject
			// 
			this.mnuMonitorRefreshProject.Index = 7;
			this.mnuMonitorRefreshProject.Text = "Refresh Project";
			this.mnuMonitorRefreshProject.Click += new System.EventHandler(this.mnuMonitorRefreshProject_Click);
			// 
			// mnuMonitorSystemOff
			// 
			this.mnuMonitorSystemOff.Index = 8;
			this.mnuMonitorSystemOff.Text = "System Off";
			this.mnuMonitorSystemOff.Click += new System.EventHandler(this.mnuMonitorSystemOff_Click);
			// 
			// mnuMonitorMacros
			// 
			this.mnuMonitorMacros.Index = 9;
			this.mnuMonitorMacros.Text = "Execute Macro";
			this.mnuMonitorMacros.Select += new System.EventHandler(this.mnuMonitorMacros_Select);
			// 
			// mnuMonitorErrorClear
			// 
			this.mnuMonitorErrorClear.Index = 10;
			this.mnuMonitorErrorClear.Text = "Execute Error Clear";
			this.mnuMonitorErrorClear.Click += new System.EventHandler(this.mnuGlobalErrorClear_Click);
			// 
			// mnuMonitorTelnet
			// 
			this.mnuMonitorTelnet.Index = 11;
			this.mnuMonitorTelnet.Text = "Open Telnet Session";
			this.mnuMonitorTelnet.Click += new System.EventHandler(this.mnuMonitorTelnet_Click);
			// 
			// mnuMonitorErrors
			// 
			this.mnuMonitorErrors.Index = 12;
			this.mnuMonitorErrors.Text = "Show Errors";
			this.mnuMonitorErrors.Click += new System.EventHandler(this.mnuMonitorErrors_Click);
			// 
			// mnuViewLinks
			// 
			this.mnuViewLinks.Index = 13;
			this.mnuViewLinks.Text = "View Linked Files";
			this.mnuViewLinks.Click += new System.EventHandler(this.mnuViewLinks_Click);
			// 
			// tvMonitors
			// 
			this.tvMonitors.AllowDrop = true;
			this.tvMonitors.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.tvMonitors.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tvMonitors.ContextMenu = this.cmLocation;
			this.tvMonitors.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F);
			this.tvMonitors.HideSelection = false;
			this.tvMonitors.ImageIndex = 0;
			this.tvMonitors.ImageList = this.ilSmall;
			this.tvMonitors.Location = new System.Drawing.Point(0, 0);
			this.tvMonitors.Name = "tvMonitors";
			this.tvMonitors.SelectedImageIndex = 0;
			this.tvMonitors.SelectedNodes = ((System.Collections.ArrayList)(resources.GetObject("tvMonitors.SelectedNodes")));
			this.tvMonitors.Size = new System.Drawing.Size(304, 124);
			this.tvMonitors.Sorted = true;
			this.tvMonitors.TabIndex = 4;
			this.tvMonitors.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvMonitors_AfterLabelEdit);
			this.tvMonitors.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvMonitors_ItemDrag);
			this.tvMonitors.NodeMouseHover += new System.Windows.Forms.TreeNodeMouseHoverEventHandler(this.tvMonitors_NodeMouseHover);
			this.tvMonitors.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvMonitors_AfterSelect);
			this.tvMonitors.DragDrop += new System.Windows.Forms.DragEventHandler(this.tvMonitors_DragDrop);
			this.tvMonitors.DragEnter += new System.Windows.Forms.DragEventHandler(this.tvMonitors_DragEnter);
			this.tvMonitors.DragOver += new System.Windows.Forms.DragEventHandler(this.tvMonitors_DragOver);
			this.tvMonitors.Enter += new System.EventHandler(this.tvMonitors_Enter);
			this.tvMonitors.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tvMonitors_MouseDoubleClick);
			this.tvMonitors.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvMonitors_MouseDown);
			this.tvMonitors.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tvMonitors_MouseMove);
			this.tvMonitors.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tvMonitors_MouseUp);
            // 
            // mnuTPCRestart
            // 
            this.mnuTPCRestart.Index = 14;
            this.mnuTPCRestart.Text = "Restart TEKPC";
            this.mnuTPCRestart.Click += new System.EventHandler(this.mnuTPCRestart_Click);
            // 
            // ucMonitorTree
            // 
            this.Controls.Add(this.tvMonitors);
            this.Name = "ucMonitorTree";
            this.Size = new System.Drawing.Size(304, 124);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
