/*
 * Adds the Upgrade table's seven columns and key when hasChanges is true, then lets three of them
 * hold DBNull.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for Upgrade.
	/// </summary>
	public class T_Upgrade : Table
	{
		public T_Upgrade(bool hasChanges) : base("Upgrade")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("UpgradeCode", typeof(string), 38, false));
				Columns.Add(new MsiDataColumn("VersionMin", typeof(string), 20, false));
				Columns.Add(new MsiDataColumn("VersionMax", typeof(string), 20, false));
				Columns.Add(new MsiDataColumn("Language", typeof(string), -1, false));
				Columns.Add(new MsiDataColumn("Attributes", typeof(long), -1, false));
				Columns.Add(new MsiDataColumn("Remove", typeof(string), -1, false));
				Columns.Add(new MsiDataColumn("ActionProperty", typeof(string), 72, false, false));
				setPrimaryKeys(5);
				// Set after setPrimaryKeys, so an Upgrade row may leave out its minimum version,
				// maximum version or language.
				Columns["VersionMin"].AllowDBNull = true;
				Columns["VersionMax"].AllowDBNull = true;
				Columns["Language"].AllowDBNull = true;
			}
		}

	}
}
