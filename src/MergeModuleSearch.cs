using System;
using System.IO;

namespace IxtaBex
{
	/// <summary>
	/// Finds a merge module by its ModuleID in the default module folders: the folder of the
	/// package and the folders of the "Options" setting "ModuleSearchPath" (separated by ';').
	/// </summary>
	public class MergeModuleSearch
	{
		public const string SearchPathValue = "ModuleSearchPath";
		private Form1 form1;
		private bool show;

		/// <summary>
		/// With show set the result of each search is written to the output list.
		/// </summary>
		public MergeModuleSearch(Form1 form1, bool show)
		{
			this.form1 = form1;
			this.show = show;
		}

		/// <summary>
		/// The path of the first .msm in the default folders whose ModuleSignature ModuleID is
		/// moduleId, or null.
		/// </summary>
		public string FindModule(string moduleId)
		{
			string folders = Path.GetDirectoryName(Path.GetFullPath(this.form1.getDataSet().GetFileName())) + ";" + RegistryMsi.getValue(RegistryMsi.OptionsKey, SearchPathValue);
			foreach (string folder in folders.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
			{
				if (!Directory.Exists(folder))
					continue;
				foreach (string fileName in Directory.GetFiles(folder, "*.msm"))
				{
					string name = null, description = null, version = null;
					MsiDatabase db = new MsiDatabase(fileName);
					if (!db.Open(Msidb.MSIDBOPEN.READONLY))
						continue;
					db.GetModuleDetails(ref name, ref description, ref version);
					db.Close();
					if (name.TrimEnd(' ', '\0') == moduleId)
					{
						if (this.show)
							this.form1.Output_AddInfo("The module " + moduleId + " was found at " + fileName);
						return fileName;
					}
				}
			}
			if (this.show)
				this.form1.Output_AddInfo("The module " + moduleId + " was not found in " + folders);
			return null;
		}
	}
}
