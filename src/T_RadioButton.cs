/*
 * Declares the RadioButton table's nine columns when hasChanges is true: the key pair Property and
 * Order, then Value, the four short X, Y, Width and Height columns, Text and Help.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for RadioButton.
	/// </summary>
	public class T_RadioButton : Table
	{
		public T_RadioButton(bool hasChanges) : base("RadioButton")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Property", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Order", typeof(short), -1, false));
				Columns.Add(new MsiDataColumn("Value", typeof(string), 64, false, false));
				Columns.Add(new MsiDataColumn("X", typeof(short), -1, false, false));
				Columns.Add(new MsiDataColumn("Y", typeof(short), -1, false, false));
				Columns.Add(new MsiDataColumn("Width", typeof(short), -1, false, false));
				Columns.Add(new MsiDataColumn("Height", typeof(short), -1, false, false));
				Columns.Add(new MsiDataColumn("Text", typeof(string), 64, true));
				Columns.Add(new MsiDataColumn("Help", typeof(string), 50, true));
				// Keying on Property and Order lets one property own several buttons, each with
				// its own Order number.
				setPrimaryKeys(2);
			}
		}
	}
}
