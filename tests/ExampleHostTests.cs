/*
 * A test saves a small project with two units in rooms, a phantom unit and one unit in hold, opens
 * it in the example host form, and checks how the host's tree, grid and hold list show it. It then
 * moves the held unit into a room and back through host methods. Next it drags a unit between
 * rooms by calling the tree's drop handler directly. After the host closes, it reopens the saved
 * file to check what was written.
 */
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using mineTix.Common;
using mineTix.Common.DataService;
using mineTix.Common.WinControls;
using mineTix.Examples;
using Xunit;

namespace mineTix.Tests
{
    /// <summary>
    /// The example host started on a saved project, as its start line starts it. Needs a display
    /// (xvfb-run).
    /// </summary>
    public class ExampleHostTests
    {
        [Fact]
        public void HostForm_ShowsTheProjectInTheTreeAndTheGridAndMovesUnitsBetweenHoldAndRooms()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            tvProject project = new tvProject { FileName = Path.Combine(folder, "North.tvp") };
            foreach (string room in new[] { "101", "102" })
            {
                tvMonitorActive monitor = new tvMonitorActive { SerialNumber = "TCA0" + room, Name = "Projector " + room, RoomName = "Room " + room };
                monitor.MonitorColumnSet(project.DefaultMonitorColumnMap);
                project.MonitorsActive.Add(monitor);
            }
            // A phantom in a room stays out of the grid.
            project.MonitorsActive.Add(new tvMonitorPhantom { SerialNumber = "P0001", Name = "Spare", RoomName = "Room 101" });
            // This unit has no room name and goes only into the hold list, so at first it appears
            // in neither the tree nor the grid.
            tvMonitorActive held = new tvMonitorActive { SerialNumber = "TCA0103", Name = "Projector 103" };
            held.MonitorColumnSet(project.DefaultMonitorColumnMap);
            project.MonitorsInHold.Add(held);
            // Save takes the project by ref and must succeed, since the host reads the project
            // from this file.
            Assert.True(tvDataServiceProject.Save(ref project));

            using (frmHost host = new frmHost(folder, project.FileName))
            {
                host.Show();
                // The host's panels are user controls, so their inner controls are reached by name
                // with a nested search.
                TreeView tree = (TreeView)host.Tree.Controls.Find("tvMonitors", true)[0];
                DataGrid grid = (DataGrid)host.Grid.Controls.Find("dgGrid", true)[0];
                ListView hold = (ListView)host.HoldList.Controls.Find("lvList", true)[0];

                Assert.Equal(new[] { "Projector 101", "Projector 102", "Spare" },
                    Nodes(tree.Nodes).Where(n => n.Tag != null).Select(n => n.Text).OrderBy(t => t));
                Assert.Equal(new[] { "TCA0101", "TCA0102" },
                    ((DataTable)grid.DataSource).Rows.Cast<DataRow>().Select(r => (string)r[0]).OrderBy(s => s));
                Assert.Equal(new[] { "TCA0103" }, hold.Items.Cast<ListViewItem>().Select(i => ((IMonitor)i.Tag).SerialNumber));
                Assert.True(((tvMonitorActive)hold.Items[0].Tag).IsInHolding);

                // Dropped on a room, the unit leaves the hold list for that room; the grid's move
                // to hold takes it back.
                host.MonitorToRoom((IMonitor)hold.Items[0].Tag, Nodes(tree.Nodes).Single(n => n.Text == "Room 102"));
                Assert.Empty(hold.Items);
                // The tree node's Tag is expected to be that same unit, now no longer flagged as
                // held.
                Assert.False(((tvMonitorActive)Nodes(tree.Nodes).Single(n => n.Text == "Projector 103").Tag).IsInHolding);
                Assert.Equal(new[] { "Projector 102", "Projector 103" },
                    Nodes(tree.Nodes).Single(n => n.Text == "Room 102").Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(t => t));
                host.MoveToHold((IMonitor)Nodes(tree.Nodes).Single(n => n.Text == "Projector 103").Tag);
                // MoveToHold removes the unit's node from the tree entirely, not only from its
                // room.
                Assert.DoesNotContain(Nodes(tree.Nodes), n => n.Text == "Projector 103");
                Assert.Equal(new[] { "TCA0103" }, hold.Items.Cast<ListViewItem>().Select(i => ((IMonitor)i.Tag).SerialNumber));
                Assert.True(((tvMonitorActive)hold.Items[0].Tag).IsInHolding);

                // A unit dragged in the tree onto another room moves there.
                TreeNode dragged = Nodes(tree.Nodes).Single(n => n.Text == "Projector 101");
                tree.SelectedNode = dragged;
                // Expanding lays out every node, so the room node has real bounds to aim at.
                tree.ExpandAll();
                Rectangle room = Nodes(tree.Nodes).Single(n => n.Text == "Room 102").Bounds;
                // DragEventArgs takes screen coordinates, so the point two pixels inside the room
                // node is converted from tree coordinates.
                Point at = tree.PointToScreen(new Point(room.X + 2, room.Y + 2));
                // The drag payload is built as the tree builds it: the multi-select tree's
                // selected nodes and their object type, the source control's name and the dragged
                // node.
                tvArrayList nodes = new tvArrayList(((TreeViewMS)tree).SelectedNodes);
                DataObject data = new DataObject(new tvDragDropData(host.Tree.Name, nodes.objectType, nodes, dragged));
                // OnDragDrop is protected, so reflection invokes it; this skips the system drag
                // loop, which needs real mouse input.
                typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(tree, new object[] { new DragEventArgs(data, 0, at.X, at.Y, DragDropEffects.Move, DragDropEffects.Move) });
                Assert.Equal(new[] { "Projector 101", "Projector 102" },
                    Nodes(tree.Nodes).Single(n => n.Text == "Room 102").Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(t => t));
                // Room 101 keeps only the phantom once Projector 101 has left it.
                Assert.Equal(new[] { "Spare" }, Nodes(tree.Nodes).Single(n => n.Text == "Room 101").Nodes.Cast<TreeNode>().Select(n => n.Text));
                // Closing the host is expected to write the project back, which the reopened file
                // below checks.
                host.Close();
            }
            // The held unit keeps "Room 102" from its earlier drop even after going back to hold,
            // and the cast expects it to reopen as a tvMonitorStandard.
            Assert.Equal("Room 102", ((tvMonitorStandard)tvDataServiceProject.Open(project.FileName).MonitorsInHold[0]).RoomName);
        }

        private static TreeNode[] Nodes(TreeNodeCollection nodes)
        {
            // Flattens the tree depth first, each node before its children, so queries can search
            // every level at once.
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes))).ToArray();
        }
    }
}
