/*
 * Declares the RemoveFile table's five columns when hasChanges is true, keyed on FileKey.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for RemoveFile.
	/// </summary>
	public class T_RemoveFile : Table
	{
		public T_RemoveFile(bool hasChanges) : base("RemoveFile")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("FileKey", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Component_", typeof(string), 72, false, false));
				Columns.Add(new MsiDataColumn("FileName", typeof(string), 255, true));
				Columns.Add(new MsiDataColumn("DirProperty", typeof(string), 72, false, false));
				Columns.Add(new MsiDataColumn("InstallMode", typeof(short), -1, false, false));
				// Component_, FileName, DirProperty and InstallMode lie outside the key and may
				// repeat between rows.
				setPrimaryKeys(1);
			}
		}
	}
}
