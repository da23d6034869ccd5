/*
 * Declares the ODBCTranslator table when hasChanges is true, with the same column layout as
 * ODBCDriver but led by Translator.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for ODBCTranslator.
	/// </summary>
	public class T_ODBCTranslator : Table
	{
		public T_ODBCTranslator(bool hasChanges, Form1 thisForm) : base("ODBCTranslator")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Translator", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Component_", typeof(string), 72, false, false));
				Columns.Add(new MsiDataColumn("Description", typeof(string), 255, false, false));
				Columns.Add(new MsiDataColumn("File_", typeof(string), 72, false, false));
				Columns.Add(new MsiDataColumn("File_Setup", typeof(string), 72, false));
				// Only Translator is keyed, so Component_, File_ and File_Setup values may repeat.
				setPrimaryKeys(1);
			}
		}
	}
}
