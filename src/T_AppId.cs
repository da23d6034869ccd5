/*
 * Defines the AppId table and moves its data to and from the Registry table. AddAppIdValue handles
 * one registry row at a time through ConvertAllRegistry. It turns a value under HKCR AppID\{guid}
 * into an AppId column and deletes that registry row. ConvertRowToRegistry goes the other way
 * through ConvertAllToRegistry: it writes the values back under the component of a class that uses
 * the AppId and deletes the AppId row.
 */
using System;
using System.Data;
namespace IxtaBex
{
	/// <summary>
	/// Summary description for AppId.
	/// </summary>
	public class T_AppId : Table
	{
		/// <summary>
		/// String columns whose registry value name is the column name itself; both conversion
		/// directions walk this list.
		/// </summary>
		static readonly string[] named = { "RemoteServerName", "LocalService", "ServiceParameters", "DllSurrogate" };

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
	
		public void ConvertAllRegistry(Form1 form1, IxtaBex.Progress.IProgressCallback callback)
		{
			// Only one row handler is passed and the second is null, unlike T_Class, which passes
			// two.
			ConvertAllRegistry(form1, callback, delegate(DataRow row) { form1.ConvertRegistryRow_Invoke(AddAppIdValue, row); }, null, "AppId's");
		}

		public void ConvertAllToRegistry(Form1 form1, IxtaBex.Progress.IProgressCallback callback)
		{
			ConvertAllToRegistry(form1, callback, new Form1.ConvertRowToRegistryInvoker(ConvertRowToRegistry));
		}

		/// <summary>
		/// A value of AppID\{guid} that has a column (RemoteServerName, LocalService,
		/// ServiceParameters, DllSurrogate, ActivateAtStorage = Y, RunAs = Interactive User) goes
		/// into that AppId row, made when missing; other values stay.
		/// </summary>
		public void AddAppIdValue(DataRow row)
		{
			// Rows outside root 0, or missing a key, name or value, are left unchanged.
			if (row["Root"] == DBNull.Value || Convert.ToInt32(row["Root"]) != 0 || row["Key"] == DBNull.Value || row["Name"] == DBNull.Value || row["Value"] == DBNull.Value)
				return;
			string[] parts = ((string)row["Key"]).Split('\\');
			// Only a two-part key qualifies. AppID\{G}\Extra has three parts and is skipped; the
			// prefix test ignores case, but the brace test does not.
			if (parts.Length != 2 || !parts[0].ToUpper().Equals("APPID") || !parts[1].StartsWith("{"))
				return;
			string name = (string)row["Name"];
			string value = (string)row["Value"];
			// The name is matched without regard to case, so a value named localservice fills
			// LocalService.
			string column = Array.Find(named, delegate(string c) { return c.ToUpper().Equals(name.ToUpper()); });
			object columnValue = value;
			// The two flag columns take 1 only for these exact value texts; RunAs set to any other
			// account stays in the registry.
			if (column == null && name.ToUpper().Equals("ACTIVATEATSTORAGE") && value.ToUpper().Equals("Y"))
			{
				column = "ActivateAtStorage";
				columnValue = (short)1;
			}
			else if (column == null && name.ToUpper().Equals("RUNAS") && value.ToUpper().Equals("INTERACTIVE USER"))
			{
				column = "RunAsInteractiveUser";
				columnValue = (short)1;
			}
			if (column == null)
				return;
			// The GUID is upper-cased, so keys in either case land in the same row, found by its
			// single-column key.
			string guid = parts[1].ToUpper();
			DataRow appIdRow = Rows.Find(guid);
			if (appIdRow == null)
			{
				appIdRow = NewRow();
				appIdRow["AppId"] = guid;
				Rows.Add(appIdRow);
			}
			appIdRow[column] = columnValue;
			// The registry row is deleted only after its value has been stored.
			row.Delete();
		}

		/// <summary>
		/// Writes the AppID\{guid} values in the component of a class using the AppId; an AppId
		/// no class uses stays.
		/// </summary>
		public void ConvertRowToRegistry(DataRow thisRow, Form1 form1)
		{
			string guid = (string)thisRow["AppId"];
			// Quotes in the GUID are doubled for the filter, and only current rows count, so
			// deleted classes do not claim the AppId.
			DataRow[] classes = form1.getTable("Class").Select("AppId_='" + guid.Replace("'", "''") + "'", "", DataViewRowState.CurrentRows);
			if (classes.Length == 0)
				return;
			T_Registry regTable = (T_Registry)form1.getTable("Registry");
			// When several classes share the AppId, all values go into the first class's
			// component.
			string comp = (string)classes[0]["Component_"];
			foreach (string column in named)
				if (thisRow[column] != DBNull.Value)
					regTable.AddRegistryKey(form1, "0", "AppID\\" + guid, column, (string)thisRow[column], "Registry", comp);
			// Flags of 1 are written back as the texts AddAppIdValue recognises, so a row
			// converted both ways comes back the same.
			if (thisRow["ActivateAtStorage"] != DBNull.Value && Convert.ToInt32(thisRow["ActivateAtStorage"]) == 1)
				regTable.AddRegistryKey(form1, "0", "AppID\\" + guid, "ActivateAtStorage", "Y", "Registry", comp);
			if (thisRow["RunAsInteractiveUser"] != DBNull.Value && Convert.ToInt32(thisRow["RunAsInteractiveUser"]) == 1)
				regTable.AddRegistryKey(form1, "0", "AppID\\" + guid, "RunAs", "Interactive User", "Registry", comp);
			thisRow.Delete();
		}
	}
}
