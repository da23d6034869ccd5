/*
 * Builds the Environment table's four columns when hasChanges is true, keyed on Environment alone,
 * so Name, Value and Component_ may repeat between rows.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for Environment.
	/// </summary>
	public class T_Environment : Table
	{
		public T_Environment(bool hasChanges, Form1 thisForm) : base("Environment")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Environment", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Name", typeof(string), 255, true, false));
				Columns.Add(new MsiDataColumn("Value", typeof(string), 255, true));
				Columns.Add(new MsiDataColumn("Component_", typeof(string), 72, false, false));
				setPrimaryKeys(1);
			}
		}
	}
}
