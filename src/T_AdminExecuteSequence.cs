/*
 * Defines the AdminExecuteSequence table: an Action key, a Condition string and a short Sequence.
 * Without hasChanges the table has no columns.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for AdminExecuteSequence.
	/// </summary>
	public class T_AdminExecuteSequence : Table
	{
		public T_AdminExecuteSequence(bool hasChanges) : base("AdminExecuteSequence")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Action", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Condition", typeof(string), 255, false));
				Columns.Add(new MsiDataColumn("Sequence", typeof(short), -1, false));
				setPrimaryKeys(1);
			}
		}
	}
}
