/*
 * Declares the ServiceControl table's six columns when hasChanges is true, with ServiceControl as
 * the only key column.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for ServiceControl.
	/// </summary>
	public class T_ServiceControl : Table
	{
		public T_ServiceControl(bool hasChanges, Form1 thisForm) : base("ServiceControl")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("ServiceControl", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Name", typeof(string), 255, true, false));
				Columns.Add(new MsiDataColumn("Event", typeof(short), -1, false, false));
				Columns.Add(new MsiDataColumn("Arguments", typeof(string), 255, true));
				Columns.Add(new MsiDataColumn("Wait", typeof(short), -1, false));
				Columns.Add(new MsiDataColumn("Component_", typeof(string), 72, false, false));
				// Name, Event and Component_ may repeat, so one service Name can appear in several
				// rows with different keys.
				setPrimaryKeys(1);
			}
		}
	}
}
