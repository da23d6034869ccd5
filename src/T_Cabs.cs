namespace IxtaBex
{
	/// <summary>
	/// Summary description for Cabs.
	/// </summary>
	public class T_Cabs : Table
	{
		public T_Cabs(bool hasChanges) : base("Cabs")
		{
			if (hasChanges)
			{
				// Not a standard table and not read anywhere: a minimal schema of a cabinet name as key and
				// the cabinet stream.
				Columns.Add(new MsiDataColumn("Name", typeof(string), 255, false));
				Columns.Add(new MsiDataColumn("Data", typeof(object), -1, false, false));
				setPrimaryKeys(1);
			}
		}
	}
}
