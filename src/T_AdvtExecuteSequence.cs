/*
 * Defines the AdvtExecuteSequence table: an Action key, a Condition string and a short Sequence.
 * Without hasChanges the table has no columns.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for AdvtExecuteSequence.
	/// </summary>
	public class T_AdvtExecuteSequence : Table
	{
		public T_AdvtExecuteSequence(bool hasChanges) : base("AdvtExecuteSequence")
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
