using System;
using System.Runtime.InteropServices;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Collections;

namespace IxtaBex
{
	/// <summary>
	/// Summary description for MsiDatabase.
	/// </summary>
	/// 
    public class MsiDatabase
    {
        /// <summary>
        /// IntPtr.Zero means closed, and Open and CreateAndOpen test for it.
        /// </summary>
        private IntPtr msidb = IntPtr.Zero;

        private string str_FileName = null;

        //Begin Constants
        private const string m_sSelectCmd_All = "SELECT * FROM `?`";
        private const string m_sUpdateCmd = "UPDATE ";
        private const string m_sGetAllTables = "SELECT * FROM `_Tables`";
        private const string m_sRemoveQuery = "DROP TABLE `?`";
        private const string m_sDeleteStreams = "SELECT `Name`,`Data` FROM _Streams WHERE `Name`= '?'";
        private const string m_sAddStream = "SELECT `Name`,`Data` FROM _Streams";
       private const string m_sModulesignature = "SELECT * FROM `ModuleSignature`";
        private const string m_sModuleDependencies = "SELECT `RequiredID` FROM `ModuleDependency`";

        private const string m_sGetProductName = "SELECT * FROM `Property` WHERE `Property`='ProductName'";
        // All the table names available in the instalelr
        public static string[] AllTables = new string[]{
				 "ActionText",   "AdminExecuteSequence",   "AdminUISequence",   "AdvtExecuteSequence",   "AdvtUISequence",   "AppSearch",   "MsiAssembly",   "MsiAssemblyName",   "MsiPatchHeaders",   "BBControl",   "Billboard",   "Binary",   "BindImage",   "CCPSearch",   "CheckBox",   "Class",   "ComboBox",   "CompLocator",   "Complus",   "Component",   "Condition",   "Control",   "ControlCondition",   "ControlEvent",   "CreateFolder",  "CustomAction",   "Dialog",   "Directory",   "DrLocator",   "DuplicateFile",   "Environment",  "Error",   "EventMapping",   "Extension",   "Feature",   "FeatureComponents",   "File",   "FileSourcePath",   "FileSFPCatalog",   "Font",   "Icon",   "IniFile",   "IniLocator",   "InstallExecuteSequence",   "InstallUISequence",   "IsolatedComponent",   "LaunchCondition",   "ListBox",   "ListView",   "LockPermissions",   "Media",   "MIME",   "MoveFile",   "MsiDigitalCertificate",   "MsiDigitalSignature",   "MsiFileHash",   "ODBCAttribute",   "ODBCDataSource",   "ODBCDriver",   "ODBCSourceAttribute",   "ODBCTranslator",   "Patch",   "PatchPackage",  "ProgId",   "Property",   "PublishComponent",   "RadioButton",   "Registry",   "RegLocator",   "RemoveFile",   "RemoveIniFile",   "RemoveRegistry",   "ReserveCost",   "SelfReg",   "ServiceControl",   "ServiceInstall",   "SFPCatalog",   "Shortcut",   "Signature",   "TextStyle",   "TypeLib",   "UIText",   "Verb",   "_Validation",    "Upgrade"};
        //End Constants

        public MsiDatabase()
        {
        }

        /// <summary>
        /// Constructor for a Database from a filename
        /// </summary>
        /// 
        /// <param name="fileName">Name of the Windows Installer to open</param>

        public MsiDatabase(string fileName)
        {
            // Nothing is opened here. Open or CreateAndOpen must run before any method that uses
            // the handle.
            str_FileName = fileName;
        }

        /// <summary>
        /// Opens database using this database class in a certain mode.
        /// </summary>
        /// <param name="mode">What mode to open the Msi file.</param>
        /// <returns>True on success, else false.</returns>

        public bool Open(Msidb.MSIDBOPEN mode)
        {
            bool retVal = false;

            // An open handle is reused and mode is ignored. MsiOpenDatabase returns 0 on success.
            if (msidb == IntPtr.Zero)
            {
                if(Msidb.MsiOpenDatabase(str_FileName, mode, ref msidb) == 0)
                    retVal = true;
            }
            else{
                retVal = true;
            }
            return retVal;
        }

        /// <summary>
        /// Opens database using this database class in create mode - to create db.
        /// </summary>
        /// <returns>True on success, else false.</returns>
        public bool CreateAndOpen()
        {
            bool retVal = false;
              
            if (msidb == IntPtr.Zero)
            {
                // CREATEDIRECT creates a new database file at str_FileName.
                if (Msidb.MsiOpenDatabase(str_FileName, Msidb.MSIDBOPEN.CREATEDIRECT, ref msidb) == 0)
                    retVal = true;
            }
            else
            {
                retVal = true;
            }
            return retVal;
        }

        /// <summary>
        /// This only changes the name used by the next Open; a handle that is already open is
        /// unaffected.
        /// </summary>
        public void UpdateFileName(string newName)
        {
            str_FileName = newName;
        }

        /// <summary>
        /// Closes the MSI database.
        /// </summary>

        public void Close()
        {
            Msidb.MsiCloseHandle(msidb);
            // Resetting the handle to zero lets Open or CreateAndOpen open a file again.
            msidb = IntPtr.Zero;
        }

        /// <summary>
        /// Retrieves the list of tables and creats a tablelist object.
        /// </summary>
        /// <param name="table">Pre-created table to work with.</param>

        public void CreateTablesList(ref Table table)

        {
            // Columns must exist before data is added, because rows are filled by column position
            // and type.
            _executeSelect(m_sGetAllTables, ref table);
            _executeAddData(m_sGetAllTables, ref table);
        }

        /// <summary>
        /// Creates a table object with the database.
        /// </summary>
        /// <param name="table">Pre-created table to work with. </param>
        /// <param name="bload">True to load data.</param>

        public void CreateTable(ref Table table, bool bload)
        {
            // This only builds the columns and key. AddDataToTable must follow to load the rows.
            _executeSelect(m_sSelectCmd_All, ref table);
        }

