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
	
		public string AddRegistryKey(Form1 form1, string root, string key, string name, object value, string keyName, string component) { throw new NotImplementedException(); }
		public int GetHighestValueRegKey() { throw new NotImplementedException(); }
		public static string GetValueString(string root, string subKey, string valueName) { throw new NotImplementedException(); }
		public static object GetValueString(Microsoft.Win32.RegistryKey key, string valueName) { throw new NotImplementedException(); }
		public static string returnRootKeyAsNumber(string root) { throw new NotImplementedException(); }
		public static string getRootKeyFromPath(string fullPath, bool asNumber) { throw new NotImplementedException(); }
		public static string getSubKeyFromPath(string fullPath) { throw new NotImplementedException(); }
		public static string GetRootNameFromRootNumber(short root) { throw new NotImplementedException(); }
		public static string ConvertValueToString(object value) { throw new NotImplementedException(); }
	}
}
