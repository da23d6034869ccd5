/*
 * Defines the EventMapping table, which is created without columns unless hasChanges is true.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for EventMapping.
	/// </summary>
	public class T_EventMapping : Table
	{
		public T_EventMapping(bool hasChanges) : base("EventMapping")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Dialog_", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Control_", typeof(string), 50, false));
				Columns.Add(new MsiDataColumn("Event", typeof(string), 50, false));
				Columns.Add(new MsiDataColumn("Attribute", typeof(string), 50, false, false));
				// The key spans the first three columns, Dialog_, Control_ and Event, so two rows
				// that differ only in Attribute clash.
				setPrimaryKeys(3);
			}
		}
	}
}
