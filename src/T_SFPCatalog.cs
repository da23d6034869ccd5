/*
 * Declares the SFPCatalog table's three string columns and its key, but only when hasChanges is
 * true; otherwise the table gets no columns here.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for SFPCatalog.
	/// </summary>
	public class T_SFPCatalog : Table
	{
		public T_SFPCatalog(bool hasChanges) : base("SFPCatalog")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("SFPCatalog", typeof(string), 255, false));
				Columns.Add(new MsiDataColumn("Catalog", typeof(string), 253, false, false));
				Columns.Add(new MsiDataColumn("Dependency", typeof(string), 0, false));
				setPrimaryKeys(1);
			}
		}
	}
}
