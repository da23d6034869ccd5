namespace IxtaBex
{
	/// <summary>
	/// Summary description for Complus.
	/// </summary>
	public class T_Complus : Table
	{
		public T_Complus(bool hasChanges) : base("Complus")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Component_", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("ExpType", typeof(short), -1, false));
				// ExpType may be null in a key row, so it is made nullable again after the key is set.
				setPrimaryKeys(2);
				Columns["ExpType"].AllowDBNull = true;
			}
		}
	}
}
