/*
 * Defines the BBControl table, keyed on Billboard_ plus BBControl, so a control name may repeat
 * across billboards. When hasChanges is false the table gets no columns.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for BBControl.
	/// </summary>
	public class T_BBControl : Table
	{
		public T_BBControl(bool hasChanges) : base("BBControl")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Billboard_", typeof(string), 50, false));
				Columns.Add(new MsiDataColumn("BBControl", typeof(string), 50, false));
				// Type and the four geometry columns pass a fifth argument of false, which no
				// other column here passes.
				Columns.Add(new MsiDataColumn("Type", typeof(string), 50, false, false));
				Columns.Add(new MsiDataColumn("X", typeof(short), -1, false, false));
				Columns.Add(new MsiDataColumn("Y", typeof(short), -1, false, false));
				Columns.Add(new MsiDataColumn("Width", typeof(short), -1, false, false));
				Columns.Add(new MsiDataColumn("Height", typeof(short), -1, false, false));
				Columns.Add(new MsiDataColumn("Attributes", typeof(long), -1, false));
				Columns.Add(new MsiDataColumn("Text", typeof(string), 50, true));
				setPrimaryKeys(2);
			}
		}
	}
}
