using System;
using System.Collections;
using System.Data;
using System.IO;

namespace IxtaBex
{
	/// <summary>
	/// Puts what a capture found into the package: files (source paths), INI entries
	/// (IniFileEntry) and registry values (RegInfo with the full key name, hive first). The INI
	/// entries and registry values go into one new component, "Captured".
	/// </summary>
	public class AddCapturedInfomation
	{
		Form1 form1;
		ArrayList files;
		ArrayList iniEntries;
		ArrayList regEntries;

		public AddCapturedInfomation(Form1 thisForm, ArrayList filesAdd, ArrayList ini, ArrayList reg)
		{
			form1 = thisForm;
			files = filesAdd;
			iniEntries = ini;
			regEntries = reg;
		}

		public void Add()
		{
			T_Directory dirTable = (T_Directory)form1.getTable("Directory");
			foreach (string path in files)
				form1.getDataSet().AddFile(Path.GetFileName(path), dirTable.addDirectoryFromFullPath(Path.GetDirectoryName(path)), path, true, 0, null, null);
			if (iniEntries.Count == 0 && regEntries.Count == 0)
				return;
			string component = ((T_Component)form1.getTable("Component")).CreateNewComponent(form1, "Captured", "TARGETDIR", "", T_Component.CompKeyValue.none, null);
			Table iniTable = form1.getTable("IniFile");
			foreach (IniFileEntry entry in iniEntries)
			{
				DataRow row = iniTable.NewRow();
				row["IniFile"] = iniTable.CreateKeyValue(entry.keyName);
				// The INI file is named by its Windows path; without a folder it goes to the
				// Windows folder.
				int slash = entry.fileName.LastIndexOf('\\');
				row["FileName"] = entry.fileName.Substring(slash + 1);
				if (slash > 0)
					row["DirProperty"] = dirTable.addDirectoryFromFullPath(entry.fileName.Substring(0, slash));
				row["Section"] = entry.sectionName;
				row["Key"] = entry.keyName;
				row["Value"] = entry.keyValue;
				row["Action"] = (short)0;
				row["Component_"] = component;
				iniTable.Rows.Add(row);
			}
			T_Registry regTable = (T_Registry)form1.getTable("Registry");
			foreach (RegInfo info in regEntries)
				regTable.AddRegistryKey(form1, RegistryPanel.getRootKeyFromPath(info.KeyName, true), RegistryPanel.getSubKeyFromPath(info.KeyName), info.EntryName, info.Value, "Registry", component);
		}
	}
}
