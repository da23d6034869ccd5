/*
 * Defines the PatchPackage table when hasChanges is true, keyed on PatchId, with each patch
 * holding one short Media_ value.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for PatchPackage.
	/// </summary>
	public class T_PatchPackage : Table
	{
		public T_PatchPackage(bool hasChanges) : base("PatchPackage")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("PatchId", typeof(string), 38, false));
				Columns.Add(new MsiDataColumn("Media_", typeof(short), -1, false, false));
				setPrimaryKeys(1);
			}
		}
	}
}
