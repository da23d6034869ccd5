/*
 * Declares the Dialog table's columns. When hasChanges is true, ten columns are added in a fixed
 * order and only the first, Dialog, is keyed; when it is false, the table is created with its name
 * and no columns.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for Dialog.
	/// </summary>
	public class T_Dialog : Table
	{
		public T_Dialog(bool hasChanges, Form1 thisForm) : base("Dialog")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Dialog", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("HCentering", typeof(short), -1, false, false));
				Columns.Add(new MsiDataColumn("VCentering", typeof(short), -1, false, false));
				Columns.Add(new MsiDataColumn("Width", typeof(short), -1, false, false));
				Columns.Add(new MsiDataColumn("Height", typeof(short), -1, false, false));
				Columns.Add(new MsiDataColumn("Attributes", typeof(long), -1, false));
				Columns.Add(new MsiDataColumn("Title", typeof(string), 128, true));
				Columns.Add(new MsiDataColumn("Control_First", typeof(string), 50, false, false));
				Columns.Add(new MsiDataColumn("Control_Default", typeof(string), 50, false));
				Columns.Add(new MsiDataColumn("Control_Cancel", typeof(string), 50, false));
				// With a one-column key, a second row that repeats an existing Dialog value
				// clashes, whatever its other columns hold.
				setPrimaryKeys(1);
			}
		}
	}
}
