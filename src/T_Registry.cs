namespace IxtaBex
{
	/// <summary>
	/// Summary description for Registry.
	/// </summary>
	public class T_Registry : Table
	{
		public T_Registry(bool hasChanges, Form1 thisForm) : base("Registry")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Registry", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Root", typeof(short), -1, false, false));
				Columns.Add(new MsiDataColumn("Key", typeof(string), 255, true, false));
				Columns.Add(new MsiDataColumn("Name", typeof(string), 255, true));
				Columns.Add(new MsiDataColumn("Value", typeof(string), 0, true));
				Columns.Add(new MsiDataColumn("Component_", typeof(string), 72, false, false));
				setPrimaryKeys(1);
			}
		}
	}
}
