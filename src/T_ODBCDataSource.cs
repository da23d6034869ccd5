/*
 * Declares the ODBCDataSource table's five columns when hasChanges is true, keyed on DataSource
 * alone.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for ODBCDataSource.
	/// </summary>
	public class T_ODBCDataSource : Table
	{
		public T_ODBCDataSource(bool hasChanges, Form1 thisForm) : base("ODBCDataSource")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("DataSource", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Component_", typeof(string), 72, false, false));
				Columns.Add(new MsiDataColumn("Description", typeof(string), 255, false, false));
				Columns.Add(new MsiDataColumn("DriverDescription", typeof(string), 255, false, false));
				Columns.Add(new MsiDataColumn("Registration", typeof(short), -1, false, false));
				// Component_, Description, DriverDescription and Registration lie outside the key
				// and may repeat across data sources.
				setPrimaryKeys(1);
			}
		}
	}
}
