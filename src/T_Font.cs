/*
 * Defines the Font table when hasChanges is true, keyed on File_, so each file carries at most one
 * FontTitle.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for Font.
	/// </summary>
	public class T_Font : Table
	{
		public T_Font(bool hasChanges) : base("Font")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("File_", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("FontTitle", typeof(string), 128, false));
				setPrimaryKeys(1);
			}
		}
	}
}
