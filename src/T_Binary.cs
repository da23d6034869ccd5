/*
 * Defines the Binary table: a Name key plus a Data column typed as object. Without hasChanges it
 * has no columns.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for Binary.
	/// </summary>
	public class T_Binary : Table
	{
		public T_Binary(bool hasChanges) : base("Binary")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Name", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Data", typeof(object), -1, false, false));
				setPrimaryKeys(1);
			}
		}
	}
}
