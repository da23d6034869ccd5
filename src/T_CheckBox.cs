/*
 * Defines the CheckBox table keyed on Property, with a Value column. Without hasChanges no columns
 * are added.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for CheckBox.
	/// </summary>
	public class T_CheckBox : Table
	{
		public T_CheckBox(bool hasChanges) : base("CheckBox")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Property", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Value", typeof(string), 64, false));
				setPrimaryKeys(1);
			}
		}
	}
}
