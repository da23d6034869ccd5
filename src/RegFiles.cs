/*
 * Converts between .reg text files and rows of the registry table. ReadIn walks a file through
 * GetNextLine, which joins backslash-continued lines. Each [key] header becomes a key row named
 * "+", and each name=value line becomes a value row whose data GetValueFromFile encodes with '#'
 * prefixes. Write does the reverse over DataRows, opening a new [root\key] section whenever Key
 * changes. It hands each value to ConvertValueAndWrite, which decodes the same prefixes back into
 * dword:, hex: or quoted string syntax. Read wraps ReadIn with a file dialog that remembers its
 * last folder through RegistryMsi.
 */
using System;
using System.Collections;
using System.IO;
using System.Data;
using System.Windows.Forms;

namespace IxtaBex {
	/// <summary>
	/// Summary description for RegFiles.
	/// </summary>
	public class RegFiles {
		public RegFiles() {
		}

		/// <summary>
		/// Starts the dialog in the folder saved under Save/RegRead, or the C drive root when that
		/// value is missing or the folder no longer exists. The chosen file's folder is stored back
		/// before importing, and a cancelled dialog does nothing.
		/// </summary>
		public void Read(Form1 form1) {
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Title = "Select Registry File To Import";
			// Check to see if we have a path saved.
			string lastPath = (string)RegistryMsi.getValue("Save" , "RegRead");
			if (lastPath != null && Directory.Exists(lastPath)) {
				openFileDialog.InitialDirectory = lastPath;
			}
			else{openFileDialog.InitialDirectory = "c:\\";}
			openFileDialog.Filter = "Reg Files (*.reg)|*.reg";
			openFileDialog.RestoreDirectory = true;

			if (openFileDialog.ShowDialog(form1) == DialogResult.OK) {
				RegistryMsi.setValue("Save", "RegRead", Path.GetDirectoryName(openFileDialog.FileName));
				ReadIn(openFileDialog.FileName, form1);
			}
		}

