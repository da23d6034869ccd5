/*
 * Defines the CompLocator table keyed on Signature_, with a 38-wide ComponentId and a short Type.
 * Without hasChanges no columns are added.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for CompLocator.
	/// </summary>
	public class T_CompLocator : Table
	{
		public T_CompLocator(bool hasChanges) : base("CompLocator")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Signature_", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("ComponentId", typeof(string), 38, false, false));
				Columns.Add(new MsiDataColumn("Type", typeof(short), -1, false));
				setPrimaryKeys(1);
			}
		}
	}
}
