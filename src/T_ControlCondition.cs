/*
 * Defines the ControlCondition table, where all four columns form the key. One control can
 * therefore carry several action and condition pairs.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for ControlCondition.
	/// </summary>
	public class T_ControlCondition : Table
	{
		public T_ControlCondition(bool hasChanges) : base("ControlCondition")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Dialog_", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Control_", typeof(string), 50, false));
				Columns.Add(new MsiDataColumn("Action", typeof(string), 50, false));
				Columns.Add(new MsiDataColumn("Condition", typeof(string), 255, false));
				setPrimaryKeys(4);
			}
		}
	}
}