		/// <summary>
		/// Each added row gets the id "Registry" plus a counter that starts at the table's
		/// GetHighestValueRegKey result and rises by one per row, so ids within one import never
		/// repeat. A missing file shows a message and adds nothing.
		/// </summary>
		public void ReadIn(string file, Form1 form1) {
			T_Registry regTable = (T_Registry)form1.getTable("Registry");

			int valueNum = regTable.GetHighestValueRegKey();

			if (!File.Exists(file)) {
				MessageBox.Show("The file does not exist: " + file, "File Does Not Exist", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			// This could take a while so change to wait cursor
			Cursor.Current = Cursors.WaitCursor;

			using (StreamReader thisReader = new StreamReader(file)) {
				// The first line is read raw rather than through GetNextLine; it is normally the
				// editor header, which neither starts with "[" nor contains "=", so it adds no
				// row.
				string thisLine = thisReader.ReadLine();
				// Used to check for a change in key
				string prevKey = null;
				string prevRoot = null;
				while(thisLine != null) {
					// See if we have a new key
					string keyPath;
					string root;
					string subKey;
					if (thisLine.StartsWith("[")) {
						// Remove the [ and ]
						keyPath = thisLine.TrimStart('[').TrimEnd(']');
						// The path is given a leading backslash before T_Registry splits it into
						// root and subkey.
						root = T_Registry.getRootKeyFromPath("\\" + keyPath, true);
						subKey= T_Registry.getSubKeyFromPath("\\" + keyPath);
						// Check to see if we need to add this key
						if (prevRoot == null || prevKey == null || !root.Equals(prevRoot) || !subKey.Equals(prevKey)) {
							// A header repeating the previous root and key adds no second key row.
							// Key rows carry the name "+" and no value, and Write skips the names
							// "+", "-" and "*", so on export such a row only yields its [key]
							// header.
							prevRoot = root;
							prevKey = subKey;
							// Root, Key, new Key, Value, Name, Keyid, Component
							regTable.AddRegistryKey(form1, root, subKey, "+", null, "Registry" + valueNum++, null);
						}
					}
					else if (!thisLine.Equals("")) {
						// Also have a name
						string[] lineParts = thisLine.Split(new char[] {'='}, 2);
						// See if this is a key with a value
						if (lineParts.Length>1) {
							// Splitting with a limit of two keeps any '=' inside the value, e.g.
							// "a"="x=y" gives name "a" and value "x=y". Value lines attach to the
							// last header seen, so a value before any header gets a null root and
							// key.
							string thisName = lineParts[0];
							// @ is the default value, stored with a null name; Write turns a
							// DBNull name back into @.
							if (thisName.Equals("@")) {
								thisName = null;
							}
							else {
								// Remove any quotes
								thisName = thisName.Trim('\"');
							}
							string thisValue = GetValueFromFile(lineParts[1]);
							// Table, Root, Key, Name, Value, Keyid, Component
							regTable.AddRegistryKey(form1, prevRoot, prevKey, thisName, thisValue, "Registry" + valueNum++, null);
						}
					}
					// Get the next line
					thisLine = GetNextLine(thisReader);
				}
			}
			Cursor.Current = Cursors.Default;
		}

		// Return Next Key Name (including blank key
		private string GetNextKeyName(StreamReader thisReader) {
			// Skips lines until one whose text before the first '=' is a quoted name or starts
			// with @, returning that name with its quotes. An empty line returns "", and end of
			// file returns null.
			bool nextFound = false;
			while(!nextFound) {
				string thisLine = thisReader.ReadLine();
				// See if end of file
				if (thisLine == null) {
					return null;
				}
				// Now get the name
				string thisName = thisLine.Split('=')[0];
				// See if we have a valid key,
				// If so return it
				if (thisName.StartsWith('\"'.ToString()) && thisName.EndsWith('\"'.ToString())) {
					return thisName;
				}
				else if (thisName.StartsWith("@")) {
					return thisName;
				}
				// See if we have reached the next key
				else if (thisLine.Equals("")) {
					return thisLine;
				}
			}
			return null;
		}

		/// <summary>
		/// Reads forward to the next line beginning with "[" and drops its first and last
		/// characters, so "[HKEY_CURRENT_USER\Software]" gives "HKEY_CURRENT_USER\Software". At end
		/// of file ReadLine yields null, IndexOf throws, and the catch returns null.
		/// </summary>
		public static string getNextKey(StreamReader thisReader) {
			try {
				string thisLine = thisReader.ReadLine();
				while(thisLine.IndexOf("[") != 0) {
					thisLine = thisReader.ReadLine();
				}
				// Remove the brackets (Leading character and trailing character
				return thisLine.Substring(1, thisLine.Length - 2);
			}
			catch {
				return null;
			}
		}
		// Checks the values for a key and returns an arraylist of all values
		private ArrayList CheckValuesForKey(StreamReader reader) {
			// See if we have a new key
			string keyName = GetNextKeyName(reader);
			// Collects names from GetNextKeyName until it returns "", i.e. the blank line after a
			// key's values in a .reg file.
			ArrayList keyNames = new ArrayList();
			while(keyName != "") {
				keyNames.Add(keyName);
				keyName = GetNextKeyName(reader);
			}
			return keyNames;
		}

		/// <summary>
		/// Appends to fileName, writing the editor header only when the file did not exist before.
		/// A new section starts each time Key differs from the previous row's, so rows should
		/// arrive grouped by key; a key seen again later gets a second header. Any exception closes
		/// the writer and shows an access message instead of propagating.
		/// </summary>
		public void Write(string fileName, ArrayList regRows) {
			string prevKey = null;
			// This might take a while cursor
			Cursor.Current = Cursors.WaitCursor;
			StreamWriter thisWriter = null;

			try {
				// Check to see if we already have a file
				bool exists = false;
				if (File.Exists(fileName)) {
					exists = true;
				}
				// Now open the file for writing
				thisWriter = new StreamWriter(fileName, true);
				// See if we already had a file
				if (!exists) {
					// Write the header
					thisWriter.WriteLine("Windows Registry Editor Version 5.00");
				}
				foreach(DataRow thisRow in regRows) {
					// See if we have a new key
					if (prevKey == null || !((string)thisRow["Key"]).Equals(prevKey)) {
						// Write an extra return
						thisWriter.WriteLine("");
						// Write the new key
						thisWriter.WriteLine("[" + T_Registry.GetRootNameFromRootNumber((Int16)thisRow["Root"]) + "\\" + thisRow["Key"] + "]");
						prevKey = (string)thisRow["Key"];
					}

					// Check to see if we only have a key
					if (thisRow["Value"] != System.DBNull.Value || thisRow["Name"] != System.DBNull.Value) {
						// Now write all the values
						string thisName = null;
						// A row with only a name or only a value is still written: a DBNull name
						// becomes @ and a DBNull value an empty string, which is emitted as "".
						if (thisRow["Name"] == System.DBNull.Value) {
							thisName = "@";
						}
						else {
							thisName = (string)thisRow["Name"];
						}
	
						// "+", "-" and "*" are marker names rather than values, so these rows add
						// nothing beyond their key header.
						if (thisName != "+" && thisName != "-" && thisName != "*") {
							string thisValue = "";
							if (thisRow["Value"] != System.DBNull.Value) {
								// Have we a binary of some sort
								thisValue = (string)thisRow["Value"];			
							}
							ConvertValueAndWrite(thisWriter, thisName, thisValue);
						}
					} // End of check for a key with only a name
				} // end for RegRows

				thisWriter.Flush();
				thisWriter.Close();
			}
			catch {
				if (thisWriter != null) {
					thisWriter.Close();
				}
				// Show the file open or exists
				MessageBox.Show("The file " + fileName + " could not be accessed. Make sure that it is not in use.", "Error Accessing File", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			// Change back to default cursor
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Decodes the '#' prefixes produced by GetValueFromFile and writes one name=value entry.
		/// Names are quoted, while "" and "@" both become @; a null name writes nothing before the
		/// "=". The final value text is returned.
		/// </summary>
		private string ConvertValueAndWrite(StreamWriter writer, string name, string thisValue) {
			if (name!= null) {
				// Have to check for special characters
				if (name.Equals("")) {
					name = "@";
				}
				else if (!name.Equals("@")) {
					name = "\"" + name + "\"";
				}
			}

			// Have a binary value
			if (thisValue.StartsWith("#x")) {
				string line = null;
				// Check for a long value (actually a string)
				if (thisValue.Length > 60) {
					line = "hex:";
					// Remove the #x
					thisValue = thisValue.Remove(0,2);
					// The regex puts a comma after every pair except the last, e.g. "0a1b2c"
					// becomes "0a,1b,2c".
					thisValue = System.Text.RegularExpressions.Regex.Replace(thisValue, "(..)(?!$)", "$1,");
					int i;
					string[] splitString = thisValue.Split(',');
					// Write 20 values per line (60 characters) then a return
					for(i=0; i < 20; i++) {
						line = line + splitString[i] + ",";
					}
					writer.WriteLine(name + "=" + line + "\\");
					line = "  ";
					int valuesOnLine =0;
					for(; i < splitString.Length; i++) {
						if (valuesOnLine == 25) {
							valuesOnLine = 0;
							writer.WriteLine(line + "\\");
							line = "  " + splitString[i] + ",";
						}
						else {
							line = line + splitString[i] + ",";
						}
						valuesOnLine++;
					}
					writer.WriteLine(line.TrimEnd(','));
					
				}
				else {
					// Remove the #x
					thisValue = thisValue.Remove(0,2);
					// Each inserted comma shifts the text, so the next insertion point is three
					// further on: "0a1b2c" becomes "0a,1b2c", then "0a,1b,2c", and the loop stops
					// at length 8.
					for(int i=2; i< thisValue.Length; i= i+3) {
						// Insert a comma after every two
						thisValue =thisValue.Insert(i, ",");
					}
	
					writer.WriteLine(name + "=hex:" + thisValue);
				}
			}
			else if (thisValue.StartsWith("#%")) {
				// Remove the #%
				thisValue = thisValue.Remove(0,2);
				// #% values are written exactly as stored after the prefix, with no quoting or
				// escaping.
				writer.WriteLine(name + "=" + thisValue);
			}
			else if (thisValue.StartsWith("#") && !thisValue.StartsWith("##")) {
				// Remove the # and write the decimal value as 8 hex digits
				thisValue = Convert.ToInt32(thisValue.Remove(0,1)).ToString("x8");
				// Now add the dword and write it out
				thisValue = "dword:" + thisValue;
				// For example "#255" gives "dword:000000ff".
				writer.WriteLine(name + "=" + thisValue);
			}
			else {
				// A string starting with # is stored with one more # in front
				if (thisValue.StartsWith("##")) {
					// Dropping one # reverses GetValueFromFile, so a stored "##abc" is written as
					// "#abc".
					thisValue = thisValue.Remove(0,1);
				}
				// First of all replace \ in string by \\ and " by \"
				thisValue = thisValue.Replace("\\", "\\\\").Replace("\"", "\\\"");
				// Then enclose in quotes
				thisValue = "\"" + thisValue + "\"";
				// Backslashes are doubled before quotes are escaped, so the backslash added in
				// front of a quote is not doubled again.
				writer.WriteLine(name + "=" + thisValue);
			}
			return thisValue;
		}

		/// <summary>
		/// Turns the text after '=' into the stored encoding: dword:000000ff gives "#255",
		/// hex:0a,1b gives "#x0a1b", and a quoted string is unquoted and unescaped.
		/// </summary>
		private string GetValueFromFile(string fileValue) {
			// See if we have a binary value or a dword
			if (fileValue.StartsWith("dword:")) {
				// Remove the word dword: and turn the hex value into decimal
				return "#" + Convert.ToInt32(fileValue.Remove(0, 6), 16);
			}
			// Or a binary value
			else if (fileValue.StartsWith("hex:")) {
				// Remove the word hex: and the commas, leaving only the hex digits
				return "#x" + fileValue.Remove(0, 4).Replace(",", "");
			}
			// Remove the leading quote
			if (fileValue.StartsWith("\"")) {
				// Each quote is removed on its own, so an unquoted value passes through unchanged
				// apart from the unescaping below.
				fileValue = fileValue.Remove(0,1);
			}
			// Remove the trailing quote
			if (fileValue.EndsWith("\"")) {
				fileValue = fileValue.Remove(fileValue.Length - 1, 1);
			}
			// Remove the double slash
			fileValue = fileValue.Replace("\\\\", "\\");
			// Remove double quotes with slash
			fileValue = fileValue.Replace("\\\"", "\"");
			// A string starting with # takes one more # in front
			return fileValue.StartsWith("#") ? "#" + fileValue : fileValue;
		}

		/// <summary>
		/// Reads one logical line. While the text ends with a backslash, that backslash is dropped
		/// and the next physical line is appended with surrounding spaces trimmed, so
		/// "a=hex:01,02,\" followed by "  03" yields "a=hex:01,02,03". Returns null at end of file.
		/// </summary>
		public string GetNextLine(StreamReader reader) {
			string thisLine = reader.ReadLine();
			string nextLine = null;
			if (thisLine != null) {
				nextLine = thisLine;
			}
			// A backslash means carry on reading 
			while (nextLine != null && nextLine.EndsWith("\\")) {
				thisLine = thisLine.TrimEnd('\\');
				nextLine = reader.ReadLine();
				if (nextLine != null) {
					thisLine += nextLine.Trim();
				}
			}
			if (thisLine == null) {
				return null;
			}
			return thisLine.TrimEnd('\\');
		}
	}

	/// <summary>
	/// Key is set only by the three-argument constructor; the two-argument one leaves it null.
	/// getValueNames fills just Name and Value of default instances.
	/// </summary>
	public struct KeyValue {
		public string Key;			// External column only
		public string Name;
		public Object Value;
		public KeyValue(string name, string value) {
			Name = name;
			Value = value;
			Key = null;
		}
		public KeyValue (string key, string name, string thisValue) {
			Key = key;
			Name = name;
			Value = thisValue;
		}
	};		
}
