/*
 * Defines the AdminUISequence table: an Action key, a Condition string and a short Sequence.
 * Without hasChanges no columns are added.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for AdminUISequence.
	/// </summary>
	public class T_AdminUISequence : Table
	{
		public T_AdminUISequence(bool hasChanges) : base("AdminUISequence")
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
