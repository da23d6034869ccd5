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
		/// <summary>
		/// The row the component's KeyPath names: in Registry when Attributes has bit 4
		/// (RegistryKeyPath), in ODBCDataSource when it has bit 32 (ODBCDataSource), else in File.
		/// Null when the component or its KeyPath is null, the table is null or has no such row.
		/// </summary>
		public DataRow getKeyFileRow(DataRow compRow, Table fileTable, Table registryTable, Table odbcTable)
		{
			if (compRow == null || compRow["KeyPath"] == DBNull.Value)
				return null;
			Table keyTable = fileTable;
			if ((Convert.ToInt32(compRow["Attributes"]) & 4) != 0)
				keyTable = registryTable;
			else if ((Convert.ToInt32(compRow["Attributes"]) & 32) != 0)
				keyTable = odbcTable;
			return keyTable == null ? null : keyTable.getDataRow(compRow["KeyPath"]);
		}

		/// <summary>
		/// The kind of key path, as the numbers of CompKeyValue: 0 a file, 1 a registry value, 2 an
		/// ODBC data source, 3 none (the component's directory, or a null row). Takes a Component
		/// row (read from its KeyPath and Attributes) or the key row itself (File, Registry or
		/// ODBCDataSource).
		/// </summary>
		public int getKeyPathType(DataRow row)
		{
			if (row == null)
				return (int)CompKeyValue.none;
			switch (row.Table.TableName)
			{
				case "File":
					return (int)CompKeyValue.fileKey;
				case "Registry":
					return (int)CompKeyValue.registryKey;
				case "ODBCDataSource":
					return (int)CompKeyValue.odbcKey;
				case "Component":
					if (row["KeyPath"] == DBNull.Value)
						return (int)CompKeyValue.none;
					if ((Convert.ToInt32(row["Attributes"]) & 4) != 0)
						return (int)CompKeyValue.registryKey;
					if ((Convert.ToInt32(row["Attributes"]) & 32) != 0)
						return (int)CompKeyValue.odbcKey;
					return (int)CompKeyValue.fileKey;
			}
			return (int)CompKeyValue.none;
		}
	}
}
