namespace IxtaBex
{
	/// <summary>
	/// Summary description for Required.
	/// </summary>
	public class T__Required : Table
	{
		public T__Required(bool hasChanges) : base("Required")
		{
			if (hasChanges)
			{
				// Not a standard table. Its columns follow the "_Required" rows of the validation defaults:
				// the table, the required key value, the number of keys in it and a description.
				Columns.Add(new MsiDataColumn("Table", typeof(string), 32, false));
				Columns.Add(new MsiDataColumn("Value", typeof(string), 255, false));
				Columns.Add(new MsiDataColumn("KeyCount", typeof(short), -1, false, false));
				Columns.Add(new MsiDataColumn("Description", typeof(string), 255, true));
				setPrimaryKeys(2);
			}
		}
	}
}
