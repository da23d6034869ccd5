using System;
using System.Data;
namespace IxtaBex
{
	/// <summary>
	/// Summary description for Registry.
	/// </summary>
	public class T_Registry : Table
	{
		public T_Registry(bool hasChanges, Form1 thisForm) : base("Registry")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Registry", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Root", typeof(short), -1, false, false));
				Columns.Add(new MsiDataColumn("Key", typeof(string), 255, true, false));
				Columns.Add(new MsiDataColumn("Name", typeof(string), 255, true));
				Columns.Add(new MsiDataColumn("Value", typeof(string), 0, true));
				Columns.Add(new MsiDataColumn("Component_", typeof(string), 72, false, false));
				setPrimaryKeys(1);
			}
		}
	
		/// <summary>
		/// Adds a row for the value name under root (a number "0" to "4") and key, and returns its
		/// Registry key: keyName when free (a new "Registry"+n when null). An empty name is the
		/// default value; a value that is not a string is converted by ConvertValueToString. A
		/// null or empty component gives the package's component "Registry", made as the landing
		/// panel's Add New Component makes one when the package has none.
		/// </summary>
		public string AddRegistryKey(Form1 form1, string root, string key, string name, object value, string keyName, string component)
		{
			DataRow row = NewRow();
			row["Registry"] = CreateKeyValue(keyName == null ? "Registry" + GetHighestValueRegKey() : keyName);
			row["Root"] = Convert.ToInt16(root);
			row["Key"] = key == null ? "" : key;
			row["Name"] = name == null || name == "" ? (object)DBNull.Value : name;
			string text = value as string;
			if (value != null && text == null)
				text = ConvertValueToString(value);
			row["Value"] = text == null ? (object)DBNull.Value : text;
			if (component == null || component == "")
			{
				DataRow compRow = form1.getTable("Component").getDataRow("Registry");
				component = compRow != null ? (string)compRow["Component"] : form1.GetTreeView().AddNewComponent("Registry");
			}
			row["Component_"] = component;
			Rows.Add(row);
			return (string)row["Registry"];
		}

		/// <summary>
		/// The number after the highest "Registry"+n key in use, so "Registry"+n is free (1 when
		/// there is none).
		/// </summary>
		public int GetHighestValueRegKey()
		{
			int highest = 0;
			foreach (DataRow row in Select(null, null, DataViewRowState.CurrentRows))
			{
				string regKey = (string)row["Registry"];
				int number;
				if (regKey.StartsWith("Registry", StringComparison.OrdinalIgnoreCase) && int.TryParse(regKey.Substring(8), out number) && number > highest)
					highest = number;
			}
			return highest + 1;
		}

		/// <summary>
		/// The machine's value valueName of root ("HKEY_CURRENT_USER" ...) and subKey in the
		/// Registry table's form, or null when the key or value is missing.
		/// </summary>
		public static string GetValueString(string root, string subKey, string valueName)
		{
			Microsoft.Win32.RegistryKey key = RegistryMsi.getRootKeyFromString(root).OpenSubKey(subKey);
			if (key == null)
				return null;
			string text = (string)GetValueString(key, valueName);
			key.Close();
			return text;
		}

		/// <summary>
		/// The value valueName of key in the Registry table's form; an expandable string keeps its
		/// variables and gets "#%".
		/// </summary>
		public static object GetValueString(Microsoft.Win32.RegistryKey key, string valueName)
		{
			if (key.GetValue(valueName) == null)
				return null;
			if (key.GetValueKind(valueName) == Microsoft.Win32.RegistryValueKind.ExpandString)
				return "#%" + key.GetValue(valueName, null, Microsoft.Win32.RegistryValueOptions.DoNotExpandEnvironmentNames);
			return ConvertValueToString(key.GetValue(valueName));
		}

		/// <summary>
		/// "0" to "4" for HKEY_CLASSES_ROOT, HKEY_CURRENT_USER, HKEY_LOCAL_MACHINE, HKEY_USERS and
		/// HKEY_CURRENT_CONFIG; null for any other name.
		/// </summary>
		public static string returnRootKeyAsNumber(string root)
		{
			return RegistryPanel.getRootKeyFromPath(root, true);
		}

		/// <summary>
		/// The hive of a path ("My Computer\HKEY_CURRENT_USER\Software" or "\HKEY_CURRENT_USER\Software"),
		/// as its name or, with asNumber, as its number.
		/// </summary>
		public static string getRootKeyFromPath(string fullPath, bool asNumber)
		{
			return RegistryPanel.getRootKeyFromPath(fullPath, asNumber);
		}

		/// <summary>
		/// The part of a path after its hive ("Software\A"), "" for a hive alone.
		/// </summary>
		public static string getSubKeyFromPath(string fullPath)
		{
			return RegistryPanel.getSubKeyFromPath(fullPath);
		}

		/// <summary>
		/// The hive name of a Root number 0 to 4; null for any other.
		/// </summary>
		public static string GetRootNameFromRootNumber(short root)
		{
			string[] names = { "HKEY_CLASSES_ROOT", "HKEY_CURRENT_USER", "HKEY_LOCAL_MACHINE", "HKEY_USERS", "HKEY_CURRENT_CONFIG" };
			return root >= 0 && root < names.Length ? names[root] : null;
		}

		/// <summary>
		/// A registry value in the Registry table's form: an integer as "#" and its decimal value,
		/// bytes as "#x" and two hex digits each, strings joined by "[~]", a string starting with
		/// "#" with one more "#" in front; null stays null.
		/// </summary>
		public static string ConvertValueToString(object value)
		{
			if (value == null)
				return null;
			if (value is int || value is long)
				return "#" + value;
			if (value is byte[])
				return "#x" + BitConverter.ToString((byte[])value).Replace("-", "");
			if (value is string[])
				return string.Join("[~]", (string[])value);
			string text = value.ToString();
			return text.StartsWith("#") ? "#" + text : text;
		}
	}
}
