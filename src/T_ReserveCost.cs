/*
 * Declares the ReserveCost table's five columns when hasChanges is true, keyed on ReserveKey.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for ReserveCost.
	/// </summary>
	public class T_ReserveCost : Table
	{
		public T_ReserveCost(bool hasChanges) : base("ReserveCost")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("ReserveKey", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Component_", typeof(string), 72, false, false));
				Columns.Add(new MsiDataColumn("ReserveFolder", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("ReserveLocal", typeof(long), -1, false, false));
				Columns.Add(new MsiDataColumn("ReserveSource", typeof(long), -1, false, false));
				// ReserveLocal and ReserveSource are typed long, wider than the short numeric
				// columns most tables in this namespace use.
				setPrimaryKeys(1);
			}
		}
	}
}
