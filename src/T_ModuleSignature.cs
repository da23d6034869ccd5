/*
 * Defines the ModuleSignature table when hasChanges is true, keyed on ModuleID and Language
 * together, so a module holds one Version per language.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for ModuleSignature.
	/// </summary>
	public class T_ModuleSignature : Table
	{
		public T_ModuleSignature(bool hasChanges) : base("ModuleSignature")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("ModuleID", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Language", typeof(short), -1, false));
				Columns.Add(new MsiDataColumn("Version", typeof(string), 32, false, false));
				setPrimaryKeys(2);
			}
		}
	}
}
