/*
 * Defines the Billboard table keyed on Billboard; Feature_ alone takes a fifth argument of false.
 * No columns are added without hasChanges.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for Billboard.
	/// </summary>
	public class T_Billboard : Table
	{
		public T_Billboard(bool hasChanges) : base("Billboard")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Billboard", typeof(string), 50, false));
				Columns.Add(new MsiDataColumn("Feature_", typeof(string), 38, false, false));
				Columns.Add(new MsiDataColumn("Action", typeof(string), 50, false));
				Columns.Add(new MsiDataColumn("Ordering", typeof(short), -1, false));
				setPrimaryKeys(1);
			}
		}
	}
}
