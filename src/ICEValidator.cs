/*
 * Runs a fixed series of Windows Installer validation checks over the tables of the database held
 * by Form1, and hands each finding to Form1.AddInLineErrorInvoke as a check number, message,
 * table, row key, column and severity. DoAll drives the run: before each check it advances Form1's
 * progress display and sets its text, then calls the static ICEnn method, all inside one try
 * block. An exception from any check therefore ends the run with a message box. Each check fetches
 * its tables through GetThisTable, which yields null for a table the database lacks, and reads
 * current rows with Select. Shared helpers validate identifiers, file names, GUIDs, version and
 * language strings, build row keys with GetPrimaryKey and walk directory parent chains with
 * IsUserDir.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Windows.Forms;
using IxtaBex;

namespace IxtaBex
{
    /// <summary>
    /// Summary description for ICEValidator.
    /// </summary>
    public class ICEValidator
    {
        /// <summary>
        /// Window whose data set the checks read and to which progress and findings are sent. It is
        /// set once in the constructor, and DoAll passes it to each static check.
        /// </summary>
        private Form1 form1;
        /// <summary>
        /// Sequence table names that ICE12 visits for each type 35 or 51 custom action. A name the
        /// database lacks is skipped, because GetThisTable returns null for it.
        /// </summary>
        private static readonly string[] SequenceTables = { "AdvtExecuteSequence", "AdminUISequence", "AdminExecuteSequence", "InstallUISequence", "InstallExecuteSequence" };
        /// <summary>
        /// Profile directory keys that IsUserDir uses when its isSC flag is true. ICE91 passes true
        /// for shortcuts, so only AppDataFolder and directories below it count there.
        /// </summary>
        private static readonly string[] SCUserDirectories = { "AppDataFolder" };
        /// <summary>
        /// Profile directory keys that IsUserDir uses when isSC is false, and that ICE64 copies for
        /// its own walk. A directory counts as per user when it, or any of its ancestors, is one of
        /// these exact keys.
        /// </summary>
        private static readonly string[] UserDirectories = { "AppDataFolder", "FavoritesFolder", "NetHoodFolder", "PersonalFolder", "PrintHoodFolder", "RecentFolder", "SendToFolder", "MyPicturesFolder", "LocalAppDataFolder", "ProgramMenuFolder", "StartMenuFolder", "TemplateFolder" };
        /// <summary>
        /// Names that ICE46 treats as installer properties. It copies them into an ArrayList sorted
        /// case-insensitively, so BinarySearch can find a name that differs only by case. An exact,
        /// case-sensitive match is accepted without a warning.
        /// </summary>
        private static readonly string[] SystemProperties = {"SETUP","SourceDir","TARGETDIR","ACTION","ALLUSERS","ARPAUTHORIZEDCDFPREFIX","ARPCOMMENTS","ARPCONTACT","ARPINSTALLLOCATION","ARPNOMODIFY",
            "ARPNOREMOVE","ARPNOREPAIR","ARPPRODUCTICON", "ARPREADME","ARPSIZE","ARPSYSTEMCOMPONENT","ARPURLINFOABOUT","ARPURLUPDATEINFO","AVAILABLEFREEREG",
            "CCP_DRIVE","DefaultUIFont","DISABLEADVTSHORTCUTS","DISABLEMEDIA","DISABLEROLLBACK","EXECUTEACTION","EXECUTEMODE","FASTOEM","INSTALLLEVEL",
                "LIMITUI", "LOGACTION","MEDIAPACKAGEPATH","MSINODISABLEMEDIA","PRIMARYFOLDER","Privileged","PROMPTROLLBACKCOST","REBOOT","REBOOTPROMPT",
                "ROOTDRIVE","SEQUENCE","SHORTFILENAMES","TRANSFORMS","TRANSFORMSATSOURCE","TRANSFORMSSECURE",
                "Date","Time","ADDLOCAL","ADDSOURCE","ADVERTISE", "COMPADDLOCAL","COMPADDSOURCE","FILEADDDEFAULT","FILEADDLOCAL","FILEADDSOURCE","PATCH","REINSTALL","REINSTALLMODE",
                "REMOVE","Wizard"};
        /// <summary>
        /// Directory names that ICE88 accepts as an IniFile DirProperty even when no Directory,
        /// AppSearch, Property or CustomAction row defines them.
        /// </summary>
        private static readonly string[] ICE88Dirs = { "ProgramFilesFolder", "CommonFilesFolder", "SystemFolder", "ProgramFiles64Folder", "CommonFiles64Folder", "System64Folder" };
        /// <summary>
        /// Only stores the window; no check runs until DoAll is called.
        /// </summary>
        public ICEValidator(Form1 thisForm)
        {
            form1 = thisForm;

        }
        /// <summary>
        /// Runs the checks in a fixed order, advancing the progress value and setting the progress
        /// text around each call. None of the checks writes to the tables it reads, so each one
        /// sees the same data.
        /// </summary>
        public void DoAll()
        {

            // One try covers the whole sequence. An exception escaping any check skips every later
            // check and the closing Finished, reset and ClearValOnTrialAndFree calls, and ends in
            // the message box in the catch.
            try
            {
                // Most steps follow the same pattern: increment the progress value, show the check
                // number as text, then call the check with the window.
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 02");
                ICE02(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 03");
                // ICE03 holds the schema checks driven by the _Validation table. Its column-width
                // pass visits every cell of every table before any _Validation row is read.
                ICE03(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 04");
                ICE04(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 05");
                ICE05(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 06");
                ICE06(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 07");
                ICE07(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 08");
                ICE08(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 09");
                ICE09(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 10");
                ICE10(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 11");
                ICE11(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 12");
                ICE12(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 13");
                ICE13(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 14");
                ICE14(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 15");
                ICE15(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 16");
                ICE16(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 17");
                ICE17(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 18");
                ICE18(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 19");
                ICE19(form1);
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 20");
                ICE20(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 21");
                ICE21(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 22");
                ICE22(form1);
                form1.ProgressValIncrement();
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 23");
                ICE23(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 24");
                ICE24(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 25");
                ICE25(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 26");
                ICE26(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 27");
                ICE27(form1);
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 28");
                form1.ProgressValIncrement();
                ICE28(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 29");
                ICE29(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 30");
                ICE30(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 32");
                ICE32(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 33");
                ICE33(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 34");
                ICE34(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 36");
                ICE36(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 38");
                ICE38(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 39");
                ICE39(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 40");
                ICE40(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 41");
                ICE41(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 42");
                ICE42(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 43");
                ICE43(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 44");
                ICE44(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 46");
                ICE46(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 47");
                ICE47(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 48");
                ICE48(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 51");
                ICE51(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 52");
                ICE52(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 53");
                ICE53(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 54");
                ICE54(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 55");
                ICE55(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 57");
                ICE57(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 58");
                ICE58(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 59");
                ICE59(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 60");
                ICE60(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 61");
                ICE61(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 62");
                ICE62(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 63");
                ICE63(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 64");
                ICE64(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 66");
                ICE66(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 67");
                ICE67(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 68");
                ICE68(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 69");
                ICE69(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 70");
                ICE70(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 71");
                ICE71(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 72");
                ICE72(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 73");
                ICE73(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 74");
                ICE74(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 75");
                ICE75(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 76");
                ICE76(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 77");
                ICE77(form1);
                ICE78(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 78");
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 79");
                ICE79(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 80");
                ICE80(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 81");
                ICE81(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 82");
                ICE82(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 83");
                ICE83(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 84");
                ICE84(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 85");
                ICE85(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 86");
                ICE86(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 87");
                ICE87(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 88");
                ICE88(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 89");
                ICE89(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 90");
                ICE90(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 91");
                ICE91(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 92");
                ICE92(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 93");
                ICE93(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 94");
                ICE94(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 95");
                ICE95(form1);
                form1.ProgressValIncrement();
                form1.ProgressVal_SetTextInvoke("   Executing Validation Check 96");
                ICE96(form1);

                // Reached only when every check returned normally. The text is set to Finished,
                // the progress display is reset, and ClearValOnTrialAndFree is called on the
                // window.
                form1.ProgressVal_SetTextInvoke("Finished");
                form1.ProgressValResetInvoke();
                form1.ClearValOnTrialAndFree();
            }
            catch (Exception e)
            {
                // Shows the exception message and stack trace. Nothing is rethrown, so DoAll
                // returns normally to its caller after the box is closed.
                System.Windows.Forms.MessageBox.Show(e.Message + "\r\n" + e.StackTrace);
            }

        }
        #region ICE checks
        /// <summary>
        /// The key file of every component belongs to that component
        /// </summary>
        public static void ICE02(Form1 form1)
        {
            // The cast to T_Component gives access to getKeyFileRow. A missing Component table
            // yields null here; the Select below then throws into the outer catch, so the check
            // reports nothing.
            T_Component componentTable = (T_Component)GetThisTable(form1, "Component");
            // Registry, File and ODBCDataSource are the tables a KeyPath can point into. Each may
            // be null and is passed to getKeyFileRow unchanged.
            Table registryTable = GetThisTable(form1, "Registry");
            Table fileTable = GetThisTable(form1, "File");
            Table odbcTable = GetThisTable(form1, "ODBCDataSource");
            try
            {
                // An empty filter and sort with CurrentRows returns every current row in table
                // order. Most checks in this class use the same Select form.
                foreach (DataRow row in componentTable.Select("", "", DataViewRowState.CurrentRows))
                {
                    // A null KeyPath has no row to resolve, so that component is skipped here.
                    if (row["KeyPath"] != DBNull.Value)
                    {

                        DataRow keyRow = null;
                        // get the keypath file row. this could belong to anothe row in the component or another component
                        try
                        {
                            // Resolution failures are reported and keyRow stays null, so the
                            // comparison below is skipped for that component instead of aborting
                            // the whole check.
                            keyRow = componentTable.getKeyFileRow(row, fileTable, registryTable, odbcTable);
                        }
                        catch(Exception exc)
                        {
                            // The box appears once for each component whose key path cannot be
                            // resolved, and the loop then continues with the next component.
                            MessageBox.Show("Exception getting key path " + exc.Message);
                        }
                        
                        try
                        {
                            // keyRow is null when resolution threw or found no row, and then there
                            // is nothing to compare.
                            if ((row != null) && (keyRow != null))
                            {
                                // The key row's Component_ must name this component, compared as
                                // strings. Example: component CoreFiles has KeyPath app.exe, and
                                // that File row has Component_ Extras. This gives one error on
                                // File row "app.exe;" in column Component_.
                                if (!keyRow["Component_"].ToString().Equals(row["Component"].ToString()))
                                {
                                    // A failure while building the message, for example when the
                                    // first column does not hold a string, drops only this
                                    // finding. The check continues with the next component.
                                    try
                                    {
                                        // keyRow[0] is cast to string, which assumes the first
                                        // column of the key table is its string primary key.
                                        form1.AddInLineErrorInvoke("2", keyRow.Table.TableName + " '" + (string)keyRow[0] + "' cannot be the key file for Component: '" + (string)row["Component"] + "'. The file belongs to Component: '" + keyRow["Component_"] + "'", keyRow.Table.TableName, GetPrimaryKey(keyRow), "Component_", ERROR_TYPE.ERROR);
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }
                        }
                        catch(Exception)
                        {
                        }
                    }
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Database schema (reference column attributes, _Validation data Columns is Not Null, MaxValue, MinValue)
        /// Column category string
        /// Column set string
        /// </summary>
        public static void ICE03(Form1 form1)
        {

            // Runs before the _Validation lookup, so column widths are checked even in a database
            // with no _Validation table.
            ICE03_CheckColumnWidth(form1);
            try
            {
                // Without _Validation nothing below runs, including the three table-wide checks
                // after the loop. ICE03_CheckAllColumnsInValTable and ICE03_CheckCategory use the
                // table without a null test and depend on this return.
                Table validationTable = GetThisTable(form1, "_Validation");
                if (validationTable == null)
                {
                    return;
                }
                // Each _Validation row describes one column of one table, and its fields select
                // which value checks run on that column.
                foreach (DataRow valRow in validationTable.Select("", "", DataViewRowState.CurrentRows))
                {
                    // A failure in one row's checks, such as a bad cast or an expression Select
                    // cannot parse, abandons the remaining checks for that row only. The catch is
                    // silent, and the loop moves to the next row.
                    try
                    {
                        String curTable = (string)valRow["Table"];
                        String curColumn = (string)valRow["Column"];
                        // Null when _Validation describes a table the database lacks; that row's
                        // checks are then skipped.
                        Table targetTable = GetThisTable(form1, curTable);

                        if (targetTable != null)
                        {
                            // If Nullable
                            if ((valRow["Nullable"] != DBNull.Value) && ((string)valRow["Nullable"]).ToUpper().Equals("N"))
                            {
                                ICE03_CheckNullable(form1, curTable, curColumn);
                            }

                            // Version columns are not checked as foreign keys.
                            if ((valRow["KeyTable"] != DBNull.Value) && (valRow["Category"] != DBNull.Value) && !((string)valRow["Category"]).Equals("Version"))
                            {
                                // KeyColumn is the 1-based position of the referenced column in
                                // each key table; ICE03_CheckForeignkeys subtracts one from it.
                                ICE03_CheckForeignkeys(form1, (string)valRow["KeyTable"], curTable, curColumn, Convert.ToInt32(valRow["KeyColumn"]));
                            }
                            if (valRow["MinValue"] != DBNull.Value)
                            {
                                // MinValue and MaxValue are converted to int and compared through
                                // a Select expression inside the called check.
                                ICE03_CheckMin(form1, curTable, curColumn, Convert.ToInt32(valRow["MinValue"]));
                            }
                            if (valRow["MaxValue"] != DBNull.Value)
                            {
                                ICE03_CheckMax(form1, curTable, curColumn, Convert.ToInt32(valRow["MaxValue"]));
                            }
                            // Set is a semicolon-separated list of allowed values. ICE03_CheckSet
                            // decides whether the list is tested at all.
                            if (valRow["Set"] != DBNull.Value)
                            {
                                ICE03_CheckSet(form1, curTable, curColumn, (string)valRow["Set"]);
                            }
                            // Version is matched exactly, while every other category is compared
                            // upper-cased, so a lower-case "version" falls through every branch.
                            // Categories absent from this chain, such as Text, Integer or
                            // Formatted, get no per-value check here.
                            if (valRow["Category"] != DBNull.Value)
                            {
                                if (((string)valRow["Category"]).Equals("Version"))
                                {
                                    // Version values get the version-string test unless they name
                                    // a companion file.
                                    ICE03_CheckVersion(form1, curTable, curColumn);
                                }
                                else if (((string)valRow["Category"]).ToUpper().Equals("GUID"))
                                {
                                    // Guid values must be braced upper-case hex in 8-4-4-4-12
                                    // groups.
                                    ICE03_CheckGUID(form1, curTable, curColumn);
                                }
                                else if (((string)valRow["Category"]).ToUpper().Equals("WILDCARDFILENAME"))
                                {
                                    // WildCardFilename values may contain '?' and '*'; Filename
                                    // values on the next branch may not.
                                    ICE03_CheckFileName(form1, curTable, curColumn, true);
                                }
                                else if (((string)valRow["Category"]).ToUpper().Equals("FILENAME"))
                                {
                                    ICE03_CheckFileName(form1, curTable, curColumn, false);
                                }
                                else if (((string)valRow["Category"]).ToUpper().Equals("DEFAULTDIR"))
                                {
                                    // DefaultDir values use the root-or-child rules of
                                    // ICE03_CheckDefaultDir.
                                    ICE03_CheckDefaultDir(form1, curTable, curColumn);
                                }
                                else if (((string)valRow["Category"]).ToUpper().Equals("IDENTIFIER"))
                                {
                                    // Identifier and CustomSource share the same identifier rule
                                    // and differ only in the message text.
                                    ICE03_CheckIdentifier(form1, curTable, curColumn, true, false);
                                }
                                else if (((string)valRow["Category"]).ToUpper().Equals("LANGUAGE"))
                                {
                                    // Language values must be comma-separated integers.
                                    ICE03_CheckLanguageId(form1, curTable, curColumn, true);
                                }
                                else if (((string)valRow["Category"]).ToUpper().Equals("PATH"))
                                {
                                    // The three path categories differ in two flags. Paths splits
                                    // on ';' and AnyPath splits on '|' before each piece is
                                    // checked, while plain Path checks the whole value.
                                    ICE03_CheckPath(form1, curTable, curColumn, true, false, false);
                                }
                                else if (((string)valRow["Category"]).ToUpper().Equals("PATHS"))
                                {
                                    ICE03_CheckPath(form1, curTable, curColumn, true, true, false);
                                }
                                else if (((string)valRow["Category"]).ToUpper().Equals("ANYPATH"))
                                {
                                    ICE03_CheckPath(form1, curTable, curColumn, true, false, true);
                                }
                                else if (((string)valRow["Category"]).ToUpper().Equals("CONDITION"))
                                {
                                }
                                else if (((string)valRow["Category"]).ToUpper().Equals("REGPATH"))
                                {
                                    // RegPath values may not begin or end with a backslash.
                                    ICE03_CheckRegPath(form1, curTable, curColumn);
                                }
                                else if (((string)valRow["Category"]).ToUpper().Equals("CUSTOMSOURCE"))
                                {
                                    ICE03_CheckIdentifier(form1, curTable, curColumn, true, true);
                                }
                                else if (((string)valRow["Category"]).ToUpper().Equals("PROPERTY"))
                                {
                                    // Property values must be identifiers or begin with '#'.
                                    ICE03_CheckPropertyString(form1, curTable, curColumn);
                                }
                                else if (((string)valRow["Category"]).ToUpper().Equals("CABINET"))
                                {
                                    // Cabinet values are either '#' plus an identifier or an 8.3
                                    // name.
                                    ICE03_CheckCabinet(form1, curTable, curColumn);
                                }
                                else if (((string)valRow["Category"]).ToUpper().Equals("SHORTCUT"))
                                {
                                    // Shortcut targets must be formatted references or Feature
                                    // keys.
                                    ICE03_CheckShortcut(form1, curTable, curColumn);
                                }

                            }
                            // The MinValue and MaxValue of the _Validation row itself are compared
                            // for every row whose table exists, whatever its category.
                            ICE03_CheckMaxBigger(form1, valRow);
                        }
                    }
                    catch
                    {
                    }
                }
                // Table-wide checks run once after all rows: every column present in _Validation,
                // every category name valid, and IniFile bracket syntax.
                ICE03_CheckAllColumnsInValTable(form1);
                ICE03_CheckCategory(form1);
                ICE03_CheckIniFile(form1);
            }
            catch(Exception exc)
            {
                // Reached only by failures outside the per-row try, such as those raised in the
                // three table-wide checks.
                MessageBox.Show("An exception has occurred " + exc.Message);
            }
        }

        /// <summary>
        /// Reports IniFile rows whose Value has a '[' but no ']'. Null values are skipped. Nothing is
        /// reported if the table or its Value column is absent.
        /// </summary>
        private static void ICE03_CheckIniFile(Form1 form1)
        {

                Table iniTable = GetThisTable(form1, "IniFile");
                if (iniTable != null)
                {
                    // Has Column value
                    if (iniTable.Columns.Contains("Value"))
                    {
                        DataRow[] iniRows = iniTable.Select("", "", DataViewRowState.CurrentRows);
                        // Example: "[Section" is reported, while "[Section]" and "Section]" are
                        // not; one finding per row.
                        foreach (DataRow row in iniRows)
                        {
                            // Has value
                            if ((row["Value"] != DBNull.Value) && (((string)row["Value"]).IndexOf("[") >= 0) && (((string)row["Value"]).IndexOf("]") < 0))
                            {
                                form1.AddInLineErrorInvoke("3", "Invalid format string", "IniFile", GetPrimaryKey(row), "Value", ERROR_TYPE.ERROR);
                            }
                        }
                    }
                }
        }
        /// <summary>
        /// Reports _Validation rows whose Category is not one of the listed names; a null category
        /// is allowed.
        /// </summary>
        private static void ICE03_CheckCategory(Form1 form1)
        {
            // ArrayList.Contains compares with Equals, so matching is case-sensitive. "Guid"
            // passes but "GUID" is reported, although the dispatch in ICE03 accepts both
            // spellings.
            ArrayList validStrings = new ArrayList();
            validStrings.Add("Text");
            validStrings.Add("UpperCase");
            validStrings.Add("LowerCase");
            validStrings.Add("Integer");
            validStrings.Add("DoubleInteger");
            validStrings.Add("Time/Date");
            validStrings.Add("Identifier");
            validStrings.Add("Property");
            validStrings.Add("Filename");
            validStrings.Add("WildCardFilename");
            validStrings.Add("Path");
            validStrings.Add("Paths");
            validStrings.Add("AnyPath");
            validStrings.Add("DefaultDir");
            validStrings.Add("RegPath");
            validStrings.Add("Formatted");
            validStrings.Add("Template");
            validStrings.Add("Condition");
            validStrings.Add("Guid");
            validStrings.Add("Version");
            validStrings.Add("Language");
            validStrings.Add("Binary");
            validStrings.Add("CustomSource");
            validStrings.Add("Cabinet");
            validStrings.Add("Shortcut");
            validStrings.Add("KeyFormatted");

            // Used without a null test; ICE03 calls this only after confirming that _Validation
            // exists.
            Table valTable = GetThisTable(form1, "_Validation");
            foreach (DataRow row in valTable.Select("", "", DataViewRowState.CurrentRows))
            {
                if (row["Category"] != DBNull.Value)
                {
                    string catString = (string)row["Category"];
                    if (!validStrings.Contains(catString))
                    {
                        form1.AddInLineErrorInvoke("3", "_Validation table: Invalid category string", "_Validation", GetPrimaryKey(row), "Category", ERROR_TYPE.ERROR);
                    }
                }
            }
        }

        /// <summary>
        /// Warns about each cell whose text is longer than its column's max_length, across every
        /// table in the data set, _Validation included.
        /// </summary>
        private static void ICE03_CheckColumnWidth(Form1 form1)
        {

            try
            {
                foreach (Table table in form1.getDataSet().Tables)
                {
                    foreach (DataRow row in table.Select("", "", DataViewRowState.CurrentRows))
                    {
                        // The foreach casts each column to MsiDataColumn. A column of another type
                        // throws during enumeration, outside the inner try, and the outer catch
                        // then ends the whole pass.
                        foreach (MsiDataColumn column in table.Columns)
                        {
                            try
                            {
                                // Convert.ToString turns DBNull into "" and numbers into their
                                // digits, so nulls measure 0. Example: max_length 8 and value
                                // SETUPFILES (10 characters) give one warning.
                                int strLen = Convert.ToString(row[column.ColumnName]).Length;
                                // We wont have max length info when connected to a MSI or MST database. We could reflect from 
                                // validation table the max chars allowed and compare to the actual length. 
                                if ((column.max_length > 0) && (strLen > column.max_length))
                                {
                                    // Reported as a warning rather than an error, once for each
                                    // offending cell.
                                    form1.AddInLineErrorInvoke("3", "String overflow (greater than length permitted in column)", table.TableName, GetPrimaryKey(row), column.ColumnName, ERROR_TYPE.WARNING);
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        private static void ICE03_CheckColLocalized(Form1 form1)
        {

        }
        /// <summary>
        /// Reports each column of each table, including _Validation's own columns, that has no
        /// matching (Table, Column) row in _Validation.
        /// </summary>
        private static void ICE03_CheckAllColumnsInValTable(Form1 form1)
        {
            Table valTable = GetThisTable(form1, "_Validation");
            foreach (Table table in form1.getDataSet().Tables)
            {
                foreach (DataColumn column in table.Columns)
                {
                    // Rows.Contains with a two-value array matches against _Validation's primary
                    // key, taken here as Table then Column.
                    if (valTable.Rows.Contains(new object[] { table.TableName, column.ColumnName }) == false)
                    {
                        // The row key is built by hand as "Table;Column", using the table's string
                        // form, which is its name unless a display expression is set. No column is
                        // named in the finding.
                        form1.AddInLineErrorInvoke("3", "Missing data in _Validation table or old Database", "_Validation", table + ";" + column.ColumnName, "", ERROR_TYPE.ERROR);
                    }
                }
            }
        }
        /// <summary>
        /// A target beginning with '[' is a formatted reference and is left alone. Any other target
        /// must be an identifier that is also a Feature key.
        /// </summary>
        private static void ICE03_CheckShortcut(Form1 form1, string thisTable, string colName)
        {
            foreach (DataRow row in form1.getTable(thisTable).Select("", "", DataViewRowState.CurrentRows))
            {
                if (row[colName] != DBNull.Value)
                {
                    string target = (string)row[colName];
                    if (!target.StartsWith("["))
                    {
                        // Example: MainFeature passes when the Feature table has that key, while
                        // "Main Feature" fails the identifier rule at the space. A missing Feature
                        // table makes this line throw into ICE03's per-row catch.
                        if ((!IsValidIdentifier(target)) || (!(GetThisTable(form1, "Feature").Rows.Contains(target))))
                        {
                            form1.AddInLineErrorInvoke("3", "Bad shortcut target", thisTable, GetPrimaryKey(row), colName, ERROR_TYPE.ERROR);
                        }
                    }
                }
            }
        }
        private static void ICE03_CheckCabinet(Form1 form1, string thisTable, string colName)
        {
            foreach (DataRow row in form1.getTable(thisTable).Select("", "", DataViewRowState.CurrentRows))
            {

                if (row[colName] != DBNull.Value)
                {
                    string cabinet = (string)row[colName];
                    // With a leading '#', the rest, after all leading '#' characters are trimmed,
                    // must be an identifier. Identifiers may contain '.', so "#Data1.cab" passes.
                    if (cabinet.StartsWith("#"))
                    {
                        if (!IsValidIdentifier(cabinet.TrimStart(new char[] { '#' })))
                        {
                            form1.AddInLineErrorInvoke("3", "Bad cabinet syntax/name", thisTable, GetPrimaryKey(row), colName, ERROR_TYPE.ERROR);
                        }
                    }
                    else
                    {
                        // Without '#', the name must fit 8.3: "DISK1.CAB" passes, while
                        // "Installer.cab" fails with a 9-character base.
                        if (!IsValidShortFilename(cabinet))
                        {
                            form1.AddInLineErrorInvoke("3", "Bad cabinet syntax/name", thisTable, GetPrimaryKey(row), colName, ERROR_TYPE.ERROR);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Tests only lengths and the number of dots, not characters: at most one '.', a base of up
        /// to 8 and an extension of up to 3. "README.TXT" passes, "A.B.C" and "LONGNAME1.TXT" fail,
        /// and "" passes because its single empty part is short enough.
        /// </summary>
        private static bool IsValidShortFilename(string fileName)
        {
            string[] strArr = fileName.Split(new char[] { '.' });
            if (strArr.Length > 2)
            {
                return false;
            }
            if (strArr.Length > 0)
            {
                if (strArr[0].Length > 8)
                {
                    return false;
                }
            }
            if (strArr.Length > 1)
            {
                if (strArr[1].Length > 3)
                {
                    return false;
                }
            }
            return true;

        }
        /// <summary>
        /// Checks every non-null value with IsValidLanguageString; the wildcard argument does not
        /// change the result.
        /// </summary>
        private static void ICE03_CheckLanguageId(Form1 form1, string thisTable, string colName, bool wildcard)
        {
            foreach (DataRow row in form1.getTable(thisTable).Select("", "", DataViewRowState.CurrentRows))
            {

                if (row[colName] != DBNull.Value)
                {
                    if (!IsValidLanguageString((string)row[colName]))
                    {
                        form1.AddInLineErrorInvoke("3", "Invalid Language Id", thisTable, GetPrimaryKey(row), colName, ERROR_TYPE.ERROR);
                    }
                }
            }
        }
        /// <summary>
        /// Splits on ',' and requires each part to convert to Int32, with the first failure landing
        /// in the catch. "1033,1031" and "0" pass, while "1033;1031" and "" fail. "1033, 1031"
        /// passes because Convert.ToInt32 allows surrounding white space.
        /// </summary>
        private static bool IsValidLanguageString(string languages)
        {
            string[] strArr = languages.Split(new char[] { ',' });
            try
            {
                foreach (string language in strArr)
                {
                    Convert.ToInt32(language);
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Validates each DefaultDir value. Rows with no parent, or that are their own parent, are
        /// roots, and their parts must be identifiers. All other rows hold file names, which are
        /// checked without wildcards. The Directory_Parent and Directory columns are read directly.
        /// </summary>
        private static void ICE03_CheckDefaultDir(Form1 form1, string tableName, string colName)
        {
            bool useDirKey;
            foreach (DataRow row in form1.getTable(tableName).Select("", "", DataViewRowState.CurrentRows))
            {
                if (row[colName] != DBNull.Value)
                {
                    useDirKey = false;
                    // Example: TARGETDIR with a null Directory_Parent is a root, so its value
                    // SourceDir is tested as an identifier and passes.
                    if (row["Directory_Parent"] == DBNull.Value || row["Directory_Parent"].Equals(row["Directory"]))
                    {
                        useDirKey = true;
                    }

					// Target and source parts are separated by ':' and checked one at a time.
					// Example: "PROGRA~1|Program Files:." gives the file name "PROGRA~1|Program
					// Files", which passes, and ".", which is skipped.
					string[] strArr = ((string)row[colName]).Split(new char[] { ':' });

                    bool foundError = false;
                    foreach (string segment in strArr)
                    {
                        // An empty part, as in ":Src", "Dst:" or "a::b", is an error.
                        if (segment.Equals(""))
                        {
                            foundError = true;
                        }
                        else if (!segment.Equals("."))
                        {
                            if (useDirKey)
                            {
                                // foundError is reassigned for each part, and the loop breaks on
                                // the first failing part, so the flag after the loop reflects that
                                // first bad part.
                                foundError = !IsValidIdentifier(segment);
                            }
                            else
                            {

                                // The generic filename keyt of the DefaultDir column cannot have '|'.
                                foundError = !IsValidFileName(segment, false);
                            }
                            if (foundError)
                            {
                                break;
                            }
                        }

                    }
                    if (foundError)
                    {
                        // One finding per row, however many parts fail.
                        form1.AddInLineErrorInvoke("3", "Invalid 'DefaultDir' string", tableName, GetPrimaryKey(row), colName, ERROR_TYPE.ERROR);

                    }
                }
            }
        }
        /// <summary>
        /// Reports every non-null value that fails IsValidIdentifier; the customSource flag only
        /// picks the message.
        /// </summary>
        private static void ICE03_CheckIdentifier(Form1 form1, string thisTable, string colName, bool wildcard, bool customSource)
        {
            bool foundError;
            // _Validation is skipped, so its own identifier-category columns are never tested
            // here.
            if (thisTable.Equals("_Validation"))
            {
                return;
            }
            foreach (DataRow row in form1.getTable(thisTable).Select("", "", DataViewRowState.CurrentRows))
            {

                if (row[colName] != DBNull.Value)
                {
                    foundError = !IsValidIdentifier((string)row[colName]);
                    if (foundError)
                    {

                        if (!customSource)
                        {
                            form1.AddInLineErrorInvoke("3", "Invalid identifier", thisTable, GetPrimaryKey(row), colName, ERROR_TYPE.ERROR);
                        }
                        else
                        {
                            form1.AddInLineErrorInvoke("3", "Invalid CustomSource data", thisTable, GetPrimaryKey(row), colName, ERROR_TYPE.ERROR);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// WILDCARDFILENAME reaches here with wildcard true and FILENAME with wildcard false.
        /// </summary>
        private static void ICE03_CheckFileName(Form1 form1, string thisTable, string colName, bool wildcard)
        {
            bool foundError;
            foreach (DataRow row in form1.getTable(thisTable).Select("", "", DataViewRowState.CurrentRows))
            {

                if (row[colName] != DBNull.Value)
                {
                    // The flag flows into IsValidFileName, where false also bans '?' and '*' in
                    // both name parts.
                    foundError = !IsValidFileName((string)row[colName], wildcard);
                    if (foundError)
                    {
                        if (wildcard)
                        {
                            form1.AddInLineErrorInvoke("3", "Invalid file name/usage of wildcards", thisTable, GetPrimaryKey(row), colName, ERROR_TYPE.ERROR);
                        }
                        else
                        {
                            form1.AddInLineErrorInvoke("3", "Invalid file name", thisTable, GetPrimaryKey(row), colName, ERROR_TYPE.ERROR);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Accepts "short" or "short|long". The short part bans the listed characters, space
        /// included, and must fit 8.3; the long part bans fewer characters, so spaces are allowed
        /// there. Example: "README.TXT|Read Me First.txt" passes, "READMEFIRST.TXT" fails with an
        /// 11-character base, and "A|B|C" fails with three parts.
        /// </summary>
        private static bool IsValidFileName(string fileName, bool wildcard)
        {
            bool foundError = false;
            string[] longShortArr = fileName.Split(new char[] { '|' });
            if (longShortArr.Length > 2)
            {
                foundError = true;
            }
            else
            {
                // Characters forbidden in the short part. Space, '+', ',', ';', '=', '[' and ']'
                // are allowed in the long part, which is tested on the next lines.
                if (longShortArr[0].IndexOfAny(new char[] { ' ', '\\', '?', '|', '>', '<', ':', '/', '"', '+', ',', ';', '=', '[', ']' }) >= 0)
                {
                    foundError = true;
                }
                if (longShortArr.Length > 1)
                {
                    if (longShortArr[1].IndexOfAny(new char[] { '\\', '?', '|', '>', '<', ':', '/', '"' }) >= 0)
                    {
                        foundError = true;
                    }
                }
                // Without wildcard, '?' and '*' are also refused in both parts. With it they pass,
                // so "*.TXT" is accepted.
                if (!wildcard)
                {
                    if (longShortArr[0].IndexOfAny(new char[] { '?', '*' }) >= 0)
                    {
                        foundError = true;
                    }
                    if (longShortArr.Length > 1)
                    {
                        if (longShortArr[1].IndexOfAny(new char[] { '?', '*' }) >= 0)
                        {
                            foundError = true;
                        }
                    }
                }
                // Dont check for short length if we have found an error
                if (!foundError)
                {
                    // The total short-name length is at most 12, counting the dot.
                    if (longShortArr[0].Length > 12)
                    {
                        foundError = true;
                    }
                    // Only the first two dot-separated pieces are measured, so these tests do not
                    // refuse a name with two dots.
                    string[] strArr = longShortArr[0].Split(new char[] { '.' });
                    if (strArr[0].Length > 8)
                    {
                        foundError = true;
                    }
                    if (strArr.Length > 1)
                    {
                        if (strArr[1].Length > 3)
                        {
                            foundError = true;
                        }
                    }
                }
            }
            return !foundError;
        }
        private static void ICE03_CheckPath(Form1 form1, string thisTable, string colName, bool wildcard, bool paths, bool anyPath)
        {
            // The Property table is cast to T_Property for EvaluateFormattedString and used
            // without a null test.
            T_Property propTable = (T_Property)form1.getTable("Property");
            foreach (DataRow row in form1.getTable(thisTable).Select("", "", DataViewRowState.CurrentRows))
            {
                if (row[colName] != DBNull.Value)
                {
                    if (paths)
                    {
                        // Paths holds several paths separated by ';'. Each is expanded and checked
                        // alone, and each bad piece gives its own finding.
                        string[] strArr = ((string)row[colName]).Split(new char[] { ';' });

                        foreach (string path in strArr)
                        {
                            // The text returned by EvaluateFormattedString is what gets checked,
                            // not the stored value.
                            string expandedPath = propTable.EvaluateFormattedString(form1, path);
                            // Path.InvalidPathChars holds the characters the framework rejects in
                            // paths, such as '<', '>', '|', '"' and control characters. A doubled
                            // backslash is also rejected when it starts after index 1. So
                            // \\server\share, whose doubled backslash is at index 0, passes, while
                            // C:\dir\\sub is reported.
                            if (expandedPath.IndexOfAny(Path.InvalidPathChars) >= 0 || expandedPath.IndexOf("\\\\") > 1)
                            {
                                form1.AddInLineErrorInvoke("3", "Invalid full path", thisTable, GetPrimaryKey(row), colName, ERROR_TYPE.ERROR);
                            }
                        }
                    }
                    else if (anyPath)
                    {
                        // AnyPath pieces are separated by '|' and tested the same way as Paths
                        // pieces.
                        string[] strArr = ((string)row[colName]).Split(new char[] { '|' });

                        foreach (string path in strArr)
                        {
                            string expandedPath = propTable.EvaluateFormattedString(form1, path);
                            if (expandedPath.IndexOfAny(Path.InvalidPathChars) >= 0 || expandedPath.IndexOf("\\\\") > 1)
                            {
                                form1.AddInLineErrorInvoke("3", "Invalid full path", thisTable, GetPrimaryKey(row), colName, ERROR_TYPE.ERROR);
                            }
                        }
                    }

                    else
                    {
                        // A single Path value is checked only for invalid characters; doubled
                        // backslashes are not tested here.
                        string expandedPath = propTable.EvaluateFormattedString(form1, (string)row[colName]);
                        if (expandedPath.IndexOfAny(Path.InvalidPathChars) >= 0)
                        {
                            form1.AddInLineErrorInvoke("3", "Invalid full path", thisTable, GetPrimaryKey(row), colName, ERROR_TYPE.ERROR);
                        }
                    }
                }
            }
        }

        private static void ICE03_CheckCondition(Form1 form1, string thisTable, string colName)
        {
            foreach (DataRow row in form1.getTable(thisTable).Select("", "", DataViewRowState.CurrentRows))
            {

                object data = row[colName];
                object obj = DBNull.Value;
            }
        }
        private static void ICE03_CheckRegPath(Form1 form1, string thisTable, string colName)
        {
            foreach (DataRow row in form1.getTable(thisTable).Select("", "", DataViewRowState.CurrentRows))
            {
                if (row[colName] != DBNull.Value)
                {
                    // Example: Software\Company passes, while \Software and Software\ are
                    // reported.
                    if (((string)row[colName]).StartsWith("\\") || ((string)row[colName]).EndsWith("\\"))
                    {
                        form1.AddInLineErrorInvoke("3", "Invalid registry path", thisTable, GetPrimaryKey(row), colName, ERROR_TYPE.ERROR);
                    }
                }
            }

        }

        private static void ICE03_CheckPropertyString(Form1 form1, string thisTable, string colName)
        {
            foreach (DataRow row in form1.getTable(thisTable).Select("", "", DataViewRowState.CurrentRows))
            {
                if (row[colName] != DBNull.Value)
                {
                    string data = (string)row[colName];
                    // Example: INSTALLDIR and #12 pass, and "MY PROP" fails. Any value starting
                    // with '#' passes whatever follows it.
                    if (!IsValidIdentifier(data) && !data.StartsWith("#"))
                    {
                        form1.AddInLineErrorInvoke("3", "Invalid property string", thisTable, GetPrimaryKey(row), colName, ERROR_TYPE.ERROR);
                    }
                }
            }

        }

        /// <summary>
        /// invalid is inverted on return. A value is invalid if its first
        /// character is neither a letter nor '_', or if any character is not a letter, digit, '_'
        /// or '.'. "_Abc.1" is valid and "1abc" is not. The empty string passes, because both tests
        /// skip it.
        /// </summary>
        private static bool IsValidIdentifier(string identifier)
        {

            bool invalid = false;
            // char.IsLetter and char.IsLetterOrDigit accept any Unicode letter or digit, not only
            // ASCII, so accented names pass.
            if ((identifier.Length > 0) && (!char.IsLetter(identifier, 0)))
            {
                if (!identifier[0].Equals('_'))
                {
                    invalid = true;
                }
            }
            if (!invalid)
            {
                foreach (char curChar in identifier)
                {
                    if ((!char.IsLetterOrDigit(curChar)) && (!curChar.Equals('_')) && (!curChar.Equals('.')))
                    {
                        invalid = true;
                    }
                }
            }
            return !invalid;
        }
        private static bool CheckTemplateString(Form1 form1, string thisStr)
        {
            return true;
        }
        private static bool CheckFormattedString(Form1 form1, string thisStr)
        {

            return true;
        }
        private static void ICE03_CheckGUID(Form1 form1, string thisTable, string colName)
        {
            foreach (DataRow row in form1.getTable(thisTable).Select("", "", DataViewRowState.CurrentRows))
            {
                if (row[colName] != DBNull.Value)
                {
                    // Each non-null value must pass IsValidGuid; each failure gives one finding.
                    if (!IsValidGuid((string)row[colName]))
                    {
                        form1.AddInLineErrorInvoke("3", "Invalid GUID string", thisTable, GetPrimaryKey(row), colName, ERROR_TYPE.ERROR);
                    }
                }
            }
        }
        /// <summary>
        /// invalid is inverted on return. After stripping outer braces the text must be upper-case hex
        /// in 8-4-4-4-12 groups, so "{00000000-0000-0000-0000-000000000000}" has the right shape
        /// while a lower-case 'a' fails.
        /// </summary>
        private static bool IsValidGuid(string guid)
        {
            bool invalid = false;
            // Missing either brace returns false at once, before any character test.
            if (!guid.StartsWith("{") || !guid.EndsWith("}"))
                return false;
            string noBraces = guid.Substring(1, guid.Length - 2);
            foreach (char c in noBraces)
            {
                // Uri.IsHexDigit accepts 0-9, a-f and A-F, and char.IsLower then refuses the
                // lower-case letters. The loop stops at the first bad character.
                if (char.IsLower(c) || (!(c.Equals('-') || Uri.IsHexDigit(c))))
                {
                    invalid = true;
                    break;
                }
            }
            if (!invalid)
            {
                string[] split = noBraces.Split(new char[] { '-' });
                // Exactly five groups are required, so a value with a missing or extra hyphen
                // fails here.
                if (split.Length != 5 || split[0].Length != 8 || split[1].Length != 4 || split[2].Length != 4 || split[3].Length != 4 || split[4].Length != 12)
                {
                    invalid = true;
                }

            }

            return !invalid;
        }


        private static void ICE03_CheckUpperCase(Form1 form1, string thisTable, string colName)
        {
            foreach (DataRow row in form1.getTable(thisTable).Select("", "", DataViewRowState.CurrentRows))
            {
                string value = row[colName].ToString();
                foreach (char c in value)
                {
                    if (char.IsLower(c))
                    {
                        form1.AddInLineErrorInvoke("3", "All UPPER case required", thisTable, GetPrimaryKey(row), colName, ERROR_TYPE.ERROR);
                    }
                }
            }
        }
        private static void ICE03_CheckVersion(Form1 form1, string thisTable, string colName)
        {
            foreach (DataRow row in form1.getTable(thisTable).Select("", "", DataViewRowState.CurrentRows))
            {

                if (row[colName] != DBNull.Value)
                {
                    // The Version column may hold the key of a companion file instead of a
                    // version. When a File table exists and the value is one of its keys, the
                    // value is not tested; without a File table every value is tested as a
                    // version.
                    if (!form1.getDataSet().Tables.Contains("File") || !GetThisTable(form1, "File").Rows.Contains(row[colName]))
                    {
                        if (!IsValidVersionString((string)row[colName]))
                        {
                            form1.AddInLineErrorInvoke("3", "Invalid version string", thisTable, GetPrimaryKey(row), colName, ERROR_TYPE.ERROR);
                        }
                    }
                }
            }
        }
        private static bool IsValidVersionString(string version)
        {
            string[] strArr = version.Split(new char[] { '.' });
            try
            {
                if (strArr.Length > 4)
                {
                    throw new Exception();
                }
                foreach (string part in strArr)
                {

                    int curInt = Convert.ToInt32(part);
                    if (curInt > 65535)
                    {
                        throw new Exception();
                    }

                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        private static void ICE03_CheckSet(Form1 form1, string thisTable, string colName, string values)
        {
            try
            {
                // The _Validation table's own Set columns are not checked.
                if (thisTable.Equals("_Validation"))
                {
                    return;
                }
                string[] setValues = values.Split(new char[] { ';' });
                // When every member of the set names a table in the database, the list is taken as
                // table names, and the check returns without testing any value.
                bool allAreTables = true;
                foreach (string value in setValues)
                {
                    Table searchTable = GetThisTable(form1, value);
                    if (searchTable == null)
                    {
                        allAreTables = false;
                        break;
                    }
                }
                if (allAreTables)
                {
                    return;
                }
                string strCriteria = "";
                foreach (string value in setValues)
                {

                    // Builds one clause per member, joined by AND, so a row is selected only when
                    // its value differs from every member.
                    strCriteria = strCriteria + colName + "<>'" + value + "' AND ";
                }
                // Drops the trailing "AND " (four characters). Example: members Y;N on column Attr
                // give "Attr<>'Y' AND Attr<>'N' ".
                strCriteria = strCriteria.Remove(strCriteria.Length - 4, 4);

                // Each selected row holds a value outside the set and gives one finding.
                foreach (DataRow row in form1.getTable(thisTable).Select(strCriteria, "", DataViewRowState.CurrentRows))
                {
                    form1.AddInLineErrorInvoke("3", "Value not a member of the set", thisTable, GetPrimaryKey(row), colName, ERROR_TYPE.ERROR);
                }
            }
            catch (Exception exc)
            {
                // Failures while building or running the expression end here, with "set" before
                // the message.
                MessageBox.Show("set " + exc.Message);
            }
        }
        private static void ICE03_CheckMaxBigger(Form1 form1, DataRow valRow)
        {
            // Example: MinValue 10 and MaxValue 5 give one error on the _Validation row, in column
            // MinValue. A null in either value skips the test.
            if ((valRow["MaxValue"] != DBNull.Value) && (valRow["MinValue"] != DBNull.Value) && (Convert.ToInt32(valRow["MinValue"]) > (Convert.ToInt32(valRow["MaxValue"]))))
            {
                form1.AddInLineErrorInvoke("3", "Validation Table: Value in MaxValue column < that in MinValue column", "_Validation", GetPrimaryKey(valRow), "MinValue", ERROR_TYPE.ERROR);
            }
        }
        private static void ICE03_CheckMax(Form1 form1, string thisTable, string colName, int maxValue)
        {
            try
            {
                // Only the table's presence is tested. If the column is absent, Select throws and
                // the message box with "max" appears.
                if (form1.getDataSet().Tables.Contains(thisTable))
                {
                    // Example: maxValue 100 on column Attributes gives the filter "Attributes >
                    // 100", which selects each row over the bound.
                    foreach (DataRow row in form1.getTable(thisTable).Select(colName + " > " + maxValue.ToString(), "", DataViewRowState.CurrentRows))
                    {
                        form1.AddInLineErrorInvoke("3", "Value exceeds MaxValue", thisTable, GetPrimaryKey(row), colName, ERROR_TYPE.ERROR);
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("max " + exc.Message);
            }
        }

        private static void ICE03_CheckMin(Form1 form1, string thisTable, string colName, int minValue)
        {
            try
            {

                Table foundTab = GetThisTable(form1, thisTable);
                // Unlike ICE03_CheckMax, this skips a missing column silently.
                if (foundTab != null && foundTab.Columns.Contains(colName))
                {
                    foreach (DataRow row in foundTab.Select(colName + " < " + minValue.ToString(), "", DataViewRowState.CurrentRows))
                    {
                        form1.AddInLineErrorInvoke("3", "Value below MinValue", thisTable, GetPrimaryKey(row), colName, ERROR_TYPE.ERROR);
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("min " + exc.Message);
            }
        }

        private static void ICE03_CheckForeignkeys(Form1 form1, string parentTables, string childTable, string colName, int keyColumn)
        {
            try
            {
                // These two column pairs are exempt and never checked.
                if ((childTable.Equals("Class") && (colName.Equals("ProgId_Default"))) || (childTable.Equals("Extension") && colName.Equals("ProgId_")))
                {
                    return;
                }
                // KeyTable may list several tables separated by ';'; a value found in any one of
                // them passes.
                string[] keyTables = parentTables.Split(new char[] { ';' });
                if (!form1.getDataSet().Tables.Contains(childTable))
                {
                    return;
                }
                // Sorting by the column puts equal values next to each other, which lets
                // lastForeignKey skip repeat lookups.
                DataRow[] rows = form1.getTable(childTable).Select("", colName, DataViewRowState.CurrentRows);
                string lastForeignKey = null;
                foreach (DataRow row in rows)
                {
                    // Null and empty values are not references and are skipped.
                    if (row[colName] != DBNull.Value && !(row[colName].ToString().Equals("")))
                    {
                        // lastForeignKey is set only after a successful lookup. A repeat of a
                        // found value is therefore skipped, while each row holding a value that
                        // was not found is looked up and reported separately.
                        if ((lastForeignKey == null) || !(lastForeignKey.Equals(row[colName])))
                        {
                            bool keyFound = false;
                            foreach (string keyTableName in keyTables)
                            {
                                Table keyTable = GetThisTable(form1, keyTableName);
                                if (keyTable != null)
                                {
                                    // keyColumn is 1-based, so a KeyColumn of 1 means the key
                                    // table's first column.
                                    string colRefer = keyTable.Columns[keyColumn - 1].ColumnName;
                                    if ((keyTable != null) && (colRefer != null))
                                    {
                                        // Example: colRefer File and value app.exe give the filter
                                        // "File='app.exe'".
                                        if (keyTable.Select(colRefer + "='" + row[colName] + "'", "", DataViewRowState.CurrentRows).Length > 0)
                                        {
                                            // The key was found, so no error
                                            // is reported.
                                            keyFound = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            if (!keyFound)
                            {
                                // The finding is placed on the referencing row, not on the key
                                // table.
                                form1.AddInLineErrorInvoke("3", "Not A Valid Foreign Key: " + colName, childTable, GetPrimaryKey(row), colName, ERROR_TYPE.ERROR);
                            }
                            else
                            {
                                lastForeignKey = row[colName].ToString();

                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }

        private static void ICE03_CheckNullable(Form1 form1, string thisTable, string colName)
        {
            try
            {
                Table foundTable = form1.getTable(thisTable);
                if (foundTable != null)
                {
                    // Selects rows whose column is null; each gives one error.
                    DataRow[] rows = foundTable.Select(colName + " is Null", "", DataViewRowState.CurrentRows);
                    foreach (DataRow row in rows)
                    {
                        form1.AddInLineErrorInvoke("3", "Not A Nullable Column", thisTable, GetPrimaryKey(row), colName, ERROR_TYPE.ERROR);
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("nullable " + exc.Message + " " + thisTable + " " + colName);
            }
        }
        /// <summary>
        /// File Table 'Sequence' column does not exceed the media table max
        /// </summary>
        public static void ICE04(Form1 form1)
        {
            Table mediaTable = GetThisTable(form1, "Media");
            // Both Media and File must exist; otherwise nothing is checked.
            if (mediaTable == null || GetThisTable(form1, "File") == null)
            {
                return;
            }
            int maxSeq = 0;
            // The largest LastSequence over all Media rows is the bound that file sequences are
            // compared against.
            foreach (DataRow row in mediaTable.Select("", "", DataViewRowState.CurrentRows))
            {
                // LastSequence is Int16 (i2) or Int64 (i4, as wixl writes it).
                if (Convert.ToInt32(row["LastSequence"]) > maxSeq)
                {
                    maxSeq = Convert.ToInt32(row["LastSequence"]);
                }
            }
            Table fileTable = GetThisTable(form1, "File");
            // Example: LastSequence values 10 and 25 give a bound of 25, so a file with Sequence
            // 30 is reported. With no Media rows the bound stays 0, and every file with a positive
            // sequence is reported.
            DataRow[] rows = fileTable.Select("Sequence>" + maxSeq, "", DataViewRowState.CurrentRows);
            foreach (DataRow row in rows)
            {
                form1.AddInLineErrorInvoke("4", "File: " + (string)row["File"] + ", Sequence: " + row["Sequence"].ToString() + " Greater Than Max Allowed by Media Table.", "File", GetPrimaryKey(row), "Sequence", ERROR_TYPE.ERROR);
            }
        }
        /// <summary>
        /// Property Table 'ProductName', 'ProductLanguage', 'ProductVersion', 'ProductCode', 'Manufacturer' 
        /// are defined and not null.
        /// </summary>
        public static void ICE05(Form1 form1)
        {
            Table propTable = GetThisTable(form1, "Property");
            if (propTable == null)
            {
                return;
            }
            // Rows.Contains looks up the Property primary key, so only presence is tested, and a
            // row with a null Value passes. The findings name no row key.
            if (propTable.Rows.Contains("ProductName") == false)
            {

                form1.AddInLineErrorInvoke("5", "'ProductName' is required in the 'Property' table", "Property", null, "Property", ERROR_TYPE.ERROR);
            }
            if (propTable.Rows.Contains("ProductLanguage") == false)
            {

                form1.AddInLineErrorInvoke("5", "'ProductLanguage' is required in the 'Property' table", "Property", null, "Property", ERROR_TYPE.ERROR);
            }
            if (propTable.Rows.Contains("ProductVersion") == false)
            {

                form1.AddInLineErrorInvoke("5", "'ProductVersion' is required in the 'Property' table", "Property", null, "Property", ERROR_TYPE.ERROR);
            }
            if (propTable.Rows.Contains("ProductCode") == false)
            {

                form1.AddInLineErrorInvoke("5", "'ProductCode' is required in the 'Property' table", "Property", null, "Property", ERROR_TYPE.ERROR);

            }
            if (propTable.Rows.Contains("Manufacturer") == false)
            {

                form1.AddInLineErrorInvoke("5", "'Manufacturer' is required in the 'Property' table", "Property", null, "Property", ERROR_TYPE.ERROR);

            }
        }
        /// <summary>
        /// _Validation Table defined all columns in the msi
        /// </summary>
        public static void ICE06(Form1 form1)
        {
            Table valTable = GetThisTable(form1, "_Validation");
            DataSet dataSet = form1.getDataSet();
            if (valTable == null)
            {
                return;
            }

            foreach (DataRow row in valTable.Select("", "", DataViewRowState.CurrentRows))
            {
                String tableName = (string)row["Table"];
                String columnName = (string)row["Column"];
                // Only tables present in the database are tested; a described table that is absent
                // is not reported here. The finding names the described table and column, with no
                // row key.
                if (dataSet.Tables.Contains(tableName) && !dataSet.Tables[tableName].Columns.Contains(columnName))
                {

                    form1.AddInLineErrorInvoke("6", "Column: " + columnName + " of Table: " + tableName + " is not defined in database.", tableName, null, columnName, ERROR_TYPE.ERROR);

                }
            }

        }
        /// <summary>
        /// Files in Font Table are in FontsFolder component
        /// </summary>
        public static void ICE07(Form1 form1)
        {
            if (form1.getDataSet().Tables.Contains("Font"))
            {
                Table fontTable = form1.getTable("Font");
                foreach (DataRow row in fontTable.Select("", "", DataViewRowState.CurrentRows))
                {
                    // getDataRow looks up by primary key. A Font row whose file or component
                    // cannot be found is skipped.
                    DataRow fileRow = form1.getTable("File").getDataRow(new object[] { row["File_"] });
                    if (fileRow != null)
                    {
                        DataRow compRow = form1.getTable("Component").getDataRow(new object[] { fileRow["Component_"] });
                        if (compRow != null)
                        {
                            // The component's directory key must be exactly FontsFolder, so a
                            // subdirectory of FontsFolder is reported, as a warning.
                            if (!compRow["Directory_"].ToString().Equals("FontsFolder"))
                            {
                                form1.AddInLineErrorInvoke("7", "'" + (string)row["File_"] + "' is a Font and must be installed to the FontsFolder directory. Current Install Directory: '" + (string)compRow["Directory_"] + "'", "Font", GetPrimaryKey(row), "File_", ERROR_TYPE.WARNING);
                            }
                        }
                    }
                }

            }
        }
        /// <summary>
        /// No Duplicate Component Id's
        /// </summary>
        public static void ICE08(Form1 form1)
        {
            Table compTable = GetThisTable(form1, "Component");
            if (compTable == null)
            {
                return;
            }

            // Sorting by ComponentId puts equal Ids next to each other, so one pass can find them.
            DataView thisView = new DataView(compTable, "", "ComponentId", DataViewRowState.CurrentRows);
            // Bad default aponts to doop to start the search.
            string last = "_";
            foreach (DataRowView rowV in thisView)
            {
                // Null Ids are skipped and leave last unchanged.
                if (rowV["ComponentId"] != DBNull.Value)
                {
                    // Each row equal to its predecessor is reported. Three components sharing an
                    // Id give two findings, on the second and third in sort order.
                    if (rowV["ComponentId"].ToString().Equals(last))
                    {
                        form1.AddInLineErrorInvoke("8", "Duplicate Component ID's", "Component", GetPrimaryKey(rowV.Row), "ComponentId", ERROR_TYPE.ERROR);
                    }
                    last = (string)rowV["ComponentId"];
                }
            }
        }
        /// <summary>
        /// System components must be permanent
        /// </summary>
        public static void ICE09(Form1 form1)
        {
            Table compTable = GetThisTable(form1, "Component");
            if (compTable == null)
            {
                return;
            }

            // Only these exact directory keys are matched; a component in a subdirectory of them
            // is not selected.
            DataRow[] rows = compTable.Select("Directory_='SystemFolder' OR Directory_='System16Folder' OR Directory_='System64Folder'", "", DataViewRowState.CurrentRows);

            foreach (DataRow row in rows)
            {
                int nAttributes = Convert.ToInt32(row["Attributes"]);
                // Bit 16 of Attributes must be set. Example: Attributes 0 or 4 gives a warning,
                // while 16 or 20 passes.
                if (!((nAttributes & 16) > 0))
                {
                    form1.AddInLineErrorInvoke("9", "Component: " + (string)row["Component"] + " is a non-permanent system component.", "Component", GetPrimaryKey(row), "Attributes", ERROR_TYPE.WARNING);
                }
            }

        }
        /// <summary>
        /// All feature parents feature attributes and children feature attributes should be compatible
        /// </summary>
        public static void ICE10(Form1 form1)
        {
            Table fTable = GetThisTable(form1, "Feature");
            if (fTable == null)
            {
                return;
            }
            foreach (DataRow row in fTable.Select("", "", DataViewRowState.CurrentRows))
            {
                if (row["Feature_Parent"] != DBNull.Value)
                {
                    // The parent is looked up by key in the same Feature table.
                    DataRow parentRow = fTable.getDataRow(new object[] { row["Feature_Parent"] });
                    if (parentRow != null && parentRow["Attributes"] != DBNull.Value && row["Attributes"] != DBNull.Value)
                    {
                        int parentAttributes = Convert.ToInt32(parentRow["Attributes"]);
                        int childAttributes = Convert.ToInt32(row["Attributes"]);
                        // A zero on either side skips the test, as do null attributes on either
                        // side.
                        if (childAttributes != 0 && parentAttributes != 0)
                        {
                            // can't be favored at parent and disallowed at child
                            if (((childAttributes & 4) > 0) && ((parentAttributes & 8) > 0) || ((childAttributes & 8) > 0) && ((parentAttributes & 4) > 0))
                            {
                                // Example: child Attributes 4 under parent Attributes 8, or child
                                // 8 under parent 4, gives this error.
                                string strError = "Conflicting states, one favors, one disallows. Child: " + (string)row["Feature"] + " differs in advertise state from Parent: " + (string)parentRow["Feature"];
                                form1.AddInLineErrorInvoke("10", strError, "Feature", GetPrimaryKey(row), "Attributes", ERROR_TYPE.ERROR);
                            }
                        }
                    }
                    else if (parentRow == null)
                    {

                        // A parent key absent from the Feature table is reported, whatever the
                        // attributes are.
                        string strError = "Parent feature: '" + (string)row["Feature_Parent"] + "' not found for child feature: '" + (string)row["Feature"] + "'. This error means that for the child feature 'Child', the feature 'Parent' is not listed in the Feature table.";
                        form1.AddInLineErrorInvoke("10", strError, "Feature", GetPrimaryKey(row), "Attributes", ERROR_TYPE.ERROR);

                    }
                }
            }
        }
        /// <summary>
        /// Nested install custom actions must name a valid product code other than this product's.
        /// </summary>
        public static void ICE11(Form1 form1)
        {
            Table customActionTable = GetThisTable(form1, "CustomAction");
            if (customActionTable == null)
            {
                return;
            }
            string productCode = ((T_Property)GetThisTable(form1, "Property")).getProperty("ProductCode");
            // Only rows whose Type is exactly 39 are selected; the same value with extra option
            // bits is not.
            DataRow[] rows = customActionTable.Select("Type=39", "", DataViewRowState.CurrentRows);
            foreach (DataRow row in rows)
            {
                // Source must be non-null, pass IsValidGuid (braced upper-case hex) and differ
                // from this package's ProductCode. Example: a product code written in lower case
                // fails IsValidGuid and is reported.
                if (row["Source"] == DBNull.Value || !IsValidGuid((string)row["Source"]) || ((string)row["Source"]).Equals(productCode))
                {
                    string strError = "CustomAction: " + (string)row["Action"] + " is a nested install of an advertised MSI.  The 'Source' must contain a valid MSI product code.  Current: " + row["Source"];
                    form1.AddInLineErrorInvoke("11", strError, "CustomAction", GetPrimaryKey(row), "Action", ERROR_TYPE.ERROR);
                }
            }

        }
        /// <summary>
        /// Custom actions with type CA& 35 must appear after CostFinalize, type 51 setting a directory before it
        /// </summary>
        public static void ICE12(Form1 form1)
        {
            Table customActionTable = GetThisTable(form1, "CustomAction");
            if (customActionTable == null)
            {
                return;
            }
            // Only Type exactly 35 or 51 is selected; either value with option bits added is not
            // matched.
            DataRow[] rows = customActionTable.Select("Type=35 OR Type=51", "", DataViewRowState.CurrentRows);
            foreach (DataRow row in rows)
            {
                // Each action is checked in every sequence table that schedules it.
                foreach (string sequenceTableName in SequenceTables)
                {
                    Table searchTable = GetThisTable(form1, sequenceTableName);
                    if ((searchTable != null) && searchTable.Rows.Contains(row["Action"]))
                    {
                        // A table that schedules the action but has no CostFinalize gives one
                        // finding for that table, and no order test is made there.
                        if (searchTable.Rows.Contains("CostFinalize") == false)
                        {
                            string strError = "For " + (string)row["Action"] + ", the table " + sequenceTableName + " table must contain the 'CostFinalize' action.";
                            form1.AddInLineErrorInvoke("12", strError, sequenceTableName, null, "Action", ERROR_TYPE.ERROR);
                        }
                        else
                        {
                            if (Convert.ToInt32(row["Type"]).Equals(35))
                            {
                                int cfVal = Convert.ToInt32(searchTable.getDataRow(new object[] { "CostFinalize" })["Sequence"]);
                                DataRow foundRow = searchTable.getDataRow(new object[] { row["Action"] });
                                int curVal = Convert.ToInt32(foundRow["Sequence"]);
                                // Type 35 must come strictly after CostFinalize. Example: with
                                // CostFinalize at 1000, the action at 1000 or 950 gives an error,
                                // and at 1100 it passes.
                                if (cfVal >= curVal)
                                {
                                    string strError;
                                    strError = "For, " + (string)row["Action"] + ", Sequence " + curVal.ToString() + " comes before CostFinalize in the " + sequenceTableName + " table. It must come after (CF@100)";
                                    form1.AddInLineErrorInvoke("12", strError, sequenceTableName, GetPrimaryKey(foundRow), "Action", ERROR_TYPE.ERROR);
                                }
                            }
                            else if (Convert.ToInt32(row["Type"]).Equals(51))
                            {
                                // Type 51 is tested only when its Source is a Directory key, that
                                // is, when it sets a directory.
                                if (GetThisTable(form1, "Directory").Rows.Contains(row["Source"]))
                                {
                                    int cfVal = Convert.ToInt32(searchTable.getDataRow(new object[] { "CostFinalize" })["Sequence"]);
                                    DataRow foundRow = searchTable.getDataRow(new object[] { row["Action"] });
                                    int curVal = Convert.ToInt32(foundRow["Sequence"]);
                                    // Type 51 must come strictly before CostFinalize. With
                                    // CostFinalize at 1000, an action at 1000 or 1100 is reported,
                                    // and one at 900 passes.
                                    if (cfVal <= curVal)
                                    {
                                        string strError;
                                        strError = "For, " + (string)row["Action"] + ", Sequence " + curVal.ToString() + " comes after CostFinalize in the " + sequenceTableName + " table. It must come before (CF@100)";
                                        form1.AddInLineErrorInvoke("12", strError, sequenceTableName, GetPrimaryKey(foundRow), "Action", ERROR_TYPE.ERROR);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Dialog ID's do not exist in sequence tables
        /// </summary>
        public static void ICE13(Form1 form1)
        {
            Table dialogTable = GetThisTable(form1, "Dialog");
            if (dialogTable == null)
            {
                return;
            }
            foreach (DataRow row in dialogTable.Select("", "", DataViewRowState.CurrentRows))
            {
                string dialog = ((string)row["Dialog"]);
                // The same test runs for three execute sequence tables, and each table that
                // schedules the dialog gives its own error. The dialog name is passed as the row
                // key.
                if (form1.getDataSet().Tables.Contains("InstallExecuteSequence"))
                {
                    Table sequenceTable = form1.getTable("InstallExecuteSequence");
                    if (sequenceTable.Rows.Contains(dialog))
                    {
                        string strError = "The dialog " + dialog + " cannot appear in the InstallExecuteSequence table";
                        form1.AddInLineErrorInvoke("13", strError, "InstallExecuteSequence", dialog, "Action", ERROR_TYPE.ERROR);
                    }
                }
                if (form1.getDataSet().Tables.Contains("AdminExecuteSequence"))
                {
                    Table sequenceTable = form1.getTable("AdminExecuteSequence");
                    if (sequenceTable.Rows.Contains(dialog))
                    {
                        string strError = "The dialog " + dialog + " cannot appear in the AdminExecuteSequence table";
                        form1.AddInLineErrorInvoke("13", strError, "AdminExecuteSequence", dialog, "Action", ERROR_TYPE.ERROR);
                    }
                }
                if (form1.getDataSet().Tables.Contains("AdvtExecuteSequence"))
                {
                    Table sequenceTable = form1.getTable("AdvtExecuteSequence");
                    if (sequenceTable.Rows.Contains(dialog))
                    {
                        string strError = "The dialog " + dialog + " cannot appear in the AdvtExecuteSequence table";
                        form1.AddInLineErrorInvoke("13", strError, "AdvtExecuteSequence", dialog, "Action", ERROR_TYPE.ERROR);
                    }
                }
            }
        }
        /// <summary>
        /// If Feature.Feature_Parent is null, Feature.Attribute msidbFeatureAttributeFollowsParent must not be set
        /// </summary>
        public static void ICE14(Form1 form1)
        {
            Table fTable = GetThisTable(form1, "Feature");
            if (fTable == null)
            {
                return;
            }
            foreach (DataRow row in fTable.Select("", "", DataViewRowState.CurrentRows))
            {
                if (row["Feature_Parent"] == DBNull.Value)
                {
                    if (row["Attributes"] != DBNull.Value)
                    {
                        int attributes = Convert.ToInt32(row["Attributes"]);
                        // Bit 2 of a root feature's Attributes is reported. Example: Attributes 2
                        // or 3 is reported, while 0 or 4 passes.
                        if (((attributes & 2) > 0))
                        {
                            string strError = "The root feature " + (string)row["Feature"] + " has the msidbFeatureAttributesFollowParent bit set.";
                            form1.AddInLineErrorInvoke("14", strError, "Feature", GetPrimaryKey(row), "Attributes", ERROR_TYPE.ERROR);
                        }
                    }
                }
                else
                {
                    // A non-root feature naming itself as its parent is reported.
                    if (row["Feature"].ToString().Equals(row["Feature_Parent"].ToString()))
                    {
                        string strError = "The feature " + (string)row["Feature"] + " has the same value in the Feature and Feature_Parent columns of the Feature table.";
                        form1.AddInLineErrorInvoke("14", strError, "Feature", GetPrimaryKey(row), "Attributes", ERROR_TYPE.ERROR);
                    }
                }

            }
        }

        /// <summary>
        /// Reference Mime types that match up with extensions, reciprocal reference
        /// </summary>
        public static void ICE15(Form1 form1)
        {
            Table mimeTable = GetThisTable(form1, "MIME");
            Table extTable = GetThisTable(form1, "Extension");
            if (mimeTable == null)
            {
                return;
            }
            foreach (DataRow row in mimeTable.Select("", "", DataViewRowState.CurrentRows))
            {
                // MIME rows with no extension are skipped.
                if (row["Extension_"] != DBNull.Value)
                {
                    string ext = (string)row["Extension_"];
                    // All Extension rows with that extension are fetched. When none exists,
                    // nothing is reported here.
                    DataRow[] extRows = extTable.Select("Extension='" + ext + "'", "", DataViewRowState.CurrentRows);
                    if (extRows.Length > 0)
                    {
                        DataRow workingRow = extRows[0];
                        // This picks the Extension row used for the comparison: the first whose
                        // MIME_ is this content type, else the last row.
                        foreach (DataRow extRow in extRows)
                        {
                            // Example: extension rows for txt have MIME_ text/html, then
                            // text/plain, and the content type is text/plain. The first pass keeps
                            // row one, and the second moves to row two, which matches, so no error
                            // is reported.
                            if (!workingRow["MIME_"].Equals(row["ContentType"]))
                            {
                                workingRow = extRow;
                            }
                        }
                        // A null MIME_ on the chosen row is reported on the Extension row.
                        if (workingRow["MIME_"] == DBNull.Value)
                        {
                            string errString = "The content type " + row["ContentType"] + " references the extension " + ext + ", but that extension has a Null entry in the MIME_ column of the Extension table.";
                            form1.AddInLineErrorInvoke("15", errString, "Extension", GetPrimaryKey(workingRow), "MIME_", ERROR_TYPE.ERROR);
                        }
                        else if (!workingRow["MIME_"].ToString().Equals(row["ContentType"].ToString()))
                        {
                            String otherMIMEForExtension = (string)(workingRow["MIME_"]);
                            // A different MIME_ is accepted if it names another MIME row; only a
                            // reference to a content type absent from MIME is reported.
                            if (!mimeTable.Rows.Contains(otherMIMEForExtension))
                            {
                                string errString = "The content type " + row["ContentType"] + " in the MIME table references the extension " + ext + ", but that extension " + ext + " in the Extension table references " + (string)(workingRow["MIME_"]) + ". This is not reciprocal.";
                                form1.AddInLineErrorInvoke("15", errString, "Extension", GetPrimaryKey(workingRow), "MIME_", ERROR_TYPE.ERROR);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The 'ProductName' defined in the 'Property' table has a value of at most 61 chars
        /// </summary>
        public static void ICE16(Form1 form1)
        {
            Table propTable = GetThisTable(form1, "Property");
            if (propTable == null)
            {
                return;
            }
            DataRow row = propTable.getDataRow(new object[] { "ProductName" });
            if (row != null)
            {
                if (row["Value"] != DBNull.Value)
                {
                    string val = (string)row["Value"];
                    // Example: a 61-character name passes and a 62-character one is reported. The
                    // key is passed as the bare property name.
                    if (val.Length > 61)
                    {
                        string strError = "'ProductName' is greater than 61 characters in length";
                        form1.AddInLineErrorInvoke("16", strError, "Property", "ProductName", "Property", ERROR_TYPE.ERROR);
                    }
                }
            }
        }
        /// <summary>
        /// Push buttons need events, picture controls need their Binary entries and list style controls need their rows.
        /// </summary>
        public static void ICE17(Form1 form1)
        {
            Table controlTable = GetThisTable(form1, "Control");
            if (controlTable == null)
            {
                return;
            }
            // ControlEvent, ControlCondition and Binary are fetched once and shared by the push
            // button test and the binary checks below.
            Table eventTable = GetThisTable(form1, "ControlEvent");
            Table conditionTable = GetThisTable(form1, "ControlCondition");
            Table binaryTable = GetThisTable(form1, "Binary");
            T_Property propertyTable = (T_Property)GetThisTable(form1, "Property");

            DataRow[] pushButtonRows = controlTable.Select("Type='PushButton'", "", DataViewRowState.CurrentRows);
            foreach (DataRow row in pushButtonRows)
            {
                // Events are matched on dialog and control name together.
                DataRow[] eventRows = eventTable.Select("Dialog_='" + row["Dialog_"] + "' AND Control_='" + row["Control"] + "'", "", DataViewRowState.CurrentRows);
                if (eventRows.Length <= 0)
                {
                    int curAttrib = Convert.ToInt32(row["Attributes"]);
                    // Only a push button with both bit 1 and bit 2 set, such as Attributes 3, is
                    // tested further; with Attributes 1 alone no finding is made.
                    if (((curAttrib & 2) > 0) && ((curAttrib & 1) > 0))
                    {
                        // A ControlCondition row for the button is enough to avoid the error.
                        if (conditionTable.Select("Dialog_='" + row["Dialog_"] + "' AND Control_='" + row["Control"] + "'", "", DataViewRowState.CurrentRows).Length <= 0)
                        {
                            string errString = "PushButton: " + (string)row["Control"] + " of Dialog: " + row["Dialog_"] + " does not have an event defined in the ControlEvent table.";
                            form1.AddInLineErrorInvoke("17", errString, "Control", GetPrimaryKey(row), "Control", ERROR_TYPE.ERROR);
                        }
                    }
                }
            }
            // The first flag limits the test to controls with bit 262144 set. Push buttons and
            // check boxes are therefore tested only with that bit, while Bitmap, Icon and
            // RadioButtonGroup controls are tested whenever their Text is set.
            ICE17_CheckBinaryPresent(false, form1, propertyTable, controlTable, binaryTable, "Bitmap");
            ICE17_CheckBinaryPresent(false, form1, propertyTable, controlTable, binaryTable, "Icon");
            ICE17_CheckBinaryPresent(true, form1, propertyTable, controlTable, binaryTable, "PushButton");
            ICE17_CheckBinaryPresent(true, form1, propertyTable, controlTable, binaryTable, "CheckBox");
            ICE17_CheckBinaryPresent(false, form1, propertyTable, controlTable, binaryTable, "RadioButtonGroup");

            // Each pair names a control type and the table that must hold rows for its Property.
            ICE17_CheckForControls(form1, "RadioButtonGroup", "RadioButton");
            ICE17_CheckForControls(form1, "ListBox", "ListBox");
            ICE17_CheckForControls(form1, "ComboBox", "ComboBox");
            ICE17_CheckForControls(form1, "ListView", "ListView");
            // Push buttons, check boxes and radio button groups are tested for both picture bits
            // at once.
            ICE17_CheckIconAndBitmapNotSet(form1, "PushButton");
            ICE17_CheckIconAndBitmapNotSet(form1, "CheckBox");
            ICE17_CheckIconAndBitmapNotSet(form1, "RadioButtonGroup");
        }
        private static void ICE17_CheckIconAndBitmapNotSet(Form1 form1, string controlName)
        {
            Table controlTable = GetThisTable(form1, "Control");
            if (controlTable == null)
            {
                return;
            }
            DataRow[] controlRows = controlTable.Select("Type='" + controlName + "'", "", DataViewRowState.CurrentRows);
            foreach (DataRow row in controlRows)
            {
                // Example: Attributes 786432, which is 262144 plus 524288, is reported; either bit
                // alone passes.
                int curAttrib = Convert.ToInt32(row["Attributes"]);
                // Bit 262144 (Bitmap) is tested together with bit 524288 (Icon); when both are set
                // the control is reported as having both icon and bitmap.
                if (((curAttrib & 262144) > 0) && (curAttrib & 524288) > 0)
                {
                    string errString = "Picture Control: " + row["Control"] + " of Dialog: " + row["Dialog_"] + " has both the icon and bitmap attribute set.";
                    form1.AddInLineErrorInvoke("17", errString, "Control", GetPrimaryKey(row), "Control", ERROR_TYPE.ERROR);
                }
            }

        }
        private static void ICE17_CheckBinaryPresent(bool checkProp, Form1 form1, T_Property propertyTable, Table controlTable, Table binaryTable, string controlName)
        {
            DataRow[] controlRows = controlTable.Select("Type='" + controlName + "'", "", DataViewRowState.CurrentRows);
            foreach (DataRow row in controlRows)
            {
                // Controls with null Text are skipped.
                if (row["Text"] != DBNull.Value)
                {
                    int curAttrib = Convert.ToInt32(row["Attributes"]);
                    if (!checkProp || ((curAttrib & 262144) != 0))
                    {
                        // Text is resolved through GetStringFromProperty before the lookup, so the
                        // resolved name is what must appear as a Binary Name.
                        string binaryName = propertyTable.GetStringFromProperty((string)row["Text"]);
                        // A resolved value starting with '{' is not looked up.
                        if (!binaryName.StartsWith("{"))
                        {
                            // A missing Binary table counts as no match.
                            DataRow[] foundRows = binaryTable == null ? new DataRow[0] : binaryTable.Select("Name='" + binaryName + "'", "", DataViewRowState.CurrentRows);
                            if (foundRows.Length <= 0)
                            {
                                // Setting bit 65536 suppresses the finding.
                                if ((curAttrib & 65536) == 0)
                                {
                                    string errString = controlName + ": " + row["Control"] + " of Control: " + row["Control"] + " of Dialog: " + row["Dialog_"] + " is not in the Binary table.";
                                    form1.AddInLineErrorInvoke("17", errString, "Control", GetPrimaryKey(row), "Control", ERROR_TYPE.ERROR);
                                }
                            }
                        }
                    }
                }
            }
        }

        private static void ICE17_CheckForControls(Form1 form1, string controlName, string tableName)
        {
            Table controlTable = GetThisTable(form1, "Control");
            if (controlTable == null)
            {
                return;
            }
            T_Property propertyTable = (T_Property)GetThisTable(form1, "Property");
            if (propertyTable == null)
            {
                return;
            }

            DataRow[] controlRows = controlTable.Select("Type='" + controlName + "'", "", DataViewRowState.CurrentRows);
            foreach (DataRow row in controlRows)
            {
                Table childTable = GetThisTable(form1, tableName);
                // Rows with a null Property or null Attributes are skipped.
                if (row["Property"] != DBNull.Value && row["Attributes"] != DBNull.Value)
                {
                    string property = (string)row["Property"];
                    // A missing child table counts as having no rows.
                    DataRow[] foundRows = childTable == null ? new DataRow[0] : childTable.Select("Property='" + property + "'", "", DataViewRowState.CurrentRows);
                    if (foundRows.Length <= 0)
                    {
                        int curAttrib = Convert.ToInt32(row["Attributes"]);
                        // The missing rows finding is made only when none of the three lowest
                        // attribute bits is set, and it is a warning.
                        if ((curAttrib & 7) == 0)
                        {
                            string errString = controlName + ": " + property + " of Control: " + row["Control"] + " of Dialog: " + row["Dialog_"] + " is not in the " + tableName + " table.";
                            form1.AddInLineErrorInvoke("17", errString, "Control", GetPrimaryKey(row), "Control", ERROR_TYPE.WARNING);
                        }
                    }
                }
            }

        }
        /// <summary>
        /// All components must be associated to at least one feature
        /// </summary>
        public static void ICE21(Form1 form1)
        {
            Table compTable = GetThisTable(form1, "Component");
            if (compTable == null)
            {
                return;
            }
            T_FeatureComponents featureComponents = (T_FeatureComponents)GetThisTable(form1, "FeatureComponents");
            foreach (DataRow row in compTable.Select("", "", DataViewRowState.CurrentRows))
            {
                string comp = (string)row["Component"];

                // getFeatureForComponent returning "" means the component has no feature. With no
                // FeatureComponents table, every component is reported; the key is the bare
                // component name.
                if (featureComponents == null || featureComponents.getFeatureForComponent(comp).Equals(""))
                {
                    string strError = "The component : " + comp + " does not belong to any feature";
                    form1.AddInLineErrorInvoke("21", strError, "Component", comp, "Component", ERROR_TYPE.ERROR);
                }
            }
        }
        /// <summary>
        /// If the keypath is null, the directory must be created by createfolder, removefolder, 
        /// duplicatefile, or movefile for the component.
        /// </summary>
        public static void ICE18(Form1 form1)
        {
            Table compTable = GetThisTable(form1, "Component");
            if (compTable == null)
            {
                return;
            }
            Table fileTable = GetThisTable(form1, "File");
            Table createTable = GetThisTable(form1, "CreateFolder");
            Table removeFileTable = GetThisTable(form1, "RemoveFile");
            Table duplicateTable = GetThisTable(form1, "DuplicateFile");
            Table moveTable = GetThisTable(form1, "MoveFile");

            // Only components whose KeyPath is null, meaning their directory is the key path, are
            // tested.
            DataRow[] rows = compTable.Select("KeyPath is Null", "", DataViewRowState.CurrentRows);
            foreach (DataRow row in rows)
            {
                if (row["Component"] != DBNull.Value)
                {
                    // A component with any File row passes without further tests.
                    if (fileTable == null || fileTable.Select("Component_='" + (string)row["Component"] + "'", "", DataViewRowState.CurrentRows).Length <= 0)
                    {
                        // Any one of the four tables listing this component with its directory is
                        // enough. The column holding the directory differs: Directory_ in
                        // CreateFolder, DirProperty in RemoveFile, and DestFolder in DuplicateFile
                        // and MoveFile.
                        if ((createTable != null) && (createTable.Select("Directory_='" + (string)row["Directory_"] + "' AND Component_='" + (string)row["Component"] + "'", "", DataViewRowState.CurrentRows).Length > 0))
                        {
                            continue;
                        }
                        if ((removeFileTable != null) && (removeFileTable.Select("Component_='" + (string)row["Component"] + "' AND DirProperty='" + (string)row["Directory_"] + "'", "", DataViewRowState.CurrentRows).Length > 0))
                        {
                            continue;
                        }
                        if ((duplicateTable != null) && (duplicateTable.Select("Component_='" + (string)row["Component"] + "' AND DestFolder='" + (string)row["Directory_"] + "'", "", DataViewRowState.CurrentRows).Length > 0))
                        {
                            continue;
                        }
                        if ((moveTable != null) && (moveTable.Select("Component_='" + (string)row["Component"] + "' AND DestFolder='" + (string)row["Directory_"] + "'", "", DataViewRowState.CurrentRows).Length > 0))
                        {
                            continue;
                        }
                        // A component in TARGETDIR is never reported.
                        if (!((string)row["Directory_"]).Equals("TARGETDIR"))
                        {
                            string errString = "KeyPath for Component: '" + (string)row["Component"] + "' is Directory: '" + (string)row["Directory_"] + "'. The Directory/Component pair should be listed in the CreateFolders table";
                            // The row key is the bare component name, not GetPrimaryKey's "name;"
                            // form.
                            form1.AddInLineErrorInvoke("18", errString, "Component", (string)row["Component"], "Directory_", ERROR_TYPE.ERROR);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// If an advertised feature references an extension or shortcut that advertises a component, then the component 
        /// must be advertisable.
        /// </summary>
        public static void ICE19(Form1 form1)
        {
            Table shortcutTable = GetThisTable(form1, "Shortcut");
            Table featureTable = GetThisTable(form1, "Feature");
            Table compTable = GetThisTable(form1, "Component");

            if (shortcutTable == null || featureTable == null || compTable == null)
            {
                return;
            }
            foreach (DataRow row in shortcutTable.Select("", "", DataViewRowState.CurrentRows))
            {
                // A shortcut whose Target is a Feature key is advertised; other shortcuts are
                // skipped.
                if (featureTable.Rows.Contains(row["Target"]))
                {
                    DataRow compRow = compTable.getDataRow(new object[] { row["Component_"] });
                    if (compRow != null)
                    {
                        int attributes = Convert.ToInt32(compRow["Attributes"]);
                        // Bit 4 with a non-null KeyPath, or bit 32 in any case, is reported.
                        // Example: Attributes 4 with a KeyPath set, or Attributes 32, is reported,
                        // while Attributes 0 passes.
                        if ((compRow["KeyPath"] != DBNull.Value && (attributes & 4) > 0) || ((attributes & 32) > 0))
                        {
                            string strError = "Shortcut: '" + (string)row["Shortcut"] + "' advertises component: '" + (string)row["Component_"] + "'. This component can not be advertised because it's key path disallows it.";
                            form1.AddInLineErrorInvoke("19", strError, "Component", (string)row["Component_"], "KeyPath", ERROR_TYPE.ERROR);
                        }
                        // Tested separately, so one shortcut can give both findings.
                        if (compRow["ComponentId"] == DBNull.Value)
                        {
                            string strError = "Shortcut: '" + (string)row["Shortcut"] + "' advertises component: '" + (string)row["Component_"] + "'. This component can not be advertised because it has no ComponentId.";
                            form1.AddInLineErrorInvoke("19", strError, "Component", (string)row["Component_"], "KeyPath", ERROR_TYPE.ERROR);
                        }
                    }
                }
            }
            Table extTable = GetThisTable(form1, "Extension");
            if (extTable != null)
            {
                // Extensions are tested whether or not their feature is advertised.
                foreach (DataRow row in extTable.Select("", "", DataViewRowState.CurrentRows))
                {
                    DataRow compRow = compTable.getDataRow(new object[] { row["Component_"] });
                    if (compRow != null)
                    {
                        int attributes = Convert.ToInt32(compRow["Attributes"]);
                        // A null KeyPath is reported first; the attribute test runs only when
                        // KeyPath is set, while the ComponentId test runs in both cases.
                        if (compRow["KeyPath"] == DBNull.Value)
                        {
                            string strError = "Extension: '" + (string)row["Extension"] + "' references component: '" + (string)row["Component_"] + "'  which references a directory as its KeyPath. The KeyPath is Null in the Component table.";
                            form1.AddInLineErrorInvoke("19", strError, "Component", (string)row["Component_"], "KeyPath", ERROR_TYPE.ERROR);
                        }
                        else if ((compRow["KeyPath"] != DBNull.Value && (attributes & 4) > 0) || ((attributes & 32) > 0))
                        {
                            string strError = "Extension: '" + (string)row["Extension"] + "' references component: '" + (string)row["Component_"] + "'. This component can not be advertised because it's key path disallows it.";
                            form1.AddInLineErrorInvoke("19", strError, "Component", (string)row["Component_"], "KeyPath", ERROR_TYPE.ERROR);
                        }
                        if (compRow["ComponentId"] == DBNull.Value)
                        {
                            string strError = "Extension: '" + (string)row["Extension"] + "' references component: '" + (string)row["Component_"] + "'. which does not have a ComponentId specified in the component table.";
                            form1.AddInLineErrorInvoke("19", strError, "Component", (string)row["Component_"], "KeyPath", ERROR_TYPE.ERROR);
                        }
                    }
                }
            }
        }
        public static void ICE20(Form1 form1)
        {
            Table diaTable = GetThisTable(form1, "Dialog");
            T_Property propTable = (T_Property)GetThisTable(form1, "Property");
            if (diaTable == null || propTable == null)
            {
                return;
            }
            string val = propTable.getProperty("LIMITUI");
            // Applies only when LIMITUI is empty or unset, and then requires a FilesInUse row in
            // Dialog.
            if (val == null || val.Equals(""))
            {
                if (diaTable.Rows.Contains("FilesInUse"))
                {
                    return;
                }
                else
                {
                    string strError = "Standard File 'FilesInUse' not found in the Dialog table.";
                    form1.AddInLineErrorInvoke("20", strError, "Dialog", "FilesInUse", "Dialog", ERROR_TYPE.ERROR);
                }
            }
        }
        /// <summary>
        ///  Make sure the publishing features included files from componets in publishing table.
        /// </summary>
        public static void ICE22(Form1 form1)
        {
            Table publishTable = GetThisTable(form1, "PublishComponent");
            if (publishTable != null)
            {
                Table featureComponents = GetThisTable(form1, "FeatureComponents");
                foreach (DataRow row in publishTable.Select("", "", DataViewRowState.CurrentRows))
                {
                    // The (Feature_, Component_) pair is looked up as FeatureComponents' two-part
                    // primary key. With no FeatureComponents table, every PublishComponent row is
                    // reported.
                    if (featureComponents != null && featureComponents.Rows.Contains(new object[] { row["Feature_"], row["Component_"] }))
                    {
                        continue;
                    }
                    else
                    {
                        string strError = "TODO";
                        form1.AddInLineErrorInvoke("22", strError, "PublishComponent", GetPrimaryKey(row), "Feature_", ERROR_TYPE.ERROR);
                    }
                }
            }
        }

        public static void ICE23(Form1 form1)
        {
            Table diaTable = GetThisTable(form1, "Dialog");
            Table ctrlTable = GetThisTable(form1, "Control");
            if (diaTable == null || ctrlTable == null)
            {
                return;
            }

            // Check that each dialog has a Control_First, and that it points to a control
            foreach (DataRow row in diaTable.Select("", "", DataViewRowState.CurrentRows))
            {
                // A dialog with no first control is reported, and the second test is skipped for
                // it.
                if (row["Control_First"] == DBNull.Value)
                {
                    string strError = (string)row["Dialog"] + " has no Control_First.";
                    form1.AddInLineErrorInvoke("23", strError, "Dialog", GetPrimaryKey(row), "Dialog", ERROR_TYPE.ERROR);
                }
                else if (!ctrlTable.Rows.Contains(new object[] { row["Dialog"], row["Control_First"] }))
                {
                    string strError = "Control_First of dialog " + (string)row["Dialog"] + " refers to nonexistent control " + (string)row["Control_First"];
                    form1.AddInLineErrorInvoke("23", strError, "Dialog", GetPrimaryKey(row), "Dialog", ERROR_TYPE.ERROR);
                }
            }
            // Check that each Control_Next points to a real control
            foreach (DataRow row in ctrlTable.Select("", "", DataViewRowState.CurrentRows))
            {
                // Each non-null Control_Next must name a control of the same dialog.
                if (row["Control_Next"] != DBNull.Value && !ctrlTable.Rows.Contains(new object[] { row["Dialog_"], row["Control_Next"] }))
                {
                    string strError = "Control_Next of control " + GetPrimaryKey(row) + " links to unknown control. ";
                    form1.AddInLineErrorInvoke("23", strError, "Control", GetPrimaryKey(row), "Control_Next", ERROR_TYPE.ERROR);
                }
            }
            // Check that the tab order is a simple list
            foreach (DataRow dialog in diaTable.Select("", "", DataViewRowState.CurrentRows))
            {
                // Only controls that have a next control take part in the tab order test.
                DataRow[] rows = ctrlTable.Select("Dialog_='" + dialog["Dialog"] + "' AND NOT Control_Next is Null");
                ArrayList controls = new ArrayList();
                foreach (DataRow row in rows)
                {
                    // controls starts as the list of every such control and serves as the set of
                    // targets not yet linked to.
                    controls.Add(row["Control"]);
                }
                foreach (DataRow row in rows)
                {
                    if (row["Control_Next"] == DBNull.Value)
                    {
                        string strError = (string)row["Dialog_"] + " has dead-end tab order at control " + (string)row["Control"] + ".";
                        form1.AddInLineErrorInvoke("23", strError, "Control", GetPrimaryKey(dialog), "Control_Next", ERROR_TYPE.ERROR);
                        break;
                    }
                    else if (controls.Contains(row["Control_Next"]))
                    {
                        controls.Remove(row["Control_Next"]);
                    }
                    else
                    {
                        string strError = (string)row["Dialog_"] + " has malformed tab order at control " + (string)row["Control"] + ".";
                        form1.AddInLineErrorInvoke("23", strError, "Control", GetPrimaryKey(dialog), "Control_Next", ERROR_TYPE.ERROR);
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Property table 'ProductCode' has a validsyntax and 'ProductVersion' property has a valid syntax, 
        /// also 'ProductLanguage' property has a valid syntax.
        /// </summary>
        public static void ICE24(Form1 form1)
        {
            T_Property propTable = (T_Property)GetThisTable(form1, "Property");
            if (propTable != null)
            {
                string val = propTable.getProperty("ProductCode");
                // Empty values are skipped. Each property is tested with the helper that ICE03
                // uses, so ProductCode must be braced upper-case hex.
                if (!val.Equals("") && !IsValidGuid(val))
                {
                    form1.AddInLineErrorInvoke("24", "The ProductCode is not a valid GUID string", "Property", "ProductCode", "Property", ERROR_TYPE.ERROR);
                }
                val = propTable.getProperty("ProductVersion");
                if (!val.Equals("") && !IsValidVersionString(val))
                {
                    form1.AddInLineErrorInvoke("24", "The ProductVersion is not a valid version string", "Property", "ProductVersion", "Property", ERROR_TYPE.ERROR);
                }
                val = propTable.getProperty("ProductLanguage");
                if (!val.Equals("") && !IsValidLanguageString(val))
                {
                    form1.AddInLineErrorInvoke("24", "The ProductLanguage is not a valid Language string", "Property", "ProductLanguage", "Property", ERROR_TYPE.ERROR);
                }
            }
        }
        /// <summary>
        /// If a package includes a Merge Module table, the MergeModule table entries must meet the following conditions:
        /// another entry has ModuleID matching RequiredID
        /// another entry has ModuleID matching ExcludedID
        /// </summary>
        public static void ICE25(Form1 form1)
        {
            Table depTable = GetThisTable(form1, "ModuleDependency");
            Table sigTable = GetThisTable(form1, "ModuleSignature");
            Table excTable = GetThisTable(form1, "ModuleExclusion");
            if (depTable != null)
            {
                foreach (DataRow row in depTable.Select("", "", DataViewRowState.CurrentRows))
                {
                    // A dependency passes when ModuleSignature holds the (RequiredID,
                    // RequiredLanguage) pair as its key.
                    if (!sigTable.Rows.Contains(new object[] { row["RequiredID"], row["RequiredLanguage"] }))
                    {
                        form1.AddInLineErrorInvoke("25", "Module Dependency Failure, module " + row["ModuleID"] + " requires " + row["RequiredID"], "ModuleDependency", GetPrimaryKey(row), "RequiredID", ERROR_TYPE.ERROR);
                    }
                }
            }
            if (excTable != null)
            {
                foreach (DataRow row in excTable.Select("", "", DataViewRowState.CurrentRows))
                {
                    // An exclusion is reported when the excluded (ID, language) pair is present in
                    // ModuleSignature.
                    if (sigTable.Rows.Contains(new object[] { row["ExcludedID"], row["ExcludedLanguage"] }))
                    {
                        form1.AddInLineErrorInvoke("25", "Module Exclsion Failure, module " + row["ModuleID"] + " excludes " + row["ExcludedID"], "ModuleExclusion", GetPrimaryKey(row), "ExcludedID", ERROR_TYPE.ERROR);
                    }
                }
            }
        }
        /// <summary>
        /// If a package has one of the sequence tables, then that table must contain the required standard actions.
        /// </summary>
        public static void ICE26(Form1 form1)
        {
            // Each sequence table that exists must contain its own list of standard actions. Each
            // missing action gives one finding with no row key.
            Table actionTable = GetThisTable(form1, "AdminUISequence");
            if (actionTable != null)
            {
                string strError;
                ArrayList standardActions = new ArrayList();
                standardActions.Add("CostInitialize");
                standardActions.Add("FileCost");
                standardActions.Add("CostFinalize");
                standardActions.Add("ExecuteAction");
                foreach (string action in standardActions)
                {
                    // The lookup uses the table's primary key, the action name.
                    if (actionTable.Rows.Contains(action) == false)
                    {
                        strError = "Action: '" + action + "' is required in the AdminUISequence Sequence table.";
                        form1.AddInLineErrorInvoke("26", strError, "AdminUISequence", null, "Action", ERROR_TYPE.ERROR);
                    }
                }
            }
            // The admin execute list also requires the validate, initialize, admin package, file
            // and finalize actions.
            actionTable = GetThisTable(form1, "AdminExecuteSequence");
            if (actionTable != null)
            {
                string strError;
                ArrayList standardActions = new ArrayList();
                standardActions.Add("CostInitialize");
                standardActions.Add("FileCost");
                standardActions.Add("CostFinalize");
                standardActions.Add("InstallValidate");
                standardActions.Add("InstallInitialize");
                standardActions.Add("InstallAdminPackage");
                standardActions.Add("InstallFiles");
                standardActions.Add("InstallFinalize");
                foreach (string action in standardActions)
                {
                    if (actionTable.Rows.Contains(action) == false)
                    {
                        strError = "Action: '" + action + "' is required in the AdminExecuteSequence Sequence table.";
                        form1.AddInLineErrorInvoke("26", strError, "AdminExecuteSequence", null, "Action", ERROR_TYPE.ERROR);
                    }
                }
            }
            // The install UI list matches the admin UI list.
            actionTable = GetThisTable(form1, "InstallUISequence");
            if (actionTable != null)
            {
                string strError;

                ArrayList standardActions = new ArrayList();
                standardActions.Add("CostInitialize");
                standardActions.Add("FileCost");
                standardActions.Add("CostFinalize");
                standardActions.Add("ExecuteAction");
                foreach (string action in standardActions)
                {
                    if (actionTable.Rows.Contains(action) == false)
                    {
                        strError = "Action: '" + action + "' is required in the InstallUISequence Sequence table.";
                        form1.AddInLineErrorInvoke("26", strError, "InstallUISequence", null, "Action", ERROR_TYPE.ERROR);
                    }
                }
            }
            // The install execute list has four actions and includes InstallValidate instead of
            // ExecuteAction.
            actionTable = GetThisTable(form1, "InstallExecuteSequence");
            if (actionTable != null)
            {
                string strError;

                ArrayList standardActions = new ArrayList();
                standardActions.Add("CostInitialize");
                standardActions.Add("FileCost");
                standardActions.Add("InstallValidate");
                standardActions.Add("CostFinalize");
                foreach (string action in standardActions)
                {
                    if (actionTable.Rows.Contains(action) == false)
                    {
                        strError = "Action: '" + action + "' is required in the InstallExecuteSequence Sequence table.";
                        form1.AddInLineErrorInvoke("26", strError, "InstallExecuteSequence", null, "Action", ERROR_TYPE.ERROR);
                    }
                }
            }

        }
        /// <summary>
        /// All these sequence table actions must be the standard sequence table actions, CA table entries, or
        /// Dialog table entries
        /// </summary>
        public static void ICE27(Form1 form1)
        {
            ArrayList seqTables = new ArrayList();
            // Only the sequence tables present in the database are listed.
            if (form1.getDataSet().Tables.Contains("AdvtExecuteSequence"))
            {
                seqTables.Add("AdvtExecuteSequence");
            }
            if (form1.getDataSet().Tables.Contains("AdminUISequence"))
            {
                seqTables.Add("AdminUISequence");
            }
            if (form1.getDataSet().Tables.Contains("AdminExecuteSequence"))
            {
                seqTables.Add("AdminExecuteSequence");
            }
            if (form1.getDataSet().Tables.Contains("InstallUISequence"))
            {
                seqTables.Add("InstallUISequence");
            }
            if (form1.getDataSet().Tables.Contains("InstallExecuteSequence"))
            {
                seqTables.Add("InstallExecuteSequence");
            }
            Table customActionTable = GetThisTable(form1, "CustomAction");
            Table dialogTable = GetThisTable(form1, "Dialog");
            ArrayList standardActions = new ArrayList();
            // The standard action names come from AddActionForm.Actions and are copied into an
            // ArrayList for Contains.
            foreach (string act in AddActionForm.Actions)
            {
                standardActions.Add(act);
            }

            foreach (string sequenceTableName in seqTables)
            {
                Table thisTable = GetThisTable(form1, sequenceTableName);
                if (thisTable != null)
                {
                    foreach (DataRow row in thisTable.Select("", "", DataViewRowState.CurrentRows))
                    {
                        string action = (string)row["Action"];
                        // An action passes if it is a standard action, a CustomAction key or a
                        // Dialog key. Only when all three fail is it reported, with the action
                        // name as the row key.
                        if (!standardActions.Contains(action))
                        {
                            if (customActionTable == null || !customActionTable.Rows.Contains(action))
                            {
                                if (dialogTable == null || !dialogTable.Rows.Contains(action))
                                {
                                    String strError = "Unknown action: '" + action + "' of " + sequenceTableName + " table. Not a standard action and not found in CustomAction or Dialog tables.";
                                    form1.AddInLineErrorInvoke("27", strError, sequenceTableName, action, "Action", ERROR_TYPE.ERROR);
                                }
                            }
                        }
                    }
                }
            }
        }
        public static void ICE28(Form1 form1)
        {

        }
        public static void ICE29(Form1 form1)
        {

        }
        /// <summary>
        /// No two files in a component can have the same short and long file name, and the directory
        /// that these files are installed to in this component must not be the same as any other component's install directory
        /// </summary>
        public static void ICE30(Form1 form1)
        {
            Table compTable = GetThisTable(form1, "Component");
            // The Directory table is cast to T_Directory for GetSameDirectories.
            T_Directory dirTable = (T_Directory)GetThisTable(form1, "Directory");
            if (compTable != null)
            {
                foreach (DataRow row in compTable.Select("", "", DataViewRowState.CurrentRows))
                {
                    string component = (string)row["Component"];
                    // Components with a null directory are skipped.
                    if (row["Directory_"] != DBNull.Value)
                    {
                        string curDir = (string)row["Directory_"];

                        // GetSameDirectories gives the directory keys to compare against, and the
                        // components in each of them are collected below.
                        ArrayList sameDirs = dirTable.GetSameDirectories(curDir);

                        // Holds the component rows of every matching directory, which may include
                        // this component itself.
                        ArrayList matchingComponents = new ArrayList();
                        foreach (string sameDir in sameDirs)
                        {
                            DataRow[] sameDirComponents = compTable.Select("Directory_='" + sameDir + "'", "", DataViewRowState.CurrentRows);
                            foreach (DataRow sameDirComponent in sameDirComponents)
                            {
                                matchingComponents.Add(sameDirComponent);
                            }
                        }
                        // The relation "File:Component" gives this component's File rows.
                        DataRow[] fileRows = row.GetChildRows("File:Component");
                        foreach (DataRow fileRow in fileRows)
                        {
                            // T_File's helpers split FileName into short and long names. These are
                            // compared separately, and a match on either counts.
                            string shortName = T_File.getShortFileName((string)fileRow["FileName"]);
                            string longName = T_File.getLongFileName((string)fileRow["FileName"]);
                            foreach (DataRow match in matchingComponents)
                            {
                                // The component itself is skipped. The finding names the other file.
                                if (!match["Component"].Equals(row["Component"]))
                                {
                                    // The files of each other component in a matching directory.
                                    DataRow[] matchRows = match.GetChildRows("File:Component");
                                    foreach (DataRow matchFile in matchRows)
                                    {
                                        string matchShort = T_File.getShortFileName((string)matchFile["FileName"]);
                                        string matchLong = T_File.getLongFileName((string)matchFile["FileName"]);

                                        if (shortName.Equals(matchShort) || longName.Equals(matchLong))
                                        {
                                            string strError = "The file " + longName + " is installed into " + curDir + " by two different components.";
                                            // The finding is placed on the other component's file.
                                            // When that component's directory in turn yields this
                                            // one, the pair is found again from the other side,
                                            // and this component's file is reported too.
                                            form1.AddInLineErrorInvoke("30", strError, "File", (string)matchFile["File"], "FileName", ERROR_TYPE.ERROR);

                                        }
                                    }

                                }
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Check foreign key table keys for legal (and identically formatted) key columns
        /// </summary>
        public static void ICE32(Form1 form1)
        {
            Table valTable = GetThisTable(form1, "_Validation");
            if (valTable == null)
            {
                return;
            }
            // Only _Validation rows with a KeyTable and a KeyColumn are examined.
            foreach (DataRow row in valTable.Select("NOT KeyTable is Null", "", DataViewRowState.CurrentRows))
            {
                if (row["KeyColumn"] != DBNull.Value)
                {
                    // KeyColumn is 1-based; the zero-based index picks the referenced column.
                    int colNum = Convert.ToInt32(row["KeyColumn"]) - 1;
                    String colName = (string)row["Column"];

                    // KeyTable is used whole as a table name, so a list such as "File;Registry"
                    // finds no table and the row is skipped.
                    Table keyTable = GetThisTable(form1, (string)row["KeyTable"]);
                    Table colTable = GetThisTable(form1, (string)row["Table"]);
                    if (keyTable != null && colTable != null)
                    {
                        // The .NET data types of the two columns must be equal.
                        if (!keyTable.Columns[colNum].DataType.Equals(colTable.Columns[colName].DataType))
                        {
                            string strError = "There is a foreign key (" + (string)row["KeyTable"] + "." + keyTable.Columns[colNum].ColumnName + " and key " + colTable.TableName + "." + (string)row["Column"] + " defined that differ in their definition type";
                            form1.AddInLineErrorInvoke("32", strError, "_Validation", GetPrimaryKey(row), "Table", ERROR_TYPE.ERROR);
                        }
                        // Lengths are compared only when both columns carry a positive max_length,
                        // read from MsiDataColumn. Example: 72 against 72 passes, 72 against 255
                        // is reported, and 0 against 72 is not tested.
                        if ((((MsiDataColumn)keyTable.Columns[colNum]).max_length > 0) && ((((MsiDataColumn)colTable.Columns[colName]).max_length > 0)) && (!((MsiDataColumn)keyTable.Columns[colNum]).max_length.Equals(((MsiDataColumn)colTable.Columns[colName]).max_length)))
                        {
                            string strError = "There is a foreign key (" + (string)row["KeyTable"] + "." + keyTable.Columns[colNum].ColumnName + " and key " + colTable.TableName + "." + (string)row["Column"] + " defined that differ in size";
                            form1.AddInLineErrorInvoke("32", strError, "_Validation", GetPrimaryKey(row), "Table", ERROR_TYPE.ERROR);
                        }
                    }
                }
            }
        }

        public static void ICE33(Form1 form1)
        {

            Table registryTable = GetThisTable(form1, "Registry");
            if (registryTable == null)
            {
                return;
            }
            // Keys written exactly as one of these names, with Name '+', are reported as warnings.
            ArrayList unsupportedKeys = new ArrayList();
            unsupportedKeys.Add("typelib");
            unsupportedKeys.Add("class");
            unsupportedKeys.Add("appid");
            unsupportedKeys.Add("interface");
            foreach (string unsupportedKey in unsupportedKeys)
            {
                DataRow[] rows = registryTable.Select("Key='" + unsupportedKey + "' AND Name='+'", "", DataViewRowState.CurrentRows);

                foreach (DataRow row in rows)
                {
                    string strError = "Reg key " + row["Registry"] + " is used in an unsupported way. This key need not be written as it already exists.";
                    form1.AddInLineErrorInvoke("33", strError, "Registry", GetPrimaryKey(row), "Registry", ERROR_TYPE.WARNING);
                }
            }
            DataRow[] regs;
            string[] keySegments;
            // Root 0 is the classes root in the Registry table's encoding. This filter selects
            // classes-root keys outside the listed prefixes. In a LIKE pattern '[*]' matches a
            // literal '*', so keys starting with '*' are excluded too.
            string strCriteria = "Root=0 AND NOT(Key LIKE 'typelib*' OR Key LIKE 'clsid*' OR Key LIKE 'Interface*' OR Key LIKE 'APPID*' OR Key LIKE 'SOFTWARE*' OR Key LIKE 'SYSTEMFILEASSOCIATIONS*' OR Key LIKE '[*]*' OR Key LIKE '.*' OR Key LIKE '*\\Shell\\')";
            regs = registryTable.Select(strCriteria, "", DataViewRowState.CurrentRows);
            foreach (DataRow row in regs)
            {

                keySegments = ((string)row["Key"]).Split(new char[] { '\\' });
                // A single-segment key, with no backslash, is taken as a ProgId registration.
                if (keySegments.Length == 1)
                {
                    string strError = "Reg key " + row["Registry"] + " is used in an unsupported way. ProgId should be registered via the ProgId table.";
                    form1.AddInLineErrorInvoke("33", strError, "Registry", GetPrimaryKey(row), "Registry", ERROR_TYPE.WARNING);
                }
            }
            foreach (DataRow row in regs)
            {
                string curKey = (string)row["Key"];
                string strError = "";
                // "CLSID" is matched case-sensitively anywhere in the key, while "defaulticon" is
                // matched after lower-casing.
                if (curKey.IndexOf("CLSID") >= 0)
                {
                    strError = "Reg key " + row["Registry"] + " is used in an unsupported way. ProgId - CLSID associations should be registered via the ProgId and Class tables.";
                    form1.AddInLineErrorInvoke("33", strError, "Registry", GetPrimaryKey(row), "Registry", ERROR_TYPE.WARNING);
                }
                else if (curKey.ToLower().IndexOf("defaulticon") >= 0)
                {
                    strError = "Reg key " + row["Registry"] + " is used in an unsupported way. ProgId - Icon associations should be registered via the ProgId and Icon tables.";
                    form1.AddInLineErrorInvoke("33", strError, "Registry", GetPrimaryKey(row), "Registry", ERROR_TYPE.WARNING);
                }
            }
            foreach (DataRow row in regs)
            {
                // Keys ending in curver, in any case, are reported.
                if (((string)row["Key"]).ToLower().EndsWith("curver"))
                {
                    string strError = "Reg key " + row["Registry"] + " is used in an unsupported way. Version Independent ProgId should be registered via the ProgId table.";
                    form1.AddInLineErrorInvoke("33", strError, "Registry", GetPrimaryKey(row), "Registry", ERROR_TYPE.WARNING);
                }
            }
            // Keys starting with '.' under the classes root are extension registrations.
            strCriteria = "Root=0 AND Key LIKE '.*'";
            regs = registryTable.Select(strCriteria, "", DataViewRowState.CurrentRows);
            foreach (DataRow row in regs)
            {

                string strError = "Reg key " + row["Registry"] + " is used in an unsupported way. Extensions should be registered via the extension table.";
                form1.AddInLineErrorInvoke("33", strError, "Registry", GetPrimaryKey(row), "Registry", ERROR_TYPE.WARNING);

            }
            // Shell verb keys use the same exclusions; a key containing \Shell\ whose last part is
            // command, print, shell or open is reported.
            strCriteria = "Root=0 AND NOT(Key LIKE 'typelib*' OR Key LIKE 'clsid*' OR Key LIKE 'Interface*' OR Key LIKE 'APPID*' OR Key LIKE 'SOFTWARE*' OR Key LIKE 'SYSTEMFILEASSOCIATIONS*' OR Key LIKE '[*]*' OR Key LIKE '.*') AND Key LIKE '*\\Shell\\*'";
            regs = registryTable.Select(strCriteria, "", DataViewRowState.CurrentRows);
            foreach (DataRow row in regs)
            {
                if (((string)row["Key"]).ToLower().EndsWith("command") || ((string)row["Key"]).ToLower().EndsWith("print") || ((string)row["Key"]).ToLower().EndsWith("shell") || ((string)row["Key"]).ToLower().EndsWith("open"))
                {
                    string strError = "Reg key " + row["Registry"] + " is used in an unsupported way. Shell extension verbs info should be registered via the Verb table.";
                    form1.AddInLineErrorInvoke("33", strError, "Registry", GetPrimaryKey(row), "Registry", ERROR_TYPE.WARNING);
                }
            }
            // AppID keys whose Name is null or the literal text [*].
            strCriteria = "Root=0 AND Key LIKE 'appid*' AND (Name is Null OR Name='[*]')";
            regs = registryTable.Select(strCriteria, "", DataViewRowState.CurrentRows);
            foreach (DataRow row in regs)
            {

                string strError = "Reg key " + row["Registry"] + " is used in an unsupported way. The AppID named value should be used in the AppId table.";
                form1.AddInLineErrorInvoke("33", strError, "Registry", GetPrimaryKey(row), "Registry", ERROR_TYPE.WARNING);

            }
            strCriteria = "Root=0 AND Key LIKE 'clsid*' AND (Name is Null OR Name='[*]')";
            regs = registryTable.Select(strCriteria, "", DataViewRowState.CurrentRows);
            foreach (DataRow row in regs)
            {
                string key = (string)row["Key"];
                string[] keyParts = key.Split(new char[] { '\\' });
                // A two-part key ending in '}', such as CLSID followed by a braced GUID, is a
                // class registration.
                if (key.EndsWith("}") && keyParts.Length == 2)
                {
                    string strError = "Reg key " + row["Registry"] + " is used in an unsupported way. CLSIDs should be registered via the Class table.";
                    form1.AddInLineErrorInvoke("33", strError, "Registry", GetPrimaryKey(row), "Registry", ERROR_TYPE.WARNING);
                }
            }
            // DefaultIcon keys with a null Name; only those under CLSID are reported here.
            strCriteria = "Root=0 AND Key LIKE '*defaulticon' AND Name is Null";
            regs = registryTable.Select(strCriteria, "", DataViewRowState.CurrentRows);
            foreach (DataRow row in regs)
            {
                if (((string)row["Key"]).ToLower().StartsWith("clsid"))
                {
                    string strError = "Reg key " + row["Registry"] + " is used in an unsupported way. CLSID - Icon associations should be registered via the Class and Icon tables.";
                    form1.AddInLineErrorInvoke("33", strError, "Registry", GetPrimaryKey(row), "Registry", ERROR_TYPE.WARNING);
                }
            }
            // CLSID keys with a default value. Three-part keys ending in a server context name are
            // reported.
            strCriteria = "Root=0 AND Key LIKE 'clsid*' AND Name is Null AND NOT Value is Null";
            regs = registryTable.Select(strCriteria, "", DataViewRowState.CurrentRows);
            foreach (DataRow row in regs)
            {
                string key = (string)row["Key"];
                string[] keyParts = key.Split(new char[] { '\\' });
                if (key.EndsWith("}") && keyParts.Length == 2)
                {
                }
                else if (keyParts.Length == 3)
                {
                    if (key.ToLower().EndsWith("inprocserver") || key.ToLower().EndsWith("inprocserver32") || key.ToLower().EndsWith("localserver") || key.ToLower().EndsWith("localserver32"))
                    {
                        string strError = "Reg key " + row["Registry"] + " is used in an unsupported way. CLSID contexts should be registered via the Class table.";
                        form1.AddInLineErrorInvoke("33", strError, "Registry", GetPrimaryKey(row), "Registry", ERROR_TYPE.WARNING);
                    }
                }
            }
            // ProgID subkeys under CLSID with a null Name.
            strCriteria = "Root=0 AND Key LIKE '*\\ProgID' AND Name is Null";
            regs = registryTable.Select(strCriteria, "", DataViewRowState.CurrentRows);
            foreach (DataRow row in regs)
            {
                if (((string)row["Key"]).ToLower().StartsWith("clsid"))
                {
                    string strError = "Reg key " + row["Registry"] + " is used in an unsupported way. CLSID - ProgId associations should be registered via the Class and ProgId tables.";
                    form1.AddInLineErrorInvoke("33", strError, "Registry", GetPrimaryKey(row), "Registry", ERROR_TYPE.WARNING);
                }
            }
            // Any classes-root key starting with FileType is reported.
            strCriteria = "Root=0 AND Key LIKE 'FileType*'";
            regs = registryTable.Select(strCriteria, "", DataViewRowState.CurrentRows);
            foreach (DataRow row in regs)
            {

                string strError = "Reg key " + row["Registry"] + " is used in an unsupported way. FileTypeMask should be registered via the Class table.";
                form1.AddInLineErrorInvoke("33", strError, "Registry", GetPrimaryKey(row), "Registry", ERROR_TYPE.WARNING);

            }
            strCriteria = "Root=0 AND Key LIKE 'typelib*'";
            regs = registryTable.Select(strCriteria, "", DataViewRowState.CurrentRows);
            foreach (DataRow row in regs)
            {
                try
                {
                    // Example: typelib\{guid}\1.0 has three parts with a numeric third part, and
                    // typelib\{guid}\1.0\0 has four parts with an integer fourth.
                    // typelib\{guid}\1.0\0\win32 has five parts ending in win32. Each is reported.
                    // A part that does not parse throws, and the row is skipped.
                    String[] keyParts = ((string)row["key"]).Split(new char[] { '\\' });
                    if (((keyParts.Length == 5) && keyParts[4].Equals("win32")) || ((keyParts.Length == 3) && Convert.ToDouble(keyParts[2]) >= 0) || ((keyParts.Length == 4) && Convert.ToInt32(keyParts[3]) >= 0))
                    {
                        string strError = "Reg key " + row["Registry"] + " is used in an unsupported way. TypeLib should be registered via the TypeLib table.";
                        form1.AddInLineErrorInvoke("33", strError, "Registry", GetPrimaryKey(row), "Registry", ERROR_TYPE.WARNING);
                    }
                }
                catch (Exception)
                {
                }
            }
            // The FLAGS and HELPDIR tests reuse the typelib rows and match the ending
            // case-sensitively.
            foreach (DataRow row in regs)
            {
                if (((string)row["key"]).EndsWith("FLAGS"))
                {
                    string strError = "Reg key " + row["Registry"] + " is used in an unsupported way. TypeLib should be registered via the TypeLib table -- this key is automatically generated.";
                    form1.AddInLineErrorInvoke("33", strError, "Registry", GetPrimaryKey(row), "Registry", ERROR_TYPE.WARNING);
                }
            }
            foreach (DataRow row in regs)
            {
                if (((string)row["key"]).EndsWith("HELPDIR"))
                {
                    string strError = "Reg key " + row["Registry"] + " is used in an unsupported way. TypeLib HELPDIR should be registered via the TypeLib table.";
                    form1.AddInLineErrorInvoke("33", strError, "Registry", GetPrimaryKey(row), "Registry", ERROR_TYPE.WARNING);
                }
            }
        }

        public static void ICE34(Form1 form1)
        {
            Table conTable = GetThisTable(form1, "Control");
            if (conTable == null)
            {
                return;
            }
            DataRow[] rbRows = conTable.Select("Type='RadioButtonGroup'", "", DataViewRowState.CurrentRows);
            Table propTable = GetThisTable(form1, "Property");
            Table rbTable = GetThisTable(form1, "RadioButton");
            foreach (DataRow row in rbRows)
            {
                // A RadioButtonGroup with no Property is reported and not tested further.
                if (row["Property"] == DBNull.Value)
                {
                    string strError = "Control " + (string)row["Dialog_"] + "." + (string)row["Control"] + " must have a property because it is of type RadioButtonGroup.";
                    form1.AddInLineErrorInvoke("34", strError, "Control", GetPrimaryKey(row), "Control", ERROR_TYPE.ERROR);
                    continue;
                }
                string prop = (string)row["Property"];
                // The property must be a Property key or appear in RadioButton. If either table is
                // missing, no finding is made.
                if ((propTable != null) && (propTable.Rows.Contains(prop) == false) && (rbTable != null) && (rbTable.Select("Property='" + prop + "'", "", DataViewRowState.CurrentRows).Length <= 0))
                {
                    string strError = "Property " + prop + " (of RadioButtonGroup control " + (string)row["Dialog_"] + "." + (string)row["Control"] + ") is not defined in the Property Table.";
                    form1.AddInLineErrorInvoke("34", strError, "Control", GetPrimaryKey(row), "Control", ERROR_TYPE.ERROR);
                }
            }
        }
        public static void ICE35(Form1 form1)
        {

        }
        /// <summary>
        /// All icons must be referenced somewhere in the 'Shortcut' or 'ProgID' or 'Class' or 'Property' tables
        /// </summary>
        public static void ICE36(Form1 form1)
        {
            Table iconTable = GetThisTable(form1, "Icon");
            if (iconTable == null)
            {
                return;
            }

            foreach (DataRow row in iconTable.Select("", "", DataViewRowState.CurrentRows))
            {
                // An icon is reported only when no Shortcut, ProgId or Class row names it in Icon_
                // and no Property row has it as its Value. A missing Shortcut, ProgId or Class
                // table counts as no reference, and the finding is a warning.
                if ((row["Name"] != null) && (GetThisTable(form1, "Shortcut") == null || GetThisTable(form1, "Shortcut").Select("Icon_='" + row["Name"] + "'", "", DataViewRowState.CurrentRows).Length <= 0) && (GetThisTable(form1, "ProgId") == null || GetThisTable(form1, "ProgId").Select("Icon_='" + row["Name"] + "'", "", DataViewRowState.CurrentRows).Length <= 0) && (GetThisTable(form1, "Class") == null || GetThisTable(form1, "Class").Select("Icon_='" + row["Name"] + "'", "", DataViewRowState.CurrentRows).Length <= 0) && (GetThisTable(form1, "Property").Select("Value='" + row["Name"] + "'", "", DataViewRowState.CurrentRows).Length <= 0))
                {
                    String strError = "Icon Bloat. Icon " + (string)row["Name"] + " is not used in the Class, Shortcut, or ProgID table. This adversely affects performance.";
                    form1.AddInLineErrorInvoke("36", strError, "Icon", GetPrimaryKey(row), "Name", ERROR_TYPE.WARNING);
                }
            }
        }
        /// <summary>
        /// Components installed to the user profile must use an HKCU registry key as their KeyPath
        /// </summary>
        public static void ICE38(Form1 form1)
        {

            T_Component componentTable = (T_Component)GetThisTable(form1, "Component");
            T_Directory directoryTable = (T_Directory)GetThisTable(form1, "Directory");
            if (componentTable == null || directoryTable == null)
            {
                return;
            }
            foreach (DataRow row in componentTable.Select("", "", DataViewRowState.CurrentRows))
            {
                // The walk starts at the component's own directory and moves up the parent chain.
                string directory = (string)row["Directory_"];
                while (directory != null)
                {
                    // Profile directories are matched by exact key, and the first one met on the
                    // way up decides the outcome.
                    if (directory.Equals("StartMenuFolder") || directory.Equals("DesktopFolder") || directory.Equals("AppData") || directory.Equals("AppDataFolder") || directory.Equals("FavoritesFolder") || directory.Equals("LocalAppDataFolder") || directory.Equals("MyPicturesFolder") || directory.Equals("PersonalFolder") || directory.Equals("ProgramMenuFolder") || directory.Equals("SendToFolder") || directory.Equals("StartMenuFolder") || directory.Equals("StartupFolder") || directory.Equals("TemplateFolder"))
                    {
                        Table fileTable = GetThisTable(form1, "File");
                        Table regTable = GetThisTable(form1, "Registry");
                        Table odbcTable = GetThisTable(form1, "ODBCDataSource");
                        // The key path row is resolved from File, Registry or ODBCDataSource.
                        DataRow keyRow = componentTable.getKeyFileRow(row, fileTable, regTable, odbcTable);
                        // A key path that is not a registry key gets the file message.
                        if (componentTable.getKeyPathType(keyRow) != (int)T_Component.CompKeyValue.registryKey)
                        {
                            string strError = "Component " + row["Component"] + " installs to the user profile. It must use a registry key under HKCU as its KeyPath, not a file.";
                            form1.AddInLineErrorInvoke("38", strError, "Component", GetPrimaryKey(row), "KeyPath", ERROR_TYPE.ERROR);
                            break;
                        }
                        else if (keyRow != null && keyRow.Table.TableName.Equals("Registry") && (Convert.ToInt16(keyRow["Root"]) == -1 || Convert.ToInt16(keyRow["Root"]) == 1))
                        {
                            // A registry key path with Root 1 or -1 passes, and the break ends the
                            // walk.
                            break;
                        }
                        else
                        {
                            // A registry key path under any other root gets the general message.
                            string strError = "Component " + row["Component"] + " installs to the user profile. It must use a registry key under HKCU as its KeyPath.";
                            form1.AddInLineErrorInvoke("38", strError, "Component", GetPrimaryKey(row), "KeyPath", ERROR_TYPE.ERROR);
                            break;

                        }

                    }
                    else
                    {
                        // GetParentDirectory moves one level up. When it yields null the walk ends
                        // without a finding, because the component lies outside the listed
                        // directories.
                        directory = directoryTable.GetParentDirectory(directory);
                    }
                }
            }
        }
        /// <summary>
        /// When the summary information marks the package as uncompressed, no file may be marked compressed.
        /// </summary>
        public static void ICE39(Form1 form1)
        {
            // summaryInfo holds the summary information rows, keyed by property id.
            Table summTable = form1.getDataSet().summaryInfo;
            DataRow row = summTable.getDataRow(new object[] { 15 });
            if (row != null && row["Value"] != DBNull.Value)
            {
                int wordCount = Convert.ToInt32(row["Value"]);
                // Only an exact value of 2 triggers the file scan; a value with other bits as well
                // does not.
                if (wordCount.Equals(2))
                {
                    Table fileTable = GetThisTable(form1, "File");
                    if (fileTable != null)
                    {
                        foreach (DataRow fileRow in fileTable.Select("", "", DataViewRowState.CurrentRows))
                        {
                            if (fileRow["Attributes"] != DBNull.Value)
                            {
                                int attributes = Convert.ToInt32(fileRow["Attributes"]);
                                // Each file with bit 16384 set, which the message calls the
                                // compressed attribute, is reported.
                                if ((attributes & 16384) > 0)
                                {
                                    string strError = "The compressed attribute of file " + fileRow["File"] + " is set as compressed.";
                                    form1.AddInLineErrorInvoke("39", strError, "File", GetPrimaryKey(fileRow), "Attribute", ERROR_TYPE.ERROR);
                                }
                            }
                        }

                    }
                }
            }
        }
        /// <summary>
        /// Property table REINSTALLMODE is not defined. RemoveIniFile entries have value set when Action set to 4
        /// </summary>
        public static void ICE40(Form1 form1)
        {
            T_Property propTable = (T_Property)GetThisTable(form1, "Property");
            if (propTable != null)
            {
                string val = propTable.getProperty("REINSTALLMODE");
                // Any non-empty value counts as defined.
                if (!val.Equals(""))
                {
                    String strError = "REINSTALLMODE is defined in the property table. This may cause errors.";
                    form1.AddInLineErrorInvoke("40", strError, "Property", "REINSTALLMODE", "Property", ERROR_TYPE.ERROR);
                }
            }
            Table removeIniTable = GetThisTable(form1, "RemoveIniFile");
            if (removeIniTable != null)
            {
                // Action 4, which the message names DeleteTag, requires a Value.
                DataRow[] removeIniRows = removeIniTable.Select("Action=4 AND Value is Null", "", DataViewRowState.CurrentRows);
                foreach (DataRow row in removeIniRows)
                {
                    String strError = "RemoveIniFile entry " + row["RemoveIniFile"] + " must have a value, because the Action is \"DeleteTag\" (4)";
                    form1.AddInLineErrorInvoke("40", strError, "RemoveIniFile", GetPrimaryKey(row), "RemoveIniFile", ERROR_TYPE.ERROR);
                }
            }
        }
        /// <summary>
        /// Class and Extension entries require that their component belongs to their feature.
        /// </summary>
        public static void ICE41(Form1 form1)
        {
            Table clsTable = GetThisTable(form1, "Class");
            T_FeatureComponents featureComponents = (T_FeatureComponents)GetThisTable(form1, "FeatureComponents");

            if (clsTable != null)
            {
                foreach (DataRow row in clsTable.Select("", "", DataViewRowState.CurrentRows))
                {
                    // Each row's (Feature_, Component_) pair must be a FeatureComponents key. With
                    // no FeatureComponents table, every Class and Extension row is reported.
                    if ((featureComponents != null) && featureComponents.Rows.Contains(new object[] { row["Feature_"], row["Component_"] }))
                    {
                        continue;
                    }
                    else
                    {
                        string strError = "Class " + row["CLSID"] + " refernces feature " + row["Feature_"] + " and component " + row["Component_"] + ", but that component is not associated with that feature in the FeatureComponents table";
                        form1.AddInLineErrorInvoke("41", strError, "Class", GetPrimaryKey(row), "Feature_", ERROR_TYPE.ERROR);
                    }
                }
            }
            Table extTable = GetThisTable(form1, "Extension");

            if (extTable != null)
            {
                foreach (DataRow row in extTable.Select("", "", DataViewRowState.CurrentRows))
                {
                    if ((featureComponents != null) && featureComponents.Rows.Contains(new object[] { row["Feature_"], row["Component_"] }))
                    {
                        continue;
                    }
                    else
                    {
                        string strError = "Extension " + row["Extension"] + " refernces feature " + row["Feature_"] + " and component " + row["Component_"] + ", but that component is not associated with that feature in the FeatureComponents table";
                        form1.AddInLineErrorInvoke("41", strError, "Extension", GetPrimaryKey(row), "Feature_", ERROR_TYPE.ERROR);
                    }
                }
            }
        }
        /// <summary>
        /// CLSID that specifies an InProc context may not use an EXE as its implementing file
        /// </summary>
        public static void ICE42(Form1 form1)
        {
            Table clsTable = GetThisTable(form1, "Class");
            T_Component compTable = (T_Component)GetThisTable(form1, "Component");
            T_File fileTable = (T_File)GetThisTable(form1, "File");

            if (clsTable != null)
            {
                // Only rows whose Context is exactly InprocServer or InprocServer32.
                foreach (DataRow row in clsTable.Select("Context='InprocServer' OR Context='InprocServer32'", "", DataViewRowState.CurrentRows))
                {
                    if (compTable != null && row["Component_"] != DBNull.Value)
                    {
                        DataRow compRow = compTable.getDataRow(new object[] { row["Component_"] });
                        // Only components whose key path is a file are tested.
                        if (compTable.getKeyPathType(compRow) == (int)T_Component.CompKeyValue.fileKey)
                        {
                            DataRow keyFileRow = fileTable.getDataRow(new object[] { compRow["KeyPath"] });
                            // Lower-casing and then searching for ".exe" anywhere matches both
                            // APP.EXE and app.exe, as well as a name such as setup.exe.bak.
                            if (keyFileRow["FileName"].ToString().ToLower().IndexOf(".exe") >= 0)
                            {
                                string strError = "CLSID " + row["CLSID"] + " is an InProc server, but the implementing component '" + compRow["Component"] + "' has an EXE ('" + keyFileRow["FileName"] + "' as its KeyFile.";
                                form1.AddInLineErrorInvoke("42", strError, "Class", GetPrimaryKey(row), "Component_", ERROR_TYPE.ERROR);
                            }
                        }
                    }
                }
                // InprocServer and InprocServer32 rows with a DefInprocHandler.
                foreach (DataRow row in clsTable.Select("(Context='InprocServer' OR Context='InprocServer32') AND NOT DefInprocHandler is Null", "", DataViewRowState.CurrentRows))
                {
                    string strError = "CLSID " + row["CLSID"] + " in context '" + row["Context"] + "' specifies a default InProc value. Only LocalServer contexts can have default DefInProc values";
                    form1.AddInLineErrorInvoke("42", strError, "Class", GetPrimaryKey(row), "DefInprocHandler", ERROR_TYPE.ERROR);
                }
            }
        }
        /// <summary>
        /// Components with non-advertised shortcuts must use a registry key under HKCU as their keypath.
        /// </summary>
        public static void ICE43(Form1 form1)
        {
            Table shortcutTable = GetThisTable(form1, "Shortcut");
            Table featureTable = GetThisTable(form1, "Feature");
            Table fileTable = GetThisTable(form1, "File");
            Table regTable = GetThisTable(form1, "Registry");
            Table odbcTable = GetThisTable(form1, "ODBCDataSource");
            T_Component compTable = (T_Component)GetThisTable(form1, "Component");
            if (shortcutTable == null)
            {
                return;
            }
            foreach (DataRow row in shortcutTable.Select("", "", DataViewRowState.CurrentRows))
            {
                string target = (string)row["Target"];
                // A Target that is not a Feature key makes the shortcut non-advertised, and only
                // those shortcuts are tested.
                if (!(featureTable.Rows.Contains(target)))
                {
                    string comp = (string)row["Component_"];
                    DataRow foundRow = compTable.getDataRow(new object[] { comp });
                    // getKeyFileRow resolves the component's key path row in File, Registry or
                    // ODBCDataSource.
                    DataRow keyFile = compTable.getKeyFileRow(foundRow, fileTable, regTable, odbcTable);
                    if (keyFile == null)
                    {
                        string strError = "Component '" + comp + "' has non-advertised shortcuts. Its KeyPath does not exist.";
                        // The row key is written as "component;" to match GetPrimaryKey's form.
                        form1.AddInLineErrorInvoke("43", strError, "Component", comp + ";", "KeyPath", ERROR_TYPE.ERROR);
                    }
                    else if (foundRow["KeyPath"] == DBNull.Value)
                    {
                        string strError = "Component '" + comp + "' has non-advertised shortcuts. It must use a registry key under HKCU as its KeyPath. The KeyPath is currently NULL. ";
                        form1.AddInLineErrorInvoke("43", strError, "Component", comp + ";", "KeyPath", ERROR_TYPE.ERROR);
                    }
                    else
                    {
                        int keyPathType = compTable.getKeyPathType(keyFile);
                        if (keyPathType.Equals((int)T_Component.CompKeyValue.registryKey))
                        {
                            // A registry key path with Root 1 or -1 passes, and continue skips the
                            // finding.
                            if ((Convert.ToInt16(keyFile["Root"]).Equals(1)) || Convert.ToInt16(keyFile["Root"]).Equals(-1))
                            {
                                continue;
                            }
                        }
                        string strError = "Component '" + comp + "' has non-advertised shortcuts. It must use a registry key under HKCU as its KeyPath, not a file.";
                        // The key path type picks the message: a registry key under another root
                        // gets the HKCU wording, and anything else gets the file wording.
                        if (keyPathType.Equals((int)T_Component.CompKeyValue.registryKey))
                        {
                            strError = "Component '" + comp + "' has non-advertised shortcuts. Its KeyPath registry key must fall under HKCU.";

                        }
                        form1.AddInLineErrorInvoke("43", strError, "Component", GetPrimaryKey(foundRow), "KeyPath", ERROR_TYPE.ERROR);
                    }
                }
            }
        }

        /// <summary>
        /// ControlEntry Table Event NewDialog, SpawnDialog, and SpawnWaitDialog must refernce a valid dialog
        /// </summary>
        public static void ICE44(Form1 form1)
        {
            Table eventTable = GetThisTable(form1, "ControlEvent");
            Table diaTable = GetThisTable(form1, "Dialog");
            T_Property propertyTable = (T_Property)form1.getTable("Property");
            if (eventTable != null)
            {
                foreach (DataRow row in eventTable.Select("Event='NewDialog' OR Event='SpawnDialog' OR Event='SpawnWaitDialog'", "", DataViewRowState.CurrentRows))
                {
                    // The argument passes if it, or its value resolved through
                    // GetStringFromProperty, is a Dialog key, or if it starts with '['. Without a
                    // Dialog table, every such event is reported.
                    if (diaTable == null || !diaTable.Rows.Contains(new object[] { propertyTable.GetStringFromProperty((string)row["Argument"]) }) && !diaTable.Rows.Contains(new object[] { (string)row["Argument"] }) && !((string)row["Argument"]).StartsWith("["))
                    {
                        string strError = "Control Event for Control '" + row["Dialog_"] + "." + row["Control_"] + "' is of type " + row["Event"] + ", but its argument " + row["Argument"] + " is not a valid entry in the Dialog Table";
                        form1.AddInLineErrorInvoke("44", strError, "ControlEvent", GetPrimaryKey(row), "Argument", ERROR_TYPE.ERROR);
                    }
                }
            }

        }
        public static void ICE45(Form1 form1)
        {
        }

        public static void ICE46(Form1 form1)
        {
            Table dirTable = GetThisTable(form1, "Directory");
            ArrayList sysProps = new ArrayList(SystemProperties);
            // Sorting with the same case-insensitive comparer is what makes the BinarySearch below
            // valid.
            sysProps.Sort(new System.Collections.CaseInsensitiveComparer());
            if (dirTable != null)
            {
                foreach (DataRow row in dirTable.Select("", "", DataViewRowState.CurrentRows))
                {
                    // An exact match with an installer property is accepted.
                    if (sysProps.Contains((string)row["Directory"]))
                    {
                        continue;
                    }
                    if ((row["Directory"] != DBNull.Value) && !sysProps.Contains((string)row["Directory"]))
                    {
                        // A linear scan reports each installer property that equals the key when
                        // both are upper-cased. Example: TargetDir is reported against TARGETDIR,
                        // while TARGETDIR itself is accepted above.
                        foreach (string sysProp in sysProps)
                        {
                            if (sysProp.ToUpper().Equals(((string)row["Directory"]).ToUpper()))
                            {
                                string strError = "Property " + row["Directory"] + " defined in " + row.Table.TableName + " table differs from another defined property only by case.";
                                form1.AddInLineErrorInvoke("46", strError, row.Table.TableName, GetPrimaryKey(row), "Directory", ERROR_TYPE.WARNING);
                            }
                        }
                    }
                }
            }
            Table propTable = GetThisTable(form1, "Property");
            if (propTable != null)
            {
                foreach (DataRow row in propTable.Select("", "", DataViewRowState.CurrentRows))
                {
                    // Property keys use a case-insensitive BinarySearch instead of the scan. A
                    // non-negative result with no exact match means the name differs only by case.
                    if ((row["Property"] != DBNull.Value) && !sysProps.Contains((string)row["Property"]) && sysProps.BinarySearch((string)row["Property"], new System.Collections.CaseInsensitiveComparer()) >= 0)
                    {
                        string strError = "Property " + row["Property"] + " defined in " + row.Table.TableName + " table differs from another defined property only by case.";
                        form1.AddInLineErrorInvoke("46", strError, row.Table.TableName, GetPrimaryKey(row), "Property", ERROR_TYPE.WARNING);
                    }
                }
            }
        }
        /// <summary>
        /// Number of components belonging to a feature
        /// </summary>
        public static void ICE47(Form1 form1)
        {
            Table featTable = GetThisTable(form1, "Feature");
            Table featComponents = GetThisTable(form1, "FeatureComponents");
            if (featTable != null && featComponents != null)
            {
                foreach (DataRow row in featTable.Select("", "", DataViewRowState.CurrentRows))
                {

                    DataRow[] componentRows = featComponents.Select("Feature_='" + row["Feature"] + "'", "", DataViewRowState.CurrentRows);
                    // The limit is strict: 1600 components pass and 1601 are reported.
                    if (componentRows.Length > 1600)
                    {
                        String strError = "Feature " + row["Feature"] + " has 1600 components. This could cause problems on Win9X systems. You should try to have less than 800 components per feature.";
                        form1.AddInLineErrorInvoke("47", strError, "Feature", GetPrimaryKey(row), "Feature", ERROR_TYPE.ERROR);
                    }
                }
            }
        }
        /// <summary>
        /// Property table defines a directory as a drive letter
        /// </summary>
        public static void ICE48(Form1 form1)
        {
            Table dirTable = GetThisTable(form1, "Directory");
            Table propTable = GetThisTable(form1, "Property");
            if (dirTable == null || propTable == null)
            {
                return;
            }

            foreach (DataRow row in dirTable.Select("", "", DataViewRowState.CurrentRows))
            {
                if (propTable.Rows.Contains(row["Directory"]))
                {
                    string val = (string)propTable.getDataRow(new object[] { row["Directory"] })["Value"];
                    // A value with ":\" at index 1, such as C:\Program Files, is taken as a local
                    // drive path.
                    if ((val).IndexOf(":\\") == 1)
                    {
                        String strError = "Directory '" + row["Directory"] + " appears to be hardcode in the property table to a local drive.";
                        form1.AddInLineErrorInvoke("48", strError, "Directory", GetPrimaryKey(row), "Directory", ERROR_TYPE.ERROR);
                    }
                }
            }
        }
        /// <summary>
        /// If the Font Table File_ column contains a file with a .ttf or .ttc extension, then the FontTitle column
        /// must be null.
        /// Otherwise the FontTitle column must be non-NULL
        /// </summary>
        public static void ICE51(Form1 form1)
        {
            Table fontTable = GetThisTable(form1, "Font");
            Table fileTable = GetThisTable(form1, "File");
            if ((fontTable == null) || (fileTable == null))
            {
                return;
            }

            foreach (DataRow row in fontTable.Select("", "", DataViewRowState.CurrentRows))
            {
                // The relation "Font:File" gives the font's File row.
                DataRow fileRow = row.GetParentRow("Font:File");
                if (fileRow != null)
                {
                    // GetExtension takes the text after the last '.', so for "ARIAL.TTF|arial.ttf"
                    // it sees the long name's extension.
                    string ext = System.IO.Path.GetExtension((string)fileRow["FileName"]);
                    // Compared lower-cased, so .TTF and .ttc both count.
                    if (ext.ToLower().Equals(".ttf") || ext.ToLower().Equals(".ttc"))
                    {
                        if (row["FontTitle"] != DBNull.Value)
                        {
                            String strError = "Font '" + row["File_"] + "' is a TTC\\TTF font, but also has a title.";
                            // The key passed is the File row's key, while the table named is Font.
                            form1.AddInLineErrorInvoke("51", strError, "Font", GetPrimaryKey(fileRow), "File_", ERROR_TYPE.WARNING);
                        }

                    }
                    else
                    {
                        if (row["FontTitle"] == DBNull.Value)
                        {
                            string strError = "Font '" + row["File_"] + "' does not have a title. Only TTC\\TTF fonts do not have titles.";
                            form1.AddInLineErrorInvoke("51", strError, "Font", GetPrimaryKey(fileRow), "File_", ERROR_TYPE.WARNING);
                        }
                    }

                }
            }
        }
        /// <summary>
        /// All AppSearch.Property column entries must be upper case.
        /// </summary>
        public static void ICE52(Form1 form1)
        {
            Table appTable = GetThisTable(form1, "AppSearch");
            if (appTable != null)
            {
                foreach (DataRow row in appTable.Select("", "", DataViewRowState.CurrentRows))
                {
                    string data = ((string)row["Property"]);
                    // Example: MYPROP passes, while MyProp is reported as a warning.
                    if (!data.ToUpper().Equals(data))
                    {
                        string strError = "Property '" + data + "' in AppSearch row '" + data + "'.'" + row["Signature_"] + "' is not public. It should be all uppercase.";
                        form1.AddInLineErrorInvoke("52", strError, "AppSearch", GetPrimaryKey(row), "Property", ERROR_TYPE.WARNING);
                    }
                }
            }

        }
        /// <summary>
        /// Registry Table Key column does not contain a substring matching "Microsoft\Windows\Installer"
        /// </summary>
        public static void ICE53(Form1 form1)
        {
            Table regTable = GetThisTable(form1, "Registry");
            if (regTable != null)
            {
                foreach (DataRow row in regTable.Select("", "", DataViewRowState.CurrentRows))
                {
                    // Matching runs on the lower-cased key, so any casing of the substring is
                    // reported.
                    if (row["Key"].ToString().ToLower().IndexOf("microsoft\\windows\\installer") >= 0)
                    {
                        string strError = "Registry Key '" + row["Registry"] + "' writes Installer internal or policy information.";
                        form1.AddInLineErrorInvoke("53", strError, "Registry", GetPrimaryKey(row), "Key", ERROR_TYPE.WARNING);
                    }
                }
            }
        }
        /// <summary>
        /// Component Table, key path is a file, is that file referenced in another file's version column
        /// </summary>
        public static void ICE54(Form1 form1)
        {
            T_Component compTable = (T_Component)GetThisTable(form1, "Component");
            Table fileTable = GetThisTable(form1, "File");
            if (compTable == null || fileTable == null)
            {
                return;
            }
            Table regTable = GetThisTable(form1, "Registry");
            Table odbcTable = GetThisTable(form1, "ODBCDataSource");
            foreach (DataRow row in compTable.Select("", "", DataViewRowState.CurrentRows))
            {
                DataRow keyRow = compTable.getKeyFileRow(row, fileTable, regTable, odbcTable);
                // Only file key paths are tested.
                if (compTable.getKeyPathType(keyRow) == (int)T_Component.CompKeyValue.fileKey)
                {
                    string keyPath = (string)row["KeyPath"];
                    DataRow foundRow = fileTable.getDataRow(new object[] { keyPath });
                    // The key path file's Version column names another File row, which makes the
                    // key path a companion file. This is reported as a warning.
                    if ((foundRow != null) && (foundRow["Version"] != DBNull.Value) && fileTable.Rows.Contains(foundRow["Version"]))
                    {
                        String strError = "Component '" + row["Component"] + "' uses file '" + keyPath + "' as its KeyPath, but the file's version is provided by the file '" + foundRow["Version"] + "'";
                        form1.AddInLineErrorInvoke("54", strError, "Component", GetPrimaryKey(row), "KeyPath", ERROR_TYPE.WARNING);
                    }
                }
            }
        }
        /// <summary>
        /// LockObject items must be monolithic keys. Item must exist in the Root key.
        /// </summary>
        public static void ICE55(Form1 form1)
        {
            Table permTable = GetThisTable(form1, "LockPermissions");
            if (permTable == null)
            {
                return;
            }
            foreach (DataRow row in permTable.Select("", "", DataViewRowState.CurrentRows))

            {

                string curTable = (string)row["Table"];
                // Locks on CreateFolder rows are looked up in the Directory table.
                if (curTable.Equals("CreateFolder"))
                {
                    curTable = "Directory";
                }
                Table foundTable = GetThisTable(form1, curTable);
                // A single-value key lookup; a missing table counts as not found.
                if (foundTable == null || !foundTable.Rows.Contains(row["LockObject"]))
                {
                    String strError = "Could not find item '" + row["LockObject"] + "' in table '" + curTable + "' which is referenced in the LockPermissions table.";
                    form1.AddInLineErrorInvoke("55", strError, "LockPermissions", GetPrimaryKey(row), "LockObject", ERROR_TYPE.ERROR);
                }
                else if (row["Permission"] == DBNull.Value)
                {
                    // A found object with a null Permission is reported.
                    string strError = "LockObject '" + row["LockObject"] + "'.'" + curTable + "' in the LockPermissions table has a null Permissoin value.";
                    form1.AddInLineErrorInvoke("55", strError, "LockPermissions", GetPrimaryKey(row), "LockObject", ERROR_TYPE.ERROR);
                }

            }
        }
        /// <summary>
        /// Check to see that a component cannot install both per machine and per user data
        /// </summary>
        public static void ICE57(Form1 form1)
        {
            T_Component compTable = (T_Component)GetThisTable(form1, "Component");
            T_Directory dirTable = (T_Directory)GetThisTable(form1, "Directory");
            if (compTable == null)
            {
                return;
            }
            foreach (DataRow row in compTable.Select("", "", DataViewRowState.CurrentRows))
            {
                string component = (string)row["Component"];
                bool user = false;
                bool machine = false;
                // user, machine and userOrMachine collect the kinds of data the component
                // installs.
                bool userOrMachine = false;

                DataRow[] regRows = row.GetChildRows("Registry:Component");
                foreach (DataRow regRow in regRows)
                {
                    // Registry rows are classified by Root: 1 is per user, -1 is either, and any
                    // other value is per machine.
                    if (Convert.ToInt32(regRow["Root"]) == 1)
                    {
                        user = true;
                    }
                    else if (Convert.ToInt32(regRow["Root"]) == -1)
                    {
                        userOrMachine = true;
                    }
                    else
                    {
                        machine = true;
                    }
                }
                // Files and shortcuts are examined only while per-user and per-machine data have
                // not both been found.
                if (!user || !machine)
                {
                    if (dirTable != null && row.GetChildRows("File:Component").Length > 0)
                    {
                        string dir = (string)row["Directory_"];
                        // A component with files counts its directory as per user or per machine,
                        // using IsUserDir.
                        if (IsUserDir(dirTable, dir, false))
                        {
                            user = true;
                        }
                        else
                        {
                            machine = true;
                        }
                    }

                }
                Table shortcutTable = GetThisTable(form1, "Shortcut");
                if (!user || !machine)
                {
                    if (shortcutTable != null)
                    {
                        DataRow[] scRows = row.GetChildRows("Shortcut:Component");
                        Table featTable = GetThisTable(form1, "Feature");
                        foreach (DataRow scRow in scRows)
                        {
                            // Only non-advertised shortcuts, whose Target is not a Feature key,
                            // are classified, by the shortcut's own directory.
                            if (featTable == null || !featTable.Rows.Contains(scRow["Target"]))
                            {
                                string dir = (string)scRow["Directory_"];
                                if (IsUserDir(dirTable, dir, false))
                                {
                                    user = true;
                                }
                                else
                                {
                                    machine = true;
                                }
                            }
                        }
                    }

                }
                bool hasError = false;
                // A finding needs per-user or either-way data together with per-machine data.
                if (user || userOrMachine)
                {
                    if (machine)
                    {
                        Table registryTable = GetThisTable(form1, "Registry");
                        Table fileTable = GetThisTable(form1, "File");
                        // The key path row is resolved without the ODBCDataSource table.
                        DataRow keyRow = compTable.getKeyFileRow(row, fileTable, registryTable, null);

                        int keyPathType = compTable.getKeyPathType(keyRow);
                        // A registry key path under Root 1 gives the HKCU warning and suppresses
                        // the other messages.
                        if (keyPathType.Equals((int)T_Component.CompKeyValue.registryKey))
                        {
                            int root = Convert.ToInt32(keyRow["Root"]);
                            if (root.Equals(1))
                            {

                                String strError = "Component '" + row["Component"] + "' has both per-user and per-machine data with a HKCU KeyPath.";
                                form1.AddInLineErrorInvoke("57", strError, "Component", GetPrimaryKey(row), "Component", ERROR_TYPE.WARNING);
                                hasError = true;

                            }
                        }
                        if (!hasError)
                        {
                            // Otherwise, either-way registry data gives a warning, and plain
                            // per-user data with a per-machine key path gives an error. Example: a
                            // Root 1 registry value plus files under ProgramFilesFolder, with a
                            // file key path, gives the error.
                            if (userOrMachine)
                            {
                                string strError = "Component '" + row["Component"] + "' has a registry entry which can be either per-user or per-machine with a per-machine KeyPath.";
                                form1.AddInLineErrorInvoke("57", strError, "Component", GetPrimaryKey(row), "Component", ERROR_TYPE.WARNING);
                            }
                            else
                            {
                                string strError = "Component '" + row["Component"] + "' has both per-user and per-machine data with a per-machine KeyPath.";
                                form1.AddInLineErrorInvoke("57", strError, "Component", GetPrimaryKey(row), "Component", ERROR_TYPE.ERROR);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Builds its list on each call from SCUserDirectories or UserDirectories, then walks from
        /// dir up the parent chain and returns true at the first listed key. Example: MyData, whose
        /// parent is AppDataFolder, is a user directory. The walk ends when GetParentDirectory
        /// yields null.
        /// </summary>
        private static bool IsUserDir(T_Directory dirTable, string dir, bool isSC)
        {

            ArrayList userDirs = new ArrayList();
            if (isSC)
            {
                foreach (string dirStr in SCUserDirectories)
                {
                    userDirs.Add(dirStr);
                }
            }
            else
            {
                foreach (string dirStr in UserDirectories)
                {
                    userDirs.Add(dirStr);
                }
            }
            while (dir != null)
            {
                if (userDirs.Contains(dir))
                {
                    return true;
                }

                dir = dirTable.GetParentDirectory(dir);
            }
            return false;
        }

        /// <summary>
        /// The media table has at most 80 entries
        /// </summary>
        public static void ICE58(Form1 form1)
        {
            Table mediaTable = GetThisTable(form1, "Media");
            if (mediaTable == null)
            {
                return;
            }
            // More than 80 rows is reported: 80 passes and 81 does not. No row key is given.
            if (GetThisTable(form1, "Media").Rows.Count > 80)
            {
                String strError = "This package has " + GetThisTable(form1, "Media").Rows.Count.ToString() + " media entries. Packages are limited to 80 entries in the media table.";
                form1.AddInLineErrorInvoke("58", strError, "Media", null, "", ERROR_TYPE.ERROR);
            }
        }
        /// <summary>
        /// FeatureComponents Table contains every row that is implied by the shortcut table.
        /// </summary>
        public static void ICE59(Form1 form1)
        {
            Table shortcutTable = GetThisTable(form1, "Shortcut");
            Table featureTable = GetThisTable(form1, "Feature");
            Table featComp = GetThisTable(form1, "FeatureComponents");

            if (shortcutTable == null)
            {
                return;
            }
            foreach (DataRow row in shortcutTable.Select("", "", DataViewRowState.CurrentRows))
            {
                // Only advertised shortcuts, whose Target is a Feature key, are tested, and the
                // (Target, Component_) pair must be a FeatureComponents key.
                if (featureTable.Rows.Contains(row["Target"]) && (featComp.Rows.Contains(new object[] { row["Target"], row["Component_"] }) == false))
                {
                    string strError = "The shortcut " + row["Shortcut"] + " activates component " + row["Component_"] + " and advertises feature " + row["Target"] + " but there is no mapping between " + row["Target"] + " and component " + row["Component_"] + " in the FeatureComponents table.";
                    form1.AddInLineErrorInvoke("59", strError, "Shortcut", GetPrimaryKey(row), "Shortcut", ERROR_TYPE.ERROR);

                }
            }

        }
        /// <summary>
        /// All versioned files that are not fonts or companion files should also have a language
        /// </summary>
        public static void ICE60(Form1 form1)
        {
            Table fileTable = GetThisTable(form1, "File");
            Table fontTable = GetThisTable(form1, "Font");
            if (fileTable == null)
            {
                return;
            }
            // Files that have a version but no language.
            foreach (DataRow row in fileTable.Select("Language is Null AND NOT Version is Null", "", DataViewRowState.CurrentRows))
            {
                // A Version holding a File key marks a companion file, which is skipped.
                if (!fileTable.Rows.Contains(row["Version"]))
                {
                    // Files that are Font keys are skipped too.
                    if ((fontTable == null) || (!fontTable.Rows.Contains(row["File"])))
                    {

                        String strError = "The file " + row["File"] + " is not a Font, and its version is not a companion file refernece. It should have a language specified in the Language column.";
                        form1.AddInLineErrorInvoke("60", strError, "File", GetPrimaryKey(row), "Language", ERROR_TYPE.WARNING);
                    }
                }
            }

            // Hash check (hash should be null if file is versioned);
            Table hashTable = GetThisTable(form1, "MsiFileHash");
            if (hashTable != null)
            {
                foreach (DataRow row in fileTable.Select("NOT Version is Null", "", DataViewRowState.CurrentRows))
                {
                    // Any versioned file with an MsiFileHash row, reached through the
                    // "MsiFileHash:File" relation, is an error.
                    if (row.GetChildRows("MsiFileHash:File").Length > 0)
                    {
                        string strError = "The file " + row["File"] + " is Versioned. It cannot be hashed.";
                        form1.AddInLineErrorInvoke("60", strError, "File", GetPrimaryKey(row), "File", ERROR_TYPE.ERROR);
                    }
                }
            }


        }
        /// <summary>
        /// Checks the upgrade table for validity 
        /// String comparis given version like 1.2.3.4
        /// </summary>
        public static void ICE61(Form1 form1)
        {
            Table upgradeTable = GetThisTable(form1, "Upgrade");
            T_Property propertyTable = (T_Property)form1.getTable("Property");
            if (upgradeTable == null)
            {
                return;
            }
            // Only Upgrade rows with an ActionProperty are tested.
            foreach (DataRow row in upgradeTable.Select("NOT ActionProperty  is Null", "", DataViewRowState.CurrentRows))
            {
                string action = (string)row["ActionProperty"];
                // SecureCustomProperties is split on ';' into the list of secure names, rebuilt
                // for each row.
                string[] securePropArray = propertyTable.getProperty("SecureCustomProperties").Split(new char[] { ';' });
                ArrayList secureProps = new ArrayList();
                foreach (string s in securePropArray)
                {
                    secureProps.Add(s);
                }
                string prodVersion = propertyTable.getProperty("ProductVersion");
                // The rules form an else-if chain, so each row gives at most one finding: the
                // first rule it breaks.
                if (propertyTable.Rows.Contains(row["ActionProperty"]))
                {
                    string strError = "The Upgrade.ActionProperty : " + row["UpgradeCode"] + " is authored in the property table.";
                    form1.AddInLineErrorInvoke("61", strError, "Upgrade", GetPrimaryKey(row), "ActionProperty", ERROR_TYPE.ERROR);
                }
                else if (!action.ToUpper().Equals(action))
                {
                    string strError = "Upgrade.ActionProperty " + action + " must not contain lowercase";
                    form1.AddInLineErrorInvoke("61", strError, "Upgrade", GetPrimaryKey(row), "ActionProperty", ERROR_TYPE.ERROR);
                }
                else if (!secureProps.Contains(action))
                {
                    string strError = "Upgrade.ActionProperty " + action + " must be added to the SecureProperties property.";
                    form1.AddInLineErrorInvoke("61", strError, "Upgrade", GetPrimaryKey(row), "ActionProperty", ERROR_TYPE.ERROR);
                }
                else if ((row["VersionMin"] == DBNull.Value) && (row["VersionMax"] == DBNull.Value))
                {
                    string strError = "Upgrade.VersionMin and Upgrade.VersionMax cannot both be null. UpgradeCode is " + row["UpgradeCode"];
                    form1.AddInLineErrorInvoke("61", strError, "Upgrade", GetPrimaryKey(row), "ActionProperty", ERROR_TYPE.ERROR);
                }
                else if ((row["VersionMin"] != DBNull.Value) && (row["VersionMax"] != DBNull.Value) && CompareVersionString((string)row["VersionMin"], (string)row["VersionMax"]) >= 0)
                {
                    // Example: VersionMin 1.0 and VersionMax 1.0 compare equal, giving 0, which is
                    // reported. VersionMin 1.0 with VersionMax 2.0 passes.
                    string strError = "Upgrade.VersionMax can not be less than Version.Max (" + row["UpgradeCode"] + ")";
                    form1.AddInLineErrorInvoke("61", strError, "Upgrade", GetPrimaryKey(row), "ActionProperty", ERROR_TYPE.ERROR);
                }
                else if ((row["VersionMax"] != DBNull.Value) && CompareVersionString(prodVersion, (string)row["VersionMax"]) < 0)
                {
                    // Example: ProductVersion 1.5.0 against VersionMax 2.0.0 compares as -1 and is
                    // reported, while ProductVersion 2.0.0 against 2.0.0 passes.
                    string strError = "This product should remove only older versions of itself. The Maximum version is not les than the current product. (" + row["VersionMax"] + ")";
                    form1.AddInLineErrorInvoke("61", strError, "Upgrade", GetPrimaryKey(row), "ActionProperty", ERROR_TYPE.ERROR);
                }
            }

        }


        /// <summary>
        /// Component with file or registry keypaths and naming the component in a IsolatedComponent
        /// </summary>
        private static void ICE62(Form1 form1)
        {
            Table isoTable = GetThisTable(form1, "IsolatedComponent");
            T_Component compTable = (T_Component)GetThisTable(form1, "Component");
            if (isoTable == null)
            {
                return;
            }

            foreach (DataRow row in isoTable.Select("", "", DataViewRowState.CurrentRows))
            {
                string app = (string)row["Component_Application"];
                string shared = (string)row["Component_Shared"];
                DataRow  appRow = compTable.getDataRow(new object[] { app });
                DataRow sharedRow = compTable.getDataRow(new object[] { shared });
                // Attributes of the shared component, tested below for bit 8.
                int sharedAttributes = Convert.ToInt32(sharedRow["Attributes"]);
                // The application component's key path must be a file. Otherwise the first finding
                // is made, and the shared component is not tested.
                if (compTable.getKeyPathType(appRow) != (int)T_Component.CompKeyValue.fileKey)
                {
                    string strError = "The component '" + app + "' is listed as an isolated application component is the IsolatedComponent table, but the key path is not a file.";
                    form1.AddInLineErrorInvoke("62", strError, "IsolatedComponent", GetPrimaryKey(row), "Component_Application", ERROR_TYPE.ERROR);
                }
                else if ((sharedAttributes & 8) == 0)
                {
                    string strError = "The component '" + shared + "' is listed as an isolated shared component is the IsolatedComponent table, but is not marked with the SharedDllRefCount attribute.";
                    form1.AddInLineErrorInvoke("62", strError, "IsolatedComponent", GetPrimaryKey(row), "Component_Application", ERROR_TYPE.ERROR);
                }
				else if(sharedRow["Condition"] != DBNull.Value)
				{
					// Reached only when the key path test and the bit 8 test both pass; a non-null
					// Condition on the shared component is then reported.
					string strError = "The component '" + shared + "' is listed as an isolated shared component is the IsolatedComponent table, and is conditionalized. Isolated shared components conditions should never chnage from TRUE to FALSE";
					form1.AddInLineErrorInvoke("62", strError, "IsolatedComponent", GetPrimaryKey(row), "Component_Application", ERROR_TYPE.ERROR);
				}
            }
        }
        private static void ICE63(Form1 form1)
        {

        }
        private static void ICE64(Form1 form1)
        {
            T_Directory dirTable = (T_Directory)GetThisTable(form1, "Directory");
            T_RemoveFile removeFileTable = (T_RemoveFile)GetThisTable(form1, "RemoveFile");
            if (dirTable == null)
            {
                return;
            }
            // A copy of UserDirectories, built once for the walks below.
            ArrayList userDirs = new ArrayList();
            foreach (string dirStr in UserDirectories)
            {
                userDirs.Add(dirStr);
            }
            foreach (DataRow row in dirTable.Select("", "", DataViewRowState.CurrentRows))
            {
                string dir = (string)row["Directory"];
                // Walks from each directory up its parent chain.
                while (dir != null)
                {
                    // Directories that AStandardProperties accepts are never reported, even inside
                    // the profile.
                    if (userDirs.Contains(dir) && !dirTable.AStandardProperties((string)row["Directory"]))
                    {
                        // A profile directory needs a RemoveFile row naming it, with InstallMode 2
                        // and a null FileName; one such row is enough.
                        if (removeFileTable == null || removeFileTable.Select("DirProperty='" + row["Directory"] + "' AND InstallMode=2 AND FileName is Null", "", DataViewRowState.CurrentRows).Length <= 0)
                        {
                            string strError = "The directory '" + row["Directory"] + "' is in the user profile but is not listed in the RemoveFile table.";
                            form1.AddInLineErrorInvoke("64", strError, "Directory", GetPrimaryKey(row), "Directory", ERROR_TYPE.ERROR);
                            // The break gives at most one finding per directory.
                            break;
                        }
                    }
                    // Without a finding, the walk continues toward the root and repeats the same
                    // RemoveFile test at each listed ancestor.
                    dir = dirTable.GetParentDirectory(dir);
                }
            }
        }
        private static void ICE65(Form1 form1)
        {

        }
        private static void ICE66(Form1 form1)
        {

        }
        /// <summary>
        /// non-advertised shortcuts from files must be in the same component as the targeted file.
        /// </summary>
        private static void ICE67(Form1 form1)
        {
            Table shortcutTable = GetThisTable(form1, "Shortcut");
            T_Property propertyTable = (T_Property)GetThisTable(form1, "Property");
            T_File fileTable = (T_File)GetThisTable(form1, "File");
            if (shortcutTable == null)
            {
                return;
            }
            foreach (DataRow row in shortcutTable.Select("", "", DataViewRowState.CurrentRows))
            {
                // Only bracketed targets are tested.
                if (row["Target"].ToString().StartsWith("[") && row["Target"].ToString().EndsWith("]"))
                {
                    // A "[#key]" or "[!key]" target names the File row by its key.
                    string file = row["Target"].ToString().Trim('[', ']');
                    // Example: "[#App.exe]" trims to "#App.exe", and the key App.exe is looked up
                    // in File. A trimmed target that does not start with '#' or '!' is not looked
                    // up.
                    DataRow foundRow = fileTable != null && (file.StartsWith("#") || file.StartsWith("!")) ? fileTable.getDataRow(new object[] { file.Substring(1) }) : null;
                    if (foundRow != null)
                    {
                        string comp = (string)foundRow["Component_"];
                        // The target file and the shortcut must belong to the same component.
                        if (!comp.Equals((string)row["Component_"]))
                        {
                            string strError = "The shortcut '" + row["Shortcut"] + "' is a non-advertised shortcut with a file target. The shortcut and target file are not in the same component.";
                            form1.AddInLineErrorInvoke("67", strError, "Shortcut", GetPrimaryKey(row), "Shortcut", ERROR_TYPE.ERROR);
                        }
                    }
                }
            }
        }


        private static void ICE68(Form1 form1)
        {
            Table customTable = GetThisTable(form1, "CustomAction");
            if (customTable == null)
            {
                return;
            }
            foreach (DataRow row in customTable.Select("", "", DataViewRowState.CurrentRows))
            {
                int typeVal = Convert.ToInt32(row["Type"]);
                // Example: 2048 or 2049 is reported, while 3072 (2048 plus 1024) and 1024 alone
                // pass.
                if (((typeVal & 2048) > 0) && ((typeVal & 1024) == 0))
                {
                    string strError = "Invalid custom action type for custom action '" + (string)row["Action"] + "'";
                    form1.AddInLineErrorInvoke("68", strError, "CustomAction", GetPrimaryKey(row), "Type", ERROR_TYPE.ERROR);
                }
            }
        }
        private static void ICE69(Form1 form1)
        {
            Table valTable = GetThisTable(form1, "_Validation");
            if (valTable == null)
            {
                return;
            }
            // Only columns of category Formatted are scanned.
            DataRow[] formattedColumnRows = valTable.Select("Category='Formatted'", "", DataViewRowState.CurrentRows);
            foreach (DataRow row in formattedColumnRows)
            {
                Table searchTable = GetThisTable(form1,(string)row["Table"]);
                string searchCol = (string)row["Column"];
                // The table must have the column and a Component_ column to compare against.
                if ((searchTable != null) && searchTable.Columns.Contains(searchCol) && searchTable.Columns.Contains("Component_"))
                {
                     
                    DataRow[] formattedRows = searchTable.Select("Not " + searchCol + " is Null", "", DataViewRowState.CurrentRows);
                    foreach (DataRow formattedRow in formattedRows)
                    {
                        string curString = (string)formattedRow[searchCol];
                        int startFrom = 0;
                        // The loop continues while a "[$" or "[#" remains after startFrom.
                        while (((curString.IndexOf("[$", startFrom) >= 0) || (curString.IndexOf("[#", startFrom) >= 0)) && (curString.IndexOf("]") >= 0))
                        {
                            // IndexOf returns -1 when no "[$" exists, so startIndex is then 1 and
                            // the "[#" reference is taken instead.
                            int startIndex = curString.IndexOf("[$", startFrom) + 2;
                            if (startIndex < 2)
                            {
                                startIndex = curString.IndexOf("[#", startFrom) + 2;
                            }

                            // len runs to the next ']' after the reference start.
                            int len = curString.IndexOf("]", startIndex) - startIndex;
                            // The next search starts after that ']'.
                            startFrom = startIndex + len + 1;
                            string componentString = curString.Substring(startIndex, len);
                            // Example: "[$MyComp]\bin" gives startIndex 2, the ']' at 8, len 6 and
                            // the name MyComp, after which startFrom is 9.
                            componentString = componentString.TrimStart(new char[] { '#' }).TrimEnd(new char[] { '$' });
                            // The name must equal the row's Component_. Each mismatch is one
                            // finding, so a value with two mismatched references gives two.
                            if (!componentString.Equals((string)formattedRow["Component_"]))
                            {
                                string strError = "Mismatched component reference. Entry '" + formattedRow[0] + "' of the " + searchTable.TableName + " table belongs to the component '" + formattedRow["Component_"] + "'. However, the formatted string in column '" + searchCol + "' references component '" + componentString + "'.";
                                form1.AddInLineErrorInvoke("69", strError, searchTable.TableName, GetPrimaryKey(formattedRow), searchCol, ERROR_TYPE.ERROR);
                            }
                        }
                    }
                }
            }
        }
        private static void ICE70(Form1 form1)
        {
            Table regTable = GetThisTable(form1, "Registry");
            if (regTable == null)
            {
                return;
            }
            // Only a Value of exactly "#" is selected.
            DataRow[] rows = regTable.Select("Value='#'", "", DataViewRowState.CurrentRows);
            foreach (DataRow row in rows)
            {
                string strError = "The value '#' is an invalid numeric value for registry entry " + row["Registry"] + ". If you meant to use a string then the string entry must be preceded by ## not #.";
                form1.AddInLineErrorInvoke("70", strError, "Registry", GetPrimaryKey(row), "Value", ERROR_TYPE.ERROR);
            }
        }
        private static void ICE71(Form1 form1)
        {
            Table medTable = GetThisTable(form1, "Media");
            // A missing Media table is reported the same way as a table with no DiskId 1 row.
            if ((medTable == null) || medTable.Select("DiskId=1", "", DataViewRowState.CurrentRows).Length <= 0)
            {
                String strError = "The Media table requires an entry with DiskId=1.";
                form1.AddInLineErrorInvoke("71", strError, "Media", null, "DiskId", ERROR_TYPE.ERROR);
            }
        }
        private static void ICE72(Form1 form1)
        {
            Table advTable = GetThisTable(form1, "AdvtExecuteSequence");
            Table caTable = GetThisTable(form1, "CustomAction");
            if ((advTable == null) || (caTable == null))
            {
                return;
            }
            foreach (DataRow row in advTable.Select("", "", DataViewRowState.CurrentRows))
            {
                // Actions that are not CustomAction keys, such as standard actions, are skipped.
                DataRow customActionRow = caTable.getDataRow(new object[] { row["Action"] });
                if (customActionRow != null)
                {
                    int type = Convert.ToInt32(customActionRow["Type"]);
                    // The type is compared exactly, so 19, 35 or 51 with any option bits added
                    // falls to default.
                    switch (type)
                    {
                        case 19: // Error.
                            break;
                        case 35: // Directory.
                            break;
                        case 51: // Property.
                            break;

                        // Any other custom action type in AdvtExecuteSequence is reported.
                        default:
                            string strError = "Custom Action '" + row["Action"] + "' in the AdvtExecuteSequence table is not allowed. Only built-in custom actions are allowed (Type 19, 35, 51).";
                            form1.AddInLineErrorInvoke("72", strError, "AdvtExecuteSequence", GetPrimaryKey(row), "Action", ERROR_TYPE.ERROR);
                            break;
                    }
                }
            }
        }
        private static void ICE73(Form1 form1)
        {
            T_Property propTable = (T_Property)GetThisTable(form1, "Property");
            if (propTable == null)
            {
                return;
            }
            string prodCode = propTable.getProperty("ProductCode");
            // The code is compared against fixed product codes, one of them matched only by its
            // prefix and suffix; any match is an error.
            if (prodCode.Equals("{80F7E030-A751-11D2-A7D4-006097C99860}") || prodCode.Equals("{000C1101-0000-0000-C000-000000000047}") || (prodCode.StartsWith("{8FC7") && prodCode.EndsWith("88A0-4b41-82B8-8905D4AA904C}")))
            {
                String strError = "This package uses a product code that is used by one of the sdk example packages. Change the product code";
                form1.AddInLineErrorInvoke("73", strError, "Property", "ProductCode", "Property", ERROR_TYPE.ERROR);
            }
        }
        private static void ICE74(Form1 form1)
        {
            T_Property propTable = (T_Property)GetThisTable(form1, "Property");
            if (propTable == null)
            {
                return;
            }
            string val = propTable.getProperty("FASTOEM");
            // Any non-empty FASTOEM is an error.
            if (!val.Equals(""))
            {
                string strError = "The FASTOEM property cannot be authored in the Property table.";
                form1.AddInLineErrorInvoke("74", strError, "Property", "FASTOEM", "Property", ERROR_TYPE.ERROR);
            }
            val = propTable.getProperty("UpgradeCode");
            // An empty or unset UpgradeCode is only a warning.
            if (val.Equals(""))
            {
                string strError = "The UpgradeCode property is not authored in the Property table. It is strongly recommended that authors of installation packages specify an UpgradeCode for their application.";
                form1.AddInLineErrorInvoke("74", strError, "Property", "UpgradeCode", "Property", ERROR_TYPE.WARNING);
            }
        }
        private static void ICE75(Form1 form1)
        {
            Table caTable = GetThisTable(form1, "CustomAction");
            if (caTable == null)
            {
                return;
            }
            ArrayList seqTables = new ArrayList();
            seqTables.Add("InstallUISequence");
            seqTables.Add("InstallExecuteSequence");
            seqTables.Add("AdminUISequence");
            seqTables.Add("AdminExecuteSequence");

            // Types exactly 17, 18, 21 or 22.
            DataRow[] caRows = caTable.Select("Type=17 OR Type=18 OR Type=21 OR Type=22", "", DataViewRowState.CurrentRows);
            foreach (DataRow row in caRows)
            {
                string action = (string)row["Action"];
                // Each of the four sequence tables that schedules the action is tested separately.
                foreach (string seqTable in seqTables)
                {
                    Table curTable = GetThisTable(form1, seqTable);
                    if (curTable != null)
                    {
                        DataRow foundRow = curTable.getDataRow(new object[] { action });
                        if (foundRow != null)
                        {
                            int thisSeq = Convert.ToInt32(foundRow["Sequence"]);
                            DataRow cfRow = curTable.getDataRow(new object[] { "CostFinalize" });
                            // A table with the action but without CostFinalize gives its own
                            // error.
                            if (cfRow == null)
                            {
                                string strError = "CostFinalize is missing from '" + seqTable + "'. " + action + " is a custom action whose source is an installed file. It must be sequenced after the CostFinalize action.";
                                form1.AddInLineErrorInvoke("75", strError, seqTable, action, "Action", ERROR_TYPE.ERROR);
                            }
                            else if (Convert.ToInt32(cfRow["Sequence"]) >= thisSeq)
                            {
                                // Equal sequence numbers count as not after, so CostFinalize at
                                // 1000 with the action at 1000 is reported.
                                string strError = action + " is a custom action whose source is an installed file.  It must be sequenced after the CostFinalize action in the " + seqTable + " table";
                                form1.AddInLineErrorInvoke("75", strError, seqTable, action, "Action", ERROR_TYPE.ERROR);

                            }

                        }
                    }
                }
            }
        }
        private static void ICE76(Form1 form1)
        {
            Table sfpTable = GetThisTable(form1, "FileSFPCatalog");
            Table bindTable = GetThisTable(form1, "BindImage");
            if ((sfpTable == null) || (bindTable == null))
            {
                return;
            }
            foreach (DataRow row in sfpTable.Select("", "", DataViewRowState.CurrentRows))
            {
                // BindImage is keyed by File_, so one lookup tells whether the file is bound.
                if (bindTable.Rows.Contains(row["File_"]))
                {
                    String strError = "File '" + row["File_"] + "' references a SFP catalog. Therefore it cannot be in the BindImage table.";
                    form1.AddInLineErrorInvoke("76", strError, "FileSFPCatalog", GetPrimaryKey(row), "File_", ERROR_TYPE.ERROR);
                }
            }
        }
        private static void ICE77(Form1 form1)
        {
        }
        private static void ICE78(Form1 form1)
        {
            Table advTable = GetThisTable(form1, "AdvtUISequence");
            if (advTable == null)
            {
                return;
            }
            // Every row is reported, so the table must be empty or absent.
            foreach (DataRow row in advTable.Select("", "", DataViewRowState.CurrentRows))
            {
                String strError = "Action '" + row["Action"] + "' found in AdvtUISequence table. No UI is allowed during advertising. Therefore AdvtUISequence table must be empty or not present.";
                form1.AddInLineErrorInvoke("78", strError, "AdvtUISequence", GetPrimaryKey(row), "Action", ERROR_TYPE.ERROR);
            }
        }
        private static void ICE79(Form1 form1)
        {
            Table valTable = GetThisTable(form1, "_Validation");
            // Without _Validation the check cannot find condition columns, so it warns and
            // returns.
            if (valTable == null)
            {
                String strError = "Database is missing _Validation table. Could not completely check property names.";
                form1.AddInLineErrorInvoke("79", strError, "_Validation", null, null, ERROR_TYPE.WARNING);
                return;
            }
            // Columns of category Condition are the ones scanned.
            DataRow[] conRows = valTable.Select("Category='Condition'", "", DataViewRowState.CurrentRows);
            foreach (DataRow row in conRows)
            {
                string tableName = (string)row["Table"];
                string colName = (string)row["Column"];
                Table foundTab = GetThisTable(form1, tableName);
                if ((foundTab != null) && (foundTab.Columns.Contains(colName)))
                {
                    // A failure while scanning one column shows a message box and moves on to the
                    // next column.
                    try
                    {

                        DataRow[] conditionRows = foundTab.Select("NOT " + colName + " is Null", "", DataViewRowState.CurrentRows);
                        foreach (DataRow conditionRow in conditionRows)
                        {
                            string condition = (string)conditionRow[colName];
                            // The search starts at startFrom + 1, so -1 lets an '&' or '$' at index
                            // 0 be examined.
                            int startFrom = -1;
                            // Each '&' or '$' found is handled once, and the guard on startFrom
                            // stops the scan at the end of the text.
                            while ((startFrom + 1 < condition.Length) && condition.IndexOfAny(new char[] { '&', '$' }, startFrom + 1) >= 0)
                            {
                                startFrom = condition.IndexOfAny(new char[] { '&', '$' }, startFrom + 1);
                                // The name after the sign is read with GetNextIdentifier. Example:
                                // in "&Main=3 OR $Core>2", the '&' at 0 yields Main and the '$' at
                                // 11 yields Core.
                                string ident = ICEValidator.GetNextIdentifier(condition, startFrom);
                                char ch = condition[startFrom];
                                if (ch.Equals('&'))
                                {
                                    Table featTable = GetThisTable(form1, "Feature");
                                    // An unknown feature, or a missing Feature table, gives a
                                    // warning.
                                    if (featTable == null || !featTable.Rows.Contains(ident))
                                    {
                                        String strError = "Feature '" + ident + "' referenced in column '" + foundTab.TableName + "'.'" + colName + "' of row '" + GetPrimaryKey(conditionRow) + "' is invalid.";
                                        form1.AddInLineErrorInvoke("79", strError, foundTab.TableName, GetPrimaryKey(conditionRow), colName, ERROR_TYPE.WARNING);
                                    }
                                }
                                else if (ch.Equals('$'))
                                {
                                    Table compTable = GetThisTable(form1, "Component");
                                    // An unknown component, or a missing Component table, gives an
                                    // error rather than a warning.
                                    if (compTable == null || !compTable.Rows.Contains(ident))
                                    {
                                        String strError = "Component '" + ident + "' referenced in column '" + foundTab.TableName + "'.'" + colName + "' of row '" + GetPrimaryKey(conditionRow) + "' is invalid.";
                                        form1.AddInLineErrorInvoke("79", strError, foundTab.TableName, GetPrimaryKey(conditionRow), colName, ERROR_TYPE.ERROR);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        // Shows the message and stack trace for the failing column.
                        MessageBox.Show(exc.Message + "\r\n" + exc.StackTrace);
                    }
                }
            }
        }
        /// <summary>
        /// Returns the run of letters, digits, '_' and '.' that starts just after index and stops
        /// at the first other character or at the end. Example: "&amp;Feat.A=3" with index 0 gives
        /// "Feat.A", and a sign at the very end gives "".
        /// </summary>
        private static string GetNextIdentifier(string condition, int index)
        {
            index++;
            for (int i = index; i < condition.Length; i++)
            {
                if (!(char.IsLetterOrDigit(condition[i])))
                {
                    if (!(condition[i].Equals('_')))
                    {
                        if (!(condition[i].Equals('.')))
                        {
                            return condition.Substring(index, i - index);
                        }
                    }
                }
            }
            return condition.Substring(index, condition.Length - index);
        }
        private static void ICE80(Form1 form1)
        {

        }
        private static void ICE81(Form1 form1)
        {

        }
        private static void ICE82(Form1 form1)
        {
            Table iesTable = GetThisTable(form1, "InstallExecuteSequence");
            if (iesTable == null)
            {
                return;
            }
            ArrayList missingActions = new ArrayList();
            // Each of the four registration and publishing actions missing from
            // InstallExecuteSequence is collected.
            if (!iesTable.Rows.Contains("RegisterProduct"))
            {
                missingActions.Add("RegisterProduct");
            }
            if (!iesTable.Rows.Contains("RegisterUser"))
            {
                missingActions.Add("RegisterUser");
            }
            if (!iesTable.Rows.Contains("PublishProduct"))
            {
                missingActions.Add("PublishProduct");
            }
            if (!iesTable.Rows.Contains("PublishFeatures"))
            {
                missingActions.Add("PublishFeatures");
            }
            // With all four missing, a single summary warning is given; otherwise there is one
            // warning per missing action.
            if (missingActions.Count >= 4)
            {
                string strError = "The InstallExecuteSequence table does not contain the set of actions following: Actions Missing: Publish Features, Publish Product, Register Product, Register User";
                form1.AddInLineErrorInvoke("82", strError, "InstallExecuteSequence", null, null, ERROR_TYPE.WARNING);
            }
            else
            {
                foreach (string action in missingActions)
                {
                    String strError = "The InstallExecuteSequence table is missing the action " + action;
                    form1.AddInLineErrorInvoke("82", strError, "InstallExecuteSequence", null, null, ERROR_TYPE.WARNING);
                }
            }
            ArrayList seqTables = new ArrayList();
            seqTables.Add("InstallExecuteSequence");
            seqTables.Add("InstallUISequence");
            seqTables.Add("AdminExecuteSequence");
            seqTables.Add("AdminUISequence");
            seqTables.Add("AdvtExecuteSequence");
            foreach (string seqTable in seqTables)
            {
                Table foundTab = GetThisTable(form1, seqTable);
                if (foundTab != null)
                {
                    // Rows with a null Sequence are left out, and the rest are sorted by Sequence
                    // so equal numbers are adjacent.
                    DataRow[] seqRows = foundTab.Select("NOT Sequence is Null", "Sequence", DataViewRowState.CurrentRows);
                    // Starting value for the previous number; it differs from the first row's
                    // number unless that number is also -98765.
                    int last = -98765;
                    foreach (DataRow row in seqRows)
                    {
                        // Each row whose number equals the previous row's is reported, so three
                        // actions at 1000 give two warnings.
                        if (Convert.ToInt32(row["Sequence"]).Equals(last))
                        {
                            string strError = "This action " + row["Action"] + " has duplicate sequence number in the table " + seqTable;
                            form1.AddInLineErrorInvoke("82", strError, seqTable, GetPrimaryKey(row), "Sequence", ERROR_TYPE.WARNING);
                        }
                        last = Convert.ToInt32(row["Sequence"]);
                    }

                }
            }
        }
        private static void ICE83(Form1 form1)
        {

        }
        private static void ICE84(Form1 form1)
        {
            ArrayList seqTables = new ArrayList();
            seqTables.Add("AdvtExecuteSequence");
            seqTables.Add("AdminExecuteSequence");
            seqTables.Add("InstallExecuteSequence");
            // Actions that must have no condition in the three execute sequence tables.
            ArrayList mustBeUnconditional = new ArrayList();
            mustBeUnconditional.Add("CostInitialize");
            mustBeUnconditional.Add("CostFinalize");
            mustBeUnconditional.Add("FileCost");
            mustBeUnconditional.Add("InstallValidate");
            mustBeUnconditional.Add("InstallInitialize");
            mustBeUnconditional.Add("InstallFinalize");
            mustBeUnconditional.Add("ProcessComponents");
            mustBeUnconditional.Add("PublishFeatures");
            mustBeUnconditional.Add("PublishProduct");
            mustBeUnconditional.Add("RegisterProduct");
            mustBeUnconditional.Add("UnpublishFeatures");
            foreach (string seqTable in seqTables)
            {
                Table foundTable = GetThisTable(form1, seqTable);
                if (foundTable != null)
                {
                    foreach (string action in mustBeUnconditional)
                    {
                        DataRow  foundRow = foundTable.getDataRow(new object[] { action });
                        if (foundRow != null)
                        {
                            // A null or empty condition passes. Anything else gives a warning,
                            // with the action name as the key.
                            if ((foundRow["Condition"] != DBNull.Value) && !foundRow["Condition"].ToString().Equals(""))
                            {
                                string strError = "Action '[1]' found in %s table is a required action with a condition.";
                                form1.AddInLineErrorInvoke("84", strError, seqTable, action, "Action", ERROR_TYPE.WARNING);
                            }
                        }
                    }
                }
            }
        }
        // Currently unable to do this
        private static void ICE85(Form1 form1)
        {

        }
        /// <summary>
        /// Any Condition column containing the text "AdminUser", even inside a longer name, is
        /// reported. A missing _Validation table is reported too.
        /// </summary>
        private static void ICE86(Form1 form1)
        {
            Table valTable = GetThisTable(form1, "_Validation");
            if (valTable == null)
            {
                String strError = "Database is missing _Validation table. Could not completely check property names.";
                form1.AddInLineErrorInvoke("86", strError, "_Validation", null, null, ERROR_TYPE.WARNING);
                return;
            }
            DataRow[] conRows = valTable.Select("Category='Condition'", "", DataViewRowState.CurrentRows);
            foreach (DataRow row in conRows)
            {
                string tableName = (string)row["Table"];
                string colName = (string)row["Column"];
                Table foundTab = GetThisTable(form1, tableName);
                if ((foundTab != null) && foundTab.Columns.Contains(colName))
                {
                    DataRow[] conditionRows = foundTab.Select("NOT " + colName + " is Null", "", DataViewRowState.CurrentRows);
                    foreach (DataRow conditionRow in conditionRows)
                    {
                        string condition = (string)conditionRow[colName];
                        // IndexOf is case-sensitive and matches inside longer names, so
                        // "adminuser" is not reported while "IsAdminUser" is.
                        if (condition.IndexOf("AdminUser") >= 0)
                        {
                            string strError = "Property 'AdminUser` found in column `" + tableName + "`.`" + colName + "` in row row[0]. `Privileged` property is often more appropriate.";
                            form1.AddInLineErrorInvoke("86", strError, tableName, GetPrimaryKey(conditionRow), null, ERROR_TYPE.WARNING);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// None of these properties are allowed to be authored into the property table.
        /// </summary>
        private static void ICE87(Form1 form1)
        {
            Table propTable = GetThisTable(form1, "Property");
            // Property names that must not be authored in the Property table.
            ArrayList forbidden = new ArrayList();
            forbidden.Add("ADDLOCAL");
            forbidden.Add("REMOVE");
            forbidden.Add("ADDSOURCE");
            forbidden.Add("ADDDEFAULT");
            forbidden.Add("REINSTALL");
            forbidden.Add("ADVERTISE");
            forbidden.Add("COMPADDLOCAL");
            forbidden.Add("COMPADDSOURCE");
            forbidden.Add("FILEADDLOCAL");
            forbidden.Add("FILEADDSOURCE");
            forbidden.Add("FILEADDDEFAULT");
            foreach (string forb in forbidden)
            {
                // Each forbidden name present as a Property key gives one warning.
                if (propTable.Rows.Contains(forb))
                {
                    string strError = "The property '" + forb + "' shouldn't be authored into the Property table. Doing so might cause the product to not be uninstalled correctly.";
                    form1.AddInLineErrorInvoke("87", strError, "Property", forb, "Property", ERROR_TYPE.WARNING);
                }
            }
        }
        /// <summary>
        /// Each IniFile DirProperty must come from Directory, AppSearch, Property, the ICE88Dirs
        /// list, or a type 51 custom action setting it.
        /// </summary>
        private static void ICE88(Form1 form1)
        {
            Table iniTable = GetThisTable(form1, "IniFile");
            Table dirTable = GetThisTable(form1, "Directory");
            Table appTable = GetThisTable(form1, "AppSearch");
            Table propTable = GetThisTable(form1, "Property");
            Table caTable = GetThisTable(form1, "CustomAction");
            if (iniTable == null)
            {
                return;
            }
            // An ArrayList over ICE88Dirs, used for Contains.
            ArrayList dirList = new ArrayList(ICE88Dirs);
            foreach (DataRow row in iniTable.Select("", "", DataViewRowState.CurrentRows))
            {
                if (row["DirProperty"] != DBNull.Value)
                {
                    string prop = (string)row["DirProperty"];
                    // The nested tests report only when all five sources fail, and a missing table
                    // counts as not defining the property.
                    if ((dirTable == null) || !dirTable.Rows.Contains(prop))
                    {
                        if ((appTable == null) || (appTable.Select("Property='" + prop + "'", "", DataViewRowState.CurrentRows).Length <= 0))
                        {
                            if ((propTable == null) || propTable.Rows.Contains(prop) == false)
                            {
                                if (!dirList.Contains(prop))
                                {
                                    // A custom action counts only when its Type is exactly 51 and
                                    // its Source is the property.
                                    if ((caTable == null) || (caTable.Select("Type=51 AND Source='" + prop + "'", "", DataViewRowState.CurrentRows).Length <= 0))
                                    {
                                        string strError = "In the IniFile table entry (IniFile=) '" + row["IniFile"] + " the DirProperty=[1] is not found in Directory/Property/AppSearch/CA-Type51 tables and it is not one of the installer properties.";
                                        form1.AddInLineErrorInvoke("88", strError, "IniFile", GetPrimaryKey(row), "DirProperty", ERROR_TYPE.WARNING);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// all ProgId_Parents must be read ProgIds
        /// </summary>
        private static void ICE89(Form1 form1)
        {
            Table progTable = GetThisTable(form1, "ProgId");
            if (progTable == null)
            {
                return;
            }
            foreach (DataRow row in progTable.Select("NOT ProgId_Parent is Null", "", DataViewRowState.CurrentRows))
            {
                // Null parents are excluded by the Select, and each parent that is not a ProgId
                // key is reported.
                if (!progTable.Rows.Contains(row["ProgId_Parent"]))
                {
                    string strError = "The ProgId_Parent '" + row["ProgId_Parent"] + "' in the ProgId table is not a valid ProgId.";
                    form1.AddInLineErrorInvoke("89", strError, "ProgId", GetPrimaryKey(row), "ProgId_Parent", ERROR_TYPE.ERROR);

                }
            }
        }
        /// <summary>
        /// Shortcuts must not use a public property directory under the user profile.
        /// </summary>
        private static void ICE90(Form1 form1)
        {
            Table shortcutTable = GetThisTable(form1, "Shortcut");
            T_Directory dirTable = (T_Directory)GetThisTable(form1, "Directory");
            if ((dirTable == null) || (shortcutTable == null))
            {
                return;
            }
            foreach (DataRow row in shortcutTable.Select("", "", DataViewRowState.CurrentRows))
            {
                // be sure directory property is public and under user profile
                if (row["Directory_"].ToString().Equals(row["Directory_"].ToString().ToUpper()) && IsUserDir(dirTable, (string)row["Directory_"], false))
                {
                    // Example: an all-capital directory key placed under AppDataFolder is
                    // reported, while the same directory with a mixed-case key is not.
                    string strError = "The shortcut '" + row["Shortcut"] + "' has a directory that is a public property (ALL CAPS) and is under user profile directory. This results in a problem if the value of the ALLUSERS property changes in the UI sequence.";
                    form1.AddInLineErrorInvoke("90", strError, "Shortcut", GetPrimaryKey(row), "Shortcut", ERROR_TYPE.ERROR);
                }
            }
        }
        /// <summary>
        /// Files, ini files and shortcuts should not be installed to per user directories that don't vary with ALLUSERS
        /// </summary>
        private static void ICE91(Form1 form1)
        {
            Table fileTable = GetThisTable(form1, "File");
            Table compTable = GetThisTable(form1, "Component");
            T_Directory dirTable = (T_Directory)GetThisTable(form1, "Directory");
            if ((dirTable == null) || (compTable == null))
            {
                return;
            }
            // The list holds only File, and each row's directory is taken from its component.
            ArrayList tableList = new ArrayList();
            tableList.Add("File");

            foreach (string ourTable in tableList)
            {
                Table thisTable = GetThisTable(form1, ourTable);
                if (thisTable != null)
                {
                    foreach (DataRow row in thisTable.Select("", "", DataViewRowState.CurrentRows))
                    {
                        DataRow compRow = compTable.getDataRow(new object[] { row["Component_"] });
                        // A file whose component directory is a profile directory, or lies below
                        // one, is reported, with row[0] as its name.
                        if ((compRow != null) && (dirTable != null) && (IsUserDir(dirTable, (string)compRow["Directory_"], false)))
                        {
                            string strError = "The " + ourTable.ToLower() + " '" + row[0] + "' will be installed to the per user directory '" + compRow["Directory_"] + "' that doesn't vary based on ALLUSERS value. This file won't be copied to each user's profile even if a per machine installation is desired.";
                            form1.AddInLineErrorInvoke("91", strError, ourTable, GetPrimaryKey(row), null, ERROR_TYPE.WARNING);
                        }
                    }
                }
            }
            Table iniTable = GetThisTable(form1, "IniFile");
            if (iniTable != null)
            {
                string prevValue = "";
                // IniFile rows are tested by their DirProperty.
                foreach (DataRow row in iniTable.Select("", "", DataViewRowState.CurrentRows))
                {
                    // prevValue holds the last DirProperty tested, and a row with that same value
                    // is skipped. Example: values A, A, B, A test A, skip the second A, test B,
                    // then test A again.
                    if (row["DirProperty"] != DBNull.Value && !prevValue.Equals((string)row["DirProperty"]))
                    {
                        prevValue = (string)row["DirProperty"];
                        if ((dirTable != null) && (IsUserDir(dirTable, prevValue, false)))
                        {
                            string strError = "The IniFile." + row[0] + "' will be installed to the per user directory '" + prevValue + "' that doesn't vary based on ALLUSERS value. This file won't be copied to each user's profile even if a per machine installation is desired.";
                            form1.AddInLineErrorInvoke("91", strError, "IniFile", GetPrimaryKey(row), null, ERROR_TYPE.WARNING);

                        }
                    }
                }
            }
            Table scTable = GetThisTable(form1, "Shortcut");
            if (scTable != null)
            {
                foreach (DataRow row in scTable.Select("", "", DataViewRowState.CurrentRows))
                {
                    if (row["Directory_"] != DBNull.Value)
                    {
                        string value = (string)row["Directory_"];
                        // Shortcuts use the short list, so only a directory at or below
                        // AppDataFolder is reported.
                        if (dirTable != null && IsUserDir(dirTable, value, true))
                        {
                            string strError = "The Shortcut '" + row[0] + "' will be installed to the per user directory '" + value + "' that doesn't vary based on ALLUSERS value. This file won't be copied to each user's profile even if a per machine installation is desired.";
                            form1.AddInLineErrorInvoke("91", strError, "Shortcut", GetPrimaryKey(row), null, ERROR_TYPE.WARNING);
                        }
                    }
                }
            }
        }
        private static void ICE92(Form1 form1)
        {
            Table compTable = GetThisTable(form1, "Component");
            if (compTable == null)
            {
                return;
            }
            // Components with no ComponentId.
            foreach (DataRow row in compTable.Select("ComponentId is Null", "", DataViewRowState.CurrentRows))
            {
                int attributes = Convert.ToInt32(row["Attributes"]);
                // Bit 16 set, which the message calls permanent, makes it an error.
                if ((attributes & 16) > 0)
                {
                    string strError = "The Component '" + row["Component"] + "' has no ComponentId and is marked as permanent.";
                    form1.AddInLineErrorInvoke("92", strError, "Component", GetPrimaryKey(row), "ComponentId", ERROR_TYPE.ERROR);
                }
            }
        }
        /// <summary>
        /// No custom action can have the same name as a standard action
        /// </summary>
        private static void ICE93(Form1 form1)
        {
            Table caTable = GetThisTable(form1, "CustomAction");
            if (caTable == null)
            {
                return;
            }
            ArrayList standardActions = new ArrayList();
            // Uses the same source of standard names as ICE27.
            foreach (string act in AddActionForm.Actions)
            {
                standardActions.Add(act);
            }
            foreach (DataRow row in caTable.Select("", "", DataViewRowState.CurrentRows))
            {

                // Contains compares exactly and is case-sensitive.
                if (standardActions.Contains(row["Action"]))
                {
                    string strError = "The Custom action '" + row["Action"] + "' uses the same name as a standard action.";
                    form1.AddInLineErrorInvoke("93", strError, "CustomAction", GetPrimaryKey(row), "Action", ERROR_TYPE.ERROR);
                }
            }
        }
        private static void ICE94(Form1 form1)
        {

        }
        private static void ICE95(Form1 form1)
        {

        }

        // Must contain Publish Features and Publish Product
        private static void ICE96(Form1 form1)
        {
            Table curTable = GetThisTable(form1, "AdvtExecuteSequence");
            if (curTable == null)
            {
                return;
            }
            // PublishFeatures is tested first, and the check returns as soon as one action is
            // missing, so it gives at most one warning.
            if (!curTable.Rows.Contains("PublishFeatures"))
            {
                string strError = "The PublishFeatures action is required in the AdvtExecuteSequence table.";
                form1.AddInLineErrorInvoke("96", strError, "AdvtExecuteSequence", null, null, ERROR_TYPE.WARNING);
                return;
            }
            if (!curTable.Rows.Contains("PublishProduct"))
            {
                string strError = "The PublishProduct action is required in the AdvtExecuteSequence table.";
                form1.AddInLineErrorInvoke("96", strError, "AdvtExecuteSequence", null, null, ERROR_TYPE.WARNING);
                return;
            }
            return;
        }
        #endregion
        #region Static misc
        /// <summary>
        /// Joins the values of the row's primary key columns, each followed by ';'. Example: a
        /// Control row keyed (Dialog_, Control) with values Welcome and Next gives "Welcome;Next;".
        /// A table with no primary key gives "".
        /// </summary>
        private static string GetPrimaryKey(DataRow thisRow)
        {
            string retString = "";

            foreach (DataColumn column in thisRow.Table.PrimaryKey)
            {
                retString = retString + thisRow[column] + ";";
            }
            return retString;
        }
        /// <summary>
        /// Returns null for a table not in the data set; the checks test for this null to skip
        /// tables a package may lack.
        /// </summary>
        private static Table GetThisTable(Form1 form1, string tableName)
        {
            if (form1.getDataSet().Tables.Contains(tableName))
            {
                return form1.getTable(tableName);
            }
            return null;
        }
        /// <summary>
        /// Compares dot-separated parts numerically, and the first difference decides: 1 when
        /// version1 is greater and -1 when it is smaller. Example: "1.10" against "1.9" gives 1,
        /// and "1.2" against "1.2.3" gives -1.
        /// </summary>
        private static int CompareVersionString(string version1, string version2)
        {
            try
            {
                string[] parts1, parts2;

                parts1 = version1.Split(new char[] { '.' });
                parts2 = version2.Split(new char[] { '.' });
                int index = 0;
                foreach (string part in parts1)
                {
                    if (Convert.ToInt32(part) > Convert.ToInt32(parts2[index]))
                    {
                        return 1;
                    }
                    else if (Convert.ToInt32(part) < Convert.ToInt32(parts2[index]))
                    {
                        return -1;
                    }
                    index++;
                }
                // Once all parts of version1 match, equal part counts give 0 and a shorter
                // version1 gives -1.
                if (parts1.Length == parts2.Length)
                {
                    return 0;
                }
                return -1;

            }
            catch
            {
                // A part that is not a number, or a version1 with more parts than version2, throws
                // and yields 0, as if the versions were equal. Example: "1.2.3" against "1.2"
                // gives 0.
                return 0;
            }
        }
        #endregion
    }
}
