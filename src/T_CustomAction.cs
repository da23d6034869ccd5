/*
 * Defines the CustomAction table keyed on Action; Type takes a fifth argument of false. When
 * hasChanges is false the table has no columns.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for CustomAction.
	/// </summary>
	public class T_CustomAction : Table
	{
		public T_CustomAction(bool hasChanges, Form1 thisForm) : base("CustomAction")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Action", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Type", typeof(short), -1, false, false));
				Columns.Add(new MsiDataColumn("Source", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Target", typeof(string), 255, false));
				setPrimaryKeys(1);
			}
		}
	}
}
