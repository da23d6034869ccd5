/*
 * Declares the InstallExecuteSequence table with Action, Condition and Sequence when hasChanges is
 * true. Action is the sole key, so each action can appear only once.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for InstallExecuteSequence.
	/// </summary>
	public class T_InstallExecuteSequence : Table
	{
		public T_InstallExecuteSequence(bool hasChanges) : base("InstallExecuteSequence")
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
