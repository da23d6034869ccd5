using System;
using System.Data;
namespace IxtaBex
{
	/// <summary>
	/// Summary description for ProgId.
	/// </summary>
	public class T_ProgId : Table
	{
		public T_ProgId(bool hasChanges, Form1 thisForm) : base("ProgId")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("ProgId", typeof(string), 255, false));
				Columns.Add(new MsiDataColumn("ProgId_Parent", typeof(string), 255, false));
				Columns.Add(new MsiDataColumn("Class_", typeof(string), 38, false));
				Columns.Add(new MsiDataColumn("Description", typeof(string), 255, true));
				Columns.Add(new MsiDataColumn("Icon_", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("IconIndex", typeof(short), -1, false));
				setPrimaryKeys(1);
			}
		}
	
		public void ConvertAllRegistry(Form1 form1, IxtaBex.Progress.IProgressCallback callback) { throw new NotImplementedException(); }
		public void ConvertAllToRegistry(Form1 form1, IxtaBex.Progress.IProgressCallback callback) { throw new NotImplementedException(); }
	}
}
