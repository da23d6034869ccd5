/*
 * Declares the ServiceInstall table's thirteen columns when hasChanges is true; when it is false,
 * the table is created with no columns at all.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for ServiceInstall.
	/// </summary>
	public class T_ServiceInstall : Table
	{
		public T_ServiceInstall(bool hasChanges, Form1 thisForm) : base("ServiceInstall")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("ServiceInstall", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Name", typeof(string), 255, false, false));
				Columns.Add(new MsiDataColumn("DisplayName", typeof(string), 255, true));
				// ServiceType, StartType and ErrorControl are held as long, while every other
				// non-key column is a string.
				Columns.Add(new MsiDataColumn("ServiceType", typeof(long), -1, false, false));
				Columns.Add(new MsiDataColumn("StartType", typeof(long), -1, false, false));
				Columns.Add(new MsiDataColumn("ErrorControl", typeof(long), -1, false, false));
				Columns.Add(new MsiDataColumn("LoadOrderGroup", typeof(string), 255, false));
				Columns.Add(new MsiDataColumn("Dependencies", typeof(string), 255, false));
				Columns.Add(new MsiDataColumn("StartName", typeof(string), 255, false));
				Columns.Add(new MsiDataColumn("Password", typeof(string), 255, false));
				Columns.Add(new MsiDataColumn("Arguments", typeof(string), 255, false));
				Columns.Add(new MsiDataColumn("Component_", typeof(string), 72, false, false));
				Columns.Add(new MsiDataColumn("Description", typeof(string), 255, true));
				// Only ServiceInstall is keyed, so two rows may install the same Name under
				// different keys.
				setPrimaryKeys(1);
			}
		}
	}
}
