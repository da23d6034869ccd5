/*
 * Holds shell verbs per file extension and moves them between Verb rows and Registry rows.
 * AddFromRegRow reads ProgID\shell\verb\command keys and splits the command into a file path and
 * an argument. It then picks a component from that path, gives that component and its feature to
 * every Extension row with the ProgId, and adds one verb row per extension. ConvertRowToRegistry
 * writes the command key back through the extension's ProgId and component, and AddRow numbers
 * verbs within each extension.
 */
using System;
using System.Data;

namespace IxtaBex
{
	/// <summary>
	/// Summary description for Verb.
	/// </summary>
	public class T_Verb : Table
	{
		Form1 form1;
		public T_Verb(bool hasChanges, Form1 thisForm) : base("Verb")
		{
			form1 = thisForm;
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Extension_", typeof(string), -1, false));
				Columns.Add(new MsiDataColumn("Verb", typeof(string), 32, false));
				Columns.Add(new MsiDataColumn("Sequence", typeof(short), -1, false));
				Columns.Add(new MsiDataColumn("Command", typeof(string), 255, true));
                Columns.Add(new MsiDataColumn("Argument", typeof(string), 255, true));
				setPrimaryKeys(2);
			}
		}

		/// <summary>
		/// Gives the new row a Sequence one higher than any existing row for the same extension, so
		/// the first one gets 1.
		/// </summary>
		public void AddRow(DataRow thisRow)
		{
			// Quotes in the extension name are doubled for the filter; a row whose Sequence is not
			// a short is skipped by the empty catch.
			DataRow[] extensionVerbs = Select("Extension_='"+((string)thisRow["Extension_"]).Replace("'", "''")+"'");
			int highestSeq = 0;
			foreach (DataRow row in extensionVerbs)
			{
				try
				{
					if ((short)row["Sequence"] > highestSeq)
						highestSeq = (short)row["Sequence"];
				}
				catch {}
			}
			// Existing sequences 1 and 3 give 4; the cast keeps the column's short type.
			thisRow["Sequence"] = (short)++highestSeq;
			Rows.Add(thisRow);
		}

        /// <summary>
        /// Writes ProgId\shell\{Verb}\command, and only for extensions that have a ProgId.
        /// </summary>
        public void ConvertRowToRegistry(DataRow thisRow, Form1 form1)
        {
            T_Extension extTable = (T_Extension)form1.getTable("Extension");
            T_Component compTable = (T_Component)form1.getTable("Component");
            T_Registry registryTable = (T_Registry)form1.getTable("Registry");
            
            DataRow extRow = extTable.getDataRow(new string[]{((string)thisRow["Extension_"])});
			// Otherwise the verb row is left in place, not deleted.
			if (extRow["ProgId_"] != System.DBNull.Value)
			{
				// For ProgId P and verb open the key is P\shell\open\command, and the value is the
				// quoted [#keyfile] reference plus the argument, with no trailing space when the
				// argument is empty.
				string key = (string)extRow["ProgId_"] + "\\shell\\" + (string)thisRow["Verb"] + "\\command";
				// The command runs the key file of the extension's component with the argument.
				string value = ("\"[#" + compTable.getKeyFileFromComponent((string)extRow["Component_"]) + "]\" " + thisRow["Argument"].ToString().Trim()).Trim();

				registryTable.AddRegistryKey(form1, "0", key, "", value, "Registry", (string)extRow["Component_"]);
				thisRow.Delete();
			}
		}

		public void ConvertAllToRegistry(Form1 form1, IxtaBex.Progress.IProgressCallback callback)
		{
            ConvertAllToRegistry(form1, callback, new Form1.ConvertRowToRegistryInvoker(ConvertRowToRegistry));
		}

		public void ConvertAllRegistry(IxtaBex.Progress.IProgressCallback callback)
		{
			ConvertAllRegistry(form1, callback, new Table.COMRow_CreateDelegate(form1.ConvertVerb_Create_Invoke), null, "Verb's");
		}

