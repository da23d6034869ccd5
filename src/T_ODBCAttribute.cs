/*
 * Defines the ODBCAttribute table when hasChanges is true, keyed on Driver_ and Attribute, so each
 * driver holds one Value per attribute name.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for ODBCAttribute.
	/// </summary>
	public class T_ODBCAttribute : Table
	{
		public T_ODBCAttribute(bool hasChanges) : base("ODBCAttribute")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Driver_", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Attribute", typeof(string), 40, false));
				Columns.Add(new MsiDataColumn("Value", typeof(string), 255, true));
				setPrimaryKeys(2);
			}
		}
	}
}
