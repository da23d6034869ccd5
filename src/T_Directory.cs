using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Resources;
using System.Data.OleDb;
using WindowsInstaller;

using IxtaBex.ShellPathNameConvert;
using MsmMergeTypeLib;

using IxtaBex;

namespace IxtaBex
{
	/// <summary>
	/// Summary for the Directory Class
	/// </summary>
	public class T_Directory : Table
	{

		ArrayList dirList;
		Form1 form1;
		private static readonly int MAX_PATH=260;	
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="thisForm"></param>
		/// <param name="hasChanges"></param>
		public T_Directory(Form1 thisForm, bool hasChanges)  : base("Directory")
		{
			form1 = thisForm;
			if(hasChanges)
			{
				this.Columns.Add(new MsiDataColumn("Directory",  typeof(string),72,false));
				this.Columns.Add(new MsiDataColumn("Directory_Parent",  typeof(string),72,false));
				this.Columns.Add(new MsiDataColumn("DefaultDir",typeof(string), 255,true, false));
				this.setPrimaryKeys(1);			
			}
			this.RowChanged += new DataRowChangeEventHandler(T_Directory_RowChanged);	
		}

		/// <summary>
		/// removes directories that arnt being used
		/// </summary>
		public void RemoveUnusedDirs()
		{
			DataRow[] dirArray = this.Select("","",DataViewRowState.CurrentRows);
			foreach(DataRow thisDir in dirArray)
			{
				if(				
					thisDir.GetChildRows("Component:Directory",DataRowVersion.Current).Length <= 0 &&
					thisDir.GetChildRows("CreateFolder:Directory",DataRowVersion.Current).Length <= 0 &&
					thisDir.GetChildRows("Feature:Directory",DataRowVersion.Current).Length <= 0 &&
					thisDir.GetChildRows("Shortcut:Directory",DataRowVersion.Current).Length <= 0 &&
					thisDir.GetChildRows("TypeLib:Directory",DataRowVersion.Current).Length <= 0 &&
					thisDir.GetChildRows("Directory:Directory",DataRowVersion.Current).Length <= 0
					)
				{
					thisDir.Delete();
				}
			}
		}

		/// <summary>
		/// Get the fullPath for the requested director key
		/// </summary>
		/// <param name="keyValue">Directory key</param>
		/// <returns>Full path name</returns>
		public  string getFullPathFromKey(string keyValue)
		{
			// The two root keys have no row of their own to walk, so they map straight to the c:\
			// root.
			if(keyValue == "TARGETDIR" || keyValue == "SourceDir")
			{
				return "c:\\";
			}
			// see if this is one of the standard properties that would point to a directory
			if(AStandardProperties(keyValue))
			{
				string newKey = "[" + keyValue + "]";
				return GetFullPathFromPropertiesPath(newKey);
			}
			if(keyValue == "")
			{
				return "";
			}
			String retValue="";
			do
			{
				DataView dirView = new DataView(this, "Directory='" + keyValue + "'", "Directory", DataViewRowState.CurrentRows);
				// An unknown key stops the walk and returns whatever part of the path was built so
				// far, or "" on the first pass.
				if(dirView.Count <= 0)	//check to see if there are any entries in table
				{
					return retValue;
				}
				DataRowView thisDir = dirView[0];			
				// A DefaultDir of "." means the folder is the same as its parent, so it adds no
				// path segment.
				if(!thisDir["DefaultDir"].ToString().Equals("."))
				{
					retValue = GetLongTargetFileName(thisDir["DefaultDir"].ToString()) + "\\" + retValue; //get long filename
				}
				keyValue = thisDir["Directory_Parent"].ToString();
				// A row that is its own parent ends the walk, and the key itself is returned
				// instead of a path.
				if(thisDir["Directory"].ToString().Equals(keyValue))
				{
					return keyValue;
				}
				// Directly under TARGETDIR, the current row's own key is tested as a standard
				// folder property. This is because such rows name the system folder itself.
				if(keyValue == "TARGETDIR")
				{
					keyValue = (string)thisDir["Directory"];
					if(AStandardProperties(keyValue))
					{
						string newKey = "[" + keyValue + "]\\" + retValue;
						return GetFullPathFromPropertiesPath(newKey);
					}
					else
					{
						return retValue;
					}
				}
				// see if this is one of the standard properties that would point to a directory
				if(AStandardProperties(keyValue))
				{
					string newKey = "[" + keyValue + "]\\" + retValue;
					return GetFullPathFromPropertiesPath(newKey);
				}
				// SourceDir as an ancestor is shown under the c:\ root, like TARGETDIR at the top
				// of this method.
				if(keyValue == "SourceDir")
				{
					return "c:\\" + retValue;
				}
				
			}while(!keyValue.Equals(""));
			return retValue;
		}

		/// <summary>
		/// gets a list of all the paths for each of the directories in the directory table
		/// </summary>
		/// <returns></returns>
		public ArrayList getListOfDirectories()
		{
			// The list is built afresh on each call, so it follows changes to the table.
			dirList = new ArrayList();
			string value;
			foreach(DataRow row in this.Rows)
			{
				value = getFullPathFromKey(row["Directory"].ToString());
				// Keys that resolve to an empty path are left out of the list.
				if((value != null) && !value.Equals(""))
				{
					dirList.Add(value);
				}
			}
			return dirList;
		}

