using System;
using System.IO;
using System.Windows.Forms;

namespace mineTix.Examples
{
	public static class Program
	{
		/// <summary>
		/// HostExample.exe folder [project.tvp]: the settings and their Drivers, Templates and
		/// Projects folders are under folder; without a project file, Project.tvp in the
		/// Projects folder.
		/// </summary>
		[STAThread]
		public static void Main(string[] args)
		{
			if (args.Length < 1)
			{
				Console.Error.WriteLine("usage: HostExample.exe folder [project.tvp]");
				return;
			}
			string basePath = Path.GetFullPath(args[0]);
			string projectFileName = args.Length > 1 ? Path.GetFullPath(args[1]) :
				Path.Combine(basePath, "Projects", "Project.tvp");
			Application.EnableVisualStyles();
			Application.Run(new frmHost(basePath, projectFileName));
		}
	}
}
