using System;
using System.Data;
namespace IxtaBex
{
	/// <summary>
	/// Summary description for Icon.
	/// </summary>
	public class T_Icon : Table
	{
		public T_Icon(bool hasChanges) : base("Icon")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Name", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Data", typeof(object), -1, false, false));
				setPrimaryKeys(1);
			}
		}
	
		public string CreateNewIcon(string fileName) { throw new NotImplementedException(); }
		public static System.Drawing.Image GetImageFromFile(string fileName, int index) { throw new NotImplementedException(); }
		public void CheckForErrors(Form1 form1) { throw new NotImplementedException(); }
	}
}
