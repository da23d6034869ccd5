namespace IxtaBex
{
	/// <summary>
	/// Summary description for Property.
	/// </summary>
	public class T_Property : Table
	{
		public T_Property(bool hasChanges) : base("Property")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Property", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Value", typeof(string), 0, true, false));
				setPrimaryKeys(1);
			}
		}
	}
}
