using System;
using System.Data;
namespace IxtaBex
{
	/// <summary>
	/// Summary description for FeatureComponents.
	/// </summary>
	public class T_FeatureComponents : Table
	{
		public T_FeatureComponents(bool hasChanges, Form1 thisForm) : base("FeatureComponents")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Feature_", typeof(string), 38, false));
				Columns.Add(new MsiDataColumn("Component_", typeof(string), 72, false));
				setPrimaryKeys(2);
			}
		}
	
		/// <summary>
		/// The first feature the component belongs to; "" when it belongs to none.
		/// </summary>
		public string getFeatureForComponent(string component)
		{
			foreach (DataRow row in Select(null, null, DataViewRowState.CurrentRows))
			{
				if (row["Component_"].ToString().Equals(component))
					return (string)row["Feature_"];
			}
			return "";
		}
	}
}
