/*
 * Declares the RemoveIniFile table when hasChanges is true. Its eight columns follow the same
 * names and order as IniFile, but the first column is RemoveIniFile.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for RemoveIniFile.
	/// </summary>
	public class T_RemoveIniFile : Table
	{
		public T_RemoveIniFile(bool hasChanges) : base("RemoveIniFile")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("RemoveIniFile", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("FileName", typeof(string), 255, true, false));
				Columns.Add(new MsiDataColumn("DirProperty", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Section", typeof(string), 96, true, false));
				Columns.Add(new MsiDataColumn("Key", typeof(string), 128, true, false));
				Columns.Add(new MsiDataColumn("Value", typeof(string), 255, true));
				Columns.Add(new MsiDataColumn("Action", typeof(short), -1, false, false));
				Columns.Add(new MsiDataColumn("Component_", typeof(string), 72, false, false));
				// Keying on RemoveIniFile alone allows several rows to name the same FileName,
				// Section and Key.
				setPrimaryKeys(1);
			}
		}
	}
}
