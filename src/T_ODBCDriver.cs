/*
 * Declares the ODBCDriver table's five columns when hasChanges is true and leaves the table
 * without columns otherwise.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for ODBCDriver.
	/// </summary>
	public class T_ODBCDriver : Table
	{
		public T_ODBCDriver(bool hasChanges, Form1 thisForm) : base("ODBCDriver")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Driver", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Component_", typeof(string), 72, false, false));
				Columns.Add(new MsiDataColumn("Description", typeof(string), 255, false, false));
				Columns.Add(new MsiDataColumn("File_", typeof(string), 72, false, false));
				Columns.Add(new MsiDataColumn("File_Setup", typeof(string), 72, false));
				// The table is keyed on Driver only, so several drivers may point to the same
				// File_ or File_Setup.
				setPrimaryKeys(1);
			}
		}
	}
}
