/*
 * Declares the Shortcut table's twelve columns when hasChanges is true, keyed on the Shortcut
 * column; otherwise the table is created with only its name.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for Shortcut.
	/// </summary>
	public class T_Shortcut : Table
	{
		public T_Shortcut(bool hasChanges, Form1 thisForm) : base("Shortcut")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Shortcut", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Directory_", typeof(string), 72, false, false));
				Columns.Add(new MsiDataColumn("Name", typeof(string), 128, true, false));
				Columns.Add(new MsiDataColumn("Component_", typeof(string), 72, false, false));
				Columns.Add(new MsiDataColumn("Target", typeof(string), 72, false, false));
				Columns.Add(new MsiDataColumn("Arguments", typeof(string), 255, false));
				Columns.Add(new MsiDataColumn("Description", typeof(string), 255, true));
				// Hotkey, IconIndex and ShowCmd are the table's only numeric columns, and all
				// three are typed short.
				Columns.Add(new MsiDataColumn("Hotkey", typeof(short), -1, false));
				Columns.Add(new MsiDataColumn("Icon_", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("IconIndex", typeof(short), -1, false));
				Columns.Add(new MsiDataColumn("ShowCmd", typeof(short), -1, false));
				Columns.Add(new MsiDataColumn("WkDir", typeof(string), 72, false));
				// Several shortcuts may share a Target or Component_, because only Shortcut is
				// keyed.
				setPrimaryKeys(1);
			}
		}
	}
}
