/*
 * Holds TypeLib rows and moves type library data between them and Registry rows. The constructor
 * adds eight columns when hasChanges is true and hooks row events so the form's tree view nodes
 * are rebuilt on change, added on add and removed before deletion. AddTypeLibRow turns a five-part
 * TypeLib\guid\version\language\platform key into a row. AddAllTypeLibStuff folds description,
 * HELPDIR and FLAGS keys into an existing row with the same LibID and version, so it finds nothing
 * until that row exists. ConvertRowToRegistry writes the keys back and deletes the row; both
 * directions share one hex version packing.
 */
using System;
using System.Data;


namespace IxtaBex
{
	/// <summary>
	/// Summary description for T_TypeLib.
	/// </summary>
	public class T_TypeLib : Table
	{
		/// <summary>
		/// Host form, used to reach the other tables by name and the tree view; set once by the
		/// constructor.
		/// </summary>
		Form1 form1;
		public T_TypeLib(bool hasChanges, Form1 thisForm) : base("TypeLib")
		{
			form1 = thisForm;
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("LibID", typeof(string), 38, false));
				Columns.Add(new MsiDataColumn("Language", typeof(short), -1, false));
				Columns.Add(new MsiDataColumn("Component_", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Version", typeof(int), -1, false));
				Columns.Add(new MsiDataColumn("Description", typeof(string), 128, true));
				Columns.Add(new MsiDataColumn("Directory_", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Feature_", typeof(string), 38, false, false));
				Columns.Add(new MsiDataColumn("Cost", typeof(long), -1, false));
				setPrimaryKeys(3);
			}
			// RowDeleting fires before the row is removed, so the handler can still read the row
			// to find its nodes.
			RowChanged += new DataRowChangeEventHandler(T_TypeLib_RowChanged);
			RowDeleting += new DataRowChangeEventHandler(T_TypeLib_RowDeleted);
		}

		private void T_TypeLib_RowChanged(object sender, DataRowChangeEventArgs e)
		{
			if (e.Action == DataRowAction.Change)
			{
				// Old nodes are removed before re-adding so an edited row keeps no nodes built
				// from its previous values.
				form1.GetTreeView().DeleteNodesForRow((DataRowM)e.Row);
				form1.GetTreeView().AddTypeLib((DataRowM)e.Row);
				return;
			}
			if (e.Action == DataRowAction.Add)
			{
				form1.GetTreeView().AddTypeLib((DataRowM)e.Row);
				return;
			}
		}

		private void T_TypeLib_RowDeleted(object sender, DataRowChangeEventArgs e)
		{
			form1.GetTreeView().DeleteNodesForRow((DataRowM)e.Row);
		}

		public void ConvertAllRegistry(Form1 form1, IxtaBex.Progress.IProgressCallback callback)
		{
			ConvertAllRegistry(form1, callback, new IxtaBex.Table.COMRow_CreateDelegate(form1.ConvertTypeLib_Create_Invoke), new IxtaBex.Table.COMRow_AddDelegate(form1.ConvertTypeLib_All_Invoke), "TypeLib's");
		}

		public void AddAllTypeLibStuff(DataRow thisRow)
		{
			try
			{
				// Only registry rows whose key starts with TYPELIB in any letter case are handled;
				// a null key returns at once.
				if (thisRow["Key"] == System.DBNull.Value || !((string)thisRow["Key"]).ToUpper().StartsWith("TYPELIB"))
					return;
				
				string key = (string)thisRow["Key"];
				string[] parts = key.Split(new char[]{'\\'});
				// A three-part key TypeLib\guid\version with a default value holds the library
				// description, e.g. TypeLib\guid\1.0 with value "My Lib" fills Description of the
				// row with that LibID and version 256, and the registry row is deleted.
				if (parts.Length==3 && (thisRow["Name"] == System.DBNull.Value || thisRow["Name"].ToString().Equals("")) &&
					thisRow["Value"] != System.DBNull.Value)
				{
					try
					{						
						string guid = parts[1].ToUpper();
						// The GUID is upper-cased to match LibID as AddTypeLibRow stores it, and
						// single quotes are doubled so the filter expression parses.
						DataRow[] rows = Select("LibID='"+guid.Replace("'", "''")+"'", "", DataViewRowState.CurrentRows);
						foreach (DataRow row in rows)
						{
							int version = GetVersionForTypeLib(parts);
							if (System.Convert.ToInt16(row["Version"]) == version)
							{
								row["Description"] = thisRow["Value"];
								thisRow.Delete();
								return;
							}
						}
					}
					catch (Exception e)
					{
						throw new Exception(e.ToString());
					}
				}
                
				// Reached when no description was taken; these checks only act on four-part keys.
				CheckForHelpDirs(parts, thisRow, form1);
                CheckForFlags(parts, thisRow, form1);
			}
			catch (Exception e)
			{
				throw new Exception(e.ToString());
			}

		}

		private void CheckForHelpDirs(string[] parts, DataRow thisRow, Form1 form1)
		{
			// Key TypeLib\guid\version\HELPDIR, compared case-sensitively; its default value is
			// the help folder path.
			if (parts.Length==4 && parts[3].Equals("HELPDIR"))
			{
				if (thisRow["Name"] == System.DBNull.Value || thisRow["Name"].ToString().Equals(""))
				{
					if (thisRow["Value"] != System.DBNull.Value)
					{
						T_Directory dirTable = (T_Directory)form1.getTable("Directory");
						// Trailing backslashes are dropped before the path becomes a Directory
						// key; a null result or TopLevel leaves the registry row untouched.
						string dir = dirTable.addDirectoryFromFullPath(((string)thisRow["Value"]).TrimEnd(new char[]{'\\'}));
						if (dir != null && !dir.Equals("TopLevel"))
						{
							string guid = parts[1].ToUpper();
							DataRow[] rows = Select("LibID='"+guid.Replace("'", "''")+"'", "", DataViewRowState.CurrentRows);
							foreach (DataRow row in rows)
							{
								int version = GetVersionForTypeLib(parts);
								if (System.Convert.ToInt16(row["Version"]) == version)
								{
									row["Directory_"] = dir;
									thisRow.Delete();
									break;
								}
							}
						}
					}
				}
			}
		}

        private void CheckForFlags(string[] parts, DataRow thisRow, Form1 form1)
        {
            // The FLAGS value itself is not kept: the registry row is only deleted, and only when
            // a TypeLib row for that LibID and version exists.
            if ((parts.Length == 4) && parts[3].Equals("FLAGS"))
            {
                string guid = parts[1].ToUpper();
                DataRow[] rows = Select("LibID='" + guid.Replace("'", "''") + "'", "", DataViewRowState.CurrentRows);
                foreach (DataRow row in rows)
                {
                    int version = GetVersionForTypeLib(parts);
                    if (System.Convert.ToInt16(row["Version"]) == version)
                    {
                        thisRow.Delete();
                        break;
                    }
                }
            }
        }

		public void AddTypeLibRow(DataRow thisRow)
		{
			try
			{
				if (thisRow["Key"] == System.DBNull.Value)
					return;
				string key = (string)thisRow["Key"];
				string[] parts = key.Split(new char[]{'\\'});
				// Five parts with an empty name and a value, as TypeLib\guid\1.0\0\win32 holding
				// the library file path; parts[3] is the language.
				if (parts.Length==5 && parts[0].ToUpper().Equals("TYPELIB") &&
					(thisRow["Name"] == System.DBNull.Value || ((string)thisRow["Name"]).Equals("")) && 
					thisRow["Value"] != System.DBNull.Value)
				{
					try
					{
						T_Component compTable = (T_Component)form1.getTable("Component");
						T_FeatureComponents fcompTable = (T_FeatureComponents)form1.getTable("FeatureComponents");
						string guid = parts[1].ToUpper();
						// The component comes from the file path in the value; failing that, an
						// existing Misc_TyeLib component is reused or a new one is made under
						// TARGETDIR.
						string compKey = compTable.GetComponentFromValue((string)thisRow["Value"]);
						if (compKey == null)
						{
							if (compTable.Rows.Contains("Misc_TyeLib"))
								compKey = "Misc_TyeLib";
							else //Create new misc type lib component
								compKey = compTable.CreateNewComponent(form1, "Misc_TyeLib", "TARGETDIR", "", T_Component.CompKeyValue.fileKey, null);					
						}
						// A non-numeric language throws; the empty catch below swallows it and the
						// registry row is kept.
						int lang = Convert.ToInt32(parts[3]);
						// Key values go in column order LibID, Language, Component_; an existing
						// match gets no second row, but the registry row is still deleted.
						if (!Rows.Contains(new object[]{guid, lang, compKey}))
						{
							DataRow newRow = NewRow();
							newRow["LibID"] = guid;
							newRow["Component_"] = compKey;
							newRow["Language"] = lang;
							newRow["Feature_"] = fcompTable.getFeatureForComponent(compKey);
							newRow["Version"] = GetVersionForTypeLib(parts);
							Rows.Add(newRow);						
							form1.ErrorGrid_AddInfo("Added TypeLib Entry :" + guid, "TypeLib", guid);
						}
						thisRow.Delete();
					}
					catch (Exception)
					{
					}
				}
			}
			catch (Exception e)
			{
				throw new Exception(e.Message);
			}
		}

		/// <summary>
		/// Packs "major.minor" as hex digits with the minor padded to two, so "1.0" gives 0x100 =
		/// 256 and "2.1a" gives 0x21A = 538; a version without a dot throws
		/// IndexOutOfRangeException.
		/// </summary>
		private int GetVersionForTypeLib(string[] parts)
		{
			string versionString = parts[2];
			string[] tokens = versionString.Split(new char[]{'.'});
			string major = tokens[0];
			string minor = tokens[1];
			if (minor.Length < 2)
				minor = "0" + minor;
			return Int32.Parse(major + minor, System.Globalization.NumberStyles.HexNumber);
		}

		/// <summary>
		/// Reverses the packing: the high byte and the low byte in hex, so 256 gives "1.0" and
		/// 0x1600 gives "16.0".
		/// </summary>
		private string GetVersionFromRow(int version)
		{
			return Convert.ToString(version >> 8, 16) + "." + Convert.ToString(version & 0xFF, 16);
		}

		public void ConvertAllToRegistry(Form1 form1, IxtaBex.Progress.IProgressCallback callback)
		{
			ConvertAllToRegistry(form1, callback, new Form1.ConvertRowToRegistryInvoker(ConvertRowToRegistry));
		}

		public void ConvertRowToRegistry(DataRow thisRow, Form1 form1)
		{
			// With Version 256 and Language 0 the key becomes TypeLib\guid\1.0\0\win32, the same
			// form AddTypeLibRow reads.
			string version = GetVersionFromRow(Convert.ToInt32(thisRow["Version"]));
			string key;
            key = "TypeLib\\" + thisRow["LibID"] + "\\" + version + "\\" + thisRow["Language"] + "\\win32";
			T_Registry regTable = (T_Registry)form1.getTable("Registry");
			T_Component compTable = (T_Component)form1.getTable("Component");
			T_File fileTable = (T_File)form1.getTable("File");
			string fileKey = compTable.getKeyFileFromComponent((string)thisRow["Component_"]);
			DataRow keyFileRow = fileTable.getDataRow(new string[]{fileKey});
			// A component without a key file (such as Misc_TyeLib) gives the key no path.
			string value = keyFileRow == null ? null : fileTable.getFullPathForRow(form1, keyFileRow);
			regTable.AddRegistryKey(form1, "0", key, "", value, "Registry", (string)thisRow["Component_"]);

			// The description goes to the default value of the version key, the three-part form
			// AddAllTypeLibStuff reads back.
			if (thisRow["Description"] != System.DBNull.Value)
			{
				key = "TypeLib\\" + thisRow["LibID"] + "\\" + version;
				regTable.AddRegistryKey(form1, "0", key, "", (string)thisRow["Description"], "Registry", (string)thisRow["Component_"]);
			}
							
			// Directory_ is turned back into a full path for the HELPDIR key that CheckForHelpDirs
			// consumes.
			if (thisRow["Directory_"] != System.DBNull.Value)
			{
				T_Directory dirTable = (T_Directory)form1.getTable("Directory");
				key = "TypeLib\\" + thisRow["LibID"] + "\\" + version  + "\\HELPDIR";
				value = dirTable.getFullPathFromKey((string)thisRow["Directory_"]);
				regTable.AddRegistryKey(form1, "0", key, "", value, "Registry", (string)thisRow["Component_"]);
			}
			// Deleting the row after its keys are written moves the data into the Registry table
			// rather than copying it.
			thisRow.Delete();
		}
	}
}
