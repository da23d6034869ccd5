using System;
using System.Data;
namespace IxtaBex
{
	/// <summary>
	/// Summary description for ProgId.
	/// </summary>
	public class T_ProgId : Table
	{
		Form1 form1;
		public T_ProgId(bool hasChanges, Form1 thisForm) : base("ProgId")
		{
			form1 = thisForm;
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("ProgId", typeof(string), 255, false));
				Columns.Add(new MsiDataColumn("ProgId_Parent", typeof(string), 255, false));
				Columns.Add(new MsiDataColumn("Class_", typeof(string), 38, false));
				Columns.Add(new MsiDataColumn("Description", typeof(string), 255, true));
				Columns.Add(new MsiDataColumn("Icon_", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("IconIndex", typeof(short), -1, false));
				setPrimaryKeys(1);
			}
		}
	
		public void ConvertAllRegistry(Form1 form1, IxtaBex.Progress.IProgressCallback callback)
		{
			ConvertAllRegistry(form1, callback, delegate(DataRow row) { form1.ConvertRegistryRow_Invoke(AddProgIdRow, row); },
				delegate(DataRow row) { form1.ConvertRegistryRow_Invoke(AddProgIdInfo, row); }, "ProgId's");
		}

		public void ConvertAllToRegistry(Form1 form1, IxtaBex.Progress.IProgressCallback callback)
		{
			ConvertAllToRegistry(form1, callback, new Form1.ConvertRowToRegistryInvoker(ConvertRowToRegistry));
		}

		/// <summary>
		/// ProgID\CLSID = {guid} makes a ProgId row of that class and goes; a .ext key naming a
		/// ProgID makes a ProgId row without a class and stays for the Extension table.
		/// </summary>
		public void AddProgIdRow(DataRow row)
		{
			string[] parts = T_Class.GetClassesRootDefault(row);
			if (parts == null)
				return;
			bool withClass = parts.Length == 2 && parts[1].ToUpper().Equals("CLSID") && !parts[0].ToUpper().Equals("CLSID");
			if (!withClass && !(parts.Length == 1 && parts[0].StartsWith(".")))
				return;
			string progId = withClass ? parts[0] : (string)row["Value"];
			DataRow progIdRow = Rows.Find(progId);
			if (progIdRow == null)
			{
				progIdRow = NewRow();
				progIdRow["ProgId"] = progId;
				Rows.Add(progIdRow);
				form1.ErrorGrid_AddInfo("Added ProgId Entry :" + progId, "ProgId", progId);
			}
			if (withClass)
			{
				progIdRow["Class_"] = ((string)row["Value"]).ToUpper();
				row.Delete();
			}
		}

		/// <summary>
		/// The default value of the ProgID key itself is the ProgId's description.
		/// </summary>
		public void AddProgIdInfo(DataRow row)
		{
			string[] parts = T_Class.GetClassesRootDefault(row);
			if (parts == null || parts.Length != 1)
				return;
			DataRow progIdRow = Rows.Find(parts[0]);
			if (progIdRow == null)
				return;
			progIdRow["Description"] = row["Value"];
			row.Delete();
		}

		/// <summary>
		/// Writes ProgID = description and ProgID\CLSID = class in the component of its class, or
		/// else of an extension using it; a ProgId in neither stays.
		/// </summary>
		public void ConvertRowToRegistry(DataRow thisRow, Form1 form1)
		{
			DataRow owner = thisRow["Class_"] == DBNull.Value ? null : form1.getTable("Class").getDataRow((string)thisRow["Class_"]);
			if (owner == null)
			{
				DataRow[] extensions = form1.getTable("Extension").Select("ProgId_='" + ((string)thisRow["ProgId"]).Replace("'", "''") + "'", "", DataViewRowState.CurrentRows);
				owner = extensions.Length > 0 ? extensions[0] : null;
			}
			if (owner == null)
				return;
			T_Registry regTable = (T_Registry)form1.getTable("Registry");
			string comp = (string)owner["Component_"];
			if (thisRow["Description"] != DBNull.Value)
				regTable.AddRegistryKey(form1, "0", (string)thisRow["ProgId"], "", (string)thisRow["Description"], "Registry", comp);
			if (thisRow["Class_"] != DBNull.Value)
				regTable.AddRegistryKey(form1, "0", thisRow["ProgId"] + "\\CLSID", "", (string)thisRow["Class_"], "Registry", comp);
			thisRow.Delete();
		}
	}
}
