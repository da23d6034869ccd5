/*
 * Defines the Condition table keyed on Feature_ plus Level, with a Condition string. Without
 * hasChanges the table has no columns.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for Condition.
	/// </summary>
	public class T_Condition : Table
	{
		public T_Condition(bool hasChanges) : base("Condition")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Feature_", typeof(string), 38, false));
				Columns.Add(new MsiDataColumn("Level", typeof(short), -1, false));
				Columns.Add(new MsiDataColumn("Condition", typeof(string), 255, false));
				setPrimaryKeys(2);
			}
		}
	}
}
