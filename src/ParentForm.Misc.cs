using System;
using System.Collections;
using System.Windows.Forms;

namespace IxtaBex
{
	/// <summary>
	/// ParentForm's recent files list and Package Cleaner command.
	/// </summary>
	public partial class ParentForm
	{
		private const int RecentCount = 4;
		private MenuItem menuRecent;

		partial void AddMoreCommands(MenuItem file)
		{
			this.menuRecent = new MenuItem("Recent &Files");
			file.MenuItems.Add(new MenuItem("-"));
			file.MenuItems.Add(this.menuRecent);
			file.MenuItems.Add(new MenuItem("Package &Cleaner...", delegate { new PackageCleaner().Show(this); }));
			// A package opened is remembered before its window is shown (ShowProject), as the menu
			// merged with the window's is built when it comes up; one saved under its name is
			// remembered when its window comes up again.
			this.MdiChildActivate += delegate
			{
				Form1 project = this.ActiveMdiChild as Form1;
				if (project != null && project.projectType == ProjectType.MSI_EXIST)
					RememberFile(project.getDataSet().GetFileName());
			};
			FillRecentFiles();
		}

		/// <summary>
		/// The remembered packages, most recent first.
		/// </summary>
		public string[] GetRecentFiles()
		{
			ArrayList files = new ArrayList();
			for (int i = 1; i <= RecentCount; i++)
			{
				string file = RegistryMsi.getValue(RegistryMsi.RecentFiles, "File" + i) as string;
				if (file != null && file.Length > 0)
					files.Add(file);
			}
			return (string[])files.ToArray(typeof(string));
		}

		private void RememberFile(string fileName)
		{
			ArrayList files = new ArrayList(GetRecentFiles());
			files.Remove(fileName);
			files.Insert(0, fileName);
			for (int i = 0; i < Math.Min(files.Count, RecentCount); i++)
				RegistryMsi.setValue(RegistryMsi.RecentFiles, "File" + (i + 1), files[i]);
			FillRecentFiles();
		}

		private void FillRecentFiles()
		{
			this.menuRecent.MenuItems.Clear();
			foreach (string file in GetRecentFiles())
			{
				string fileName = file;
				this.menuRecent.MenuItems.Add(new MenuItem(fileName, delegate { OpenProject(fileName); }));
			}
			this.menuRecent.Enabled = this.menuRecent.MenuItems.Count > 0;
		}
	}
}
