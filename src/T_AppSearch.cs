/*
 * Defines the AppSearch table with a two-column key, Property plus Signature_, and no columns when
 * hasChanges is false.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for AppSearch.
	/// </summary>
	public class T_AppSearch : Table
	{
		public T_AppSearch(bool hasChanges) : base("AppSearch")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Property", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Signature_", typeof(string), 72, false));
				setPrimaryKeys(2);
			}
		}
	}
}
