/*
 * Declares the ListBox table's four columns when hasChanges is true.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for ListBox.
	/// </summary>
	public class T_ListBox : Table
	{
		public T_ListBox(bool hasChanges) : base("ListBox")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Property", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Order", typeof(short), -1, false));
				Columns.Add(new MsiDataColumn("Value", typeof(string), 64, false, false));
				Columns.Add(new MsiDataColumn("Text", typeof(string), 64, true));
				// Property and Order form the key, so one property can list many entries as long
				// as their Order values differ.
				setPrimaryKeys(2);
			}
		}
	}
}
