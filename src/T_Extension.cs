using System;
using System.Data;
namespace IxtaBex
{
	/// <summary>
	/// Summary description for Extension.
	/// </summary>
	public class T_Extension : Table
	{
		public T_Extension(bool hasChanges, Form1 thisForm) : base("Extension")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Extension", typeof(string), 255, false));
				Columns.Add(new MsiDataColumn("Component_", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("ProgId_", typeof(string), 255, false));
				Columns.Add(new MsiDataColumn("MIME_", typeof(string), 64, false));
				Columns.Add(new MsiDataColumn("Feature_", typeof(string), 38, false, false));
				setPrimaryKeys(2);
			}
		}
	
		public void ConvertAllRegistry(Form1 form1, IxtaBex.Progress.IProgressCallback callback) { throw new NotImplementedException(); }
		public void ConvertAllToRegistry(Form1 form1, IxtaBex.Progress.IProgressCallback callback) { throw new NotImplementedException(); }
	}
}
