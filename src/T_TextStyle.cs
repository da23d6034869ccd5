/*
 * Defines the columns of the Windows Installer TextStyle table: its key, face name, size, color
 * and style bits.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for TextStyle.
	/// </summary>
	public class T_TextStyle : Table
	{
		public T_TextStyle(bool hasChanges) : base("TextStyle")
		{
			// Columns come only when hasChanges is true, and their order sets the positions that
			// positional Rows.Add calls fill.
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("TextStyle", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("FaceName", typeof(string), 32, false, false));
				Columns.Add(new MsiDataColumn("Size", typeof(short), -1, false, false));
				Columns.Add(new MsiDataColumn("Color", typeof(long), -1, false));
				Columns.Add(new MsiDataColumn("StyleBits", typeof(short), -1, false));
				setPrimaryKeys(1);
			}
		}
	}
}