        /// <summary>
        /// Once the table was created, the columns exists. This
        /// allows us to create the columns and THEN get the data.
        /// </summary>
        /// <param name="table">Pre-existing table to fill with data.</param>
        /// <param name="bload">True to load data.</param>
        
        public void AddDataToTable(ref Table table, bool bload)
        {
             _executeAddData(m_sSelectCmd_All, ref table);
        }

        /// <summary>
        /// Deletes a table from the MSI
        /// </summary>
        /// <param name="tableName">The name of the table as is in the database.</param>
        
        public void DeleteTable(string tableName)
        {
            _executeCommand(m_sRemoveQuery, tableName);
        }

        public void AddTable(Table table)
        {
            string cmd = table.getNewTableQuery();
            _executeCommand(cmd, null);
        }

        /// <summary>
        /// Deletes the row from the opened database. It uses all
        /// the columns for the where clause - so may not be exactly 
        /// what is wanted if there are multiple matches of rows.
        /// </summary>
        /// <param name="thisRow">The row to try and find for deletion.</param>
        
        public void DeleteRow(DataRow thisRow)
        {
            // Every row matched by the generated SELECT is deleted.
            IntPtr param = Msidb.MsiCreateRecord(thisRow.Table.Columns.Count);
            string sDel = CreateSelectStatementFromRow(thisRow, param);
            _executeModifyCommand(sDel, Msidb.MSIMODIFY.MSIMODIFY_DELETE, param);
            Msidb.MsiCloseHandle(param);
        }

        public void DeleteRow(DataRowView thisRow)
        {
            IntPtr param = Msidb.MsiCreateRecord(thisRow.Row.Table.Columns.Count);
            string sDel = CreateSelectStatementFromRow(thisRow, param);
            _executeModifyCommand(sDel, Msidb.MSIMODIFY.MSIMODIFY_DELETE, param);
            Msidb.MsiCloseHandle(param);
        }


        /// <summary>
        /// Applies a transform to the database object. The condition flags
        /// can be or'd to produce multiple conditions.
        /// </summary>
        /// <param name="transformPath">The path to the .mst file. </param>
        /// <param name="error">What the transform should do if it errors. </param>
        /// <returns>True on success, else false.</returns>

        public bool ApplyTransform(string transformPath, Msidb.TRANSFORMERROR error)
        {
            // The error flags can be combined. 0 means the transform was applied.
            int iRet = Msidb.MsiDatabaseApplyTransform(msidb, transformPath, error);

            if (iRet == 0)
                return true;
            return false;
        }

        /// <summary>
        /// Is used to get the underlying handle of the m_database object.
        /// </summary>
        /// <returns>The handle used to reprecent the MSI object.</returns>
        public IntPtr GetMsiDatabasePtr()
        {
            return msidb;
        }

        /// <summary>
        /// Retrieves the product name from the Property table of the database.
        /// </summary>
        /// <param name="thisdb">Handle of the database to get from. </param>
        /// <returns>The product name.</returns>

        public static string GetProductNameFromProperty(IntPtr thisdb)
        {
            IntPtr handle = IntPtr.Zero;
            Msidb.MsiDatabaseOpenView(thisdb, m_sGetProductName, ref handle);
            if (handle == IntPtr.Zero)
            {
                return null;
            }

            Msidb.MsiViewExecute(handle, IntPtr.Zero);
            IntPtr rec = IntPtr.Zero;
            Msidb.MsiViewFetch(handle, ref rec);
            // Without a ProductName row the result is null.
            if (rec == IntPtr.Zero)
            {
                Msidb.MsiCloseHandle(handle);
                return null;
            }

            int size = 255;
            string value = new string(' ',size);
            // Field 2 is the Value column of the ProductName row. The 255-space buffer's leftover
            // padding and NUL are trimmed below.
            Msidb.MsiRecordGetString(rec, 2, value, ref size);
            Msidb.MsiCloseHandle(rec);
            Msidb.MsiViewClose(handle);
            Msidb.MsiCloseHandle(handle);

            if (value != null)
            {
                char[] charsToTrim = { '\0' };
                return value.Trim().Trim(charsToTrim);
            }

            return null;
        }

		public void GetModuleDetails(ref string name, ref string description, ref string version)
		{
			IntPtr handle = IntPtr.Zero;
			Msidb.MsiDatabaseOpenView(msidb, m_sModulesignature, ref handle);
			Msidb.MsiViewExecute(handle, IntPtr.Zero);
			IntPtr rec = IntPtr.Zero;
			Msidb.MsiViewFetch(handle, ref rec);
			int size = 255;
			name = new string(' ',size);
			description = new string(' ',size);
			version = new string(' ',size);
			// Fields 1 and 3 of the first ModuleSignature row go to name and version.
			Msidb.MsiRecordGetString(rec, 1, name, ref size);
			size = 255;
			Msidb.MsiRecordGetString(rec, 3, version, ref size);
			// The description comes from summary property 3 when that row exists, not from
			// ModuleSignature.
			Table sumTable = new Table("Mod");
			this.GetSummaryInfo(ref sumTable);
			if(sumTable.Rows.Contains(3))
			{
				DataRow r = sumTable.Rows.Find(3);
				description = (string)r["Value"];
			}
		}

		public System.Array GetModuleDependencies()
		{
			System.Collections.ArrayList list = new System.Collections.ArrayList();
			IntPtr handle = IntPtr.Zero;
			Msidb.MsiDatabaseOpenView(msidb, m_sModuleDependencies, ref handle);
			Msidb.MsiViewExecute(handle, IntPtr.Zero);
			IntPtr rec = IntPtr.Zero;
			while(Msidb.MsiViewFetch(handle, ref rec) == 0)
			{
				// The buffer is the field's length reported by MsiRecordDataSize and its NUL.
				int size = Msidb.MsiRecordDataSize(rec ,1) + 1;
				string value = new string(' ',size);
				Msidb.MsiRecordGetString(rec, 1, value, ref size);
				list.Add(value.Substring(0, size));
			}
			// The result is a string[] returned as System.Array. It is empty when ModuleDependency
			// has no rows.
			return list.ToArray(typeof(string));
		}

