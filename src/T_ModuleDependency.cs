/*
 * Declares the ModuleDependency table's five columns when hasChanges is true.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for ModuleDependency.
	/// </summary>
	public class T_ModuleDependency : Table
	{
		public T_ModuleDependency(bool hasChanges) : base("ModuleDependency")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("ModuleID", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("ModuleLanguage", typeof(short), -1, false));
				Columns.Add(new MsiDataColumn("RequiredID", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("RequiredLanguage", typeof(short), -1, false));
				Columns.Add(new MsiDataColumn("RequiredVersion", typeof(string), 32, false));
				// The first four columns form the key, so RequiredVersion is the only value that
				// cannot tell two rows apart.
				setPrimaryKeys(4);
			}
		}
	}
}
