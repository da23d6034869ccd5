/*
 * Acts as the "File" table of an installer database, kept as a DataTable. It links file rows to
 * component and directory rows through the relations "File:Component" and "Component:Directory".
 * FileName values may hold a "short|long" pair, which the static helpers split. Row events keep
 * Form1's tree view in step: RowChanging removes a node before an edit, and RowChanged adds it
 * back after an add or edit. RowDeleting removes the node and updates component key paths, but
 * only when the data set is not updating.
 */
using System;
using System.Data;
using System.Collections;
using System.Text;
using System.IO;
using System.Windows.Forms;


namespace IxtaBex
{
	public class T_File : Table
	{
		private Form1 form1;

		public T_File(bool hasChanges, Form1 thisForm) : base("File") {
			this.form1 = thisForm;
			// Columns and the key are defined only when hasChanges is true, but the event handlers
			// below are always attached.
			if(hasChanges){
				/// Columns
                Columns.Add(new MsiDataColumn("File", typeof(string), 72, false));
                Columns.Add(new MsiDataColumn("Component_", typeof(string), 72, false, false));
                Columns.Add( new MsiDataColumn("FileName", typeof(string), 255, true, false));
                Columns.Add(new MsiDataColumn("FileSize", typeof(long), -1, false, false));
                Columns.Add(new MsiDataColumn("Version", typeof(string), 72, false));
                Columns.Add( new MsiDataColumn("Language", typeof(string), 20, false));
                Columns.Add(new MsiDataColumn("Attributes", typeof(short), -1, false));
                Columns.Add(new MsiDataColumn("Sequence", typeof(short), -1, false, false));
       


				/// PK
                setPrimaryKeys(1);
			}
			RowChanged += new DataRowChangeEventHandler(T_File_RowChanged);
			RowDeleting += new DataRowChangeEventHandler(T_File_RowDeleting);
			RowChanging += new DataRowChangeEventHandler(T_File_RowChanging);
		}

		/// <summary>
		/// Gets all file names going to specifc component.
		/// </summary>
		public ArrayList getArrayOfFileNamesForComponent(DataRow compRow){
			ArrayList fileNames = new ArrayList();
			// GetChildRows throws if the data set has no relation named "File:Component".
			DataRow[] fileRows = compRow.GetChildRows("File:Component");
			foreach(DataRow fileRow in fileRows){
				fileNames.Add(fileRow["FileName"].ToString());
			}
			return fileNames;
		}

		/// <summary>
		/// Get file's fully qualified path, format is TARGETDIR + component path + file name.
		/// </summary>
		public string getFullPathForRow(Form1 thisForm, DataRow fileRow){
			T_Component comp = (T_Component)thisForm.getTable("Component");
			// The cast throws if Component_ is DBNull.
			string compKey = (string) fileRow["Component_"];
			DataRow compRow = comp.getDataRow(new String[]{compKey});
			if(compRow != null){
				string path = comp.GetFullPathForComponent(thisForm, compRow);
				if(path != null){
					// Only the long part of FileName is used, so "APP~1.EXE|Application.exe" ends
					// the path in "\Application.exe". Null is returned when the component row or
					// its path cannot be found.
					return path + "\\" + getLongFileName((string)fileRow["FileName"]);
				}
			}
			return null;
		}

		/// <summary>
		/// Only these two language names are mapped; any other string gives null.
		/// </summary>
		public static string ConvertLanguageStringToID(string langString){
			if(langString == null){
				return null;
			}
			if(langString.Equals("English (United States)")){
				return "1033";
			}
			else if(langString.Equals("English (United Kingdom)")){
				return "2057";
			}
			return null;
		}

		public void ChangeAllComponents(string oldComp, string newComp){
			DataRow[] fileRows = Select("Component_='" + oldComp + "'", "", DataViewRowState.CurrentRows 
				| DataViewRowState.ModifiedCurrent);
			// Each assignment raises RowChanging and RowChanged, so every moved file is also
			// redrawn in the tree view.
			foreach(DataRow fileRow in fileRows){
				fileRow["Component_"] = newComp;
			}
		}

