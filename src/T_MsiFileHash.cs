/*
 * Defines the MsiFileHash table's six columns when hasChanges is true, keyed on File_.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for MsiFileHash.
	/// </summary>
	public class T_MsiFileHash : Table
	{
		public T_MsiFileHash(bool hasChanges) : base("MsiFileHash")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("File_", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Options", typeof(short), -1, false, false));
				Columns.Add(new MsiDataColumn("HashPart1", typeof(long), -1, false, false));
				Columns.Add(new MsiDataColumn("HashPart2", typeof(long), -1, false, false));
				Columns.Add(new MsiDataColumn("HashPart3", typeof(long), -1, false, false));
				Columns.Add(new MsiDataColumn("HashPart4", typeof(long), -1, false, false));
				// Each file therefore holds one Options value and one set of four long HashPart
				// columns.
				setPrimaryKeys(1);
			}
		}
	}
}
