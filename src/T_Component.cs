namespace IxtaBex
{
	/// <summary>
	/// Summary description for Component.
	/// </summary>
	public class T_Component : Table
	{
		public T_Component(bool hasChanges, Form1 thisForm) : base("Component")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Component", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("ComponentId", typeof(string), 38, false));
				Columns.Add(new MsiDataColumn("Directory_", typeof(string), 72, false, false));
				Columns.Add(new MsiDataColumn("Attributes", typeof(short), -1, false, false));
				Columns.Add(new MsiDataColumn("Condition", typeof(string), 255, false));
				Columns.Add(new MsiDataColumn("KeyPath", typeof(string), 72, false));
				setPrimaryKeys(1);
			}
		}
	}
}
