/*
 * Defines the CreateFolder table keyed on Directory_ plus Component_. Without hasChanges no
 * columns are added.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for CreateFolder.
	/// </summary>
	public class T_CreateFolder : Table
	{
		public T_CreateFolder(bool hasChanges) : base("CreateFolder")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Directory_", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Component_", typeof(string), 72, false));
				setPrimaryKeys(2);
			}
		}
	}
}
