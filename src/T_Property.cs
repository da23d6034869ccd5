using System;
using System.Data;
namespace IxtaBex
{
	/// <summary>
	/// Summary description for Property.
	/// </summary>
	public class T_Property : Table
	{
		public T_Property(bool hasChanges) : base("Property")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Property", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Value", typeof(string), 0, true, false));
				setPrimaryKeys(1);
			}
		}
	
		public string getProperty(string name) { throw new NotImplementedException(); }
		public string EvaluateFormattedString(Form1 form1, string text) { throw new NotImplementedException(); }
		public string GetStringFromProperty(string text) { throw new NotImplementedException(); }
		public void CheckForErrors(Form1 form1) { throw new NotImplementedException(); }
	}
}
