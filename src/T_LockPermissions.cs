namespace IxtaBex
{
	/// <summary>
	/// Summary description for LockPermissions.
	/// </summary>
	public class T_LockPermissions : Table
	{
		public T_LockPermissions(bool hasChanges) : base("LockPermissions")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("LockObject", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Table", typeof(string), 32, false));
				Columns.Add(new MsiDataColumn("Domain", typeof(string), 255, false));
				Columns.Add(new MsiDataColumn("User", typeof(string), 255, false));
				Columns.Add(new MsiDataColumn("Permission", typeof(long), -1, false));
				// Domain may be null in a key row, so it is made nullable again after the key is set.
				setPrimaryKeys(4);
				Columns["Domain"].AllowDBNull = true;
			}
		}
	}
}
