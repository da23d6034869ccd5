/*
 * Defines the LaunchCondition table when hasChanges is true, keyed on the Condition text itself,
 * so an identical condition cannot appear twice.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for LaunchCondition.
	/// </summary>
	public class T_LaunchCondition : Table
	{
		public T_LaunchCondition(bool hasChanges) : base("LaunchCondition")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Condition", typeof(string), 255, false));
				Columns.Add(new MsiDataColumn("Description", typeof(string), 255, true));
				setPrimaryKeys(1);
			}
		}
	}
}