		/// <summary>
		/// gets a list of all the keys for each of the directories in the directory table
		/// </summary>
		/// <returns></returns>
		public ArrayList getArrayOfKeys()
		{
			ArrayList returnArray = new ArrayList();

			foreach(DataRow row in this.Rows)
			{
				returnArray.Add(row["Directory"].ToString());
			}

			return returnArray;
		}
	
		/// <summary>
		/// Given the name of a directory and its parent key, 
		/// this function will return the key for the directory
		/// </summary>
		/// <param name="dirName"></param>
		/// <param name="parentDir"></param>
		/// <returns>String value of key</returns>
		public string GetKeyForDirectoryName(string dirName, string parentDir)
		{
			// A bracketed name such as "[ProgramFilesFolder]" is a property reference, and the key
			// is the text inside the brackets.
			if (dirName.StartsWith("[") && dirName.EndsWith("]"))
			{
				return dirName.TrimStart('[').TrimEnd(']');
			}

			ArrayList parentDirKeyArray = new ArrayList();
			// At the top level a match may hang under any of the three root markers, so all three
			// are accepted as parents.
			if(parentDir == null || parentDir.Equals("TopLevel"))
			{
				parentDirKeyArray.Add("SourceDir");
				parentDirKeyArray.Add(".");
				parentDirKeyArray.Add("TARGETDIR");
			}
			else
			{
				parentDirKeyArray.Add(parentDir);
			}
			foreach(DataRow dirRow in this.Select("","",DataViewRowState.CurrentRows))
			{
				// Names are compared case-insensitively on the long part of DefaultDir. The first
				// current row whose name and parent both match wins.
				if(GetLongTargetFileName(dirRow["DefaultDir"].ToString()).ToUpper() == dirName.ToUpper())
				{
					foreach(string thisEntry in parentDirKeyArray)
					{
						if(thisEntry.Equals(dirRow["Directory_Parent"].ToString()))
						{
							return dirRow["Directory"].ToString();
						}
					}
				}
			}
			return null;
		}

		public string addDirectory(string parentKey, string newName)
		{
			string keyName = null;
			// An empty parent key makes this the root row, keyed TARGETDIR. Any other folder gets
			// a key derived from its long name.
			if(parentKey.Equals(""))
			{
				keyName = "TARGETDIR";
			}
			else
			{
				keyName = MsiLibrary.GetLongFileName(newName);
			}

			System.Data.DataRow newRow = this.NewRow();

			String keyValue = CreateKeyValue(keyName);

			// check to see if we already have this directory
			try
			{
				// If the parent already holds a folder with the same DefaultDir (compared
				// case-insensitively), nothing is added and the existing folder's key is returned.
				DataView dirCheckView = new DataView(this, "Directory_Parent='" + parentKey + "'", "Directory", DataViewRowState.CurrentRows);
				foreach(DataRowView dirRow in dirCheckView)
				{
					if(((string)dirRow["DefaultDir"]).ToUpper().Equals(newName.ToUpper()))
					{
						return (string)dirRow["Directory"];
					}
				}
			}
			catch{}
			
			newRow["Directory"] = keyValue;
			newRow["Directory_Parent"] = parentKey;
			newRow["DefaultDir"] = newName;
			// A failed add is ignored, and the generated key is still returned to the caller.
			try
			{
				this.Rows.Add(newRow);
			}
			catch{}
			return keyValue;	// return the key of the new directory
		}

		/// <summary>
		/// this function sets the default Install dir for the directory table.
		/// </summary>
		/// <param name="form1"></param>
		public void SetInstallDir(Form1 form1)
		{
			try
			{
				DataView dirView = new DataView(this, "", "Directory", DataViewRowState.CurrentRows);
				foreach(DataRowView thisDir in dirView)
				{
					// The first child of ProgramFilesFolder in key order, other than
					// CommonFilesFolder, becomes the default install directory. Only one is set.
					if(thisDir["Directory_Parent"].Equals("ProgramFilesFolder")) //just to use a base line
					{
						if(!thisDir["Directory"].Equals("CommonFilesFolder"))
						{
							string dirName = (string)thisDir["Directory"];
							ProjectForm.SetDefaultDir(form1, this, dirName);
							return;
						}
					}
				}
			}
			catch(Exception){}
		}

		/// <summary>
		/// check to see if one directory is the parent of another directory
		/// </summary>
		/// <param name="directory"></param>
		/// <param name="dirToFind"></param>
		/// <returns></returns>
		public bool PathHasParent(string directory, string dirToFind)
		{
			DataRow thisDir = this.getDataRow(directory);
			if(thisDir == null)
			{
				return false;
			}
			// The walk stops at the root markers, an empty parent or a null parent. A folder is
			// therefore never reported as lying under TARGETDIR or SourceDir.
			while((thisDir["Directory_Parent"] != DBNull.Value) &&
				  (!thisDir["Directory_Parent"].Equals("")) && 
				  (!thisDir["Directory_Parent"].Equals("TARGETDIR")) &&
				  (!thisDir["Directory_Parent"].Equals("SourceDir")) )
			{
				if(thisDir["Directory_Parent"].Equals(dirToFind))
				{
					return true;
				}
				thisDir = this.getDataRow(thisDir["Directory_Parent"]);
				// A parent key with no row ends the search as not found.
				if(thisDir == null)
				{
					return false;
				}
			}
			return false;
		}

