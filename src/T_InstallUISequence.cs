/*
 * Declares the InstallUISequence table's three columns when hasChanges is true. Keying on Action
 * alone lets each action appear once, while Sequence values may repeat.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for InstallUISequence.
	/// </summary>
	public class T_InstallUISequence : Table
	{
		public T_InstallUISequence(bool hasChanges, Form1 thisForm) : base("InstallUISequence")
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