        public string getFileKeyForComponentAndFileName(string compName,string fileName){
			DataView dv = new DataView(this, "Component_ = '" + compName + "'", "File", DataViewRowState.CurrentRows 
				| DataViewRowState.ModifiedCurrent);
			foreach(DataRowView dvr in dv){
				// Matching is a case-insensitive substring test, so "app" matches
				// "APP~1.EXE|application.exe". Rows are checked in File-key order and the first
				// hit wins.
				if(((string)dvr["FileName"]).ToLower().IndexOf(fileName.ToLower()) >= 0){
					return (string)dvr["File"];
				}
			}
			return null;
		}

		public string getFileNameFromKey(string fileKey){
			DataView dv = new DataView(this, "File='" + fileKey + "'", "File", DataViewRowState.CurrentRows 
				| DataViewRowState.ModifiedCurrent);
			if(dv.Count > 0){
				return (string)dv[0]["FileName"];
			}
			else{
				// A missing key gives an empty string, not null.
				return "";
			}
		}

		/// <summary>
		/// Get component from fully qualified path, this path is:  TARGETDIR + full path + file name.
		/// </summary>
		public string GetComponentFromFullPath(string fullPath, T_Directory dirTable,  T_Component compTable){
			if(fullPath == null || fullPath.Equals("")){return null;}
			// Backslashes are trimmed before quotes, so "\"C:\Prog\a.exe\"" becomes C:\Prog\a.exe.
			fullPath = fullPath.Trim(new char[]{'\\'});  /// have to look through to make sure have valid path.
			fullPath = fullPath.Trim(new char[]{'\"'});
			string path = "";
			try{
				// GetDirectoryName throws on illegal path characters, and that case gives null.
				path = Path.GetDirectoryName(fullPath);
			}catch{return null;}
			string dirKey = dirTable.getKeyFromFullPath(path);
			DataRow dirRow = dirTable.getDataRow(new String[]{dirKey});
			if(dirRow != null){
				DataRow[] compRows = dirRow.GetChildRows("Component:Directory");
				foreach(DataRow compRow in compRows){
					DataRow[] fileRows = compRow.GetChildRows("File:Component");
					foreach(DataRow fileRow in fileRows){
						// A row matches when the path's file name contains either its long or its
						// short name, ignoring case. The first matching component is returned.
						if(Path.GetFileName(fullPath).ToLower().IndexOf(getLongFileName((string)fileRow["FileName"]).ToLower()) >= 0 
							|| Path.GetFileName(fullPath).ToLower().IndexOf(getShortFileName((string)fileRow["FileName"]).ToLower()) >= 0 ){
							return (string)fileRow["Component_"];
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Get the sequence for the last row in the data set.
		/// </summary>
		public int getHighestSequence(){
			// Rows are sorted by Sequence in ascending order, so the last one holds the highest
			// value. When there are no rows, or Convert.ToInt32 throws, the result stays 1.
			int maxSeq = 1;  /// return 1 if no rows entered yet.

			DataRow[] sortedRows = Select("", "Sequence", DataViewRowState.CurrentRows 
				| DataViewRowState.ModifiedCurrent);
			try{
				if(sortedRows.Length > 0){  /// assume that it is sorted.
					maxSeq = Convert.ToInt32(sortedRows[sortedRows.Length - 1]["Sequence"]);
				}
			}catch{}
			return maxSeq;
		}

		public void MoveFile(string fileKey, string directory){
			try{
				DataRow fileRow = getDataRow(new string[]{fileKey});
				if(fileRow != null){
					DataRow parentRow = fileRow.GetParentRow("File:Component");
					if(parentRow != null){
						T_Component compTable = (T_Component)DataSet.Tables["Component"];
						DataRow[] compFileRows = Select("Component_='" + fileRow["Component_"] + "'", "", DataViewRowState.CurrentRows 
							| DataViewRowState.ModifiedCurrent);
						// If other files share the component, changing its Directory_ would move
						// them too. So this file gets its own component, reusing one from
						// GetComponentForPath when it finds one and otherwise creating one keyed
						// by the file key.
						if(compFileRows.Length > 1){  /// If multiple files use component, need to create a new component.
							string extension = ".exe";
							try{
								extension = Path.GetExtension((string)fileRow["FileName"]);  
							}catch{}
							string newComp = compTable.GetComponentForPath(extension, fileKey, directory);
							if(newComp == null){
								newComp = compTable.CreateNewComponent(form1, fileKey, directory, fileKey, T_Component.CompKeyValue.fileKey, null);
							}
							fileRow["Component_"] = newComp;
						}
						else{
							// If the file is alone in its component, the whole component moves to
							// the new directory.
							parentRow["Directory_"] = directory;
						}
					}
				}
			}
			catch(Exception){
			}
		}

		public static string getLongFileName(string shortLong){
			// With more than two parts, the second part is still returned.
			string[] pathParts = shortLong.Split(new char[] {'|'});
			if(pathParts.Length > 1){
				return pathParts[1];
			}
			else{
				return pathParts[0];
			}
		}

		public static string getShortFileName(string shortLong){
			string[] pathParts = shortLong.Split(new char[] {'|'});
			if(pathParts.Length > 1){
				return pathParts[0];
			}
			else{
				return shortLong;
			}
		}
		
		public static string GetShortNameFromFullPath(string fullPath){
			// The buffer is capped at 255 characters, and only the file-name part of the short
			// path is returned.
			StringBuilder shortPath = new StringBuilder(255, 255);
			Win32API.Shell32.GetShortPathName(fullPath, shortPath, 255);
			return Path.GetFileName(shortPath.ToString());
		}
		public static string GetLongName(string shortPath){
			StringBuilder longPath = new StringBuilder(255, 255);
			// A return value of 0 means the call failed, so the input is returned unchanged.
			int length = Win32API.Shell32.GetLongPathName(shortPath, longPath, 255);
			if(length > 0){
				return longPath.ToString();
			}
			else{
				return shortPath;
			}
		}
		private void T_File_RowChanged(object sender, System.Data.DataRowChangeEventArgs e) {
			if(e.Action == DataRowAction.Add || e.Action == DataRowAction.Change){
				form1.GetTreeView().AddFileOrReg(e.Row, form1, "Files", "Comp_Files", 4);
			}
		}

		private void T_File_RowDeleting(object sender, System.Data.DataRowChangeEventArgs e) {
			// Tree and key-path updates are skipped while the data set reports IsUpdating.
			if(!((MsiDataSet)e.Row.Table.DataSet).IsUpdating){
				form1.GetTreeView().DeleteFile(e.Row, form1);
				CheckComponentsForKeyPath(e.Row);
			}
		}

		/// <summary>
		/// This method removes the key path on the component if necessary.
		/// </summary>
		private void CheckComponentsForKeyPath(DataRow thisRow){
			T_Component compTab = (T_Component)form1.getTable("Component");
			// Each component whose KeyPath names the deleted file is passed to ChangeKeyPath, so
			// no component keeps pointing at the deleted file.
			DataRow[] compRows = compTab.Select("KeyPath='" + thisRow["File"] + "'", "", DataViewRowState.CurrentRows 
				| DataViewRowState.ModifiedCurrent);
			foreach(DataRow compRow in compRows){
				compTab.ChangeKeyPath(compRow);
			}
		}

		private void T_File_RowChanging(object sender, System.Data.DataRowChangeEventArgs e) {
			// Only edits remove the node here; RowChanged then adds it again, so an edit becomes a
			// remove followed by an add.
			if (e.Action == DataRowAction.Change) {
				form1.GetTreeView().DeleteFile(e.Row, form1);		// We want to update the treeview before the row changes so that we get the correct parent
			}
		}
	}
}
