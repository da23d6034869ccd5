using System;
using System.Data;
namespace IxtaBex
{
	/// <summary>
	/// Summary description for Class.
	/// </summary>
	public class T_Class : Table
	{
		public T_Class(bool hasChanges, Form1 thisForm) : base("Class")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("CLSID", typeof(string), 38, false));
				Columns.Add(new MsiDataColumn("Context", typeof(string), 32, false));
				Columns.Add(new MsiDataColumn("Component_", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("ProgId_Default", typeof(string), 255, false));
				Columns.Add(new MsiDataColumn("Description", typeof(string), 255, true));
				Columns.Add(new MsiDataColumn("AppId_", typeof(string), 38, false));
				Columns.Add(new MsiDataColumn("FileTypeMask", typeof(string), 255, false));
				Columns.Add(new MsiDataColumn("Icon_", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("IconIndex", typeof(short), -1, false));
				Columns.Add(new MsiDataColumn("DefInprocHandler", typeof(string), 32, false));
				Columns.Add(new MsiDataColumn("Argument", typeof(string), 255, false));
				Columns.Add(new MsiDataColumn("Feature_", typeof(string), 38, false, false));
				Columns.Add(new MsiDataColumn("Attributes", typeof(short), -1, false));
				setPrimaryKeys(3);
			}
		}
	
		public void ConvertAllRegistry(Form1 form1, IxtaBex.Progress.IProgressCallback callback) { throw new NotImplementedException(); }
		public void ConvertAllToRegistry(Form1 form1, IxtaBex.Progress.IProgressCallback callback) { throw new NotImplementedException(); }
	}
}
