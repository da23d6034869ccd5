using System;
using System.Data;
namespace IxtaBex
{
	/// <summary>
	/// Summary description for Component.
	/// </summary>
	public class T_Component : Table
	{
		public T_Component(bool hasChanges, Form1 thisForm) : base("Component")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Component", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("ComponentId", typeof(string), 38, false));
				Columns.Add(new MsiDataColumn("Directory_", typeof(string), 72, false, false));
				Columns.Add(new MsiDataColumn("Attributes", typeof(short), -1, false, false));
				Columns.Add(new MsiDataColumn("Condition", typeof(string), 255, false));
				Columns.Add(new MsiDataColumn("KeyPath", typeof(string), 72, false));
				setPrimaryKeys(1);
			}
		}
	
		public enum CompKeyValue { fileKey, registryKey, odbcKey, none }
		public string CreateNewComponent(Form1 form1, string name, string directory, string keyPath, CompKeyValue keyType, string feature) { throw new NotImplementedException(); }
		public string GetComponentForPath(string extension, string fileKey, string directory) { throw new NotImplementedException(); }
		public string GetFullPathForComponent(Form1 form1, DataRow compRow) { throw new NotImplementedException(); }
		public void ChangeKeyPath(DataRow compRow) { throw new NotImplementedException(); }
		public string GetComponentFromValue(string value) { throw new NotImplementedException(); }
		public string getKeyFileFromComponent(string component) { throw new NotImplementedException(); }
		public DataRow getKeyFileRow(DataRow compRow, Table fileTable, Table registryTable, Table odbcTable) { throw new NotImplementedException(); }
		public int getKeyPathType(DataRow row) { throw new NotImplementedException(); }
	}
}
