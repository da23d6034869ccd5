using System;
using System.Data;
using System.Windows.Forms;

namespace IxtaBex
{
	/// <summary>
	/// The landing panel and the Add commands that put one new row in a table: the row gets a new
	/// key and the values its kind needs, and the grid shows it for the user to complete.
	/// </summary>
	public partial class Form1
	{
		/// <summary>
		/// Shows the landing panel with one button per kind of item that can be added.
		/// </summary>
		public void DisplayBlankPanel()
		{
			ShowPanel(new Blank_Panel(this));
		}

		/// <summary>
		/// Asks for a command-line shortcut and shows the Shortcut row the dialog made.
		/// </summary>
		public void mI_AddCommandLine_Click(object sender, EventArgs e)
		{
			Shortcut_NewCL dialog = new Shortcut_NewCL(this);
			if (dialog.ShowDialog(this) == DialogResult.OK && dialog.GetNewRow() != null)
				GoToTablePosition("Shortcut", "Name", getTable("Shortcut").GetKeyForRow(dialog.GetNewRow()));
		}

		/// <summary>
		/// An advertised shortcut: in the program menu, its target is a feature and it starts the
		/// key file of its component.
		/// </summary>
		public void mI_AdAdShortcuts_Click(object sender, EventArgs e)
		{
			AddRowForUser("Shortcut", "NewShortcut", "Directory_", "ProgramMenuFolder", "Name", null,
				"Component_", FirstKey("Component"), "Target", FirstKey("Feature"), "ShowCmd", 1);
		}

		public void mIAddEnviron_Click(object sender, EventArgs e)
		{
			AddRowForUser("Environment", "NewVariable", "Name", null, "Component_", FirstKey("Component"));
		}

		/// <summary>
		/// A service of its own process, started on demand, whose start errors are logged.
		/// </summary>
		public void mINewService_Click(object sender, EventArgs e)
		{
			AddRowForUser("ServiceInstall", "NewService", "Name", null, "DisplayName", null, "ServiceType", 0x10,
				"StartType", 3, "ErrorControl", 1, "Component_", FirstKey("Component"));
		}

		/// <summary>
		/// Stops the service on install and on uninstall, deletes it on uninstall and waits for each.
		/// </summary>
		public void mIServiceControl_Click(object sender, EventArgs e)
		{
			AddRowForUser("ServiceControl", "NewServiceControl", "Name", null, "Event", 0x02 | 0x20 | 0x80, "Wait", 1,
				"Component_", FirstKey("Component"));
		}

		/// <summary>
		/// Adds a line to an INI file in the Windows folder (DirProperty left empty).
		/// </summary>
		public void mIAddINIFile_Click(object sender, EventArgs e)
		{
			AddRowForUser("IniFile", "NewIniFile", "FileName", "NewFile.ini", "Section", "Section", "Key", "Key",
				"Value", "Value", "Action", 0, "Component_", FirstKey("Component"));
		}

		/// <summary>
		/// A data source registered for the machine.
		/// </summary>
		public void mIAddDataSource_Click(object sender, EventArgs e)
		{
			AddRowForUser("ODBCDataSource", "NewDataSource", "Component_", FirstKey("Component"), "Description", null,
				"DriverDescription", null, "Registration", 0);
		}

		public void mIAddDriver_Click(object sender, EventArgs e)
		{
			AddRowForUser("ODBCDriver", "NewDriver", "Component_", FirstKey("Component"), "Description", null, "File_", FirstKey("File"));
		}

		public void mIAddTranslator_Click(object sender, EventArgs e)
		{
			AddRowForUser("ODBCTranslator", "NewTranslator", "Component_", FirstKey("Component"), "Description", null, "File_", FirstKey("File"));
		}

		public void mIExtensionAdd_Click(object sender, EventArgs e)
		{
			AddRowForUser("Extension", "ext", "Component_", FirstKey("Component"), "Feature_", FirstKey("Feature"));
		}

		/// <summary>
		/// A custom action that sets the property named in Source to the formatted Target (type 51).
		/// Its button and menu item show only in a full edition.
		/// </summary>
		public void menuItem40_Click(object sender, EventArgs e)
		{
			AddRowForUser("CustomAction", "NewCustomAction", "Type", 51, "Source", null);
		}

		/// <summary>
		/// Adds a row keyed from keyName with the given column/value pairs (a null value takes the
		/// new key) and shows it in the grid on its second column.
		/// </summary>
		private void AddRowForUser(string tableName, string keyName, params object[] columnsAndValues)
		{
			Table table = getTable(tableName);
			DataRow row = table.NewRow();
			row[0] = table.CreateKeyValue(keyName);
			for (int i = 0; i < columnsAndValues.Length; i += 2)
				row[(string)columnsAndValues[i]] = columnsAndValues[i + 1] ?? row[0];
			table.Rows.Add(row);
			GoToTablePosition(tableName, table.Columns[1].ColumnName, table.GetKeyForRow(row));
		}

		/// <summary>
		/// The key of the first row of tableName, or "" for the user to choose one.
		/// </summary>
		private string FirstKey(string tableName)
		{
			DataRow[] rows = getTable(tableName).Select(null, null, DataViewRowState.CurrentRows);
			return rows.Length > 0 ? (string)rows[0][0] : "";
		}
	}
}
