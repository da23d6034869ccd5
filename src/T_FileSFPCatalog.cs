/*
 * Defines the two-column FileSFPCatalog table when hasChanges is true. Both File_ and SFPCatalog_
 * are in the key, so one file may pair with many catalogs.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for FileSFPCatalog.
	/// </summary>
	public class T_FileSFPCatalog : Table
	{
		public T_FileSFPCatalog(bool hasChanges) : base("FileSFPCatalog")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("File_", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("SFPCatalog_", typeof(string), 255, false));
				setPrimaryKeys(2);
			}
		}
	}
}
