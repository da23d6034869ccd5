using System;
using System.Data;
namespace IxtaBex
{
	/// <summary>
	/// Summary description for FileSourcePath.
	/// </summary>
	public class T_FileSourcePath : Table
	{
		public T_FileSourcePath(bool hasChanges, Form1 thisForm) : base("FileSourcePath")
		{
			if (hasChanges)
			{
				// Not a standard table: the source path on this machine of each File row, keyed by the file.
				Columns.Add(new MsiDataColumn("File_", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("SourcePath", typeof(string), 0, false));
				// The source file's last write time when it was last built, as FILETIME ticks.
				Columns.Add(new MsiDataColumn("DateModified", typeof(string), 0, false));
				setPrimaryKeys(1);
			}
		}
	
		/// <summary>
		/// Records the full source path of a File row, replacing the one it had.
		/// </summary>
		public void Add(string fileKey, string sourcePath)
		{
			sourcePath = System.IO.Path.GetFullPath(sourcePath);
			DataRow row = getDataRow(fileKey);
			if (row == null)
				Rows.Add(new object[] { fileKey, sourcePath, null });
			else
				row["SourcePath"] = sourcePath;
		}
	}
}
