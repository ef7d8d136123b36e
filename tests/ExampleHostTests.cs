using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using mineTix.Common;
using mineTix.Common.DataService;
using mineTix.Examples;
using Xunit;

namespace mineTix.Tests
{
    /// <summary>
    /// The example host (issue 13) started on a saved project, as its start line starts it.
    /// Needs a display (xvfb-run).
    /// </summary>
    public class ExampleHostTests
    {
        [Fact]
        public void HostForm_ShowsTheProjectsMonitorsInTheTreeAndTheGrid()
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
            Assert.True(tvDataServiceProject.Save(ref project));

            using (frmHost host = new frmHost(folder, project.FileName))
            {
                host.Show();
                TreeView tree = (TreeView)host.Tree.Controls.Find("tvMonitors", true)[0];
                DataGrid grid = (DataGrid)host.Grid.Controls.Find("dgGrid", true)[0];

                Assert.Equal(new[] { "Projector 101", "Projector 102" },
                    Nodes(tree.Nodes).Where(n => n.Tag != null).Select(n => n.Text).OrderBy(t => t));
                Assert.Equal(new[] { "TCA0101", "TCA0102" },
                    ((DataTable)grid.DataSource).Rows.Cast<DataRow>().Select(r => (string)r[0]).OrderBy(s => s));
                host.Close();
            }
        }

        private static TreeNode[] Nodes(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes))).ToArray();
        }
    }
}
