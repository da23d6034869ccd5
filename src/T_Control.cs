/*
 * Defines the Control table's twelve columns, with Attributes typed as long and the geometry as
 * short. When hasChanges is false no columns are added.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for Control.
	/// </summary>
	public class T_Control : Table
	{
		public T_Control(bool hasChanges) : base("Control")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Dialog_", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Control", typeof(string), 50, false));
				Columns.Add(new MsiDataColumn("Type", typeof(string), 20, false, false));
				Columns.Add(new MsiDataColumn("X", typeof(short), -1, false, false));
				Columns.Add(new MsiDataColumn("Y", typeof(short), -1, false, false));
				Columns.Add(new MsiDataColumn("Width", typeof(short), -1, false, false));
				Columns.Add(new MsiDataColumn("Height", typeof(short), -1, false, false));
				Columns.Add(new MsiDataColumn("Attributes", typeof(long), -1, false));
				Columns.Add(new MsiDataColumn("Property", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Text", typeof(string), 0, true));
				Columns.Add(new MsiDataColumn("Control_Next", typeof(string), 50, false));
				Columns.Add(new MsiDataColumn("Help", typeof(string), 50, true));
				// The key is Dialog_ plus Control, so the same control name may appear on several
				// dialogs.
				setPrimaryKeys(2);
			}
		}
	}
}