		/// <summary>
		/// returns the key of the directort that matches the full path
		/// </summary>
		/// <param name="fullPath"></param>
		/// <returns></returns>
		public string getKeyFromFullPath(string fullPath)
		{
			if(fullPath == null)
				return null;

			// A UNC path is mapped onto the Windows drive. For example, "\\srv\share\a\b" splits
			// as "", "", "srv", "share", "a", "b", so indexes 2 and 3 hold the machine and share,
			// and the result is "C:\a\b".
			if(fullPath.StartsWith(@"\\"))
			{
				string[] pathParts = fullPath.Split(@"\".ToCharArray());
				if(pathParts.Length > 3)//machine./share
				{
					string machineAndShare = @"\\" + pathParts[2] + @"\" + pathParts[3];
					fullPath = fullPath.Replace(machineAndShare, "");
					string windowsRoot = System.IO.Path.GetPathRoot(GetSpecialFolder(FolderBrowser.FolderID.CSIDL_WINDOWS));
					fullPath = windowsRoot + fullPath.TrimStart(@"\".ToCharArray());
				}
			}
			
			fullPath = SubOutDirectoryProperties(fullPath);

			// Empty segments come from leading, doubled or trailing separators. They keep the key
			// found so far instead of starting a new lookup.
			string[] directoryPathArray = fullPath.Split("\\".ToCharArray());
			string tempDirKey = "";
			string parentDirKey = null;
			for(int i = 0; i < directoryPathArray.Length; i++)
			{
				// check to see if there is a leading \. if so set as TO
				if (directoryPathArray[i].Equals(""))
				{
					parentDirKey = tempDirKey;
				}
				else
				{
					parentDirKey = GetKeyForDirectoryName(directoryPathArray[i], tempDirKey);
					// Any segment without a matching row makes the whole lookup fail with null.
					// This method never adds rows.
					if(parentDirKey == null)
					{
						return null;
					}
					tempDirKey = parentDirKey;
				}
			}
			// SourceDir and TARGETDIR are treated as the same root, and callers always get
			// TARGETDIR.
			if(parentDirKey.ToUpper().Equals("SOURCEDIR"))
			{
				parentDirKey = "TARGETDIR";
			}
		return parentDirKey;
		}

		/// <summary>
		/// validates the directory table with an "archeology" test (just looking for mistakes)
		/// </summary>
		/// <param name="form1">main form to print out the errors to the error window</param>
		public void CheckForErrors(Form1 form1)
		{
			// Only a row keyed exactly INSTALLDIR counts as the default directory.
			if(!this.Rows.Contains("INSTALLDIR"))
			{
				form1.ErrorGrid_AddError("There is not default directory specified for this package. Go to the product details panel and select the default directory.", "Directory", "", ERROR_TYPE.INFORMATION);
			}

			foreach(DataRow dirRow in this.Select("","",DataViewRowState.CurrentRows))
			{
				// A parent of SourceDir is accepted even without a row, because it is a root
				// marker.
				if((dirRow["Directory_Parent"] != DBNull.Value) && !this.Rows.Contains(dirRow["Directory_Parent"])
					&& !dirRow["Directory_Parent"].Equals("SourceDir"))
				{
					form1.ErrorGrid_AddError("The parent directory: " + (string)dirRow["Directory_Parent"] + " does not exist in the directory table.", "Directory", (string)dirRow["Directory"], ERROR_TYPE.WARNING);
				}
			}
		}
	
		/// <summary>
		/// adds a directory to the directory table from a full path
		/// </summary>
		/// <param name="fullPath">full path of the directory</param>
		/// <param name="fullShortPath">short path of the directory</param>
		/// <returns></returns>
		public string addDirectoryFromFullPath(string fullPath, string fullShortPath)
		{
			//try to translate short paths to long paths if possible
			fullPath = ShellPathNameConvert.Convert.ToLongPathName(fullPath);

			//if there are any windows install property variables such as [TARGETDIR] in the path, then replace it with what the property really is.
			fullPath = SubOutDirectoryProperties(fullPath);
			string[] directoryPathArray = fullPath.Split("\\".ToCharArray());
			// "TopLevel" is a marker for the first segment. It lets GetKeyForDirectoryName match
			// any of the three root parents.
			string previousDirKeyValue = "TopLevel";
			string currentDirKeyValue = null;
			for(int i = 0; i < directoryPathArray.Length; i++)
			{
				// check to see if there is a leading \. if so set as TO
				if (directoryPathArray[i].Equals(""))
				{
					currentDirKeyValue = previousDirKeyValue;
				}
				else
				{
				currentDirKeyValue = GetKeyForDirectoryName(directoryPathArray[i], previousDirKeyValue);
					if(currentDirKeyValue == null)
					{
						// In this overload, a new top-level folder is created under TARGETDIR. The
						// single-argument overload creates it under SourceDir instead.
						if(previousDirKeyValue.Equals("TopLevel"))
						{
							previousDirKeyValue = "TARGETDIR";
						}
						string shortPath = directoryPathArray[i];
						// New entries use the "short|long" DefaultDir form when a distinct short
						// name is known. For example, "PROGRA~1" and "Program Files" give
						// "PROGRA~1|Program Files".
						if(!shortPath.Equals(fullShortPath) && (!fullShortPath.Equals("")))
						{
							shortPath = fullShortPath + "|" + shortPath;
						}

						currentDirKeyValue = this.addDirectory(previousDirKeyValue, shortPath);
					}
					if(currentDirKeyValue == null)
					{
						return null;
					}
					previousDirKeyValue = currentDirKeyValue;
				}
			}
			// Results naming SourceDir in any case are reported as TARGETDIR, matching
			// getKeyFromFullPath.
			if(currentDirKeyValue.ToUpper().Equals("SOURCEDIR"))
			{
				currentDirKeyValue = "TARGETDIR";
			}

		return currentDirKeyValue;
		}
	
		/// <summary>
		/// adds a directory to the directory table from a full path
		/// </summary>
		/// <param name="fullPath"></param>
		/// <returns></returns>
		public string addDirectoryFromFullPath(string fullPath)
		{
			//try to translate short paths to long paths if possible
			fullPath = ShellPathNameConvert.Convert.ToLongPathName(fullPath);

			//if there are any windows install property variables such as [TARGETDIR] in the path, then replace it with what the property really is.
			fullPath = SubOutDirectoryProperties(fullPath);
			string[] directoryPathArray = fullPath.Split("\\".ToCharArray());
			string previousDirKeyValue = "TopLevel";
			string currentDirKeyValue = null;
			for(int i = 0; i < directoryPathArray.Length; i++)
			{
				// check to see if there is a leading \. if so set as TO
				if (directoryPathArray[i].Equals(""))
				{
					currentDirKeyValue = previousDirKeyValue;
				}
				else
				{
					currentDirKeyValue = GetKeyForDirectoryName(directoryPathArray[i], previousDirKeyValue);
					if(currentDirKeyValue == null)
					{
						if(previousDirKeyValue.Equals("TopLevel"))
						{
							previousDirKeyValue = "SourceDir";
						}
						string shortPath = directoryPathArray[i];
						// Each new folder gets the short name of its own segment.
						string fullShortPath = T_File.GetShortNameFromFullPath(string.Join("\\", directoryPathArray, 0, i + 1));
						if(!shortPath.Equals(fullShortPath) && (!fullShortPath.Equals("")))
						{
							shortPath = fullShortPath + "|" + shortPath;
						}
					
						currentDirKeyValue = this.addDirectory(previousDirKeyValue, shortPath);
					}
					if(currentDirKeyValue == null)
					{
						return null;
					}
					previousDirKeyValue = currentDirKeyValue;
				}
			}
			if(currentDirKeyValue.ToUpper().Equals("SOURCEDIR"))
			{
				currentDirKeyValue = "TARGETDIR";
			}

		return currentDirKeyValue;
		}

		/// <summary>
		/// removes a directory from the table
		/// </summary>
		/// <param name="keyName"></param>
		public void RemoveDirectory(string keyName, Table iniTable)
		{
			//remove the ini Files that have the directory as a target option
			RemoveIniFiles(keyName, iniTable);		

			//remove the children
			DataView childDirView = new DataView(this, "Directory_Parent='" + keyName + "'", "Directory", DataViewRowState.CurrentRows);
			// Children are removed depth first, before their parent. Each child also drops its own
			// IniFile rows.
			foreach(DataRowView childDir in childDirView)
			{
				RemoveDirectory((string)childDir.Row["Directory"], iniTable);
			}
			
			{
				//remove the directory itself
				DataRow dirToDel = this.getDataRow(keyName);
				if(dirToDel != null)
				{
					dirToDel.Delete();
				}
			}
		}

		/// <summary>
		/// returns the parent of a directory
		/// </summary>
		/// <param name="dir">key</param>
		/// <returns>key of parent dir</returns>
		public string GetParentDirectory(string dir)
		{
			DataRow thisDir = this.Rows.Find(dir);
			// The root markers, a null parent or a row that is its own parent all count as having
			// no parent. In each case null is returned.
			if(thisDir == null || thisDir["Directory_Parent"] == DBNull.Value || thisDir["Directory_Parent"].Equals(dir) ||
				thisDir["Directory_parent"].Equals("TARGETDIR") || thisDir["Directory_Parent"].Equals("SourceDir"))
			{
				return null;
			}
			return (string)thisDir["Directory_Parent"];
		}
		
		/// <summary>
		/// removes the any ini files that have that directory as a target option
		/// </summary>
		/// <param name="thisDir">Key value</param>
		/// <param name="iniTable">Table holding the ini files</param>
		private void RemoveIniFiles(string thisDir, Table iniTable)
		{
			// Rows are only marked deleted here. They stay in the table until changes are
			// accepted.
			DataRow[] iniRows = iniTable.Select("DirProperty='" + thisDir + "'","",DataViewRowState.CurrentRows);
			foreach(DataRow iniRow in iniRows)
			{
				iniRow.Delete();
			}
		}

		/// <summary>
		/// Finds all directories in that directory tablt that are the same as the one specified through the passed key
		/// </summary>
		/// <param name="dir">The directory key</param>
		/// <returns>Array list of all directories that are the same</returns>
		public ArrayList GetSameDirectories(string dir)
		{
			ArrayList returnArray = new ArrayList();
			DataRow dirRow = this.getDataRow(dir);
			DataRow parentRow;
			if(dirRow != null)
			{
				foreach(DataRow child in this.Select("","",DataViewRowState.CurrentRows))
				{
					bool walking = true;
					string key = (string)child["Directory"];
					parentRow = child;
					while(walking)
					{
						if((parentRow["Directory"].Equals(dirRow["Directory"])) ||
							(parentRow["Directory_Parent"].Equals(dirRow["Directory_Parent"])) ||
							(parentRow["DefaultDir"].Equals(dirRow["DefaultDir"])))
						{
							if((parentRow["Directory"].Equals(dirRow["Directory"])) || 
								(dirRow["Directory_Parent"] == DBNull.Value) ||
								dirRow["Directory_Parent"].ToString().Equals("SourceDir"))
							{
								returnArray.Add(key);
								walking = false;
							}
							else
							{
								DataRow upRow = this.getDataRow(parentRow["Directory_Parent"]);
								// A parent without a row of its own, or a root parented to itself,
								// ends the walk.
								walking = upRow != null && upRow != parentRow;
								parentRow = upRow;
							}
						}
						else
						{
							walking = false;
						}
					}
				}
			}
			return returnArray;
		}

		/// <summary>
		/// Returns the long version of the file name in the long file short file format
		/// </summary>
		/// <param name="defaultDirEntry"></param>
		/// <returns></returns>
		public string GetLongTargetFileName(string defaultDirEntry)
		{
			// A DefaultDir may hold "target:source". Only the last part is used, and its long name
			// is taken from the "short|long" form.
			string[] names = defaultDirEntry.Split(':');

			string longName = MsiLibrary.GetLongFileName(names[names.Length - 1]);
			// "." means "same as the parent", so it is returned as an empty name, letting callers
			// join paths without an extra segment.
			if(longName.Equals("."))
			{
				return "";
			}
			else
			{
				return longName;
			}
		}

		/// <summary>
		/// Actual API call to get a shell folder's path
		/// </summary>
		/// <param name="thisFolder">Folder to get id</param>
		/// <returns>path of folder</returns>
		public static string GetSpecialFolder(FolderBrowser.FolderID thisFolder)
		{
			IntPtr handle = Win32API.GetActiveWindow();
			
			IntPtr dirPIDLPtr = IntPtr.Zero;
			
			Win32API.Shell32.SHGetSpecialFolderLocation(handle, (int)thisFolder, out dirPIDLPtr);	//get the list of files

			// SHGetPathFromIDList writes into a caller buffer of at least MAX_PATH characters, so
			// the capacity has to be 260.
			StringBuilder strResult = new StringBuilder(MAX_PATH); //have to create a buffer to put the results
			// A zero return means no file system path exists for this folder ID, and null is
			// returned.
			if (Win32API.Shell32.SHGetPathFromIDList(dirPIDLPtr, strResult) == 0) //converting to a full path
			{
				return null;
			}
			string pathName = strResult.ToString();
	
			// Suffixed "All Users" profile names are folded to "All Users", so that comparisons
			// with paths from other sources line up.
			pathName = MsiLibrary.CReplace(pathName, "All Users.Windows", "All Users");
			return pathName;
		}

		/// <summary>
		/// replaces the path of a shell folder within the full path with the given string
		/// </summary>
		/// <param name="fullPath"></param>
		/// <returns></returns>
		private static bool ReplaceString(ref string fullPath, FolderBrowser.FolderID id, string stringToAdd)
		{
			string shellDir = GetSpecialFolder(id);
			shellDir = MsiLibrary.CReplace(shellDir, "All Users.Windows", "All Users");
			shellDir = MsiLibrary.CReplace(shellDir, "All Users.WINNT", "All Users");
			if((shellDir == null) || (fullPath == null))
			{
				return false;
			}


			// The short form is also tried, so that 8.3 paths given by the caller are still
			// recognised, and replaced as the long form is.
			string shortShellDir = ShellPathNameConvert.Convert.ToShortPathName(shellDir.ToUpper());
			// for the short name, we check to see if the directory is already part of a path
			// because the short name can sometimes be partial of a long name.
			if((fullPath.ToUpper().IndexOf(shellDir.ToUpper()) >= 0) ||
				!(shortShellDir.Equals("")) &&  
				(fullPath.ToUpper().IndexOf(shortShellDir.ToUpper()) >= 0)
				)
			{
				fullPath = MsiLibrary.CReplace(fullPath, shellDir, stringToAdd);
				fullPath = MsiLibrary.CReplace(fullPath, shortShellDir, stringToAdd);
				return true;
			}
			return false;
		}

		/// <summary>
		/// The order of the arguments selects the direction. This overload turns a property token
		/// into a real path, while the one above turns a real path into a token.
		/// </summary>
		private static bool ReplaceString(ref string fullPath, string stringToAdd, FolderBrowser.FolderID id)
		{
			string shellDir = GetSpecialFolder(id);
			if(fullPath.ToUpper().IndexOf(stringToAdd.ToUpper()) >= 0)
			{
				fullPath = MsiLibrary.CReplace(fullPath, stringToAdd, shellDir);
				return true;
			}
			return false;
		}
	
		/// <summary>
		/// Moves a directory from one parent to another
		/// </summary>
		/// <param name="key">key of directory to move</param>
		/// <param name="newParentKey">key of parent directory to move it to</param>
		public void MoveDirectory(string key, string newParentKey)
		{
			try
			{
				DataRow dirToMove = this.getDataRow(key);
				if(dirToMove != null)
				{
					dirToMove["Directory_Parent"] = newParentKey;
					MoveChildDirectories((string)dirToMove["Directory"]);
				}
			}
			catch(Exception e1)
			{
				MessageBox.Show("An exception occured while moving the directory. " + e1.Message);
			}
		}

		/// <summary>
		/// Moves all the directory's child directories
		/// </summary>
		/// <param name="parentName">key of the directory</param>
		private void MoveChildDirectories(string parentName)
		{
			DataRow[] childArray = this.Select("Directory_Parent='" + parentName + "'", "", DataViewRowState.CurrentRows);
			foreach(DataRow childRow in childArray)
			{
				// Ending an edit on each descendant touches every row under the moved folder, all
				// the way down the subtree.
				childRow.BeginEdit();
				childRow.EndEdit();
				// A row that is its own parent would recurse forever, so it is not followed.
				if(!(childRow["Directory"].ToString().Equals(childRow["Directory_Parent"].ToString())))
				{
					MoveChildDirectories((string)childRow["Directory"]);
				}
			}
		}

		/// <summary>
		/// returns the full path of a directory given the key
		/// </summary>
		/// <param name="propPath"></param>
		/// <returns></returns>
		public static string GetFullPathFromPropertiesPath(string propPath)
		{
			// The first token found wins and the rest are skipped. A token that appears again
			// further down, such as the second [StartMenuFolder], is never reached.
			if(ReplaceString(ref propPath, "[AppDataFolder]", FolderBrowser.FolderID.CSIDL_APPDATA))
			{
				return propPath;
			}
			if(ReplaceString(ref propPath, "[CommonAppDataFolder]", FolderBrowser.FolderID.CSIDL_COMMON_APPDATA))
			{
				return propPath;
			}
			if(ReplaceString(ref propPath, "[CommonFilesFolder]", FolderBrowser.FolderID.CSIDL_PROGRAM_FILES_COMMON))
			{
				return propPath;
			}
			if(ReplaceString(ref propPath, "[DesktopFolder]", FolderBrowser.FolderID.Desktop))
			{
				return propPath;
			}
			if(ReplaceString(ref propPath, "[StartMenuFolder]", FolderBrowser.FolderID.CSIDL_COMMON_STARTMENU))
			{
				return propPath;
			}
			if(ReplaceString(ref propPath, "[FavoritesFolder]", FolderBrowser.FolderID.Favorites))
			{
				return propPath;
			}
			if(ReplaceString(ref propPath, "[FontsFolder]", FolderBrowser.FolderID.CSIDL_FONTS))
			{
				return propPath;
			}
			if(ReplaceString(ref propPath, "[LocalAppDataFolder]", FolderBrowser.FolderID.CSIDL_LOCAL_APPDATA))
			{
				return propPath;
			}
			if(ReplaceString(ref propPath, "[MyPicturesFolder]", FolderBrowser.FolderID.MyPictures))
			{
				return propPath;
			}
			if(ReplaceString(ref propPath, "[PersonalFolder]", FolderBrowser.FolderID.MyDocuments))
			{
				return propPath;
			}
			if(ReplaceString(ref propPath, "[ProgramFilesFolder]", FolderBrowser.FolderID.CSIDL_PROGRAM_FILES))
			{
				return propPath;
			}
			if(ReplaceString(ref propPath, "[ProgramFiles64Folder]", FolderBrowser.FolderID.CSIDL_PROGRAM_FILES))
			{
				return propPath;
			}
			if(ReplaceString(ref propPath, "[ProgramMenuFolder]", FolderBrowser.FolderID.CSIDL_PROGRAMS))
			{
				return propPath;
			}
			if(ReplaceString(ref propPath, "[SendToFolder]", FolderBrowser.FolderID.SendTo))
			{
				return propPath;
			}
			if(ReplaceString(ref propPath, "[StartMenuFolder]", FolderBrowser.FolderID.StartMenu))
			{
				return propPath;
			}
			if(ReplaceString(ref propPath, "[StartupFolder]", FolderBrowser.FolderID.CSIDL_STARTUP))
			{
				return propPath;
			}
			if(ReplaceString(ref propPath, "[SystemFolder]", FolderBrowser.FolderID.CSIDL_SYSTEM))
			{
				return propPath;
			}
			if(ReplaceString(ref propPath, "[TemplateFolder]", FolderBrowser.FolderID.Templates))
			{
				return propPath;
			}
			if(ReplaceString(ref propPath, "[WindowsFolder]", FolderBrowser.FolderID.CSIDL_WINDOWS))
			{
				return propPath;
			}
			if(ReplaceString(ref propPath, "[ProfilesFolder]", FolderBrowser.FolderID.CSIDL_PROFILE))
			{
				return propPath;
			}
			string windowsDirectory = GetSpecialFolder(FolderBrowser.FolderID.CSIDL_WINDOWS);
			// Substring(0,2) keeps only the drive, for example "C:" from "C:\Windows". SourceDir
			// then resolves to the root of the Windows drive.
			propPath = MsiLibrary.CReplace(propPath, "[SourceDir]", windowsDirectory.Substring(0,2));
			propPath = MsiLibrary.CReplace(propPath, "[SOURCEDIR]", windowsDirectory.Substring(0,2));
			return propPath;
		}

		/// <summary>
		/// Substitutes standard Windows properties with real values.
		/// </summary>
		/// <param name="fullPath"></param>
		/// <returns></returns>
		public static string SubOutDirectoryProperties(string fullPath) 
		{
			// Any drive-letter path is moved onto the Windows drive. For example, "D:\Tools"
			// becomes "C:\Tools", and a bare "D:" becomes "C:\".
			char windowsDrive = GetSpecialFolder(FolderBrowser.FolderID.CSIDL_WINDOWS)[0];
			if(fullPath.Length > 1)
			{
				if(fullPath[1].Equals(':'))
				{
					if(!fullPath[0].Equals(windowsDrive))
					{
						fullPath = fullPath.Remove(0,1);
						fullPath = windowsDrive + fullPath;
						if(fullPath.Length == 2)
						{
							fullPath = fullPath + "\\";
						}
					}
				}
			}
			fullPath = MsiLibrary.CReplace(fullPath, "All Users.Windows", "All Users");
			fullPath = MsiLibrary.CReplace(fullPath, "All Users.WINNT", "All Users");
			// The order matters because the first folder found inside the path is replaced and the
			// method returns. Nested folders such as AppData or System come before the folders
			// that contain them, such as Windows and the profile, which come last.
			if(ReplaceString(ref fullPath, FolderBrowser.FolderID.CSIDL_APPDATA, "[AppDataFolder]"))
			{
				return fullPath;
			}
			if(ReplaceString(ref fullPath, FolderBrowser.FolderID.CSIDL_COMMON_APPDATA, "[CommonAppDataFolder]"))
			{
				return fullPath;
			}
			if(ReplaceString(ref fullPath, FolderBrowser.FolderID.CSIDL_COMMON_DESKTOPDIRECTORY, "[DesktopFolder]"))
			{
				return fullPath;
			}
			if(ReplaceString(ref fullPath, FolderBrowser.FolderID.CSIDL_COMMON_FAVORITES, "[FavoritesFolder]"))
			{
				return fullPath;
			}
			if(ReplaceString(ref fullPath, FolderBrowser.FolderID.CSIDL_COMMON_DOCUMENTS, "[PersonalFolder]"))
			{
				return fullPath;
			}
			if(ReplaceString(ref fullPath, FolderBrowser.FolderID.CSIDL_COMMON_STARTUP, "[StartupFolder]"))
			{
				return fullPath;
			}
			if(ReplaceString(ref fullPath, FolderBrowser.FolderID.CSIDL_COMMON_TEMPLATES, "[TemplateFolder]"))
			{
				return fullPath;
			}
			if(ReplaceString(ref fullPath, FolderBrowser.FolderID.CSIDL_PROGRAM_FILES_COMMON, "[CommonFilesFolder]"))
			{
				return fullPath;
			}
			if(ReplaceString(ref fullPath, FolderBrowser.FolderID.Desktop, "[DesktopFolder]"))
			{
				return fullPath;
			}
			if(ReplaceString(ref fullPath, FolderBrowser.FolderID.CSIDL_COMMON_STARTMENU, "[StartMenuFolder]"))
			{
				return fullPath;
			}
			// Recent has no property of its own here, so it is written under the profile folder.
			if(ReplaceString(ref fullPath, FolderBrowser.FolderID.CSIDL_RECENT, "[ProfilesFolder]\\Recent"))
			{
				return fullPath;
			}
			if(ReplaceString(ref fullPath, FolderBrowser.FolderID.Favorites, "[FavoritesFolder]"))
			{
				return fullPath;
			}
			if(ReplaceString(ref fullPath, FolderBrowser.FolderID.CSIDL_FONTS, "[FontsFolder]"))
			{
				return fullPath;
			}
			if(ReplaceString(ref fullPath, FolderBrowser.FolderID.CSIDL_LOCAL_APPDATA, "[LocalAppDataFolder]"))
			{
				return fullPath;
			}
			if(ReplaceString(ref fullPath, FolderBrowser.FolderID.MyPictures, "[MyPicturesFolder]"))
			{
				return fullPath;
			}
			if(ReplaceString(ref fullPath, FolderBrowser.FolderID.MyDocuments, "[PersonalFolder]"))
			{
				return fullPath;
			}
			if(ReplaceString(ref fullPath, FolderBrowser.FolderID.CSIDL_PROGRAM_FILES, "[ProgramFilesFolder]"))
			{
				return fullPath;
			}
			if(ReplaceString(ref fullPath, FolderBrowser.FolderID.CSIDL_STARTUP, "[StartupFolder]"))
			{
				return fullPath;
			}
			if(ReplaceString(ref fullPath, FolderBrowser.FolderID.CSIDL_COMMON_STARTMENU, "[StartupFolder]"))
			{
				return fullPath;
			}
			if(ReplaceString(ref fullPath, FolderBrowser.FolderID.CSIDL_PROGRAMS, "[ProgramMenuFolder]"))
			{
				return fullPath;
			}
			if(ReplaceString(ref fullPath, FolderBrowser.FolderID.SendTo, "[SendToFolder]"))
			{
				return fullPath;
			}
			if(ReplaceString(ref fullPath, FolderBrowser.FolderID.StartMenu, "[StartMenuFolder]"))
			{
				return fullPath;
			}
			if(ReplaceString(ref fullPath, FolderBrowser.FolderID.CSIDL_SYSTEM, "[SystemFolder]"))
			{
				return fullPath;
			}
			if(ReplaceString(ref fullPath, FolderBrowser.FolderID.Templates, "[TemplateFolder]"))
			{
				return fullPath;
			}
			if(ReplaceString(ref fullPath, FolderBrowser.FolderID.CSIDL_WINDOWS, "[WindowsFolder]"))
			{
				return fullPath;
			}
			if(ReplaceString(ref fullPath, FolderBrowser.FolderID.CSIDL_PROFILE, "[ProfilesFolder]"))
			{
				return fullPath;
			}
			// This fallback runs only when no shell folder matched.
			fullPath = MsiLibrary.CReplace(fullPath, @"c:\Profiles", "[ProfilesFolder]");

			// The Windows drive root, onto which every drive letter was moved above (the
			// machine's own drives, such as "/" on Linux, are not target paths).
			string[] drives  = new string[] { windowsDrive + @":\" };
			foreach(string drive in drives)
			{
				// Each drive root such as "C:\" becomes "[TARGETDIR]\", so any path left over is
				// placed under the install root.
				fullPath = MsiLibrary.CReplace(fullPath, drive, @"[TARGETDIR]\" );
			}
			// A trailing SourceDir segment is removed, so that the root itself maps to the bare
			// TARGETDIR form.
			if(fullPath.EndsWith(@"\SourceDir"))
			{
				fullPath = fullPath.Replace(@"\SourceDir", "");
			}
			return fullPath;
		}

		/// <summary>
		/// see if this is one of the properties that always points to a standard folder
		/// </summary>
		/// <param name="keyName">key from the directory table</param>
		/// <returns>true if it is one of the standard directories</returns>
		public bool AStandardProperties(string keyName)
		{
			// The match is case-sensitive, so keys have to be spelled exactly as listed.
			switch(keyName)
			{
				case "AppDataFolder":
				case "CommonAppDataFolder":
				case "CommonFilesFolder":
				case "DesktopFolder":
				case "FavoritesFolder":
				case "FontsFolder":
				case "LocalAppDataFolder":
				case "MyPicturesFolder":
				case "NetHoodFolder":
				case "PersonalFolder":
				case "PrintHood":
				case "PrintHoodFolder":
				case "ProfilesFolder":
				case "ProgramFilesFolder":
				case "ProgramMenuFolder":
				case "RecentFolder":
				case "SendToFolder":
				case "System16Folder":
				case "StartMenuFolder":
				case "StartupFolder":
				case "SystemFolder":
				case "TempFolder":
				case "TemplateFolder":
				case "WindowsFolder":
				case "WinSxS":		//vista - side-by-side assemblies use this private folder ad stored beneath the \Windows folder
				case "TARGETDIR":	//special - always refers to install dir or ' ' if no install
					return true;
			}
			return false;
		}

		/// <summary>
		/// update the ini files if this directory's key changes
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void T_Directory_RowChanged(object sender, DataRowChangeEventArgs e)
		{
			try
			{
				// Only edits are handled. Added and deleted rows are left to the callers, which
				// manage IniFile rows themselves, as RemoveDirectory does.
				if(e.Action == DataRowAction.Change)
				{
					// The original version exists only for rows that were there before the edit.
					// Any failure here, including a missing version, is ignored.
					string prevKeyVal = (string)e.Row["Directory", DataRowVersion.Original];
					string newKeyVal = (string)e.Row["Directory", DataRowVersion.Current];
					if(!prevKeyVal.Equals(newKeyVal))
					{
						MsiDataSet dataSet = form1.getDataSet();
						if(dataSet.Tables.Contains("IniFile"))
						{
							// When a key is renamed, the IniFile rows that referenced the old key
							// are moved to the new one, so the link between the tables holds.
							DataRow[] iniArray = dataSet.Tables["IniFile"].Select("DirProperty='" + prevKeyVal + "'", "", DataViewRowState.CurrentRows);
							foreach(DataRow ini in iniArray)
							{
								ini["DirProperty"] = newKeyVal;
							}
						}
					}
				}
			}
			catch(Exception){}
		}
	}	
}
