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
		/// <summary>
		/// Adds a Component row keyed on name (made unique) with a new ComponentId, in directory,
		/// with keyPath as its key path (a registry or ODBC key path sets its attribute bit), and
		/// links it to feature, or to the first feature when none is given. Returns its key.
		/// </summary>
		public string CreateNewComponent(Form1 form1, string name, string directory, string keyPath, CompKeyValue keyType, string feature)
		{
			DataRow row = NewRow();
			string key = CreateKeyValue(name);
			row["Component"] = key;
			row["ComponentId"] = "{" + Guid.NewGuid().ToString().ToUpper() + "}";
			row["Directory_"] = directory;
			row["Attributes"] = (short)(keyType == CompKeyValue.registryKey ? 4 : keyType == CompKeyValue.odbcKey ? 32 : 0);
			row["KeyPath"] = keyPath == null || keyPath == "" ? (object)DBNull.Value : keyPath;
			Rows.Add(row);
			Table featureComponents = form1.getTable("FeatureComponents");
			if (feature == null)
			{
				DataRow[] features = form1.getTable("Feature").Select("", "Feature", DataViewRowState.CurrentRows);
				feature = features.Length > 0 ? (string)features[0]["Feature"] : null;
			}
			if (feature != null)
				featureComponents.Rows.Add(new object[] { feature, key });
			return key;
		}

		/// <summary>
		/// A component in directory that a file with this extension may join: only files that are
		/// not programs or libraries share a component, one whose key file is of that kind too.
		/// Null when the file needs its own component.
		/// </summary>
		public string GetComponentForPath(string extension, string fileKey, string directory)
		{
			if (IsProgramFile(extension) || DataSet == null || !DataSet.Tables.Contains("File"))
				return null;
			DataTable fileTable = DataSet.Tables["File"];
			foreach (DataRow compRow in Select("Directory_='" + directory.Replace("'", "''") + "'", "Component", DataViewRowState.CurrentRows))
			{
				if (compRow["KeyPath"] == DBNull.Value || compRow["KeyPath"].Equals(fileKey) || (((short)compRow["Attributes"]) & 36) != 0)
					continue;
				DataRow[] keyFile = fileTable.Select("File='" + ((string)compRow["KeyPath"]).Replace("'", "''") + "'", "", DataViewRowState.CurrentRows);
				if (keyFile.Length > 0 && !IsProgramFile(System.IO.Path.GetExtension(T_File.getLongFileName((string)keyFile[0]["FileName"]))))
					return (string)compRow["Component"];
			}
			return null;
		}

		private static bool IsProgramFile(string extension)
		{
			return Array.IndexOf(new string[] { ".exe", ".dll", ".ocx", ".sys", ".drv", ".cpl", ".tlb", ".olb" }, (extension ?? "").ToLower()) >= 0;
		}

		/// <summary>
		/// The target path of the component's directory, without a closing backslash.
		/// </summary>
		public string GetFullPathForComponent(Form1 form1, DataRow compRow)
		{
			string path = ((T_Directory)form1.getTable("Directory")).getFullPathFromKey(compRow["Directory_"].ToString());
			return path == null ? null : path.TrimEnd('\\');
		}

		/// <summary>
		/// Gives the component another of its files as key path in place of the one going away,
		/// or none when it has no other file.
		/// </summary>
		public void ChangeKeyPath(DataRow compRow)
		{
			object keyPath = DBNull.Value;
			foreach (DataRow fileRow in DataSet.Tables["File"].Select("Component_='" + ((string)compRow["Component"]).Replace("'", "''") + "'", "File", DataViewRowState.CurrentRows))
			{
				if (!fileRow["File"].Equals(compRow["KeyPath"]))
				{
					keyPath = fileRow["File"];
					break;
				}
			}
			compRow["KeyPath"] = keyPath;
		}

		/// <summary>
		/// The component of the file a registry value names, as "[#key]", "[!key]" or a full
		/// target path; null when no file matches.
		/// </summary>
		public string GetComponentFromValue(string value)
		{
			T_File fileTable = (T_File)DataSet.Tables["File"];
			string trimmed = value.Trim('"');
			if (trimmed.StartsWith("[#") || trimmed.StartsWith("[!"))
			{
				DataRow fileRow = fileTable.getDataRow(trimmed.Substring(2, trimmed.IndexOf(']') - 2));
				return fileRow == null ? null : (string)fileRow["Component_"];
			}
			return fileTable.GetComponentFromFullPath(trimmed, (T_Directory)DataSet.Tables["Directory"], this);
		}

		/// <summary>
		/// The File key of the component's key file, or null when its key path is not a file.
		/// </summary>
		public string getKeyFileFromComponent(string component)
		{
			DataRow compRow = getDataRow(component);
			if (compRow == null || compRow["KeyPath"] == DBNull.Value || (((short)compRow["Attributes"]) & 36) != 0)
				return null;
			return (string)compRow["KeyPath"];
		}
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
