/*
 * Defines the columns of the Windows Installer _Validation table, which describes each column of
 * the other tables by range, key reference, category and allowed value set.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for _Validation.
	/// </summary>
	public class T__Validation : Table
	{
		public T__Validation(bool hasChanges) : base("_Validation")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Table", typeof(string), 32, false));
				Columns.Add(new MsiDataColumn("Column", typeof(string), 32, false));
				Columns.Add(new MsiDataColumn("Nullable", typeof(string), 4, false, false));
				Columns.Add(new MsiDataColumn("MinValue", typeof(long), -1, false));
				Columns.Add(new MsiDataColumn("MaxValue", typeof(long), -1, false));
				Columns.Add(new MsiDataColumn("KeyTable", typeof(string), 255, false));
				Columns.Add(new MsiDataColumn("KeyColumn", typeof(short), -1, false));
				Columns.Add(new MsiDataColumn("Category", typeof(string), 32, false));
				Columns.Add(new MsiDataColumn("Set", typeof(string), 255, false));
				Columns.Add(new MsiDataColumn("Description", typeof(string), 255, false));
				// setPrimaryKeys gets 2 here rather than 1; in the Windows Installer standard a
				// _Validation row is keyed by its Table and Column together, the first two
				// columns.
				setPrimaryKeys(2);
			}
		}
	}
}