        /// <summary>
        /// Generates a transform file using the difference in the values of the two databases.
        /// </summary>
        /// <param name="basePackage">Database 1 -previous.</param>
        /// <param name="changedPackage">Database 2 -current.</param>
        /// <param name="transName">The name of the transform file.</param>
        /// <returns>True on successi, else false.</returns>
        
        public static bool GenerateTransformFrom2(string basePackage, string changedPackage, string transName)
        {
            IntPtr changedHandle = IntPtr.Zero;
            Msidb.MsiOpenDatabase(changedPackage, Msidb.MSIDBOPEN.READONLY, ref changedHandle);
            IntPtr baseHandle = IntPtr.Zero;
            Msidb.MsiOpenDatabase(basePackage, Msidb.MSIDBOPEN.READONLY, ref baseHandle);

            // Both databases must open, or nothing is generated.
            if (baseHandle == IntPtr.Zero || changedHandle == IntPtr.Zero)
                return false;

            // Summary info is only added to a transform that was generated. If either step fails,
            // the partial file is deleted and any delete error is ignored.
            if (Msidb.MsiDatabaseGenerateTransform(changedHandle, baseHandle, transName, 0, 0) != 0
                || Msidb.MsiCreateTransformSummaryInfo(changedHandle, baseHandle, transName, 0, 0) != 0)
            {
                Msidb.MsiCloseHandle(baseHandle);
                Msidb.MsiCloseHandle(changedHandle);
                try { System.IO.File.Delete(transName); }
                catch { }
                return false;
            }

            Msidb.MsiCloseHandle(baseHandle);
            Msidb.MsiCloseHandle(changedHandle);
            return true;
        }

        /// <summary>
        /// Generates a transfrom from the msi objects database to the passed in one.
        /// </summary>
        /// <param name="oldMsi">Previous MSI</param>
        /// <param name="transformFilename">Transform to create</param>
        /// <returns>True on success, else false</returns>
        
        public bool GenerateTransform(string oldMsi, string transformFilename)
        {
            // An existing file is removed first so the transform is written fresh. If the delete
            // fails, generation still runs.
            if (System.IO.File.Exists(transformFilename))
            {
                try { System.IO.File.Delete(transformFilename); }
                catch { }
            }

            IntPtr oldHandle = IntPtr.Zero;
            Msidb.MsiOpenDatabase(oldMsi, Msidb.MSIDBOPEN.READONLY, ref oldHandle);

            int ret = Msidb.MsiDatabaseGenerateTransform(msidb, oldHandle, transformFilename, 0, 0);
            if (ret != 0)
                return false;

            Msidb.MsiCreateTransformSummaryInfo(msidb, oldHandle, transformFilename, 0, 0);

            return true;
        }

        /// <summary>
        /// Imports the table into the MSI.
        /// </summary>
        /// 
        /// <param name="fileName">The msi filename.</param>
        /// <param name="folderName">Folder in which the idt file exists.</param>
        /// 
        /// <returns>True on success, else false.</returns>
        
        public bool ImportTable(String fileName, String folderName)
        {
            // MsiDatabaseImport takes the folder first, then a file name inside that folder.
            if (Msidb.MsiDatabaseImport(msidb, folderName, fileName) == 0)
                return true;

            return false;
        }

        /// <summary>
        /// Writes a stream of data to a physcial file.
        /// </summary>
        /// 
        /// <param name="streamName">In database stream file name.</param>
        /// <param name="fileName">The physical file to write to.</param>
        
        public bool WriteStreamToFile(string streamName, string fileName)
        {
            //Get the data.
            string sSel = "SELECT `Name`,`Data` FROM _Streams WHERE `Name`=?";
            IntPtr handle = IntPtr.Zero;
            Msidb.MsiDatabaseOpenView(msidb, sSel, ref handle);
            // The stream name is bound as a parameter, not spliced into the SQL.
            IntPtr param = Msidb.MsiCreateRecord(1);
            Msidb.MsiRecordSetString(param, 1, streamName);
            Msidb.MsiViewExecute(handle, param);
            Msidb.MsiCloseHandle(param);

            IntPtr rec = IntPtr.Zero;
            byte[] bData = null;

            while (Msidb.MsiViewFetch(handle, ref rec) == 0)
            {
                // The stream's bytes are read into a string buffer and copied out as they are.
                // If several rows match, only the last one is kept.
                int iSize = Msidb.MsiRecordDataSize(rec, 2);
                string buffer = new string(' ', iSize);
                Msidb.MsiRecordReadStream(rec, 2, buffer, ref iSize);
                bData = new byte[iSize];
                Buffer.BlockCopy(buffer.ToCharArray(), 0, bData, 0, iSize);
            }
            
            //Write to file
            FileStream fout = new FileStream(fileName, FileMode.Create);
            BinaryWriter writer = new BinaryWriter(fout);
            // If no stream matched, bData is still null and BinaryWriter.Write throws
            // ArgumentNullException.
            writer.Write(bData);
            writer.Flush();
            writer.Close();
            Msidb.MsiRecordClearData(rec);
            Msidb.MsiCloseHandle(rec);
            Msidb.MsiCloseHandle(handle);
            return true;
        }

