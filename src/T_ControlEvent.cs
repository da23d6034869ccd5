namespace IxtaBex
{
	/// <summary>
	/// Summary description for ControlEvent.
	/// </summary>
	public class T_ControlEvent : Table
	{
		public T_ControlEvent(bool hasChanges, Form1 thisForm) : base("ControlEvent")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Dialog_", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Control_", typeof(string), 50, false));
				Columns.Add(new MsiDataColumn("Event", typeof(string), 50, false));
				Columns.Add(new MsiDataColumn("Argument", typeof(string), 255, false));
				Columns.Add(new MsiDataColumn("Condition", typeof(string), 255, false));
				Columns.Add(new MsiDataColumn("Ordering", typeof(short), -1, false));
				// Condition may be null in a key row, so it is made nullable again after the key is set.
				setPrimaryKeys(5);
				Columns["Condition"].AllowDBNull = true;
			}
		}
	}
}
