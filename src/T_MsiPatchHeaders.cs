/*
 * Defines the MsiPatchHeaders table when hasChanges is true, keyed on StreamRef, with an
 * object-typed Header column.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for MsiPatchHeaders.
	/// </summary>
	public class T_MsiPatchHeaders : Table
	{
		public T_MsiPatchHeaders(bool hasChanges) : base("MsiPatchHeaders")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("StreamRef", typeof(string), 38, false));
				Columns.Add(new MsiDataColumn("Header", typeof(object), -1, false, false));
				setPrimaryKeys(1);
			}
		}
	}
}
