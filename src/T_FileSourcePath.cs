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
	
		public void Add(string fileKey, string sourcePath) { throw new NotImplementedException(); }
	}
}
