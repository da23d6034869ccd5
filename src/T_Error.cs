/*
 * Defines the two-column Error table when hasChanges is true; rows are keyed on the short Error
 * number alone.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for Error.
	/// </summary>
	public class T_Error : Table
	{
		public T_Error(bool hasChanges) : base("Error")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Error", typeof(short), -1, false));
				Columns.Add(new MsiDataColumn("Message", typeof(string), 0, true));
				setPrimaryKeys(1);
			}
		}
	}
}
