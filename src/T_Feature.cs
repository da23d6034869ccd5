/*
 * Declares the Feature table. When hasChanges is true it adds eight columns in order and keys rows
 * on the first, Feature; when it is false the table has no columns.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for Feature.
	/// </summary>
	public class T_Feature : Table
	{
		public T_Feature(bool hasChanges, Form1 thisForm) : base("Feature")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Feature", typeof(string), 38, false));
				Columns.Add(new MsiDataColumn("Feature_Parent", typeof(string), 38, false));
				Columns.Add(new MsiDataColumn("Title", typeof(string), 64, true));
				Columns.Add(new MsiDataColumn("Description", typeof(string), 255, true));
				Columns.Add(new MsiDataColumn("Display", typeof(short), -1, false));
				Columns.Add(new MsiDataColumn("Level", typeof(short), -1, false, false));
				Columns.Add(new MsiDataColumn("Directory_", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Attributes", typeof(short), -1, false, false));
				// Feature_Parent is an ordinary column outside the key, so several rows may hold
				// the same value in it.
				setPrimaryKeys(1);
			}
		}
	}
}
