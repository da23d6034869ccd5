/*
 * Saves an installer package or transform and, when needed, builds its source media: it asks for a
 * file name, writes the tables, checks that each file has a readable source, then packs the files
 * into cabinets or copies them to a media folder. Save drives the run and reports through an
 * IProgressCallback. It calls CheckTheTables and then doBuild, which fills the Media table through
 * AddCabsToMediaTable and may go on to CreateExeStuff and CreateDigitalSignature. Compress.dll
 * functions are looked up at run time and called through NativeFunctionHelper.dll, with Callback
 * passed in for progress. Instance fields carry the cab names, the media entry value, the file
 * list Callback reads and the buildRequired flag across these calls.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.IO;
using System.Reflection;
using System.Collections;
using System.Windows.Forms;
using System.Threading;
using IxtaBex.Progress;
using System.Security.Cryptography;

namespace IxtaBex
{
	/// <summary>
	/// Summary description for FileCompressorWorker.
	/// </summary>
	public class FileCompressorWorker
	{
		/// <summary>
		/// Only stores the form, build settings and save mode; no work starts until Save is called,
		/// so one instance serves one save run.
		/// </summary>
		public FileCompressorWorker(Form1 form1, BuildProps bProps, SaveType thisSave)
		{
			buildType = bProps;
			saveType = thisSave;
			parentForm = form1;
		}

		#region Pinvoke Decs
		/// <summary>
		/// LoadLibrary, GetProcAddress and FreeLibrary are used together to find a named function
		/// in Compress.dll for one call and release the library afterwards.
		/// </summary>
		[DllImport("kernel32.dll")]
		[System.Security.SuppressUnmanagedCodeSecurity]
		public static extern IntPtr LoadLibrary(String libraryName);
    
		[DllImport("kernel32.dll")]
		[System.Security.SuppressUnmanagedCodeSecurity]
		public static extern void FreeLibrary(IntPtr hLib);
    
		[DllImport("kernel32.dll",CharSet=CharSet.Ansi)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		public static extern IntPtr GetProcAddress(IntPtr hLibrary,String methodName);
    
		/// <summary>
		/// All three CallNativeFunc declarations share one entry point in NativeFunctionHelper.dll
		/// and take as their first argument a pointer from GetProcAddress; only the argument list
		/// and return type differ between them. This one passes the output folder, cab base name,
		/// parallel file and key arrays, their count, the maximum cab size and the progress
		/// delegate.
		/// </summary>
		[DllImport("NativeFunctionHelper.dll", EntryPoint = "CallNativeFunc", CallingConvention = CallingConvention.StdCall)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		public static extern int CompressFiles(IntPtr pFunc, String  path, String name, String[] files,String[] keys, int count, int size, ThisCallback s);
		
		/// <summary>
		/// Called with the GetCabInfo pointer and a cab path; AddCabsToMediaTable adds the returned
		/// count to the running media value.
		/// </summary>
		[DllImport("NativeFunctionHelper.dll", EntryPoint = "CallNativeFunc", CallingConvention = CallingConvention.StdCall)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		public static extern ushort GetCabInfo(IntPtr pFunc, String  name);

		/// <summary>
		/// Called by ExtractCabFiles with the ExtractFilesFromCab pointer; the returned flag is
		/// passed back to the caller unchanged.
		/// </summary>
		[DllImport("NativeFunctionHelper.dll", EntryPoint = "CallNativeFunc", CallingConvention = CallingConvention.StdCall)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		public static extern bool ExtractCabsFromFile(IntPtr pFunc, String  name, String path);
		#endregion

		#region Pinvoke For Setup Creation
		
		/// <summary>
		/// Used by CreateExeStuff, which passes a count of arguments and a command line that starts
		/// with "4 ".
		/// </summary>
		[DllImport("CreateSetup.dll")]
		public static extern int CreateExe(int noargs,string commandline);
		
		/// <summary>
		/// Embeds a file into the setup executable under the given number; CreateExeStuff and
		/// CopyRuntimes are the callers.
		/// </summary>
		[DllImport("CreateSetup.dll")]
		public static extern bool InsertFile(string file,string toInsert,int numb);
		#endregion
		
		/// <summary>
		/// Written by doBuild and read by Callback during compression, so the native call must not
		/// start until this array is filled. It is sized to every File row, so slots past the
		/// number of compressed files stay null.
		/// </summary>
		string[] filesToAdd = null;
		/// <summary>
		/// Index into filesToAdd that Callback advances on each call; it is not reset inside
		/// doBuild.
		/// </summary>
		int count = 0;
		/// <summary>
		/// Set by Save and CheckTheTables when the File or FileSourcePath data, module list or
		/// source timestamps show that the media are out of date; Save builds only when this is set
		/// or a clean build is requested.
		/// </summary>
		bool buildRequired = false;
		/// <summary>
		/// Holds the value returned by the last AddEntryForMediaTable call, so module cab entries
		/// and file cab entries continue from one another.
		/// </summary>
		int lastMediaEntry = 0;
		/// <summary>
		/// cabName names cab files and streams; mediaCabName is the name written into the Media
		/// table and has a leading '#' when the cabs are stored inside the package.
		/// </summary>
		string cabName = null;
		string mediaCabName = null;
		BuildProps buildType;
		SaveType saveType;
		/// <summary>
		/// Filled when the save dialog or the table save throws; callers read it through
		/// GetExceptionString once the worker has finished.
		/// </summary>
		string ExceptionString = null;
		Form1 parentForm;
		IProgressCallback callback;
		/// <summary>
		/// Invoked by the native compressor through the ThisCallback delegate. While files remain
		/// it shows the next name in filesToAdd and moves the progress bar one step; after the last
		/// one it only changes the text, so further calls do not index past the array.
		/// </summary>
		public void Callback()
		{
			if (count < filesToAdd.Length)
			{
				callback.SetText("Creating cab.." + filesToAdd[count++]);
				callback.Increment(1);
			}
			else
			{
				callback.SetText("Flushing the cab..");
			}
		}

		/// <summary>
		/// The status argument must be an IProgressCallback. Every return path, aborts included,
		/// goes through the finally block, which ends the progress display.
		/// </summary>
		public void Save(Object status)
		{
			bool bErrorOccurred = false;
			callback = status as IProgressCallback;
			callback.EnableButton();
			callback.SetTitleInvoker("Saving Project");
			try
			{
				// A file name is asked for when the user chose Save As, when the data set has no
				// package behind it yet, or when a transform has no file name.
				if (saveType == SaveType.SaveAsAndBuild || !parentForm.getDataSet().HasMsiDbAssigned()
					|| (parentForm.IsTransform() && parentForm.transformFileName == null))
				{
					SaveFileDialog oSaveDialog = new SaveFileDialog();
					string sTitle = parentForm.getDataSet().GetFileName();
					if (parentForm.IsTransform())
						oSaveDialog.Filter = "mst files (*.mst)|*.mst";
					else
						oSaveDialog.Filter = "msi files (*.msi)|*.msi";
					string sDir = (string)RegistryMsi.getValue("Save","LastSaveAsDir");
					if (sDir != null)
					{
						oSaveDialog.InitialDirectory = sDir;
					}
					else
					{	
						oSaveDialog.InitialDirectory = @"c:\";
					}
					oSaveDialog.FilterIndex = 1;
					oSaveDialog.RestoreDirectory=true;
					try
					{
						// A cancelled dialog, or a DoSaveAsStuff call that returns false, ends the
						// save before any table is written.
						if (oSaveDialog.ShowDialog(parentForm)!= DialogResult.OK
							|| !parentForm.DoSaveAsStuff(oSaveDialog.FileName,true))
						return;
					}
					catch (System.Exception e)
					{
						ExceptionString = e.Message;
						if (callback!=null)
							callback.End();
						return;
					}
				}			
			
				// Output and errors from earlier runs are cleared first, so the error grid only
				// shows problems found during this save.
				parentForm.ToggleOutput(true,true,true);
				parentForm.ClearErrors();
				if (callback.IsAborting)
					return;

				// Any pending change in File or FileSourcePath means the cabs no longer match, so
				// a build is flagged before the tables are saved and their change tracking is
				// reset.
				if ((parentForm.getDataSet().Tables.Contains("File") && parentForm.getTable("File").HasChanges()) 
					|| (parentForm.getDataSet().Tables.Contains("FileSourcePath") && parentForm.getTable("FileSourcePath").HasChanges()) )
					buildRequired = true;

				if (parentForm.ModulesToAddRemoveHasEntries())
					buildRequired = true;

				// delete any empty components
				if (!parentForm.IsTransform())
					parentForm.DeleteEmptyComponents();

				bool bTablesSaved = false;
				callback.SetGroupBoxInvoker("Saving Tables");
				callback.SetText("Please wait while the original tables are updated");
				try
				{
					// A throwing save is recorded in ExceptionString and leaves bTablesSaved
					// false, which skips the check and build steps as well as the completion
					// message.
					bTablesSaved = parentForm.SaveFromInvoker();
				}
				catch (System.Exception e)
				{
					ExceptionString = e.Message;
				}
			
				// SaveOnly stops here; the other modes go on to checks and, for a package but not
				// a transform, to the build.
				if (bTablesSaved && (saveType != SaveType.SaveOnly))
				{
					try
					{
						parentForm.ResetTitleFromInvoker();
					}
					catch
					{ }
					if (callback.IsAborting)
						return;
					callback.SetGroupBoxInvoker("Checking tables....Please Wait");
					callback.SetText("Tables are being checked to ensure a successful build can be performed");
					callback.Increment(1);
						
					if (!parentForm.IsTransform())
					{
						// CheckTheTables can also set buildRequired, so the test below runs only
						// after the checks.
						if (CheckTheTables(parentForm))
						{
							// this stuff will only be done if the build is required.
							if (callback.IsAborting)
								return;
							if (buildRequired || saveType == SaveType.SaveCleanBuild)
							{
								callback.SetGroupBoxInvoker("Building Media....Please Wait");
								callback.SetText("Creating Source Media");
								callback.SetRange(0,parentForm.getTable("FileSourcePath").Rows.Count);
								// A failed or aborted build returns at once, so the media changes
								// are not saved and no signature is made.
								if (!doBuild(parentForm))
									return;
								if (callback.IsAborting)
									return;
								//save that we have done the build.
								callback.SetGroupBoxInvoker("Saving Project...");
								callback.SetText("Updating tables with media changes...");
								// A second table save stores the Media rows and file sequences
								// that doBuild wrote. The package is signed after this save,
								// because signing after a later write would not cover it.
								parentForm.SaveFromInvoker();
								CreateDigitalSignature();
							}
						}
						else
						{
							parentForm.Output_AddRow(
								"Errors occurred which prevented the media from being created. Please correct these errors and try again.", null, null, 0);
							bErrorOccurred = true;
						}
					}
				}
				// The completion line is only added when the tables were saved and the checks
				// reported no errors.
				if (bTablesSaved && !bErrorOccurred)
				{
					parentForm.AddLineToError("The save has been completed.");
				}
			}
			catch(System.Threading.ThreadAbortException)
			{
				// this is from ending the engine
			}
			catch(System.Threading.ThreadInterruptedException)
			{
				// this is from ending the engine
			}
			finally
			{
				if (callback != null)
					callback.End();
			}
		}
		public string GetExceptionString()
		{
			return ExceptionString;
		}
		/// <summary>
		/// Builds the media in a fixed order. Old cabs are deleted. Merge module cabs or files come
		/// first and are numbered M1, M2 and so on. The package's own files then get the following
		/// sequence numbers and are either compressed into F cabs or copied to folders. Media rows,
		/// summary information and an optional setup.exe come last. It returns false on abort or
		/// when Compress.dll cannot be called.
		/// </summary>
		private bool doBuild(Form1 parentForm)
		{
			int iMaxCabSize = 0;
			// The size is passed to the native compressor as the cab size limit; NO_LIMIT passes
			// zero.
			switch (buildType.BuildSize)
			{
				case Build_Size.FLOPPY:
					iMaxCabSize = 1440000;
					break;
				case Build_Size.CDROM:
					iMaxCabSize = 675946240;
					break;
				case Build_Size.NO_LIMIT:
					iMaxCabSize = 0;
					break;
				default:
					iMaxCabSize = 775946240; // just set it high
					break;
			}

			// get the name of the cab using a number
			cabName = Path.GetFileNameWithoutExtension(parentForm.getDataSet().GetFileName()).Replace(" ","_");
			if (!(cabName.StartsWith("_") || Char.IsLetter(cabName,0)))
				cabName = "_" + cabName;
			if (cabName.Length > 6)
				cabName = cabName.Substring(0,6);
			if (buildType.buildType == BuildType.compressInside)
				mediaCabName = "#" + cabName;
			else 
				mediaCabName = cabName;

			// setup all the strings and streams needed to pass to the native methods.
			Directory.SetCurrentDirectory(Path.GetDirectoryName(parentForm.getDataSet().GetFileName()));
			T_File fileTable = (T_File)parentForm.getTable("File");
			T_Directory directoryTable = (T_Directory)parentForm.getTable("Directory");
			T_Component compTable = (T_Component)parentForm.getTable("Component");
			// Rows are ordered by Component_ and deleted rows are left out. Both passes below walk
			// this same view, so dv.Count bounds every array index.
			DataView dv = new DataView(fileTable,"","Component_",DataViewRowState.ModifiedCurrent | DataViewRowState.Added | DataViewRowState.Unchanged );
			filesToAdd = new string[dv.Count];
			string[] keysToAdd = new string[dv.Count];
			int iFileArrayPtr = 0;
			int iCabPageCount = 0;
			int iModCabCounter = 0;
			string sLastModule = "";
			int iLastSequence = 0;
			// Media entries are removed before any are added, so the table only holds the cabs
			// from this build.
			parentForm.DeleteMediaEntries();
			string path = Path.GetDirectoryName(parentForm.getDataSet().GetFileName());

			// delete any existing cabs
			DeleteOldCabFiles(cabName, path);

			// extract the merge module files
			callback.SetGroupBoxInvoker("Building Media");
			callback.SetText("Files ares being updated...");
			
			callback.SetRange(0,dv.Count);
			foreach (DataRowView thisRow in dv)
			{
				callback.Increment(1);
				if (callback.IsAborting)
					return false;
				if (thisRow["File"] != DBNull.Value)
				{
					if (IsMergeModuleGUID((string)thisRow["File"]))
					{
						string sComp = (string)thisRow["Component_"];
						Table moduleComponents = parentForm.getTable("ModuleComponents");
						DataRow moduleComponentRow = moduleComponents.getDataRow(sComp);
						if (moduleComponentRow != null)
						{
							Table modSource =  parentForm.getTable("ModuleSourcePath");
							DataRow drSource = modSource.getDataRow((string)moduleComponentRow["ModuleID"]);
							if (drSource != null)
							{
								string sModPath = (string)drSource["Path"];
								// A new module cab starts each time a row's module path differs
								// from the previous module row's path. Example: two rows from
								// module A and one from module B give cabs M1 and M2. The entry
								// for M1 is written when B is reached, with A's last sequence
								// number.
								if (!sLastModule.Equals(sModPath))
								{
									if (buildType.buildType == BuildType.noCompress)
									{
										msi.ExtractFile(sModPath, path);
									}
									else
									{
										if (sLastModule.Length>0)
											// write the last cabs entry to the media table.
											lastMediaEntry = parentForm.AddEntryForMediaTable(lastMediaEntry,iLastSequence,mediaCabName + "M" + iModCabCounter + ".cab", 1,iModCabCounter);
										sLastModule = sModPath;
										iCabPageCount = 0;
										iModCabCounter ++;
										// For compressInside the extracted cab is stored as a
										// stream named without the '#'; for compressOutside it is
										// moved beside the package under the Media name. The
										// Delete afterwards removes any temporary file that is
										// still left.
										string sModCab = msi.ExtractCab(sModPath);
										if (buildType.buildType == BuildType.compressInside)
											AddCabFile(parentForm,cabName + "M" + iModCabCounter + ".cab", sModCab);
										else
										{
											try
											{
												string sFile = path + "\\" + mediaCabName + "M" + iModCabCounter + ".cab";
												File.Move(sModCab,sFile);
											}
											catch
											{}
										}
										try
										{
											File.Delete(sModCab);
										}
										catch
										{}
									}
								}					
								//record that we have added this row to the cab
								thisRow.Row["Sequence"] = ++iLastSequence; // we max this anyway
								iCabPageCount ++;
							}	
						
						}
					}
				}
			}

			// this is a special case (i.e. if only Merge modules are added we still need a media table entry
			if (iModCabCounter > 0)
			{
				// write the last cabs entry to the media table.
				lastMediaEntry = parentForm.AddEntryForMediaTable(lastMediaEntry,iLastSequence,mediaCabName + "M" + iModCabCounter + ".cab", 1,iModCabCounter);
			}
			// After this increment the counter holds the first free cab number for the F cabs, or
			// 1 when there were no modules.
			iModCabCounter ++; // next available number

			// set up file and cab names for compression
			callback.SetRange(0,dv.Count);
			if (!parentForm.IsTransform())
			{
				callback.SetText("Updating media files...");
				foreach (DataRowView thisRow in dv)
				{
					if (callback.IsAborting)
						return false;
					callback.Increment(1);
					if (thisRow["File"] != DBNull.Value)
					{
						if (!IsMergeModuleGUID((string)thisRow["File"]))
						{
							// UpdateFile receives the next sequence number and returns the source
							// path. For compressed builds the path and key go into the parallel
							// arrays at the same index; otherwise the file is copied into the
							// media folders at once.
							string sPath = parentForm.UpdateFile(thisRow,++iLastSequence);
							short iAttributes = (short)thisRow["Attributes"];
							if (buildType.buildType != BuildType.noCompress)
							{
								filesToAdd[iFileArrayPtr] = sPath;
								keysToAdd[iFileArrayPtr++] = (string)thisRow["File"];
							}
							else
							{
								CopyFileToMedia(parentForm,fileTable,compTable,directoryTable,(string)thisRow["File"],sPath);
							}
						}
					}
				}
			}
			else
			{
				// A transform's new files are numbered after the highest sequence already in the
				// File table, and only rows the transform adds or modifies are processed.
				iLastSequence = fileTable.getHighestSequence();
				callback.SetGroupBoxInvoker("Updating Transform files...");
				callback.SetRange(0,dv.Count);
				foreach (DataRowView thisRow in dv)
				{
					callback.Increment(1);
					if (callback.IsAborting)
						return false;
					if (thisRow["File"] != DBNull.Value)
					{
						if ((((DataRowM)thisRow.Row).isTransformAddRow 
							|| ((DataRowM)thisRow.Row).isTransformModRow))
						{
							if (!IsMergeModuleGUID((string)thisRow["File"]))
							{
								callback.SetText((string)thisRow["File"]);
								string sPath = parentForm.UpdateFile(thisRow,++iLastSequence);
								short iAttributes = (short)thisRow["Attributes"];
								if (buildType.buildType != BuildType.noCompress)
								{
									filesToAdd[iFileArrayPtr] = sPath;
									keysToAdd[iFileArrayPtr++] = (string)thisRow["File"];
								}
								else
								{
									CopyFileToMedia(parentForm,fileTable,compTable,directoryTable,(string)thisRow["File"],sPath);
								}
							}
						}
					}
				}
			}

			// copy the array to one that is the right size so that the native methods don't have to cope with empties.

			string[] filesToCompress = new String[iFileArrayPtr];
			string[] keys = new String[iFileArrayPtr];

			for (int i=0;i<iFileArrayPtr;i++)
			{
				filesToCompress[i] = filesToAdd[i];
				keys[i] = keysToAdd[i];
			}

			// The native call gets the trimmed arrays and their count. onFileAdded is kept in a
			// local for the length of the call so the delegate passed to native code stays
			// reachable while it runs.
			if (buildType.buildType != BuildType.noCompress)
			{
				// now we have all the stuff setup now call native dll to create cabinets accordingly.
				callback.SetGroupBoxInvoker("Creating Cabs.");
				callback.Begin(0,filesToCompress.Length);
				ThisCallback onFileAdded = new ThisCallback(Callback);

				try
				{
					this.callback.DisableButton();
					// Call the dll
					IntPtr hLib = LoadLibrary("Compress.dll");
					IntPtr pFunc = GetProcAddress(hLib,"Compress");
					CompressFiles(pFunc, path, cabName + "F", filesToCompress, keys, iFileArrayPtr, iMaxCabSize, onFileAdded);
					FreeLibrary(hLib);
					this.callback.EnableButton();
				}
				catch (System.Exception e)
				{
					MessageBox.Show("An error occurred trying to load the file 'compress.dll'. " + e.Message,
						"Error compressing files", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}
			}

			// now update media and existing cab tables.
			callback.SetGroupBoxInvoker("Adding Cabs to Media Table");
			// iModCabCounter gives the cab number for the first F cab, and iLastSequence is used
			// when a single entry without a cab is written.
			AddCabsToMediaTable(parentForm, path, cabName + "F", iLastSequence, iModCabCounter);

			if (buildType.buildType == BuildType.compressInside)
			{
				// Both compressed layouts write 2 to summary information row 15 and an
				// uncompressed build writes 0; the rows are only changed when CreateOrGetRow
				// returns one.
				DataRow dr = parentForm.getDataSet().summaryInfo.CreateOrGetRow(15);
				// a single compressed file
				if (dr != null)
					dr["Value"] = 2;
			}
			else if (buildType.buildType == BuildType.compressOutside)
			{
				DataRow dr = parentForm.getDataSet().summaryInfo.CreateOrGetRow(15);
				if (dr != null)
					dr["Value"] = 2;
			}
			else
			{
				DataRow dr = parentForm.getDataSet().summaryInfo.CreateOrGetRow(15);
				// a normal msi
				if (dr != null)
					dr["Value"] = 0;
			}

			// if building an setup file and this is a product creates a setup.exe
			if (buildType.CreateSetup && ((ParentForm)parentForm.ParentForm).GetProduct() != msi.PRODUCT.NONE)
			{
				CreateExeStuff(buildType.SelfExtract, buildType.IncludeMSIRuntime);
			}
			callback.SetText("Build Completed.");

			return true;
		}

		/// <summary>
		/// Sets buildRequired as a side effect. Returns false when any File row lacks a source row,
		/// a source path is empty or missing, or a source file cannot be opened. Returns false on
		/// abort or when the checks throw.
		/// </summary>
		public bool CheckTheTables(Form1 form)
		{
			// Any exception in the checks is written to the output and counts as a failed check.
			try
			{
				T_File fileTable = (T_File) form.getTable("File");
				Table fileSources = form.getTable("FileSourcePath");
				// An uncompressed build always copies files again, and a row count that differs
				// between File and FileSourcePath means some source is new or gone.
				if (buildType.buildType == BuildType.noCompress || fileTable.Rows.Count != fileSources.Rows.Count)
					buildRequired = true;
				Table moduleSourceTable = null;
				try
				{
					moduleSourceTable = form.getTable("ModuleSourcePath");
				}
				catch (Exception)
				{
					//oh well no module info in the table
				}
				Table moduleComponentsTable = form.getTable("ModuleComponents");
				callback.SetRange(0,fileTable.Rows.Count);
				// First pass: each merge module file must map through ModuleComponents to a module
				// source. A module missing from ModuleSourcePath is searched for in the default
				// places; when found it is added to the table and forces a build. These errors go
				// to the grid but do not change the return value.
				foreach (DataRow dr in fileTable.Select("","",DataViewRowState.ModifiedCurrent | DataViewRowState.Unchanged | DataViewRowState.Added))
				{
					callback.Increment(1);
					if (callback.IsAborting)
						return false;
					if (dr["File"] != DBNull.Value && IsMergeModuleGUID((string)dr["File"]))
					{
						string sComp = (string)dr["Component_"];
						DataRow moduleComponentRow = moduleComponentsTable.getDataRow(sComp);
						if (moduleComponentRow == null)
							form.ErrorGrid_AddError("The ModuleComponents Table does not contain an entry for:"+sComp,"File",(string)dr["File"],0);
						else
						{
							string sMod = (string)moduleComponentRow["ModuleID"];
							DataRow moduleSourceRow = moduleSourceTable.getDataRow(sMod);
							if (moduleSourceRow == null)
							{
								// the module table does not contain this guid
								// but we can search for it in the default places
								MergeModuleSearch moduleSearch = new MergeModuleSearch(form,false);
								string sModPath =  moduleSearch.FindModule(sMod);
								if (sModPath == null)
									form.ErrorGrid_AddError("The Module:"+sMod+" could not be found in any module.","ModuleComponents",sMod,0);
								else
								{
									// we found the module at another location and so add it to the table.
									DataRow newModRow = moduleSourceTable.NewRow();
									newModRow["ModuleID"] = sMod;
									newModRow["Path"] = sModPath;
									moduleSourceTable.Rows.Add(newModRow);
									buildRequired = true;
								}
								
							}
						}
					}
				}

				// now check to see if the file rows are in the source path table
				ArrayList filesWithoutSource = new ArrayList();
				callback.SetRange(0,fileTable.Rows.Count);
				// Second pass: each File row other than a merge module row needs a FileSourcePath
				// row with the same key; each one that lacks it fails the check.
				foreach (DataRow drFile in fileTable.Select("","",DataViewRowState.ModifiedCurrent | DataViewRowState.Unchanged | DataViewRowState.Added ))
				{
					callback.Increment(1);
					if (callback.IsAborting)
						return false;

					if (drFile["File"] != DBNull.Value && drFile.RowState != DataRowState.Deleted)
					{
						if (!IsMergeModuleGUID((string)drFile["File"])) // don't do it for mod files
						{
							if (!fileSources.Rows.Contains(drFile["File"]))
							{
								filesWithoutSource.Add(new string[]{drFile["File"].ToString(),drFile["File"].ToString()});
								form.ErrorGrid_AddError("The FileSourcePath table does not contain an entry for this file.",
									"FileSourcePath",(string)drFile["File"],0);
							}
						}
					}
				}
				
				// now check to see if the file names in the FileSourcePath exist if not add them to the error grid
				ArrayList missingSources = new ArrayList();
				ArrayList fileInUse = new ArrayList();
				callback.SetRange(0,fileTable.Rows.Count);
				// Third pass over FileSourcePath: an empty or null path, a file that does not
				// exist, or a file that cannot be opened fails the check. A readable file only
				// affects buildRequired.
				foreach (DataRow drPath in fileSources.Select("","",DataViewRowState.ModifiedCurrent | DataViewRowState.Unchanged | DataViewRowState.Added))
				{
					callback.Increment(1);
					if (callback.IsAborting)
						return false;

					if (drPath.RowState != DataRowState.Deleted)
					{
						// A DBNull value does not equal "", so both the empty string and null
						// reach the first branch through the two tests.
						if (drPath["SourcePath"].Equals("") || drPath["SourcePath"] == DBNull.Value)
						{
							missingSources.Add(new string[]{(string)drPath["File_"],(string)drPath["File_"]});
							form.ErrorGrid_AddError("The FileSourcePath table does not contain an entry for this file.",
								"FileSourcePath",(string)drPath["File_"],0);
						}
						else if	(drPath["SourcePath"] != DBNull.Value && !File.Exists((string)drPath["SourcePath"]))
						{
							missingSources.Add(new string[]{(string)drPath["SourcePath"],(string)drPath["File_"]});
							form.ErrorGrid_AddError("The file does not exist. Make sure the path in the FileSourcePath table is correct.",
								"FileSourcePath",(string)drPath["File_"],0);
						}
						else if	(drPath["SourcePath"] != DBNull.Value && !FileAccessible((string)drPath["SourcePath"]))
						{
							fileInUse.Add(new string[]{(string)drPath["SourcePath"],(string)drPath["SourcePath"]});
							form.ErrorGrid_AddError("The file could not be accessed. It could be in use.",
								"File",(string)drPath["File_"],0);
						}
						else if	(drPath["SourcePath"] != DBNull.Value)
						{
							// DateModified holds the last write time as a FILETIME number in a
							// string. Any difference from the file's current value, or no stored
							// value, flags a build. The compare is skipped once a build is already
							// required.
							DateTime lastWrite = File.GetLastWriteTime((string)drPath["SourcePath"]);
							if (!buildRequired)
							{
								if (drPath["DateModified"] != DBNull.Value )
								{
										if ( lastWrite.ToFileTime().CompareTo(Convert.ToInt64((string)drPath["DateModified"])) != 0)
										{
											buildRequired = true;
										}
								}
								else
									buildRequired = true; // but in effect this is for empty rows
							}
						}
					}
				}
				// now get the errors from the table itself
				callback.SetGroupBoxInvoker("Checking tables for errors...");
				// The Icon, Property and Directory tables report their own errors to the form;
				// these do not change the return value, which depends only on the three lists
				// below.
				T_Icon iconTable = (T_Icon)form.getTable("Icon");
				iconTable.CheckForErrors(form);
				T_Property propTable = (T_Property)form.getTable("Property");
				propTable.CheckForErrors(form);
				T_Directory dirTable = (T_Directory)form.getTable("Directory");
				dirTable.CheckForErrors(form);
				if (missingSources.Count > 0 || filesWithoutSource.Count > 0 || fileInUse.Count >0)
					return false;
				else
					return true;
			}
			catch (System.Exception e)
			{
				// The exception is logged and the tables count as not checked.
				parentForm.Output_AddRow("Exception... " + e.ToString(),null,null,0);
			}
			return false;
		}
		
		/// <summary>
		/// Opens the file for reading and closes it again at once; any exception, such as a locked
		/// file or denied access, gives false.
		/// </summary>
		private bool FileAccessible(string filePath)
		{
			try
			{
				FileStream fs = File.OpenRead(filePath);
				fs.Close();
				return true;
			}
			catch {
				return false;
			}
		}
		/// <summary>
		/// Clears every row error, turns constraint enforcement on so that constraint violations
		/// become row errors, reports them to the grid at level 1, then restores the earlier
		/// setting. Row errors starting with "ForeignKeyConstraint Feature.Directory" are not
		/// reported; column errors on the same rows still are.
		/// </summary>
		private void CheckTablesForErrors(Form1 mainForm)
		{
			//first remove the old
			foreach (Table dt in mainForm.getDataSet().Tables)
			{
				foreach (DataRow dr in dt.Rows)
				{
					dr.ClearErrors();
				}
			}
			
			bool bEnforceConstraints = mainForm.getDataSet().EnforceConstraints;
			try
			{
				mainForm.EnforceConstraintsInvoke( true);
				callback.SetText("Checking tables...Please Wait");
			}
			catch (System.Exception)
			{
				// ignore it, it just means that we cannot enforce constraints
			}

			Table validationTable = mainForm.getTable("_Validation");

			// now add the constraint errors to the grid
			foreach (Table dt in mainForm.getDataSet().Tables)
			{
				if (dt.HasErrors)
				{
					foreach (DataRow dr in dt.Rows)
					{
						if (dr.HasErrors)
						{
							if (dr.RowError != null && ! dr.RowError.StartsWith("ForeignKeyConstraint Feature.Directory"))
							{
								mainForm.ErrorGrid_AddError(dr.RowError,dt.TableName,dt.GetKeyForRow(dr),1);
							}
							foreach (DataColumn dc in dr.GetColumnsInError())
							{
								string sColumnError = dr.GetColumnError(dc);
								if (sColumnError !=null)
									mainForm.ErrorGrid_AddError(sColumnError,dt.TableName,dt.GetKeyForRow(dr),1);
							}
						}
					}
				}
			}
			try
			{
				mainForm.EnforceConstraintsInvoke(bEnforceConstraints);
			}
			catch
			{
				// if it cannot reset enforce constraits just ignore it for now.
			}
		}
		/// <summary>
		/// Mirrors the component's target directory under the current directory, which doBuild set
		/// to the package folder. Example: "C:\program files\bob\" loses its first three characters
		/// and becomes "program files\bob\", so "a.dll" goes to "&lt;package folder&gt;\program
		/// files\bob\a.dll".
		/// </summary>
		private void CopyFileToMedia(Form1 parentForm, T_File fileTable, Table compTable, T_Directory dirTable, string fileKey, string sourcePath)
		{
			try
			{
				DataRow fileRow = fileTable.getDataRow(fileKey);
				DataRow componentRow = compTable.getDataRow(fileRow["Component_"]);
				string sPath = dirTable.getFullPathFromKey((string)componentRow["Directory_"]);
				if (!sPath.EndsWith(@"\"))
					sPath += @"\";
				// remove root i.e. after first \
				// example C:\program files\bob\ will now be \program files\bob
				sPath = sPath.Remove(0,3);
				
				sPath = Directory.GetCurrentDirectory() + @"\" + sPath + Path.GetFileName(sourcePath);
				Directory.CreateDirectory(Path.GetDirectoryName(sPath));
				// The copy is skipped when the target exists and has the same last write time as
				// the source, so files that have not changed are not copied again.
				if (!File.Exists(sPath) || File.GetLastWriteTime(sourcePath).CompareTo(File.GetLastWriteTime(sPath)) != 0)
					File.Copy(sourcePath,sPath,true);
			}
			catch
			{
                parentForm.ErrorGrid_AddError("The file " + sourcePath + " could not be copied to the media directory.","FileSourcePath",fileKey,0);
			}
		}

		/// <summary>
		/// Files that cannot be deleted are skipped without an error.
		/// </summary>
		private void DeleteOldCabFiles(string baseName, string path)
		{
			string[] fileArray = Directory.GetFiles(path,baseName + "*.cab");
			foreach (string sFile in fileArray)
			{
				try
				{
					File.Delete(sFile);
				}
				catch
				{}
			}
		}
		/// <summary>
		/// A transform or an uncompressed build gets a single Media entry with no cabinet name.
		/// Otherwise each F cab becomes one entry whose value is raised by the number of files in
		/// that cab.
		/// </summary>
		private void AddCabsToMediaTable(Form1 parentForm,string path, string baseName, int lastSequence, int cabNumber)
		{
			// if a transform then just add the media table
			if (parentForm.IsTransform() || buildType.buildType == BuildType.noCompress)
			{
				parentForm.AddEntryForMediaTable(lastSequence,lastSequence,
					null, 1, cabNumber);
				return;
			}
			// first get all the cabs from the path
			
			string[] fileArray = Directory.GetFiles(path,baseName + "*.cab");
			// In the order they were written (name1.cab, name2.cab ... name10.cab), which not every
			// file system lists them in.
			Array.Sort(fileArray, delegate(string a, string b) { return a.Length != b.Length ? a.Length - b.Length : string.CompareOrdinal(a, b); });
			// iCount numbers the cabs in sorted order and must match the number the compressor put
			// in each file name, since the Media name and the stream name are built from it.
			int iCount = 1;
			foreach (string sFile in fileArray)
			{
				IntPtr hLib = LoadLibrary("Compress.dll");
				IntPtr pFunc = GetProcAddress(hLib,"GetCabInfo");
				if (pFunc == System.IntPtr.Zero)
					parentForm.ErrorGrid_AddError("Error updating media table. Could not load GetInfo from Compress.dll", "Media",null,0);
				else
				{
					ushort iCabFileCount = GetCabInfo(pFunc, sFile);
					FreeLibrary(hLib);
					// Example: if the previous entry left the value at 2 and the first cab holds 3
					// files, this entry is passed 5. Arguments are evaluated left to right, so
					// cabNumber,cabNumber++ passes the same number twice, for example 2 and 2, and
					// leaves 3 for the next cab.
					lastMediaEntry += iCabFileCount;
					lastMediaEntry = parentForm.AddEntryForMediaTable(lastMediaEntry,
						lastMediaEntry, mediaCabName + "F" + iCount + ".cab", cabNumber,cabNumber++);
					if (buildType.buildType == BuildType.compressInside)
						AddCabFile(parentForm,cabName + "F" + iCount + ".cab", path + "\\" + cabName + "F" + iCount + ".cab");
					iCount++;
				}
			}
		}

		/// <summary>
		/// The stream is named without the '#' that the Media table uses. The cab file on disk is
		/// deleted even when AddStream reports a failure.
		/// </summary>
		private void AddCabFile(Form1 thisForm, string streamName, string cabPath)
		{
			callback.SetText("Adding Cab Files..");
			if (!thisForm.getDataSet().AddStream(streamName,cabPath))
			{
				thisForm.ErrorGrid_AddError("An error occured adding the cab file " + streamName,
					"","",0);
			}
			try
			{
				File.Delete(cabPath);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Treats a key as a merge module key when the part after its last dot splits on '_' into
		/// pieces of 8, 4, 4, 4 and 12 characters. Example:
		/// "f.12345678_1234_1234_1234_123456789012" gives true, and a key without a dot gives
		/// false.
		/// </summary>
		public static bool IsMergeModuleGUID(string thisKey)
		{
			// this is a feture as guids are fixed lengths probably this will be changed to be smarter
			string[] dotParts = thisKey.Split(new char[]{'.'});
			if (dotParts.Length > 1)
			{
				string[] guidParts = dotParts[dotParts.Length -1 ].Split(new char[]{'_'});
				if (guidParts.Length == 5 && guidParts[0].Length == 8 && guidParts[1].Length == 4 && guidParts[2].Length == 4 && guidParts[3].Length == 4
					&& guidParts[4].Length == 12)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Both DLLs must be in the application folder; a missing one is reported in a message box
		/// and returns false before any native call.
		/// </summary>
		public static bool ExtractCabFiles(string cabFile, string path) 
		{
			if (!File.Exists(Path.GetDirectoryName(Application.ExecutablePath) + @"\NativeFunctionHelper.dll"))
			{
				MessageBox.Show("Could not find the file NativeFunctionHelper.dll. Reinstall the product."
					, "File Not Found", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;				
			}
			if (!File.Exists(Path.GetDirectoryName(Application.ExecutablePath) + @"\Compress.dll"))
			{
				MessageBox.Show("Could not find the file Compress.dll. Reinstall the product."
					, "File Not Found", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;				
			}
			try 
				{
					// Call the dll
					IntPtr hLib = LoadLibrary("Compress.dll");
					IntPtr pFunc = GetProcAddress(hLib,"ExtractFilesFromCab");
					bool ok = ExtractCabsFromFile(pFunc, cabFile, path);
					FreeLibrary(hLib);
					return ok;
			}
			catch (System.Exception e)
			{
				MessageBox.Show("The following exception occurred trying to extract files: " + e.Message
					, "Error Extracting Files", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}
		}

		/// <summary>
		/// isInternal embeds the package and runtimes in setup.exe; otherwise setup.exe names the
		/// package with /d and the runtimes are copied beside it. Every error is shown or logged,
		/// and the outer catch swallows the rest, so a setup failure never stops the save.
		/// </summary>
		public void CreateExeStuff(bool isInternal, bool includeMSIRuntime)
		{
			try
			{
				// copy setup.exe to the path of the msi
				string sSetupTemplate = Application.StartupPath + @"\setup.exe";
				string sCreateSetupDll = Application.StartupPath + @"\CreateSetup.dll";
				string sPackage = parentForm.getDataSet().GetFileName();
				string sPackageDir = Path.GetDirectoryName(sPackage) + @"\";
				string sTargetExe = sPackageDir + "setup.exe";
					if (!File.Exists(sSetupTemplate) || !File.Exists(sCreateSetupDll))
					{
						MessageBox.Show("Could not find required files setup.exe and CreateSetup.dll",
							"Application Not Installed Correctly", MessageBoxButtons.OK,MessageBoxIcon.Stop);
						return ;
					}
					try
					{
						// Any earlier setup.exe in the package folder is deleted before the
						// template is copied, because File.Copy without overwrite throws when the
						// target exists.
						if (File.Exists(sTargetExe))
							File.Delete(sPackageDir + @"\setup.exe");
						File.Copy(sSetupTemplate,sTargetExe);
					}
					catch (System.Exception e)
					{
						MessageBox.Show("An error occurred trying to create the setup.exe.\r\n " + e.Message);
						return;
					}

					string sProductName = ((T_Property)parentForm.getTable("Property")).getProperty("ProductName");
					const int iIcon = 200;
					string sName = Path.GetFileName(sPackage);
					string args ;
					args = sTargetExe + " /n \"" + sProductName + "\" /v " + iIcon;
					if (!isInternal)
						args += " /d \"" + sName + "\"";
					if (includeMSIRuntime)
					{
						args += " /a InstMsi.exe /w InstMsiW.exe";
						CopyRuntimes(sPackageDir,isInternal,sTargetExe);
					}
					try
					{
						// The count splits on every space, including spaces inside the quoted
						// product name. Example: "C:\p\setup.exe /n "My App" /v 200" gives 6
						// tokens, so 8 is passed.
						string[] argTokens = args.Split(new char[]{' '});
						int iArgCount = argTokens.GetLength(0) + 2; // plus one for command and plus one for 

						CreateExe(iArgCount,"4 " + args);
						if (isInternal)
						{
							// The package is copied to a temp file and embedded from there, and
							// the temp file is deleted afterwards.
							string sTempPackage = Path.GetTempFileName();
							File.Copy(sName,sTempPackage,true);
							InsertFile(sTargetExe,sTempPackage,104);
							File.Delete(sTempPackage);
						}
					}
					catch (System.Exception e)
					{
						parentForm.AddLineToError("Could not create the setup.exe - " + e.Message);
					}
			}
			catch (System.Exception)
			{
				// ignore them
			}
		}

		/// <summary>
		/// If either runtime is missing, both are reported and neither is embedded or copied.
		/// Copies into the package folder overwrite existing files.
		/// </summary>
		private void CopyRuntimes(string path, bool isInternal, string targetExe)
		{
			string runtimeSource = Application.StartupPath + @"\Runtimes\";
			bool error = false;
			if (!File.Exists(runtimeSource + "InstMsi.exe"))
			{
				parentForm.ErrorGrid_AddError("Could not find the file " +
					runtimeSource + "InstMsi.exe. Make sure that it exists and is AccessibleEvents.", null,null,0);
				error = true;
			}
			if (!File.Exists(runtimeSource + "InstMsiW.exe"))
			{
				parentForm.ErrorGrid_AddError("Could not find the file " +
					runtimeSource + "InstMsiW.exe. Make sure that it exists and is AccessibleEvents.", null,null,0);
				error = true;
			}
			if (!error)
			{
				if (isInternal)
				{
					InsertFile(targetExe,runtimeSource + "InstMsi.exe",(int)resid.msi);
					InsertFile(targetExe,runtimeSource + "InstMsiW.exe",(int)resid.msiw);
				}
				else
				{
					// copy the runtimes next to the setup
					try
					{
						File.Copy(runtimeSource + "InstMsi.exe",path + "InstMsi.exe",true);
						File.Copy(runtimeSource + "InstMsiW.exe",path + "InstMsiW.exe",true);
					}
					catch (System.Exception e)
					{
						parentForm.ErrorGrid_AddError("An error occurred trying to copy the Windows Installer Runtimes. " + e.Message,
							null,null,0);
					}
				}
			}
		}

		/// <summary>
		/// Runs only when the CreateSignature property is "Y". It needs the credentials file, the
		/// private key file and SignCode.exe in the folder of the running assembly, and it waits
		/// for SignCode to exit. Any missing file or non-zero exit code is written to the output
		/// and not rethrown, so a signing failure does not fail the save.
		/// </summary>
		private void CreateDigitalSignature()
		{
			try
			{
				T_Property propTable = (T_Property)parentForm.getTable("Property");
				if (propTable.getProperty("CreateSignature").Equals("Y"))
				{
					
					string sCredsFile = propTable.getProperty("CredFile");
					string sPkFile = propTable.getProperty("PKFile");
					string sSignName = propTable.getProperty("SignName");
					if (!File.Exists(sCredsFile))
					{
						throw  new System.Exception("The credentials file does not exist. Make sure that it is present: " + sCredsFile);
					}
					if (!File.Exists(sPkFile))
					{
						throw  new System.Exception("The private key file does not exist. Make sure that it is present: " + sPkFile);
					}
					// get the path of SignCode
					string sExeDir = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
					string sSignCode = sExeDir + @"\SignCode.exe";
					if (!File.Exists(sSignCode))
					{
						throw new System.Exception("SignCode.exe does not exist on the path. It is part of the ActiveX SDK, please make sure that it is on the path.");
					}
					ProcessStartInfo psi = new ProcessStartInfo(sSignCode);
					// Quotes are removed from the sign name so it cannot end the quoted argument
					// early. The package is the file to sign.
					psi.Arguments = "-spc \"" + sCredsFile + "\" -v \"" + sPkFile + "\" -n \"" + (sSignName == null ? "" : sSignName.Replace("\"", "")) + "\" \"" + parentForm.getDataSet().GetFileName() + "\"";
					psi.UseShellExecute = false;
					psi.RedirectStandardError = true;
					psi.CreateNoWindow = true;
					Process p = Process.Start(psi);
					p.WaitForExit();
					// check the error code
					if (p.ExitCode !=0)
					{
						throw new System.Exception("Check that your signature details are correct.");
					}
				}
			}
			catch (System.Exception e)
			{
				parentForm.Output_AddRow("An error occurred creating the digital signature. " + e.Message,
					null,null,0);
			}
		}
		/// <summary>
		/// SaveOnly writes the tables only. SaveAndBuild builds when buildRequired is set.
		/// SaveAsAndBuild also asks for a file name first. SaveCleanBuild always builds once the
		/// checks pass.
		/// </summary>
		public enum SaveType:int {SaveOnly,SaveAndBuild,SaveAsAndBuild,SaveCleanBuild}
	}
}
