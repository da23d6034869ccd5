/*
 * Defines the RegLocator table's five columns when hasChanges is true, keyed on Signature_.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for RegLocator.
	/// </summary>
	public class T_RegLocator : Table
	{
		public T_RegLocator(bool hasChanges) : base("RegLocator")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Signature_", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Root", typeof(short), -1, false, false));
				Columns.Add(new MsiDataColumn("Key", typeof(string), 255, false, false));
				Columns.Add(new MsiDataColumn("Name", typeof(string), 255, false));
				Columns.Add(new MsiDataColumn("Type", typeof(short), -1, false));
				// Root and Type are short columns outside the key, so each signature holds one
				// Root, Key, Name and Type.
				setPrimaryKeys(1);
			}
		}
	}
}
