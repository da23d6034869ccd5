/*
 * Defines the MIME table when hasChanges is true, keyed on ContentType alone, so each content type
 * is tied to one Extension_ and one CLSID.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for MIME.
	/// </summary>
	public class T_MIME : Table
	{
		public T_MIME(bool hasChanges) : base("MIME")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("ContentType", typeof(string), 64, false));
				Columns.Add(new MsiDataColumn("Extension_", typeof(string), 255, false, false));
				Columns.Add(new MsiDataColumn("CLSID", typeof(string), 38, false));
				setPrimaryKeys(1);
			}
		}
	}
}
