namespace IxtaBex
{
	/// <summary>
	/// Summary description for _InstallValidate.
	/// </summary>
	public class T__InstallValidate : Table
	{
		public T__InstallValidate(bool hasChanges) : base("_InstallValidate")
		{
			if (hasChanges)
			{
				// Not a standard table. Its columns are the three "_InstallValidate" rows of the validation
				// defaults; the action is the key.
				Columns.Add(new MsiDataColumn("Action", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("SectionFlag", typeof(long), -1, false, false));
				Columns.Add(new MsiDataColumn("Description", typeof(string), 255, false));
				setPrimaryKeys(1);
			}
		}
	}
}
