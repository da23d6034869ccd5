/*
 * Defines the AdvtUISequence table: an Action key, a Condition string and a short Sequence.
 * Without hasChanges no columns are added.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for AdvtUISequence.
	/// </summary>
	public class T_AdvtUISequence : Table
	{
		public T_AdvtUISequence(bool hasChanges) : base("AdvtUISequence")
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
