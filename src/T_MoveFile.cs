/*
 * Declares the MoveFile table's seven columns when hasChanges is true; otherwise the table keeps
 * only its name.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for MoveFile.
	/// </summary>
	public class T_MoveFile : Table
	{
		public T_MoveFile(bool hasChanges) : base("MoveFile")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("FileKey", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Component_", typeof(string), 72, false, false));
				Columns.Add(new MsiDataColumn("SourceName", typeof(string), 255, true));
				Columns.Add(new MsiDataColumn("DestName", typeof(string), 255, true));
				Columns.Add(new MsiDataColumn("SourceFolder", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("DestFolder", typeof(string), 72, false, false));
				Columns.Add(new MsiDataColumn("Options", typeof(short), -1, false, false));
				// Only FileKey is keyed, so several rows may share the same SourceFolder and
				// DestFolder.
				setPrimaryKeys(1);
			}
		}
	}
}
