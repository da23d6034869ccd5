/*
 * Defines the Class table and converts between Class rows and Registry rows under HKCR CLSID keys.
 * ConvertAllRegistry receives two handlers, AddClassRow and then AddClassInfo. AddClassInfo only
 * fills CLSIDs that already have Class rows, so it depends on AddClassRow having made them.
 * ConvertRowToRegistry reverses both: it writes the registry rows into the class's component and
 * deletes the Class row. The stored form1 gives the handlers access to the Component,
 * FeatureComponents and Registry tables.
 */
using System;
using System.Data;
namespace IxtaBex
{
	/// <summary>
	/// Summary description for Class.
	/// </summary>
	public class T_Class : Table
	{
		Form1 form1;
		/// <summary>
		/// Server key names accepted under CLSID\{guid}; the spelling stored in Context is taken
		/// from this list.
		/// </summary>
		static readonly string[] contexts = { "LocalServer", "LocalServer32", "InprocServer", "InprocServer32" };

		public T_Class(bool hasChanges, Form1 thisForm) : base("Class")
		{
			form1 = thisForm;
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("CLSID", typeof(string), 38, false));
				Columns.Add(new MsiDataColumn("Context", typeof(string), 32, false));
				Columns.Add(new MsiDataColumn("Component_", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("ProgId_Default", typeof(string), 255, false));
				Columns.Add(new MsiDataColumn("Description", typeof(string), 255, true));
				Columns.Add(new MsiDataColumn("AppId_", typeof(string), 38, false));
				Columns.Add(new MsiDataColumn("FileTypeMask", typeof(string), 255, false));
				Columns.Add(new MsiDataColumn("Icon_", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("IconIndex", typeof(short), -1, false));
				Columns.Add(new MsiDataColumn("DefInprocHandler", typeof(string), 32, false));
				Columns.Add(new MsiDataColumn("Argument", typeof(string), 255, false));
				Columns.Add(new MsiDataColumn("Feature_", typeof(string), 38, false, false));
				Columns.Add(new MsiDataColumn("Attributes", typeof(short), -1, false));
				// The key is CLSID, Context and Component_, which matches the three values that
				// AddClassRow passes to Rows.Contains.
				setPrimaryKeys(3);
			}
		}
	
		public void ConvertAllRegistry(Form1 form1, IxtaBex.Progress.IProgressCallback callback)
		{
			ConvertAllRegistry(form1, callback, delegate(DataRow row) { form1.ConvertRegistryRow_Invoke(AddClassRow, row); },
				delegate(DataRow row) { form1.ConvertRegistryRow_Invoke(AddClassInfo, row); }, "Classes");
		}

		public void ConvertAllToRegistry(Form1 form1, IxtaBex.Progress.IProgressCallback callback)
		{
			ConvertAllToRegistry(form1, callback, new Form1.ConvertRowToRegistryInvoker(ConvertRowToRegistry));
		}

		/// <summary>
		/// The parts of a Registry row's key when it is under HKEY_CLASSES_ROOT (root 0) and has
		/// a default (unnamed) value; null otherwise.
		/// </summary>
		public static string[] GetClassesRootDefault(DataRow row)
		{
			if (row["Root"] == DBNull.Value || Convert.ToInt32(row["Root"]) != 0 || row["Key"] == DBNull.Value || row["Value"] == DBNull.Value
				|| (row["Name"] != DBNull.Value && ((string)row["Name"]).Length > 0))
				return null;
			// For example, CLSID\{G}\InprocServer32 splits into the three parts CLSID, {G} and
			// InprocServer32.
			return ((string)row["Key"]).Split('\\');
		}

