/*
 * Declares the PublishComponent table's five columns when hasChanges is true.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for PublishComponent.
	/// </summary>
	public class T_PublishComponent : Table
	{
		public T_PublishComponent(bool hasChanges) : base("PublishComponent")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("ComponentId", typeof(string), 38, false));
				Columns.Add(new MsiDataColumn("Qualifier", typeof(string), 255, false));
				Columns.Add(new MsiDataColumn("Component_", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("AppData", typeof(string), 255, true));
				Columns.Add(new MsiDataColumn("Feature_", typeof(string), 38, false, false));
				// ComponentId, Qualifier and Component_ form the key, so AppData and Feature_
				// cannot tell apart two rows that are otherwise equal.
				setPrimaryKeys(3);
			}
		}
	}
}
