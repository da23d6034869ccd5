/*
 * Declares the Patch table's five columns when hasChanges is true.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for Patch.
	/// </summary>
	public class T_Patch : Table
	{
		public T_Patch(bool hasChanges) : base("Patch")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("File_", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Sequence", typeof(short), -1, false));
				Columns.Add(new MsiDataColumn("PatchSize", typeof(long), -1, false, false));
				Columns.Add(new MsiDataColumn("Attributes", typeof(short), -1, false, false));
				Columns.Add(new MsiDataColumn("Header", typeof(object), -1, false, false));
				// File_ and Sequence form the key, so a file can carry several patch rows with
				// different Sequence numbers.
				setPrimaryKeys(2);
			}
		}
	}
}