		/// <summary>
		/// CLSID\{guid}\InprocServer32 (or another server context) names the server file: a Class
		/// row in that file's component (or the registry row's own) takes the registry row's place.
		/// A quoted server path is followed by its argument.
		/// </summary>
		public void AddClassRow(DataRow row)
		{
			string[] parts = GetClassesRootDefault(row);
			if (parts == null || parts.Length != 3 || !parts[0].ToUpper().Equals("CLSID"))
				return;
			// The match ignores case, so a key ending in inprocserver32 is stored with the context
			// InprocServer32.
			string context = Array.Find(contexts, delegate(string c) { return c.ToUpper().Equals(parts[2].ToUpper()); });
			if (context == null)
				return;
			string value = (string)row["Value"];
			string comp = ((T_Component)form1.getTable("Component")).GetComponentFromValue(value);
			if (comp == null)
				comp = (string)row["Component_"];
			string clsid = parts[1].ToUpper();
			// A registry row that repeats an existing key adds no second Class row, but it is
			// still deleted below.
			if (!Rows.Contains(new object[] { clsid, context, comp }))
			{
				DataRow newRow = NewRow();
				newRow["CLSID"] = clsid;
				newRow["Context"] = context;
				newRow["Component_"] = comp;
				// Feature_ is looked up from FeatureComponents for the chosen component.
				newRow["Feature_"] = ((T_FeatureComponents)form1.getTable("FeatureComponents")).getFeatureForComponent(comp);
				// Example: for "C:\a.exe" /x the closing quote is at index 9 and Substring(10)
				// trims to /x. An unquoted value, or a quoted one with nothing after it, leaves
				// Argument empty.
				if (value.StartsWith("\"") && value.IndexOf('"', 1) > 0 && value.Substring(value.IndexOf('"', 1) + 1).Trim().Length > 0)
					newRow["Argument"] = value.Substring(value.IndexOf('"', 1) + 1).Trim();
				Rows.Add(newRow);
				form1.ErrorGrid_AddInfo("Added Class Entry :" + clsid, "Class", clsid);
			}
			// The registry row is deleted whether or not a new Class row was added.
			row.Delete();
		}

		/// <summary>
		/// Folds CLSID\{guid} (description, AppID value) and CLSID\{guid}\ProgID into the Class
		/// rows of that CLSID.
		/// </summary>
		public void AddClassInfo(DataRow row)
		{
			if (row["Root"] == DBNull.Value || Convert.ToInt32(row["Root"]) != 0 || row["Key"] == DBNull.Value || row["Value"] == DBNull.Value)
				return;
			string[] parts = ((string)row["Key"]).Split('\\');
			if (parts.Length < 2 || !parts[0].ToUpper().Equals("CLSID"))
				return;
			// A missing Name counts as the key's default value.
			string name = row["Name"] == DBNull.Value ? "" : (string)row["Name"];
			string column = null;
			// Only three shapes fold in: the default of CLSID\{G} becomes Description, its value
			// named AppID becomes AppId_, and the default of CLSID\{G}\ProgID becomes
			// ProgId_Default.
			if (parts.Length == 2 && name.Length == 0)
				column = "Description";
			else if (parts.Length == 2 && name.ToUpper().Equals("APPID"))
				column = "AppId_";
			else if (parts.Length == 3 && parts[2].ToUpper().Equals("PROGID") && name.Length == 0)
				column = "ProgId_Default";
			// Every Class row of the CLSID, across all contexts and components, receives the same
			// value.
			DataRow[] rows = Select("CLSID='" + parts[1].ToUpper().Replace("'", "''") + "'", "", DataViewRowState.CurrentRows);
			// An unknown shape, or a CLSID with no Class row, leaves the registry row in place.
			if (column == null || rows.Length == 0)
				return;
			foreach (DataRow classRow in rows)
				classRow[column] = row["Value"];
			row.Delete();
		}

		/// <summary>
		/// Writes CLSID\{guid}\Context = [#key file] (quoted before an argument), the description,
		/// ProgID and AppID back as Registry rows of the class's component.
		/// </summary>
		public void ConvertRowToRegistry(DataRow thisRow, Form1 form1)
		{
			T_Registry regTable = (T_Registry)form1.getTable("Registry");
			string comp = (string)thisRow["Component_"];
			string key = "CLSID\\" + thisRow["CLSID"];
			// Formatted text naming the component's key file, which Windows Installer resolves to
			// that file's path.
			string value = "[#" + ((T_Component)form1.getTable("Component")).getKeyFileFromComponent(comp) + "]";
			// With an argument the path is quoted, as in "[#k]" /x, which is the shape AddClassRow
			// parses back into Argument.
			if (thisRow["Argument"] != DBNull.Value)
				value = "\"" + value + "\" " + thisRow["Argument"];
			// Root "0" is the same root that AddClassRow and AddClassInfo read.
			regTable.AddRegistryKey(form1, "0", key + "\\" + thisRow["Context"], "", value, "Registry", comp);
			if (thisRow["Description"] != DBNull.Value)
				regTable.AddRegistryKey(form1, "0", key, "", (string)thisRow["Description"], "Registry", comp);
			if (thisRow["ProgId_Default"] != DBNull.Value)
				regTable.AddRegistryKey(form1, "0", key + "\\ProgID", "", (string)thisRow["ProgId_Default"], "Registry", comp);
			if (thisRow["AppId_"] != DBNull.Value)
				regTable.AddRegistryKey(form1, "0", key, "AppID", (string)thisRow["AppId_"], "Registry", comp);
			thisRow.Delete();
		}
	}
}
