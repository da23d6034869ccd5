/*
 * Builds the IniLocator table's six columns when hasChanges is true, keyed on Signature_ alone.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for IniLocator.
	/// </summary>
	public class T_IniLocator : Table
	{
		public T_IniLocator(bool hasChanges) : base("IniLocator")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Signature_", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("FileName", typeof(string), 255, false, false));
				Columns.Add(new MsiDataColumn("Section", typeof(string), 96, false, false));
				Columns.Add(new MsiDataColumn("Key", typeof(string), 128, false, false));
				Columns.Add(new MsiDataColumn("Field", typeof(short), -1, false));
				Columns.Add(new MsiDataColumn("Type", typeof(short), -1, false));
				// With a one-column key, each Signature_ holds exactly one FileName, Section and
				// Key combination.
				setPrimaryKeys(1);
			}
		}
	}
}
