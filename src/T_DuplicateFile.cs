/*
 * Sets up the DuplicateFile table, adding its five columns only when hasChanges is true and keying
 * rows on FileKey alone.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for DuplicateFile.
	/// </summary>
	public class T_DuplicateFile : Table
	{
		public T_DuplicateFile(bool hasChanges) : base("DuplicateFile")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("FileKey", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Component_", typeof(string), 72, false, false));
				Columns.Add(new MsiDataColumn("File_", typeof(string), 72, false, false));
				Columns.Add(new MsiDataColumn("DestName", typeof(string), 255, true));
				Columns.Add(new MsiDataColumn("DestFolder", typeof(string), 72, false));
				// Component_ and File_ lie outside the key, so several rows may share them.
				setPrimaryKeys(1);
			}
		}
	}
}
