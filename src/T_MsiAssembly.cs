/*
 * Defines the MsiAssembly table's five columns when hasChanges is true, keyed on Component_ alone.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for MsiAssembly.
	/// </summary>
	public class T_MsiAssembly : Table
	{
		public T_MsiAssembly(bool hasChanges) : base("MsiAssembly")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Component_", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Feature_", typeof(string), 38, false, false));
				Columns.Add(new MsiDataColumn("File_Manifest", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("File_Application", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Attributes", typeof(short), -1, false, false));
				// Each component therefore has at most one Feature_, File_Manifest and
				// File_Application entry.
				setPrimaryKeys(1);
			}
		}
	}
}
