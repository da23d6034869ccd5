/*
 * Declares the ListView table when hasChanges is true; it uses the ListBox column layout plus a
 * trailing Binary_ column.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for ListView.
	/// </summary>
	public class T_ListView : Table
	{
		public T_ListView(bool hasChanges) : base("ListView")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Property", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Order", typeof(short), -1, false));
				Columns.Add(new MsiDataColumn("Value", typeof(string), 64, false, false));
				Columns.Add(new MsiDataColumn("Text", typeof(string), 64, true));
				Columns.Add(new MsiDataColumn("Binary_", typeof(string), 72, false));
				// The table is keyed on Property and Order, so Value, Text and Binary_ may repeat.
				setPrimaryKeys(2);
			}
		}
	}
}