        public void SetSummaryInfo(Table thistable, bool force)
        {
            // Nothing is written unless the table has edits or force is true. The AcceptChanges at
            // the end makes a second call a no-op until the next edit.
            if(!thistable.HasChanges() && !force)
                return;
            // Get a hanlde to the summary info
            IntPtr summaryHandle = IntPtr.Zero;
            // The update count is the number of rows, which is the most properties this handle may
            // change.
            MsiState.MsiGetSummaryInformation(msidb, null, thistable.Rows.Count, ref summaryHandle);
            // Cycle each row and set the summary info
            foreach (DataRow r in thistable.Rows)
            {
                int ptype = 0;
                MsiState.FILETIME pftval = new MsiState.FILETIME();
                object stringValue = null;
                int pival = 0;
                // Null values are skipped, so this method cannot clear a property.
                if (r["Value"].Equals(System.DBNull.Value) == false)
                {
                    // The CLR type of the cell picks the variant type: string to VT_LPSTR, Int16
                    // to VT_I2, Int32 to VT_I4, and FILETIME to VT_FILETIME. These are the same
                    // types GetSummaryInfo stores.
                    if (r["Value"].GetType().Equals(typeof(string)))
                    {
                        ptype = (int)MsiState.VT.VT_LPSTR;
                        stringValue = ((string)r["Value"]).Trim();
                    }
                    else if (r["Value"].GetType().Equals(typeof(Int16)))
                    {
                        ptype = (int)MsiState.VT.VT_I2;
                        pival = (Int16)r["Value"];
                        stringValue = pival.ToString();
                    }
                    else if (r["Value"].GetType().Equals(typeof(Int32)))
                    {
                        ptype = (int)MsiState.VT.VT_I4;
                        pival = (Int32)r["Value"];
                        stringValue = pival.ToString();
                    }
                    else if (r["Value"].GetType().Equals(typeof(MsiState.FILETIME)))
                    {
                        ptype = (int)MsiState.VT.VT_FILETIME;
                        pftval = (MsiState.FILETIME)r["Value"];
                    }
                    MsiState.MsiSummaryInfoSetProperty(summaryHandle, (int)r["Property"], ptype, pival, ref pftval, (string)stringValue);
                }
            }
            MsiState.MsiSummaryInfoPersist(summaryHandle);
            Msidb.MsiCloseHandle(summaryHandle);
            thistable.AcceptChanges();
        }

        public void GetSummaryInfo(ref Table thistable)
        {
            // Setup the result set to reprecent proper sum info
            thistable.Columns.Add("Property", typeof(int));
            // Columns are added on every call, so the table must be fresh. A second call on the
            // same table throws DuplicateNameException. Property is the key, so Rows.Find takes a
            // property id.
            thistable.Columns.Add("Value", typeof(object));
            thistable.PrimaryKey = new DataColumn[] { thistable.Columns[0] };

            // Open the summary info from the database
            IntPtr summaryHandle = IntPtr.Zero;
            MsiState.MsiGetSummaryInformation(msidb, null, 0, ref summaryHandle);

            // Summary info is read for a static set of 20 property ids
            uint max = 20;
            // Property ids 0 through 19 (Security) are read.
            for (int i = 0; i < max; i++)
            {
                int puiDataType = 0;
                int iValue = 0;
                MsiState.FILETIME pftValue = new MsiState.FILETIME();
                int pcchValueBuf = 255;
                string szValueBuf = new string(' ', pcchValueBuf);
                MsiState.MsiSummaryInfoGetProperty(summaryHandle, i, ref puiDataType,
                                ref iValue, ref pftValue, szValueBuf, ref pcchValueBuf);
                switch ((MsiState.VT)puiDataType)
                {
                    // VT_NULL ids get no row. VT_EMPTY ids get a row with a null Value.
                    case MsiState.VT.VT_NULL:
                        break;
                    case MsiState.VT.VT_EMPTY:
                        thistable.Rows.Add(new object[] { i });
                        break;
                    case MsiState.VT.VT_I2:
                        // Int16 is kept so that SetSummaryInfo writes the value back as VT_I2.
                        thistable.Rows.Add(new object[] { i, Convert.ToInt16(iValue) });
                        break;
                    case MsiState.VT.VT_I4:
                        thistable.Rows.Add(new object[] { i, iValue });
                        break;
                    case MsiState.VT.VT_LPSTR:
                        thistable.Rows.Add(new object[] { i, szValueBuf.Substring(0, pcchValueBuf) });
                        break;
                    case MsiState.VT.VT_FILETIME:
                        thistable.Rows.Add(new object[] { i, pftValue });
                        break;
                    default:
                        break;
                }
            }
            // Loaded rows are marked unchanged, so SetSummaryInfo without force writes nothing
            // until an edit.
            thistable.AcceptChanges();
            Msidb.MsiCloseHandle(summaryHandle);
        }

        /// <summary>
        /// Adds a row of data to an existing table.
        /// </summary>
        /// <param name="tableName">The table to add to.</param>
        /// <param name="theseRows">The rows to be added.</param>
        /// <param name="form1">A refrence to te editor form.</param>

        public void AddRows(string tableName, DataRow[] theseRows, Form1 form1)
        {
            //Open the hangle to addit
            IntPtr handle = IntPtr.Zero;
            // The table name is spliced into the backticks as text.
            string sSel = m_sSelectCmd_All.Replace("?", tableName);
            Msidb.MsiDatabaseOpenView(msidb, sSel, ref handle);
            Msidb.MsiViewExecute(handle, IntPtr.Zero);
            int i = 1;
            foreach (DataRow row in theseRows)
            {
                // CreateRow can show message boxes and clears binary path cells on row.
                IntPtr rec = CreateRow(row);
                //Add the row
                if(Msidb.MsiViewModify(handle, Msidb.MSIMODIFY.MSIMODIFY_INSERT, rec) != 0)
                {
                    // Failed inserts, such as a row whose key already exists, are reported to
                    // form1 together with the row's key.
                    if (form1 != null)
                    {
                        form1.Output_AddRow("Row was not added to the project.", tableName, ((Table)row.Table).GetKeyForRow(row), ERROR_TYPE.ERROR);
                    }
                    else
                    {
                        if (i++ % 500 == 0)
                            Commit();
                    }
                }
                Msidb.MsiRecordClearData(rec);
                Msidb.MsiCloseHandle(rec);
            }
            Msidb.MsiCloseHandle(handle);
        }

        /// <summary>
        /// Saves all the changes to the disk.
        /// </summary>
        /// <returns>.</returns>
        
        public int Commit()
        {
            // Changes made through views stay pending until committed. The result is 0 on success.
            return Msidb.MsiDatabaseCommit(msidb);
        }

