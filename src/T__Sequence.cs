namespace IxtaBex
{
	/// <summary>
	/// Summary description for Sequence.
	/// </summary>
	public class T__Sequence : Table
	{
		public T__Sequence(bool hasChanges) : base("Sequence")
		{
			if (hasChanges)
			{
				// Not a standard table. Its columns follow the "_Sequence" rows of the validation defaults:
				// an action, the action it depends on, whether it comes after it and whether it is optional.
				Columns.Add(new MsiDataColumn("Action", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Dependent", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("After", typeof(short), -1, false, false));
				Columns.Add(new MsiDataColumn("Optional", typeof(short), -1, false, false));
				setPrimaryKeys(2);
			}
		}
	}
}
