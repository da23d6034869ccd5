/*
 * Builds the ODBCSourceAttribute table, whose columns are added only when hasChanges is true.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for ODBCSourceAttribute.
	/// </summary>
	public class T_ODBCSourceAttribute : Table
	{
		public T_ODBCSourceAttribute(bool hasChanges) : base("ODBCSourceAttribute")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("DataSource_", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Attribute", typeof(string), 32, false));
				Columns.Add(new MsiDataColumn("Value", typeof(string), 255, true));
				// The first two columns form the key, so each data source holds each attribute at
				// most once.
				setPrimaryKeys(2);
			}
		}
	}
}
