/*
 * Defines the column layout of the Windows Installer Signature table: a string key, the file name,
 * version and size bounds, two long columns and the languages, with keys set only after all
 * columns exist.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for Signature.
	/// </summary>
	public class T_Signature : Table
	{
		public T_Signature(bool hasChanges) : base("Signature")
		{
			// With hasChanges false no columns are added here, and the table keeps only its name.
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Signature", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("FileName", typeof(string), 255, false, false));
				Columns.Add(new MsiDataColumn("MinVersion", typeof(string), 20, false));
				Columns.Add(new MsiDataColumn("MaxVersion", typeof(string), 20, false));
				Columns.Add(new MsiDataColumn("MinSize", typeof(long), -1, false));
				Columns.Add(new MsiDataColumn("MaxSize", typeof(long), -1, false));
				Columns.Add(new MsiDataColumn("MinDate", typeof(long), -1, false));
				Columns.Add(new MsiDataColumn("MaxDate", typeof(long), -1, false));
				Columns.Add(new MsiDataColumn("Languages", typeof(string), 255, false));
				setPrimaryKeys(1);
			}
		}
	}
}
