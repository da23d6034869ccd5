namespace IxtaBex
{
	/// <summary>
	/// Summary description for ModuleSourcePath.
	/// </summary>
	public class T_ModuleSourcePath : Table
	{
		public T_ModuleSourcePath(bool hasChanges) : base("ModuleSourcePath")
		{
			if (hasChanges)
			{
				// Not a standard table: the path on this machine of each merge module, keyed by its ModuleID.
				Columns.Add(new MsiDataColumn("ModuleID", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Path", typeof(string), 0, false));
				setPrimaryKeys(1);
			}
		}
	}
}
