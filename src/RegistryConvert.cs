/*
 * Moves COM registration data between an MSI package's tables and its Registry table, running up
 * to three passes chosen at construction. The extraction pass loads each .dll or .ocx named by the
 * FileSourcePath table and calls its DllRegisterServer while HKCR and HKLM are overridden to keys
 * under HKCU. It then walks those keys and adds each value as a Registry row owned by the file's
 * component. The conversion pass calls ConvertAllRegistry on each COM table in turn, and the
 * reverse pass calls ConvertAllToRegistry with cascading deletes turned off. The static
 * MoveRegInfoToCorrectComponent rewrites Registry values that name a package file into [#File]
 * references and moves them to that file's component.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using IxtaBex.Progress;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Security;

namespace IxtaBex
{

    public class RegistryConvert
    {
        /// <summary>
        /// Predefined root handles for the Win32 calls. In use they are cast to int unchecked, so
        /// 0x80000000 becomes -2147483648, and new IntPtr sign-extends it, which matches how
        /// Windows defines these handles on 64-bit.
        /// </summary>
        const long HKEY_CLASSES_ROOT  = 0x80000000;
        const long HKEY_CURRENT_USER  = 0x80000001;
        const long HKEY_LOCAL_MACHINE = 0x80000002;

        /// <summary>
        /// Owner form; supplies the package tables, the dataset, and the output and error grids
        /// that every pass writes to.
        /// </summary>
        Form1 form1 = null;
        
        /// <summary>
        /// Select which passes DoAll runs; they are set once from the constructor arguments.
        /// </summary>
        bool doConvertReg = false;
        bool doExtractCom = false;
        bool doConvertBackToReg = false;

        #region Win32.LoadLibrary
        /// <summary>
        /// Declared under the name DllRegisterServer but bound to CallNativeFunc in
        /// NativeFunctionHelper.dll; RegisterFile passes it the address of the export found by
        /// GetProcAddress.
        /// </summary>
        [DllImport("NativeFunctionHelper.dll", EntryPoint="CallNativeFunc"), SuppressUnmanagedCodeSecurity]
        public static extern int DllRegisterServer(IntPtr pFunc);

        [DllImport("kernel32", EntryPoint="LoadLibrary"), SuppressUnmanagedCodeSecurity]
        public static extern IntPtr LoadLibrary(string libraryName);

        [DllImport("kernel32", EntryPoint="FreeLibrary"), SuppressUnmanagedCodeSecurity]
        public static extern void FreeLibrary(IntPtr hLib);

        [DllImport("kernel32", EntryPoint="GetProcAddress"), SuppressUnmanagedCodeSecurity]
        public static extern IntPtr GetProcAddress(IntPtr hLibrary, string methodName);

        /// <summary>
        /// Points a predefined root at another open key for this process, so reads and writes to
        /// that root go to the new key until a zero handle undoes it.
        /// </summary>
        [DllImport("advapi32", EntryPoint="RegOverridePredefKey")]
        static extern long RegOverridePredefKey(IntPtr hkey, IntPtr hnewKey);

        /// <summary>
        /// Opens subKey under key and returns its handle in resultSubKey; RedirectRegistry uses
        /// these handles as the override targets.
        /// </summary>
        [DllImport("advapi32", EntryPoint="RegOpenKey")]
        static extern IntPtr RegOpenKey(IntPtr key, string subKey, out IntPtr resultSubKey);
        #endregion

        /// <summary>
        /// Typed views of the package tables, looked up by name in the constructor; the extraction
        /// pass reads fileTable.
        /// </summary>
        T_Registry    regTable        = null;
        T_ProgId      progIdTable     = null;
        T_Extension   extensionTable  = null;
        T_Verb        verbTable       = null;
        T_Class       classTable      = null;
        T_FeatureComponents  featCompTable    = null;
        T_Component   compTable       = null;
        T_Icon        iconTable       = null;
        T_Directory   dirTable        = null;
        T_File        fileTable       = null;
        T_TypeLib     typeLibTable    = null;
        T_AppId       appIdTable      = null;
        T_Property    propTable       = null;

        /// <summary>
        /// doExtract selects the extraction pass, doConvert the conversion pass and doReserve the
        /// write-back pass; each cast assumes getTable returns the matching typed table for that
        /// name.
        /// </summary>
        public RegistryConvert(Form1 thisForm, bool doConvert, bool doExtract, bool doReserve)
        {
            form1 = thisForm;
            doConvertReg = doConvert;
            doExtractCom = doExtract;
            doConvertBackToReg = doReserve;
            
            regTable        = (T_Registry)  thisForm.getTable("Registry");
            progIdTable     = (T_ProgId)    thisForm.getTable("ProgId");
            extensionTable  = (T_Extension) thisForm.getTable("Extension");
            verbTable       = (T_Verb)      thisForm.getTable("Verb");
            classTable      = (T_Class)     thisForm.getTable("Class");  
            featCompTable   = (T_FeatureComponents) thisForm.getTable("FeatureComponents");
            compTable       = (T_Component) thisForm.getTable("Component");
            iconTable       = (T_Icon)      thisForm.getTable("Icon"); 
            dirTable        = (T_Directory) thisForm.getTable("Directory");
            fileTable       = (T_File)      thisForm.getTable("File");    
            typeLibTable    = (T_TypeLib)   thisForm.getTable("TypeLib"); 
            appIdTable      = (T_AppId)     thisForm.getTable("AppId"); 
            propTable       = (T_Property)  thisForm.getTable("Property");
        }

        /// <summary>
        /// Takes the callback as object, so it can be handed to a parameterized thread start. Runs
        /// extraction, then conversion, then the reverse pass, each only if its flag is set. A
        /// thread abort or interrupt ends the work without an error entry.
        /// </summary>
        public void DoAll(object status)
        {
            // status must be an IProgressCallback; otherwise callback is null and the next call
            // throws before the try is entered.
            IProgressCallback callback = status as IProgressCallback;
            callback.EnableButton();
            callback.Begin();
            try
            {
                // Set by each pass that runs, so the output views are opened only when something
                // was done.
                bool doneOne = false;

                if (doExtractCom) 
                {
                    GetAllRegistryInfo(callback);
                    doneOne = true;
                }
                if (doConvertReg)
                {
                    ConvertRegistry(callback);
                    doneOne = true;
                }
                if (doConvertBackToReg)
                {
                    ConvertBack(callback);
                    doneOne = true;
                }
                if (doneOne)
                    form1.ToggleOutput(true, true, true);
            }
            catch (System.Threading.ThreadAbortException) { }
            catch (System.Threading.ThreadInterruptedException) { }
            catch (Exception e)
            {
                // Any other failure stops the passes: it is listed with the errors and shown.
                form1.ErrorGrid_AddError("Exception occurred converting the registry: " + e.Message, null, null, ERROR_TYPE.ERROR);
                form1.ToggleOutput(true, true, true);
            }
            finally
            {   
                // This runs even after an abort or a listed exception, so the text always reads
                // as finished.
                callback.SetText("Finished Adding New Information");	
                if (callback != null)
                    callback.End();
            }
        }

        /// <summary>
        /// Rebuilds registry rows from the COM tables in a fixed order: verbs, AppIds, ProgIds,
        /// extensions, typelibs, classes. Each table goes before the rows it reads (a verb its
        /// extension, an AppId or ProgId its class) are deleted.
        /// </summary>
        private void ConvertBack(IProgressCallback callback)
        {
            // Rows are deleted as they go back to the registry; the foreign keys must not take
            // with them the rows that later tables still read (a class with its AppId, an
            // extension with its ProgId).
            SetDeleteRule(Rule.None);
            try
            {
                ConvertTablesBack(callback);
            }
            finally
            {
                // Restored in finally, so a failing table still leaves cascading deletes on for
                // the rest of the program.
                SetDeleteRule(Rule.Cascade);
            }
        }

        /// <summary>
        /// Walks every table in the form's dataset and changes only ForeignKeyConstraint entries;
        /// unique constraints are left as they are.
        /// </summary>
        private void SetDeleteRule(Rule rule)
        {
            foreach (DataTable table in form1.getDataSet().Tables)
                foreach (Constraint constraint in table.Constraints)
                    if (constraint is ForeignKeyConstraint)
                        ((ForeignKeyConstraint)constraint).DeleteRule = rule;
        }

        /// <summary>
        /// Each step fetches its table again from the form and sets the dialog title first. An
        /// exception in one step stops the remaining steps and reaches DoAll through ConvertBack.
        /// </summary>
        private void ConvertTablesBack(IProgressCallback callback)
        {
            callback.SetTitleInvoker("Doing Verb Table");
            ((T_Verb)form1.getTable("Verb")).ConvertAllToRegistry(form1, callback);

            callback.SetTitleInvoker("Doing AppId's");
            ((T_AppId)form1.getTable("AppId")).ConvertAllToRegistry(form1, callback);

            callback.SetTitleInvoker("Doing ProgId's");
            ((T_ProgId)form1.getTable("ProgId")).ConvertAllToRegistry(form1, callback);
    
            callback.SetTitleInvoker("Doing Extensions");
            ((T_Extension)form1.getTable("Extension")).ConvertAllToRegistry(form1, callback);
            
            callback.SetTitleInvoker("Doing Typelib's");
            ((T_TypeLib)form1.getTable("TypeLib")).ConvertAllToRegistry(form1, callback);
            
            callback.SetTitleInvoker("Doing Class Table");
            ((T_Class)form1.getTable("Class")).ConvertAllToRegistry(form1, callback);
        }
        
        /// <summary>
        /// Runs in the order TypeLib, Class, ProgId, Extension, Verb, AppId. Each table has its own
        /// try, so a failure is shown in a message box owned by the progress window and the next
        /// table still runs; the cast assumes the callback is also a window.
        /// </summary>
        private void ConvertRegistry(IProgressCallback callback)
        {
            try { ((T_TypeLib) form1.getTable("TypeLib")).ConvertAllRegistry(form1, callback); }
            catch (Exception e) {  MessageBox.Show((IWin32Window)callback, "Exception occurred converting TypeLibs \r\n" + e.ToString()); }
            
            try { ((T_Class)   form1.getTable("Class")).ConvertAllRegistry(form1, callback);   }
            catch (Exception e) {  MessageBox.Show((IWin32Window)callback, "Exception occurred converting Classes \r\n" + e.ToString()); }
            
            try { ((T_ProgId)  form1.getTable("ProgId")).ConvertAllRegistry(form1, callback);  }
            catch (Exception e) {  MessageBox.Show((IWin32Window)callback, "Exception occurred converting ProgId's \r\n" + e.ToString());}
    
            try { ((T_Extension)form1.getTable("Extension")).ConvertAllRegistry(form1, callback); }
            catch (Exception e) {  MessageBox.Show((IWin32Window)callback, "Exception occurred converting Extensions \r\n" + e.ToString()); }
            
            try { ((T_Verb)    form1.getTable("Verb")).ConvertAllRegistry(callback);           }
            catch (Exception e) {  MessageBox.Show((IWin32Window)callback, "Exception occurred converting Verbs \r\n" + e.ToString()); }

            try { ((T_AppId)   form1.getTable("AppId")).ConvertAllRegistry(form1, callback);   }
            catch (Exception e) {  MessageBox.Show((IWin32Window)callback, "Exception occurred converting AppId's \r\n" + e.ToString()); }
        }
        
        private void GetAllRegistryInfo(IxtaBex.Progress.IProgressCallback callback)
        {
            // Get rid of excess register keys
            DeleteRedirectKey();
            
            // Redirect Registry So we can Register stuff
            // without clobbering the registry of the users machine
            RedirectRegistry();
            try
            {
                Table fileSourceTable = form1.getTable("FileSourcePath");
            
                callback.SetTitleInvoker("Extract Registry Information From Files");
                callback.SetGroupBoxInvoker("Extracting Info...Please Wait...");

                // Begin working on progress bar
                callback.Begin(0, fileSourceTable.Rows.Count);

                // The progress range is the FileSourcePath row count, while this loop walks the
                // File table, so the bar need not end exactly full. The row-state filter leaves
                // deleted rows out.
                foreach (DataRow file in fileTable.Select("", "", DataViewRowState.Added | DataViewRowState.ModifiedCurrent | DataViewRowState.Unchanged)) 
                {
                    if (callback.IsAborting)
                        break;

                    callback.Increment(1);
                    // Only the first FileSourcePath row is used for each file; a file without one is
                    // skipped. The rows are looked up in the table, since a FileSourcePath table made
                    // after the package was loaded has no relation to the File table.
                    DataRow[] sourcePaths = fileSourceTable.Select("File_='" + ((string)file["File"]).Replace("'", "''") + "'");
                    // A DBNull source path is treated the same as a missing FileSourcePath row.
                    if (sourcePaths.Length > 0 && sourcePaths[0]["SourcePath"] != DBNull.Value)
                    {
                        DataRow thisRow = sourcePaths[0];

                        string filePath = (string)thisRow["SourcePath"];
                        callback.SetText("Extracting registry info from " + filePath );

                        // Missing files and other extensions are passed over silently; the bar has
                        // already been advanced for them.
                        if (File.Exists(filePath))
                        {                    
                            if ( Path.GetExtension(filePath).ToLower().Equals(".dll") ||
                                 Path.GetExtension(filePath).ToLower().Equals(".ocx") )  
                            {    
                                // If the library cannot be loaded or has no DllRegisterServer
                                // export, nothing is read for it. Otherwise everything now under
                                // the capture keys is read and then cleared before the next file.
                                if ( !RegisterFile(filePath) )
                                    continue;
                                ReadInRegistryInfoForFile(thisRow, callback);
                                continue;
                            }
                        }
                    }
                }
            }
            finally
            {
                // Put registry back to the way it was before processing, also after a failure
                SetBackRegistry();
            }
        }
        
        /// <summary>
        /// Copies every root key found under RegReader into Registry rows for the component that
        /// owns the file, then deletes the captured subtrees so the next file starts empty. An
        /// abort stops the walk between roots.
        /// </summary>
        private void ReadInRegistryInfoForFile(DataRow thisRow, IProgressCallback progressBar)
        {
            // The key exists because RedirectRegistry created it before the file loop began.
            RegistryKey redirectKey = Registry.CurrentUser.OpenSubKey("Software\\MSIPackager\\IxtaBex\\RegReader", false);
            // thisRow is a FileSourcePath row, so its File_ column is the key into the File table.
            // A file missing there adds nothing, but the capture keys are still cleared.
            DataRow fileInfo = fileTable.getDataRow((string)thisRow["File_"]);
            if (fileInfo != null)
            {
                string comp = (string) fileInfo["Component_"];
                foreach (string hiveName in redirectKey.GetSubKeyNames()) 
                {
                    if (progressBar.IsAborting)
                        break;
                    RegistryKey regKey = redirectKey.OpenSubKey(hiveName, false);
                    AddAllValuesForKey(regKey.Name, regKey, comp, progressBar );
                    regKey.Close();
                }
            }
            redirectKey.Close();
            DeleteRedirectKey();
        }

        /// <summary>
        /// Recursively copies every value under thisKey into the Registry table. baseKey stays the
        /// root's full name throughout, so the Key column is the path below the root: for example,
        /// a key ending in RegReader\HKCR\CLSID\Foo gives key CLSID\Foo with root 0.
        /// </summary>
        void AddAllValuesForKey(string baseKey, RegistryKey thisKey, string compName, IProgressCallback progressBar)
        {
            // we need to strip out the first part of the key name
            // the HKSOMETHING is gone...we need it to add stuff correctly
            // to the MSI record

            string[] parts = baseKey.Split('\\');  // the directories
            // The last segment of baseKey names the root, so "...\RegReader\HKLM" gives "HKLM"
            // (in any case: Mono's registry keeps key names in lower case).
            string hive = parts[parts.Length - 1 ].ToUpper();

            if (parts.Length < 1)
                return; 

            // Checked at each key, so an abort stops before this key's values are added and skips
            // its subtree.
            if (progressBar.IsAborting)
                return;

            // Removing the root's name and the leading backslash leaves the path relative to the
            // root, which is empty for the root itself.
            string key = thisKey.Name.Replace(baseKey, "");
            key = key.TrimStart('\\');
            progressBar.SetText("Adding key.. " + key);
            
            string root = null;                            //MSI ROOT VALUE
            // These are the MSI Registry Root column numbers. RedirectRegistry creates only HKCR
            // and HKLM, so HKCU is reached only if such a key already sits under RegReader.
            if      (hive.Equals("HKCR"))   root = "0";    //HKCR
            else if (hive.Equals("HKCU"))   root = "1";    //HKCU
            else if (hive.Equals("HKLM"))   root = "2";    //HKLM
            else return; // Dont do anything for HK Users

            // Get the values
            string[] values = thisKey.GetValueNames();
            // Each value is passed to the form, which returns a key to log or null; only non-null
            // results are logged as information.
            foreach (string name in values)
            {
                object value = thisKey.GetValue(name);
                object addedKey = form1.AddRegistryKeyFromInvoker(root, key, name, value, null, compName);
                if (addedKey != null)
                    form1.ErrorGrid_AddError("Added registry key: " + addedKey, "Registry", (string) addedKey, ERROR_TYPE.INFORMATION);
            }

            // loop for the sub keys (moving down the tree) until there are none left
            string[] keyNames = thisKey.GetSubKeyNames();
            RegistryKey newKey;
            // Each subkey is opened read-only and closed once its whole subtree has been copied.
            foreach (string subKeyName in keyNames)
            {
                newKey = thisKey.OpenSubKey(subKeyName);
                AddAllValuesForKey(baseKey, newKey, compName, progressBar);
                newKey.Close();
            }  

        }	

        private bool RegisterExe(string path)
        {      
            return true;      
        }

        /// <summary>
        /// Loads the library into this process and calls its DllRegisterServer through the helper
        /// while the roots are redirected. Returns true once the export has been called, whatever
        /// it returns; returns false when loading fails, the export is missing or an exception is
        /// thrown.
        /// </summary>
        private bool RegisterFile(string path)
        {
            try
            {                   
                IntPtr library = LoadLibrary(path);
                if (library != IntPtr.Zero)
                {
                    IntPtr registerServer = GetProcAddress(library, "DllRegisterServer");
                    if (registerServer != IntPtr.Zero)
                    {
                        DllRegisterServer(registerServer);
                        // The library is freed on both paths once it has been loaded.
                        FreeLibrary(library);
                        return true;
                    }  
                    FreeLibrary(library);
                }
            }
            catch (Exception) 
            {
            }
            return false;
        }

        /// <summary>
        /// Until SetBackRegistry runs, every HKCR or HKLM access by this process, including one
        /// made from a loaded DLL, goes to the matching key under RegReader in HKCU.
        /// </summary>
        private void RedirectRegistry()
        {
            // Override keys so that it doesn't install into our local machine
            // CreateSuBkey will create the path independentally
            RegistryKey regKey = Registry.CurrentUser.CreateSubKey("Software\\MSIPackager\\IxtaBex\\RegReader");
            regKey.CreateSubKey("HKCR");
            regKey.CreateSubKey("HKLM");
            regKey.Close();

            IntPtr handle;
            RegOpenKey(new IntPtr(unchecked((int)HKEY_CURRENT_USER)), @"Software\MSIPackager\IxtaBex\RegReader\HKCR", out handle);
            RegOverridePredefKey(new IntPtr(unchecked((int)HKEY_CLASSES_ROOT)), handle);
            RegOpenKey(new IntPtr(unchecked((int)HKEY_CURRENT_USER)),  @"Software\MSIPackager\IxtaBex\RegReader\HKLM", out handle);
            RegOverridePredefKey(new IntPtr(unchecked((int)HKEY_LOCAL_MACHINE)), handle);
        }
        
        /// <summary>
        /// Passing a zero handle restores the default mapping of both redirected roots.
        /// </summary>
        private void SetBackRegistry()
        {             
            IntPtr nullHandle = IntPtr.Zero;
            RegOverridePredefKey(new IntPtr(unchecked((int)HKEY_CLASSES_ROOT)), nullHandle);
            RegOverridePredefKey(new IntPtr(unchecked((int)HKEY_LOCAL_MACHINE)), nullHandle);
        }

        /// <summary>
        /// Empties the HKCR and HKLM capture keys by deleting each subtree under them, keeping the
        /// two keys themselves. Any error is swallowed, including a missing key on a first run; a
        /// failure in the HKCR part also skips the HKLM part.
        /// </summary>
        private void DeleteRedirectKey()
        {
            try 
            { 
                RegistryKey regKey = Registry.CurrentUser.OpenSubKey("Software\\MSIPackager\\IxtaBex\\RegReader\\HKCR");
                string[] subKeys= regKey.GetSubKeyNames();
                
                foreach (string subKey in subKeys)
                    Registry.CurrentUser.DeleteSubKeyTree("Software\\MSIPackager\\IxtaBex\\RegReader\\HKCR\\" + subKey);
                regKey.Close();

                regKey = Registry.CurrentUser.OpenSubKey("Software\\MSIPackager\\IxtaBex\\RegReader\\HKLM");
                subKeys= regKey.GetSubKeyNames();
                
                foreach (string subKey in subKeys)
                    Registry.CurrentUser.DeleteSubKeyTree("Software\\MSIPackager\\IxtaBex\\RegReader\\HKLM\\" + subKey);
                regKey.Close();
            }
            catch (Exception) 
            {
            }
        }
        
        /// <summary>
        /// Rewrites Registry values that begin with a full .exe, .dll or .ocx path whose file name
        /// is a File key matching that row's long or short name. For CLSID, TypeLib, Interface and
        /// AppId keys, every row under the same first two key parts also moves to the file's
        /// component. A wait cursor shows while this runs.
        /// </summary>
        public static void MoveRegInfoToCorrectComponent(MsiDataSet dataSet, Form1 form1)
        {                    
            Cursor.Current = Cursors.WaitCursor;
            T_Registry    regTable        = (T_Registry)dataSet.getTable("Registry");
            T_Component   compTable       = (T_Component)dataSet.getTable("Component");
            T_Directory   dirTable        = (T_Directory)dataSet.getTable("Directory");
            T_File        fileTable       = (T_File)dataSet.getTable("File");

            
            if (regTable != null)
            {
                // The select drops null values, and the row-state filter leaves deleted rows out.
                DataRow[] regKeys = regTable.Select("Not Value is Null", "", DataViewRowState.Added | DataViewRowState.ModifiedCurrent | DataViewRowState.Unchanged);
                string types = "exe,dll,ocx";

                foreach (DataRow row in regKeys)
                {
                    // Only the text before the first comma counts as the path, so C:\App\a.dll,1
                    // gives C:\App\a.dll; a comma at position 0 leaves the whole value.
                    string regValue = (string) row["Value"];
                    string path = "";
                    if (regValue.IndexOf(",") > 0)
                        path = regValue.Substring(0, regValue.IndexOf(","));
                    else
                        path = regValue;
                    path = path.Trim();
                    // In MSI Registry values a leading # marks a number or other typed data, not a
                    // path.
                    if (path.StartsWith("#"))
                        continue;
                    // Only full drive or UNC paths ending in one of the listed types pass.
                    if (!FullPathFilePlusTypeIsValid(path, types))
                        continue;
                    form1.Output_AddInfo(path);
                    // Remove invalid stuff and split off the existing component
                    string baseFile = Path.GetFileName(path); 
         
                    // Find looks up the File table's primary key, so the plain file name must
                    // equal a File key; a name with no such key is passed over.
                    DataRow fileRow = fileTable.Rows.Find(baseFile);
                    if (fileRow != null)
                    {
                        // The FileName column can hold a short|long pair; the path's name may
                        // match either half, ignoring case.
                        if (T_File.getLongFileName((string)fileRow["FileName"]).ToLower().Equals(baseFile.ToLower()) || 
                            T_File.getShortFileName((string)fileRow["FileName"]).ToLower().Equals(baseFile.ToLower()))
                        {
                            // Every occurrence of the path is replaced, so C:\App\a.dll,1 becomes
                            // [#a.dll],1 when the File key is a.dll.
                            string newPath = regValue.Replace(path, "[#" + fileRow["File"] + "]");
                            
                            form1.Output_AddInfo("Changing " + row["Registry"] + " from " + row["Value"] + " to " + newPath);
                            row["Value"] = newPath;
                            row["Component_"] = fileRow["Component_"];
                            string subkey = row["Key"].ToString();
                            if (    subkey.ToLower().StartsWith("clsid")
                                 || subkey.ToLower().StartsWith("typelib")
                                 || subkey.ToLower().StartsWith("interface")
                                 || subkey.ToLower().StartsWith("appid") )
                            {
                                // Keeps only the first two key parts, so CLSID\Foo\InprocServer32
                                // becomes CLSID\Foo. The LIKE then takes every row whose key
                                // starts with that, including the row just changed.
                                string[] keydirs = subkey.Split('\\');
                                if (keydirs.Length > 2)
                                    subkey = keydirs[0] + "\\" + keydirs[1];
                                subkey = subkey.TrimEnd('\\');
                                DataRow[] keyRows = regTable.Select("Key LIKE '" + subkey.Replace("'", "''") + "*'", "", DataViewRowState.Added | DataViewRowState.ModifiedCurrent | DataViewRowState.Unchanged);
                                foreach (DataRow reg in keyRows)
                                {
                                    if (!reg["Value"].Equals(DBNull.Value))
                                    {
                                        string val = (string)reg["Value"];

                                        // In those rows, a value starting with a drive letter,
                                        // such as C:\App, is replaced by the component's directory
                                        // reference [$Component].
                                        if (DirectoryPathIsValid(val))
                                        {
                                            string oldValue = (string)reg["Value"];
                                            reg["Value"] = "[$" + fileRow["Component_"] + "]";
                                            form1.Output_AddInfo("Changing " + row["Registry"] + " from " + oldValue + " to " + reg["Value"]);
                                        }
                                    }                                    
                                    
                                    form1.Output_AddInfo("Changing " + row["Registry"] + " comoponent to " + fileRow["Component_"]);
                                    reg["Component_"] = fileRow["Component_"];
                                }
                                form1.Output_AddInfo((string)fileRow["File"]);
                            }
                        }
                        else
                        {
                            // When the found row's names differ from the path's file name, it only
                            // lists each File key whose long or short name matches, using the
                            // first six characters as a quick filter; nothing is changed.
                            foreach (DataRow otherFile in fileTable.Select("", "", DataViewRowState.Added | DataViewRowState.ModifiedCurrent | DataViewRowState.Unchanged))
                            {

                                string otherName = otherFile["FileName"].ToString().ToLower();

                                if (otherName.Length >= 6 && baseFile.Length >= 6 && otherName.Substring(0,6).Equals(baseFile.ToLower().Substring(0, 6)))
                                if (T_File.getLongFileName( otherName ).Equals(baseFile.ToLower()) ||
                                    T_File.getShortFileName( otherName ).Equals(baseFile.ToLower()))
                                {
                                    form1.Output_AddInfo((string)otherFile["File"]);
                                }
                            }
                        }
                    }
                }
            }
            // The default cursor is restored only on a normal return.
            Cursor.Current = Cursors.Default;
               
        }

        /// <summary>
        /// True when the text starts with a drive letter, a colon and a backslash: C:\ passes, but
        /// C: or \\server does not. The rest of the text is not checked.
        /// </summary>
        public static bool DirectoryPathIsValid(string pathFile)
        {
        	
            bool precheck = false;
            string checkStr = @"^([a-zA-Z]\:)\\";
            Regex drivePattern = new Regex(checkStr);

            Match match = drivePattern.Match(pathFile);
            if (match.Success)
                precheck = true;
            else
                precheck = false;
            
            return precheck;
        }

        /// <summary>
        /// Builds an alternation of each type in its given and upper case, so exe,dll gives
        /// exe|EXE|dll|DLL. The pattern then needs a drive or \\server root followed by
        /// backslash-separated names made of word characters and spaces. Mixed-case extensions like
        /// .Dll fail, as do names containing dots, hyphens or parentheses.
        /// </summary>
        public static bool FullPathFilePlusTypeIsValid(string pathfile, string types)
        {

            bool precheck = false;
            if (pathfile == null)
                return false;
            string[] splitTypes = types.Split(',');
            string regStr = "";
            for (int x = 0; x < splitTypes.Length; x++)
            { 
                regStr = regStr + splitTypes[x] + "|" ;
                regStr += splitTypes[x].ToUpper();
                if (x + 1 != splitTypes.Length)
                    regStr += "|";
            }
            precheck = false;
            Regex pattern = new Regex( @"^(([a-zA-Z]:)|(\\{2}\w+)\$?)(\\(\w[\w ]*))+\.(" + regStr + ")$");
            
            Match match = pattern.Match(pathfile);
            if (match.Success)
                precheck = true;
            else
                precheck = false;
            
            return precheck;
        }

    }
}
