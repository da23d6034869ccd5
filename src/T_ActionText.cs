/*
 * Defines the ActionText table with Action as its one-column key. No columns are added when
 * hasChanges is false.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for ActionText.
	/// </summary>
	public class T_ActionText : Table
	{
		public T_ActionText(bool hasChanges) : base("ActionText")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Action", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Description", typeof(string), 0, true));
				Columns.Add(new MsiDataColumn("Template", typeof(string), 0, true));
				setPrimaryKeys(1);
			}
		}
	}
}
