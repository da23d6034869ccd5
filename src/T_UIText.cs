/*
 * Adds the UIText table's two columns, Key and Text, and sets its key only when hasChanges is
 * true.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for UIText.
	/// </summary>
	public class T_UIText : Table
	{
		public T_UIText(bool hasChanges) : base("UIText")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Key", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Text", typeof(string), 255, true));
				setPrimaryKeys(1);
			}
		}

	}
}
