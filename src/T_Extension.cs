/*
 * Holds the Extension table and moves .ext = ProgID data between it and registry rows in both
 * directions. ConvertAllRegistry passes each registry row through Form1 to AddExtensionRow, and
 * ConvertAllToRegistry passes each Extension row to ConvertRowToRegistry. In each direction, the
 * row that has been read is deleted once it has been converted.
 */
using System;
using System.Data;
namespace IxtaBex
{
	/// <summary>
	/// Summary description for Extension.
	/// </summary>
	public class T_Extension : Table
	{
		/// <summary>
		/// Set in the constructor so that AddExtensionRow can reach the ProgId, Class and
		/// FeatureComponents tables and log what it adds.
		/// </summary>
		Form1 form1;
		public T_Extension(bool hasChanges, Form1 thisForm) : base("Extension")
		{
			form1 = thisForm;
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Extension", typeof(string), 255, false));
				Columns.Add(new MsiDataColumn("Component_", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("ProgId_", typeof(string), 255, false));
				Columns.Add(new MsiDataColumn("MIME_", typeof(string), 64, false));
				Columns.Add(new MsiDataColumn("Feature_", typeof(string), 38, false, false));
				setPrimaryKeys(2);
			}
		}
	
		public void ConvertAllRegistry(Form1 form1, IxtaBex.Progress.IProgressCallback callback)
		{
			// The delegate captures the form1 parameter, which hides the field of the same name.
			ConvertAllRegistry(form1, callback, delegate(DataRow row) { form1.ConvertRegistryRow_Invoke(AddExtensionRow, row); }, null, "Extensions");
		}

		public void ConvertAllToRegistry(Form1 form1, IxtaBex.Progress.IProgressCallback callback)
		{
			ConvertAllToRegistry(form1, callback, new Form1.ConvertRowToRegistryInvoker(ConvertRowToRegistry));
		}

		/// <summary>
		/// .ext = ProgID becomes an Extension row in the component of the ProgID's class, or else
		/// in the registry row's own component.
		/// </summary>
		public void AddExtensionRow(DataRow row)
		{
			string[] parts = T_Class.GetClassesRootDefault(row);
			// Only a single part that starts with a dot and has text after it is taken, so ".txt"
			// gives "txt". Any other shape returns early and leaves the registry row in place.
			if (parts == null || parts.Length != 1 || !parts[0].StartsWith(".") || parts[0].Length < 2)
				return;
			string extension = parts[0].Substring(1);
			string progId = (string)row["Value"];
			DataRow progIdRow = form1.getTable("ProgId").getDataRow(progId);
			DataRow classRow = progIdRow == null || progIdRow["Class_"] == DBNull.Value ? null : form1.getTable("Class").getDataRow((string)progIdRow["Class_"]);
			string comp = classRow != null ? (string)classRow["Component_"] : (string)row["Component_"];
			// This relies on Extension and Component_ being the two key columns. When such a row
			// already exists, nothing is added.
			if (!Rows.Contains(new object[] { extension, comp }))
			{
				DataRow newRow = NewRow();
				newRow["Extension"] = extension;
				newRow["Component_"] = comp;
				if (progIdRow != null)
					newRow["ProgId_"] = progIdRow["ProgId"];
				newRow["Feature_"] = ((T_FeatureComponents)form1.getTable("FeatureComponents")).getFeatureForComponent(comp);
				Rows.Add(newRow);
				form1.ErrorGrid_AddInfo("Added Extension Entry :" + extension, "Extension", extension);
			}
			// The row is deleted on both branches, so a registry entry whose Extension row already
			// existed still disappears.
			row.Delete();
		}

		/// <summary>
		/// Writes .ext = ProgID in the extension's component.
		/// </summary>
		public void ConvertRowToRegistry(DataRow thisRow, Form1 form1)
		{
			// Rows without a ProgId_ write nothing but are still deleted below.
			if (thisRow["ProgId_"] != DBNull.Value)
				((T_Registry)form1.getTable("Registry")).AddRegistryKey(form1, "0", "." + thisRow["Extension"], "", (string)thisRow["ProgId_"], "Registry", (string)thisRow["Component_"]);
			thisRow.Delete();
		}
	}
}
