/*
 * Defines the IsolatedComponent table when hasChanges is true. Both columns form the key, so each
 * pair of shared and application component is stored once.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for IsolatedComponent.
	/// </summary>
	public class T_IsolatedComponent : Table
	{
		public T_IsolatedComponent(bool hasChanges) : base("IsolatedComponent")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Component_Shared", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Component_Application", typeof(string), 72, false));
				setPrimaryKeys(2);
			}
		}
	}
}