        /// <summary>
        /// Creates a record to be inserted into the table. Used for adding new rows.
        /// </summary>
        /// <param name="myRow">A datarow in the datatable.</param>
        /// <returns>The new record object.</returns>
        
        private IntPtr CreateRow(DataRow myRow)
        {
            Table thisTable = (Table)myRow.Table;
            IntPtr record = IntPtr.Zero;
            // Record fields are 1-based, so column i always goes to field i + 1. Fields that are
            // never set stay null, which is how DBNull cells are written.
            record = Msidb.MsiCreateRecord(thisTable.Columns.Count);
            for (int i = 0; i < thisTable.Columns.Count; i++)
            {
                // For binary columns the cell holds a path to a file whose contents become the
                // stream. Once the path is used or rejected, the cell is reset to "". Writing the
                // same row again therefore neither re-reads the file nor shows the message again.
                if(((MsiDataColumn)thisTable.Columns[i]).IsBinary
                    || myRow[i].GetType() == typeof(object))
                {
                    string fileName = myRow[i] as string;
                    if (fileName != null && fileName != "")
                    {
                        if (System.IO.File.Exists(fileName))
                        {
                            Msidb.MsiRecordSetStream(record, i + 1, fileName);
                        }
                        else
                        {
                            //Let the user know the file doesn't exist.
                            System.Windows.Forms.MessageBox.Show("The file does not exist: " + fileName + ". The binary field will not be updated.", "Binary Field Update Error.", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        //To make sure
                        myRow[i] = "";
                    }
                }
                else if (myRow[i].GetType() == typeof(string))
                {
                    Msidb.MsiRecordSetString(record, i + 1, (string)myRow[i]);
                }
                else if (myRow[i].GetType() == typeof(Int64)
                    || myRow[i].GetType() == typeof(Int32)
                    || myRow[i].GetType() == typeof(Int16))            
                {
                    // Int64 values are narrowed here. Convert.ToInt32 throws OverflowException for
                    // values outside the 32-bit range.
                    Msidb.MsiRecordSetInteger(record, i + 1, Convert.ToInt32(myRow[i]));
                }
                else if (myRow[i].GetType() != typeof(System.DBNull))
                {
                    // The result of this box is not read, so Cancel does not stop the save. The
                    // field stays null.
                    System.Windows.Forms.MessageBox.Show("An unknown type was found in the data table when saving this file."
						+ "Table = " + thisTable.TableName + "\nType = " + myRow[i].GetType(), "Unknown Type Error", System.Windows.Forms.MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                }
            }
            return record;
        }

        /// <summary>
        /// Creats a SELECT * FROM .. WHERE ... statement for the 
        /// datatable passed in.
        /// </summary>
        /// <param name="thisRow"></param>
        /// <returns></returns>

        private string CreateSelectStatementFromRow(DataRow thisRow, IntPtr param) 
        {
            int n = 0;
            string rSelect = "SELECT * FROM `" + thisRow.Table.TableName + "` WHERE ";
            // Only the first PrimaryKey.Length columns go into the WHERE clause, which relies on
            // the key columns leading the table. A table without a key is matched on every column.
            int end = thisRow.Table.PrimaryKey.Length;
            if (end <= 0)
                end = thisRow.Table.Columns.Count;

            for (int j = 0; j < end; j++)
            {
                if (thisRow.Table.Columns[j].DataType.FullName == "System.Int16"
                    || thisRow.Table.Columns[j].DataType.FullName == "System.Int32"
                    || thisRow.Table.Columns[j].DataType.FullName == "System.Int64")
                {
                    // Integer values are written unquoted and strings are bound to the parameter
                    // record in order. A string that is DBNull is left out, so the match uses
                    // fewer columns.
                    rSelect += "`" + thisRow.Table.Columns[j].ColumnName + "`= " + thisRow[j] + " AND";
                }
                else if (thisRow[j] != DBNull.Value)
                {
                    Msidb.MsiRecordSetString(param, ++n, (string)thisRow[j]);
                    rSelect += "`" + thisRow.Table.Columns[j].ColumnName + "`= ? AND";
                }
            }
            rSelect.Trim();
            // This drops the last three characters, the "AND" of the final condition, and keeps
            // the space before it. For example, "... WHERE `File`= ? AND" becomes "... WHERE
            // `File`= ? ".
            rSelect = rSelect.Remove(rSelect.Length - 3, 3);
            return rSelect;
        }

        /// <summary>
        /// Same rules as the DataRow overload, with values read through the view.
        /// </summary>
        private string CreateSelectStatementFromRow(DataRowView thisRow, IntPtr param)
        {
            int n = 0;
            string rSelect = "SELECT * FROM `" + thisRow.Row.Table.TableName + "` WHERE ";
            int end = thisRow.Row.Table.PrimaryKey.Length;
            if (end <= 0)
                end = thisRow.Row.Table.Columns.Count;

            for (int j = 0; j < end; j++)
            {
                if (thisRow.Row.Table.Columns[j].DataType.FullName == "System.Int16"
                    || thisRow.Row.Table.Columns[j].DataType.FullName == "System.Int32"
                    || thisRow.Row.Table.Columns[j].DataType.FullName == "System.Int64")
                {
                    rSelect += "`" + thisRow.Row.Table.Columns[j].ColumnName + "`= " + thisRow[j] + " AND";
                }
                else if (thisRow[j] != DBNull.Value)
                {
                    Msidb.MsiRecordSetString(param, ++n, (string)thisRow[j]);
                    rSelect += "`" + thisRow.Row.Table.Columns[j].ColumnName + "`= ? AND";
                }
            }
            rSelect.Trim();
            rSelect = rSelect.Remove(rSelect.Length - 3, 3);
            return rSelect;
        }

        /// <summary>
        /// An internal method - used to execute a modifying command
        /// such as a DELETE.
        /// </summary>
        /// <param name="cmd">The DELETE statemetn to execute.</param>
        /// <param name="param">The record with the values of the statement's ? markers.</param>
        /// <returns>True on success, else false.</returns>
        
        private bool _executeModifyCommand(string cmd, Msidb.MSIMODIFY modType, IntPtr param)
        {
            IntPtr handle = IntPtr.Zero;
            if (Msidb.MsiDatabaseOpenView(msidb, cmd, ref handle) != 0)
                return false;
            if (Msidb.MsiViewExecute(handle, param) != 0)
                return false;

            IntPtr record = IntPtr.Zero;
            
            // Every record the statement matches gets modType, so a WHERE clause on fewer columns
            // can delete several rows. The result of each modify is not checked. True only means
            // the view opened and executed.
            while (Msidb.MsiViewFetch(handle, ref record) == 0)
            {
                Msidb.MsiViewModify(handle, modType, record);
            }

            Msidb.MsiCloseHandle(record);
            Msidb.MsiViewClose(handle);
            Msidb.MsiCloseHandle(handle);
            return true;
        }

        /// <summary>
        /// Exports the table from the MSi database.
        /// </summary>
        /// 
        /// <param name="tableName">Table to export.</param>
        /// <param name="folderName">Folder to copy to.</param>
        /// <param name="fileName">File name</param>
        
        public void ExportTable(string tableName, string folderName, string fileName)
        {
            Msidb.MsiDatabaseExport(msidb, tableName, folderName, fileName);
        }

        /// <summary>
        /// An internal method that gives you teh binary data of the screen/column.
        /// </summary>
        /// 
        /// <param name="tableName">The table that the key ole column refrences.</param>
        /// <param name="name">The name of the key column.</param>
        /// <param name="column">The column to return.</param>
        /// 
        /// <returns></returns>
        
        public byte[] GetBinaryArray(string tableName, string name, int column)
        {
            string sSel = "SELECT * FROM `_Streams` WHERE `Name` = ?";
            IntPtr handle = IntPtr.Zero;
            Msidb.MsiDatabaseOpenView(msidb, sSel, ref handle);
            IntPtr param = Msidb.MsiCreateRecord(1);
            // A cell's stream is named "<table>.<key>", e.g. "Binary.Logo". column is 0-based
            // against the _Streams fields: 0 is Name and 1 is Data.
            Msidb.MsiRecordSetString(param, 1, tableName + "." + name);
            Msidb.MsiViewExecute(handle, param);
            Msidb.MsiCloseHandle(param);

            IntPtr rec = IntPtr.Zero;
            Msidb.MsiViewFetch(handle, ref rec);

            int iSize = Msidb.MsiRecordDataSize(rec, column + 1);
            string buffer = new string(' ', iSize);
            Msidb.MsiRecordReadStream(rec, column + 1, buffer, ref iSize);
            
            byte[] bData = new byte[iSize];
            Buffer.BlockCopy(buffer.ToCharArray(), 0, bData, 0, iSize);

            Msidb.MsiCloseHandle(rec);
            Msidb.MsiCloseHandle(handle);
            return bData;
        }

        /// <summary>
        /// An internal method that populates the date of the table.
        /// </summary>
        /// <param name="cmd">The SELECT * FROM `?` - ? is teh talbe name.</param>
        /// <param name="resultset">The TABLE.</param>
        /// <returns>True on success, else false.</returns>

        private bool _executeAddData(string cmd, ref Table resultset)
        {
            if (resultset == null)
                return false;

            // "?" is replaced as text by the table name inside the backticks; it is not a bound
            // parameter.
            if (cmd.IndexOf('?') >= 0)
            {
                cmd = cmd.Replace("?", resultset.TableName);
            }
            IntPtr handle = IntPtr.Zero;
            if (Msidb.MsiDatabaseOpenView(msidb, cmd, ref handle) != 0)
                return false;
            
            if (Msidb.MsiViewExecute(handle, IntPtr.Zero) != 0)
                return false;
            IntPtr record = IntPtr.Zero;
            // The first fetch happens before the loop. The loop ends when a fetch returns
            // non-zero, which includes running out of rows.
            Msidb.MsiViewFetch(handle, ref record);
            while (record != IntPtr.Zero)
            {
                // Filling reads by position and relies on the column types already on resultset.
                // _executeSelect must therefore have run on the same table first.
                _resultsetFillRow(ref resultset, resultset.Columns.Count, record);
                Msidb.MsiRecordClearData(record);

                if (Msidb.MsiViewFetch(handle, ref record) != 0)
                    break;
            }
            Msidb.MsiCloseHandle(record);
            Msidb.MsiViewClose(handle);
            Msidb.MsiCloseHandle(handle);
            return true;
        }

        /// <summary>
        /// Executes a generic command in the MSI.
        /// </summary>
        /// 
        /// <param name="cmd">The command to execute.</param>
        /// <param name="tableName">The table that the ? primary key portion references.</param>
        
        private void _executeCommand(string cmd, string tableName)
        {
            // The substitution is textual. DeleteTable passes the name for "DROP TABLE `?`".
            // Return codes are ignored, so a failed statement is silent.
            if (cmd.IndexOf('?') >= 0)
            {
                cmd = cmd.Replace("?", tableName);
            }

            IntPtr handle = IntPtr.Zero;
            Msidb.MsiDatabaseOpenView(msidb, cmd, ref handle);
            Msidb.MsiViewExecute(handle, IntPtr.Zero);
            Msidb.MsiViewClose(handle);
            Msidb.MsiCloseHandle(handle);
        }

        /// <summary>
        /// Saves a stream into the Binary table.
        /// </summary>
        /// <param name="key">The key / streamName.</param>
        /// <param name="fileName">The file name to write, includes path.</param>
        
        public void AddStream(string key, string fileName)
        {
            //Create the select stuff from the file.
            IntPtr handle = IntPtr.Zero;
            Msidb.MsiDatabaseOpenView(msidb, m_sAddStream, ref handle);
            // The view selects Name then Data, so the key goes to field 1 and the file contents to
            // field 2.
            IntPtr record = Msidb.MsiCreateRecord(2);
            Msidb.MsiRecordSetString(record, 1, key);
            Msidb.MsiRecordSetStream(record, 2, fileName);
            // MSIMODIFY_INSERT fails if a stream with this name already exists. The result is not
            // checked.
            Msidb.MsiViewModify(handle, Msidb.MSIMODIFY.MSIMODIFY_INSERT, record);
            Msidb.MsiCloseHandle(record);
            Msidb.MsiViewClose(handle);
            Msidb.MsiCloseHandle(handle);
        }

        /// <summary>
        /// Deletes a stream from an MSI.
        /// </summary>
        /// 
        /// <param name="cabName">The MSi database stream to remove.</param>
        
        public void DeleteStream(string cabName)
        {
            // Replacing '?' with a bare ? turns it into a parameter marker bound from the record
            // given to MsiViewExecute. Left quoted, it would be a literal string. The name is
            // matched exactly, and quotes inside it need no escaping.
            string cmd = m_sDeleteStreams.Replace("'?'", "?");

            IntPtr handle = IntPtr.Zero;
            Msidb.MsiDatabaseOpenView(msidb, cmd, ref handle);
            IntPtr record = IntPtr.Zero;
            IntPtr param = Msidb.MsiCreateRecord(1);
            Msidb.MsiRecordSetString(param, 1, cabName);
            Msidb.MsiViewExecute(handle, param);
            Msidb.MsiCloseHandle(param);
            while (Msidb.MsiViewFetch(handle, ref record) == 0)
            {
                Msidb.MsiViewModify(handle, Msidb.MSIMODIFY.MSIMODIFY_DELETE, record);
                Msidb.MsiRecordClearData(record);
            }

            Msidb.MsiCloseHandle(record);
            Msidb.MsiViewClose(handle);
            Msidb.MsiCloseHandle(handle);
        }

        /// <summary>
        /// Creates the columns and primary key of a table from a SELECT statement.
        /// </summary>
        /// <param name="cmd">The SELECT statement to select the table based on.</param>
        /// <param name="resultset">The table to return the results to.</param>
        
        private void _executeSelect(string cmd, ref Table resultset)
        {
            try
            {
                if (resultset == null)
                    return;
                // Fills in the table name if a ? was left.
                if (cmd.IndexOf('?') >= 0)
                {
                    cmd = cmd.Replace("?", resultset.TableName);
                }

                IntPtr handle = IntPtr.Zero;
                Msidb.MsiDatabaseOpenView(msidb, cmd, ref handle);

                IntPtr columns = IntPtr.Zero;
                IntPtr types = IntPtr.Zero;
                Msidb.MsiViewGetColumnInfo(handle, Msidb.MSICOLINFO.MSICOLINFO_NAMES, ref columns);
                Msidb.MsiViewGetColumnInfo(handle, Msidb.MSICOLINFO.MSICOLINFO_TYPES, ref types);
                int count = Msidb.MsiRecordGetFieldCount(columns);
                // Record fields are numbered from 1, so the loop runs from 1 to count inclusive.
                for (int i = 1; i < count + 1; i++)
                {
                    int sizeName = 255;
                    string sname = new string(' ', sizeName);
                    string sType = new string(' ', sizeName);
                    Msidb.MsiRecordGetString(columns, i, sname, ref sizeName);
                    // MsiRecordGetString overwrites the size argument with the length it copied,
                    // so the size is reset to the buffer length before the second read.
                    sizeName = 255;
                    Msidb.MsiRecordGetString(types, i, sType, ref sizeName);
                    int maxSize = 0;

                    bool allowNull = true;
                    bool localize = false;
                    bool binary = false;

                    Type type;
                    GetTypeAndSize(sType, out type, out maxSize,
                        out allowNull, out localize, out binary);
                    _resultsetCreateColumn(ref resultset, sname, type, maxSize,
                        allowNull, localize, binary);
                }
                IntPtr primaryKeyH = IntPtr.Zero;
                Msidb.MsiDatabaseGetPrimaryKeys(msidb, resultset.TableName, ref primaryKeyH);
                int nPKCols = Msidb.MsiRecordGetFieldCount(primaryKeyH);
                if (nPKCols > 0)
                {
                    DataColumn[] dcColumn = new DataColumn[nPKCols];
                    for (int i = 0; i < nPKCols; i++)
                    {
                        // The key is taken as the first nPKCols columns in order, not from the
                        // names in primaryKeyH. CreateSelectStatementFromRow relies on this same
                        // leading-columns layout.
                        dcColumn[i] = resultset.Columns[i];
                    }
                    resultset.PrimaryKey = dcColumn;
                }
                Msidb.MsiCloseHandle(columns);
                Msidb.MsiCloseHandle(types);
                Msidb.MsiCloseHandle(primaryKeyH);
                Msidb.MsiViewClose(handle);
                Msidb.MsiCloseHandle(handle);
            }
            catch (Exception e)
            {
                MessageBox.Show("An errored loading data for the table: "
                  + resultset.TableName + "\r\n The Windows Installer file was: "
                  + str_FileName + "\r\n" + e.Message);
            }
        }
        
        /// <summary>
        /// An internal method that creats a column in the table.
        /// </summary>
        /// 
        /// <param name="thisTable">The table in which to create the column.</param>
        /// <param name="name">The name of the new column.</param>
        /// <param name="type">The data type of the new column.</param>
        /// <param name="maxSize">Maximum field size.</param>
        /// <param name="allowNull">Does the column allow DBNulls? </param>
        /// <param name="local">Can the field be localized?</param>
        /// 
        
        private void _resultsetCreateColumn(ref Table thisTable,
            string name, Type type, int maxSize, bool allowNull, bool local, bool binary)
        {
            string trimmedName = name.Trim();
            MsiDataColumn col = new MsiDataColumn(trimmedName.TrimEnd(new char[] { '\0' }), type, local);
            if (maxSize > 0)
            {
                col.max_length = maxSize;
            }
            col.AllowDBNull = allowNull;
            col.IsBinary = binary;
            thisTable.Columns.Add(col);
        }
        
        /// <summary>
        /// Internal method that fill a table with a row of data.
        /// </summary>
        /// 
        /// <param name="table">The table for which to interpret the record in.</param>
        /// <param name="nCols">The number of columns in the table.</param>
        /// <param name="record">The record of data to add to the table.</param>
        
        private void _resultsetFillRow(ref Table table, int nCols, IntPtr record)
        {
            try
            {
                // The cast requires Table.NewRow to produce a DataRowM.
                DataRowM thisRow = (DataRowM)table.NewRow();
                for (int i = 0; i < nCols; i++)
                {
                    // Record fields are 1-based, hence i + 1. Null fields stay DBNull in the new
                    // row.
                    if (Msidb.MsiRecordIsNull(record, i + 1) == false)
                    {
                        if (table.Columns[i].DataType == typeof(string))
                        {
                            int size = Msidb.MsiRecordDataSize(record, i + 1);
                            // The extra character leaves room for the NUL that MsiRecordGetString
                            // writes. The NUL and the space padding are trimmed off below.
                            size = size + 1;
                            string val = new string(' ', size);
                            Msidb.MsiRecordGetString(record, i + 1, val, ref size);
                            thisRow[i] = val.Trim().TrimEnd(new char[] { '\0' });
                        }
                        else if (table.Columns[i].DataType == typeof(object))
                        {
                            // Stream contents are not loaded. The cell gets "", so CreateRow finds
                            // no file path and leaves the stream field empty when the row is
                            // written back.
                            thisRow[i] = "";
                        }                        
                        else if (table.Columns[i].DataType == typeof(Int16))
                        {
                            int iVal = Msidb.MsiRecordGetInteger(record, i + 1);
                            // MsiRecordGetInteger returns Int32.MinValue for a null field. Either
                            // extreme value leaves the cell as DBNull.
                            if (iVal != Int32.MaxValue && iVal !=
                                Int32.MinValue)
                            {
                                thisRow[i] = Convert.ToInt16(iVal);
                            }
                        }
                        else if (table.Columns[i].DataType == typeof(Int64))
                        {
                            int iVal = Msidb.MsiRecordGetInteger(record, i + 1);
                            if (iVal != Int32.MaxValue && iVal !=
                                Int32.MinValue)
                            {
                                thisRow[i] = iVal;
                            }

                        }
                        else
                        {
                            // Any exception, this one included, is caught below and the whole row
                            // is dropped without notice.
                            throw new Exception("Unknown data type " +
                                table.Columns[i].DataType + " in column " +
                                table.Columns[i].ColumnName);
                        }
                    }
                }
                table.Rows.Add(thisRow);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Internal method to resolve the type and max lenght of a data column.
        /// </summary>
        /// 
        /// <param name="msitype"></param>
        /// <param name="type"></param>
        /// <param name="maxSize"></param>
        /// <param name="allowNull"></param>
        /// <param name="localizable"></param>
        
        private static void GetTypeAndSize(string msitype, out Type type, out int maxSize, out bool allowNull, out bool localizable, out bool binary)
        {
            // The type string is one letter followed by digits, e.g. "s72", "L255", "i2" or "v0".
            // The letter picks the CLR type, and for string kinds the digits give the maximum
            // length.
            char msiletter = msitype.ToLower()[0];
            localizable = false;
            binary = false;
            maxSize = 0;

            switch (msiletter)
            {
                case 's':
                    type = typeof(string);
                    // For "s72" this gives 72. "s0" gives 0, and _resultsetCreateColumn then
                    // leaves max_length unset because it only assigns values above zero.
                    maxSize = Convert.ToInt32(msitype.Substring(1, (msitype.Length - 1)));
                    break;
                case 'g':
                    type = typeof(string);
                    maxSize = Convert.ToInt32(msitype.Substring(1, (msitype.Length - 1)));
                    break;
                case 'l':
                    type = typeof(string);
                    localizable = true;
                    maxSize = Convert.ToInt32(msitype.Substring(1, (msitype.Length - 1)));
                    break;
                case 'i':
                    // "i2" maps to Int16 and "i4" to Int64. Any other width throws, and
                    // _executeSelect catches that and shows it in a message box.
                    if (msitype[1].Equals('2'))
                        type = typeof(Int16);
                    else if (msitype[1].Equals('4'))
                        type = typeof(Int64);
                    else
                        throw new NotSupportedException(msitype + " is not a supported msi type.");
                    break;
                // For 'j', every width other than 2 becomes Int64.
                case 'j':
                    if (msitype[1].Equals('2'))
                        type = typeof(Int16);
                    else
                        type = typeof(Int64);
                    break;
                // 'v' columns hold streams. They get type object and IsBinary, and their cells
                // carry a file path rather than the stream data (see CreateRow and
                // _resultsetFillRow).
                case 'v':
                    type = typeof(object);
                    binary = true;
                    break;
                case 'o':
                    type = typeof(object);
                    break;
                default:
                    throw new NotSupportedException(msitype + " is not a supported msi type.");
            }
            
            // An uppercase type letter marks a nullable column: "S255" allows null and "s72" does
            // not. This is detected by comparing the first character with its uppercase form.
            if (msitype[0].Equals(msitype.ToUpper()[0]))
            {
                allowNull = true;
            }
            else
            {
                allowNull = false;
            }
        }

        public static string GetProductName(string fileName)
        {
            IntPtr msiHandle = IntPtr.Zero;

            Msidb.MsiOpenDatabase(fileName, Msidb.MSIDBOPEN.READONLY, ref msiHandle);
            if (msiHandle == IntPtr.Zero)
                return null;
            string theName = GetProductNameFromProperty(msiHandle);
            Msidb.MsiCloseHandle(msiHandle);

            return theName;
        }
    }

    class DataGridComboBox : ComboBox
    {
        private int WM_KEYUP = 0x0101;

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // 0x0101 is WM_KEYUP. These messages are dropped before the base ComboBox sees them;
            // all other messages pass through.
            if (m.Msg == WM_KEYUP)
                return;
            base.WndProc(ref m);
            return;
        }
    }
}
