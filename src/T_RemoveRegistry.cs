/*
 * Defines the RemoveRegistry table's five columns when hasChanges is true, keyed on
 * RemoveRegistry.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for RemoveRegistry.
	/// </summary>
	public class T_RemoveRegistry : Table
	{
		public T_RemoveRegistry(bool hasChanges) : base("RemoveRegistry")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("RemoveRegistry", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Root", typeof(short), -1, false, false));
				Columns.Add(new MsiDataColumn("Key", typeof(string), 255, true, false));
				Columns.Add(new MsiDataColumn("Name", typeof(string), 255, true));
				Columns.Add(new MsiDataColumn("Component_", typeof(string), 72, false, false));
				// Root, Key, Name and Component_ lie outside the key, so the same Root and Key may
				// appear in several rows.
				setPrimaryKeys(1);
			}
		}
	}
}
