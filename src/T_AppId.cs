using System;
using System.Data;
namespace IxtaBex
{
	/// <summary>
	/// Summary description for AppId.
	/// </summary>
	public class T_AppId : Table
	{
		public T_AppId(bool hasChanges, Form1 thisForm) : base("AppId")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("AppId", typeof(string), 38, false));
				Columns.Add(new MsiDataColumn("RemoteServerName", typeof(string), 255, false));
				Columns.Add(new MsiDataColumn("LocalService", typeof(string), 255, false));
				Columns.Add(new MsiDataColumn("ServiceParameters", typeof(string), 255, false));
				Columns.Add(new MsiDataColumn("DllSurrogate", typeof(string), 255, false));
				Columns.Add(new MsiDataColumn("ActivateAtStorage", typeof(short), -1, false));
				Columns.Add(new MsiDataColumn("RunAsInteractiveUser", typeof(short), -1, false));
				setPrimaryKeys(1);
			}
		}
	
		public void ConvertAllRegistry(Form1 form1, IxtaBex.Progress.IProgressCallback callback) { throw new NotImplementedException(); }
		public void ConvertAllToRegistry(Form1 form1, IxtaBex.Progress.IProgressCallback callback) { throw new NotImplementedException(); }
	}
}
