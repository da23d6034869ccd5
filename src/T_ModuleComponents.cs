/*
 * Defines the ModuleComponents table when hasChanges is true. All three columns are in the key, so
 * a component may appear under several module and language pairs.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for ModuleComponents.
	/// </summary>
	public class T_ModuleComponents : Table
	{
		public T_ModuleComponents(bool hasChanges) : base("ModuleComponents")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Component", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("ModuleID", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Language", typeof(short), -1, false));
				setPrimaryKeys(3);
			}
		}
	}
}
