/*
 * Defines the MsiAssemblyName table when hasChanges is true, keyed on Component_ and Name, so a
 * component holds one Value per name.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for MsiAssemblyName.
	/// </summary>
	public class T_MsiAssemblyName : Table
	{
		public T_MsiAssemblyName(bool hasChanges) : base("MsiAssemblyName")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Component_", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Name", typeof(string), 255, false));
				Columns.Add(new MsiDataColumn("Value", typeof(string), 255, false));
				setPrimaryKeys(2);
			}
		}
	}
}