		private string[] SplitCommandString(string commandString)
		{
			// Outer backslashes go first. A value starting with a quote, or with no comma, is
			// split at quotes, otherwise at the first comma: a.exe,1 gives a.exe and 1, and a
			// quoted C:\a.exe followed by %1 gives C:\a.exe and a space followed by %1.
			commandString = commandString.Trim(new char[]{'\\'});
			string[] result = new string[2];
			char splitOn = ',';
            if ((commandString.StartsWith("\"")) || (commandString.IndexOf(",") < 0))
			{
				splitOn = '\"';
			}
			commandString = commandString.TrimStart(new char[]{splitOn});
			// With no separator left, the whole string is the path and the argument is empty.
			if (commandString.IndexOf(splitOn) >= 0)
			{
				result[0] = commandString.Substring(0, commandString.IndexOf(splitOn));
				result[1] = commandString.Substring(commandString.IndexOf(splitOn) + 1, (commandString.Length - (commandString.IndexOf(splitOn) + 1)));
			}
			else
			{
				result[0] = commandString;
				result[1] = "";
			}
			return result;
		}

		public void AddFromRegRow(DataRow thisRow)
		{
			try
			{
				string key = (string)thisRow["Key"];
				string[] parts = key.Split(new char[]{'\\'});
				// Matches ProgID\shell\verb\command in any letter case with a value set; keys with
				// more parts also pass.
				if ((parts.Length > 3) && parts[1].ToLower().Equals("shell") && (parts[3].ToLower().Equals("command")) && (thisRow["Value"] != System.DBNull.Value))
				{
					//Format is ProgID\shell\Verb\command = filepath,value 
					//sometimes without the "," or in quotes.
					string[] commandParts = SplitCommandString((string)thisRow["Value"]);
                    string path = commandParts[0].Trim(new char[] { '\\' });
                    string argument = commandParts[1];
					
					string verb = parts[2].ToLower();
					if (path != null)
					{	
						string progID = parts[0];
						T_File fileTable = (T_File)form1.getTable("File");
						// A command naming its file as [#key] or by its path takes that file's
						// component, else the registry row's.
						string compKey = ((T_Component)form1.getTable("Component")).GetComponentFromValue(path);
						if (compKey == null)
							compKey = fileTable.GetComponentFromFullPath(path, (T_Directory)form1.getTable("Directory"), (T_Component)form1.getTable("Component"));
						if (compKey == null)
							compKey = (string)thisRow["Component_"];
						T_Extension extensionTable = (T_Extension)form1.getTable("Extension");
						T_FeatureComponents featureComponentTable = (T_FeatureComponents)form1.getTable("FeatureComponents");
						string feature = featureComponentTable.getFeatureForComponent(compKey);
						// Each Extension row with this ProgId gets the chosen component and
						// feature, even when its verb row already exists.
						DataRow[] rows = extensionTable.Select("ProgId_='"+progID.Replace("'", "''")+"'", "", DataViewRowState.CurrentRows);
						foreach (DataRow row in rows)
						{
							row["Component_"] = compKey;
							row["Feature_"] = feature;

							string extension = (string)row["Extension"];
							if (!Rows.Contains(new object[]{extension, verb}))
							{
								DataRow newVerb = NewRow();
								newVerb["Extension_"] = extension;
								newVerb["Verb"] = verb.ToLower();
								// Command receives the verb name, not the command string; the path
								// is not stored on the verb row.
								newVerb["Command"] = verb;
								newVerb["Argument"] = argument;
								Rows.Add(newVerb);
							}
						}
						// With no matching extension, the registry row stays as an ordinary
						// registry entry.
						if (rows.Length > 0)
							thisRow.Delete();
					}
				}
			}
			catch 
			{
				// Any failure, such as a null Key, leaves the row as it is and shows its Registry
				// column value.
				System.Windows.Forms.MessageBox.Show(thisRow["Registry"].ToString());
			}
		}
	}
}
