/*
 * Defines the SelfReg table when hasChanges is true, keyed on File_, so each file has one short
 * Cost value.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for SelfReg.
	/// </summary>
	public class T_SelfReg : Table
	{
		public T_SelfReg(bool hasChanges) : base("SelfReg")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("File_", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Cost", typeof(short), -1, false));
				setPrimaryKeys(1);
			}
		}
	}
}
