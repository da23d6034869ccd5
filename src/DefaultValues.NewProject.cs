/*
 * Fills the tables of a new installer project with a starting set of rows. These cover the product
 * properties, one text style, the standard dialogs with their controls and button events, the UI
 * and execute action sequences, the predefined folder tree and a single feature. Each table is
 * fetched by name from form1, and rows are added as positional arrays of cells. Rows name each
 * other by key across tables: DefaultUIFont names the TextStyle row, and the sequences name the
 * dialogs. A renamed key must therefore change in every table that mentions it.
 */
using System;
using WindowsInstaller;


namespace IxtaBex
{
	public partial class DefaultValues
	{
        /// <summary>
        /// Works only through form1 and returns nothing, so its whole effect is the rows left in
        /// form1's tables.
        /// </summary>
        public static void setForNewProject(Form1 form1, msi database)
        {
            // Property rows are name/value pairs; later code adds one more pair here
            // (ErrorDialog), using the same table object.
            Table Property        = form1.getTable("Property");
            // Guid.ToString() yields 36 lowercase hex-and-hyphen characters; upper-casing and
            // adding braces gives the 38-character {XXXXXXXX-XXXX-XXXX-XXXX-XXXXXXXXXXXX} form
            // Windows Installer expects for GUID values, and a fresh one is made on each call.
            Property.Rows.Add(new object[] { "ProductCode", "{" + System.Guid.NewGuid().ToString().ToUpper() + "}" });
            // A feature is selected when its Level is at most INSTALLLEVEL; the Complete feature
            // below has Level 3, and 3 <= 3, so it installs by default.
            Property.Rows.Add(new object[] { "INSTALLLEVEL", 3 });
            Property.Rows.Add(new object[] { "ProductLanguage", 1033 });
            // Placeholder text that the dialogs below show through [ProductName] in titles and
            // messages until a real name is set.
            Property.Rows.Add(new object[] { "ProductName", "<NoName>" });
            Property.Rows.Add(new object[] { "ProductVersion", "1.0.0" });
            Property.Rows.Add(new object[] { "Manufacturer", "<NoManufacturer>" });
            // Must equal the key of the TextStyle row added below ("Arial10"), which gives dialog
            // text its default font.
            Property.Rows.Add(new object[] { "DefaultUIFont", "Arial10" });
            // Generated the same way as ProductCode but with its own Guid.NewGuid() call, so the
            // two codes differ.
            Property.Rows.Add(new object[] { "UpgradeCode", "{" + System.Guid.NewGuid().ToString().ToUpper() + "}" });
            
            
          
            var TextStyle = form1.getTable("TextStyle");
            // Cells are the style key, face name, point size, a null color and style bits 0.
            TextStyle.Rows.Add(new object[] { "Arial10", "Arial", 10, null,         0 });


            // Each table is fetched once here and reused for all its rows below.
            var Dialog        = form1.getTable("Dialog");
            var Control       = form1.getTable("Control");
            var ControlEvent  = form1.getTable("ControlEvent");
            var InstallUISequence  = form1.getTable("InstallUISequence");
            var AdminUISequence  = form1.getTable("AdminUISequence");
            var AdminExecuteSequence = form1.getTable("AdminExecuteSequence");
            var AdvtExecuteSequence = form1.getTable("AdvtExecuteSequence");
            var InstallExecuteSequence = form1.getTable("InstallExecuteSequence");
            var Directory     = form1.getTable("Directory");
            var Feature       = form1.getTable("Feature");

            // Dialog cells are: name, horizontal and vertical centering, width, height,
            // attributes, title, first control, default control and cancel control. FilesInUse is
            // the reserved name the installer shows when files it must replace are busy. Here
            // Retry is both first and default, and Exit answers Esc.
            Dialog.Rows.Add(        new object[] { "FilesInUse", 50, 50, 375, 270, 23, "[ProductName]", "Retry", "Retry", "Exit"});
            // Control cells are: dialog, name, type, x, y, width, height, attributes, property,
            // text, next control and help. The next-control column gives tab order: Text → List →
            // Exit → Retry → Ignore → Text, a closed loop. Text60 and Text58 have an empty next
            // and stay out of it.
            Control.Rows.Add(       new object[] { "FilesInUse", "Text60", "Text", "20", "55", "330", "30", "3", "", "Listed below are busy files followed by the application that's using the file. Close the application and click Retry, or click Ignore to replace the files after a reboot. Clicking Exit quits the installation.", "", "" });
            Control.Rows.Add(       new object[] { "FilesInUse", "Text58", "Text", "10", "8", "310", "12", "65539", "", "Files In Use", "", "" }); 
            Control.Rows.Add(       new object[] { "FilesInUse", "Text", "Text", "20", "22", "290", "24", "65539", "", "Files that need to be updated are in use.", "List", "" });
            Control.Rows.Add(       new object[] { "FilesInUse", "Retry", "PushButton", "304", "243", "56", "17", "3", "", "&Retry", "Ignore", "" });
            // FileInUseProcess is the property the installer fills with the busy files and their
            // processes, which this list box shows.
            Control.Rows.Add(       new object[] { "FilesInUse", "List", "ListBox", "19", "87", "336", "141", "3", "FileInUseProcess", "", "Exit", "" });
            Control.Rows.Add(       new object[] { "FilesInUse", "Line59", "Line", "94", "234", "281", 0, 1, "", null, "", "" });
            Control.Rows.Add(       new object[] { "FilesInUse", "Line45", "Line", "0", "50", "375", "1", "1", "", "", "", "" });
            Control.Rows.Add(       new object[] { "FilesInUse", "Ignore", "PushButton", "235", "243", "56", "17", "3", "", "&Ignore", "Text", "" });
            Control.Rows.Add(       new object[] { "FilesInUse", "Exit", "PushButton", "166", "243", "56", "17", "3", "", "&Exit", "Retry", "" });
            // EndDialog closes the dialog and returns its argument as the user's choice; condition
            // "1" is always true, so each click fires it.
            ControlEvent.Rows.Add(  new object[] { "FilesInUse", "Ignore", "EndDialog", "Ignore", "1", null });
            ControlEvent.Rows.Add(  new object[] { "FilesInUse", "Retry", "EndDialog", "Retry", "1", null });
            ControlEvent.Rows.Add(  new object[] { "FilesInUse", "Exit", "EndDialog", "Exit", "1", null });

            // The ErrorDialog property names the dialog used for error messages and must equal the
            // Dialog key on the next line, whose first control ErrorText receives the message
            // text.
            Property.Rows.Add(      new object[] { "ErrorDialog", "ErrorDialog" });
            Dialog.Rows.Add(        new object[] { "ErrorDialog", "50", "10", "300", "134", "65543", "Installer Information", "ErrorText", "", "" });
            // All seven buttons share one spot (111,102, 70×18). The installer shows only those a
            // message needs and finds them by these one-letter names, so the names A, C, I, N, O,
            // R and Y cannot change.
            Control.Rows.Add(       new object[] { "ErrorDialog", "R", "PushButton", "111", "102", "70", "18", "3", "", "&Retry", "", "" });
            Control.Rows.Add(       new object[] { "ErrorDialog", "O", "PushButton", "111", "102", "70", "18", "3", "", "&OK", "", "" });
            Control.Rows.Add(       new object[] { "ErrorDialog", "N", "PushButton", "111", "102", "70", "18", "3", "", "&No", "", "" });
            Control.Rows.Add(       new object[] { "ErrorDialog", "I", "PushButton", "111", "102", "70", "18", "3", "", "&Ignore", "", "" });
            Control.Rows.Add(       new object[] { "ErrorDialog", "ErrorText", "Text", "48", "12", "231", "81", "3", "", "", "", "" });
            Control.Rows.Add(       new object[] { "ErrorDialog", "C", "PushButton", "111", "102", "70", "18", "3", "", "&Cancel", "", "" });
            Control.Rows.Add(       new object[] { "ErrorDialog", "A", "PushButton", "111", "102", "70", "18", "3", "", "&Abort", "", "" });
            Control.Rows.Add(       new object[] { "ErrorDialog", "Y", "PushButton", "111", "102", "70", "18", "3", "", "&Yes", "", "" });

            // OK is first, default and cancel control, so Enter and Esc both close it; the
            // sequence tables show this dialog at -3.
            Dialog.Rows.Add(        new object[] { "Fatal_Error", "40", "40", "240", "81", "7", "Fatal Error", "OK", "OK", "" });
            Control.Rows.Add(       new object[] { "Fatal_Error", "Text", "Text", "10", "9", "220", "37", "3", "", "Installation ended prematurely because of an error. ", "", "" });
            Control.Rows.Add(       new object[] { "Fatal_Error", "OK", "PushButton", "172", "56", "56", "17", "3", "", "OK", "", "" });
            // Returning Exit ends the installation when OK is clicked.
            ControlEvent.Rows.Add(  new object[] { "Fatal_Error", "OK", "EndDialog", "Exit", "1", null });

            // Same size and button layout as Fatal_Error; the sequence tables show it at -2, when
            // the user cancels.
            Dialog.Rows.Add(        new object[] { "User_Exit", "50", "50", "240", "81", "7", "[ProductName] Canceled", "OK", "OK", "" });
            Control.Rows.Add(       new object[] { "User_Exit", "OK", "PushButton", "172", "56", "56", "17", "3", "", "OK", "", "" });
            Control.Rows.Add(       new object[] { "User_Exit", "Text", "Text", "10", "9", "220", "44", "3", "", "[ProductName] was interrupted before your new software was fully installed.  You can rerun this installation at another time to complete the setup of this software.", "", "" });
            ControlEvent.Rows.Add(  new object[] { "User_Exit", "OK", "EndDialog", "Exit", "1", null });

            // Shown at -1, on success; OK is first, default and cancel control.
            Dialog.Rows.Add(        new object[] { "Exit_Dialog", "50", "50", "375", "270", "7", "[ProductName] ", "OK", "OK", "OK" });
            // Text56 and Text (added below) occupy the same rectangle (136,6, 227×53) with the
            // uninstalled and installed wording.
            Control.Rows.Add(       new object[] { "Exit_Dialog", "Text56", "Text", "136", "6", "227", "53", "65539", "", "[ProductName] has been successfully uninstalled.", "", "" });
            Control.Rows.Add(       new object[] { "Exit_Dialog", "Text6", "Text", "136", "60", "227", "38", "65539", "", "Click the Finish button to exit this installation.", "", "" });
            Control.Rows.Add(       new object[] { "Exit_Dialog", "Line11", "Line", "0", "234", "375", "1", "1", "", "", "", "" });
            // Tab loop of the three buttons: PushButton1 → OK → PushButton → PushButton1.
            Control.Rows.Add(       new object[] { "Exit_Dialog", "PushButton1", "PushButton", "309", "244", "56", "17", "3", "", "Cancel", "OK", "" });
            Control.Rows.Add(       new object[] { "Exit_Dialog", "OK", "PushButton", "244", "244", "56", "17", "3", "", "&Finish", "PushButton", "" });
            Control.Rows.Add(       new object[] { "Exit_Dialog", "PushButton", "PushButton", "189", "244", "56", "17", "3", "", "< &Back", "PushButton1", "" });
            Control.Rows.Add(       new object[] { "Exit_Dialog", "Text", "Text", "136", "6", "227", "53", "65539", "", "[ProductName] has been successfully installed.", "", "" });
            ControlEvent.Rows.Add(  new object[] { "Exit_Dialog", "OK", "EndDialog", "Return", "1", null });
            // All three buttons end the dialog with Return; Back and Cancel differ from Finish
            // only in carrying an Ordering value.
            ControlEvent.Rows.Add(  new object[] { "Exit_Dialog", "PushButton", "EndDialog", "Return", "1", 13 });
            ControlEvent.Rows.Add(  new object[] { "Exit_Dialog", "PushButton1", "EndDialog", "Return", "1", 14 });

            // Each letter button returns the matching Error* value, e.g. R returns ErrorRetry,
            // which tells the installer which choice the user made.
            ControlEvent.Rows.Add(  new object[] { "ErrorDialog", "R", "EndDialog", "ErrorRetry", "1", null });
            ControlEvent.Rows.Add(  new object[] { "ErrorDialog", "O", "EndDialog", "ErrorOk", "1", null });
            ControlEvent.Rows.Add(  new object[] { "ErrorDialog", "N", "EndDialog", "ErrorNo", "1", null });
            ControlEvent.Rows.Add(  new object[] { "ErrorDialog", "I", "EndDialog", "ErrorIgnore", "1", null });
            ControlEvent.Rows.Add(  new object[] { "ErrorDialog", "C", "EndDialog", "ErrorCancel", "1", null });
            ControlEvent.Rows.Add(  new object[] { "ErrorDialog", "A", "EndDialog", "ErrorAbort", "1", null });
            ControlEvent.Rows.Add(  new object[] { "ErrorDialog", "Y", "EndDialog", "ErrorYes", "1", null });

            // Sequence cells are action, condition and number. The negative numbers are reserved
            // end states: -3 is a fatal error, -2 a user exit and -1 success. The installer shows
            // the named dialog when it reaches that state.
            InstallUISequence.Rows.Add( new object[] { "Fatal_Error", "", -3 });
            InstallUISequence.Rows.Add( new object[] { "User_Exit", "", -2 });
            InstallUISequence.Rows.Add( new object[] { "Exit_Dialog", "", -1 });
            // Actions run in ascending number, not row order. CostInitialize (800) runs first,
            // then FileCost (900), CostFinalize (1000) and ExecuteAction (1300). ExecuteAction
            // hands control to the execute sequence.
            InstallUISequence.Rows.Add( new object[] { "CostInitialize", "", 800 });
            InstallUISequence.Rows.Add( new object[] { "CostFinalize", "", 1000 });
            InstallUISequence.Rows.Add( new object[] { "FileCost", "", 900 });
            InstallUISequence.Rows.Add( new object[] { "ExecuteAction", "", 1300 });

            // The admin UI sequence repeats the install UI rows with the same numbers.
            AdminUISequence.Rows.Add(new object[] { "Fatal_Error", "", -3 });
            AdminUISequence.Rows.Add(new object[] { "User_Exit", "", -2 });
            AdminUISequence.Rows.Add(new object[] { "Exit_Dialog", "", -1 });
            AdminUISequence.Rows.Add(new object[] { "CostInitialize", "", 800 });
            AdminUISequence.Rows.Add(new object[] { "CostFinalize", "", 1000 });
            AdminUISequence.Rows.Add(new object[] { "FileCost", "", 900 });
            AdminUISequence.Rows.Add(new object[] { "ExecuteAction", "", 1300 });

            // Numbers are given as strings in this table; ordered by value, the run is 800, 900,
            // 1000, 1400, 1500, 3900, 5250, 6600.
            AdminExecuteSequence.Rows.Add(new object[] {"CostFinalize", "", "1000"});
            AdminExecuteSequence.Rows.Add(new object[] {"CostInitialize", "", "800"});
            AdminExecuteSequence.Rows.Add(new object[] {"FileCost", "", "900"});
            AdminExecuteSequence.Rows.Add(new object[] {"InstallAdminPackage", "", "3900"});
            AdminExecuteSequence.Rows.Add(new object[] {"InstallFiles", "", "5250"});
            AdminExecuteSequence.Rows.Add(new object[] {"InstallValidate", "", "1400"});
            AdminExecuteSequence.Rows.Add(new object[] {"InstallFinalize", "", "6600"});
            AdminExecuteSequence.Rows.Add(new object[] {"InstallInitialize", "", "1500"});

            // The advertise sequence has no FileCost; it runs 800, 1000, 1400, 1500, then
            // publishing at 6232 and 6400, and finishes at 6600.
            AdvtExecuteSequence.Rows.Add(new object[] {"CostFinalize", "", "1000"});
            AdvtExecuteSequence.Rows.Add(new object[] {"CostInitialize", "", "800"});
            AdvtExecuteSequence.Rows.Add(new object[] {"InstallValidate", "", "1400"});
            AdvtExecuteSequence.Rows.Add(new object[] {"InstallInitialize", "", "1500"});
            AdvtExecuteSequence.Rows.Add(new object[] {"PublishFeatures", "", "6232"});
            AdvtExecuteSequence.Rows.Add(new object[] {"PublishProduct", "", "6400"});
            AdvtExecuteSequence.Rows.Add(new object[] {"InstallFinalize", "", "6600"});

            // The install execute sequence spans from LaunchConditions (100) to
            // RemoveExistingProducts (6700). Actions between InstallInitialize (1500) and
            // InstallFinalize (6600) form the install script. Within that span, removal steps
            // (1550–3600) come before the steps that add files and registrations (3700–6400).
            InstallExecuteSequence.Rows.Add(new object[] {"CostFinalize", "", 1000});
            InstallExecuteSequence.Rows.Add(new object[] {"CostInitialize", "", 800});
            InstallExecuteSequence.Rows.Add(new object[] {"FileCost", "", 900});
            InstallExecuteSequence.Rows.Add(new object[] {"InstallValidate", "", "1400"});
            InstallExecuteSequence.Rows.Add(new object[] {"PublishFeatures", "", "6318"});
            InstallExecuteSequence.Rows.Add(new object[] {"PublishProduct", "", "6400"});
            InstallExecuteSequence.Rows.Add(new object[] {"RegisterProduct", "", "6086"});
            InstallExecuteSequence.Rows.Add(new object[] {"RegisterUser", "", "5998"});
            InstallExecuteSequence.Rows.Add(new object[] {"InstallFinalize", "", "6600"});
            InstallExecuteSequence.Rows.Add(new object[] {"InstallInitialize", "", "1500"});
            InstallExecuteSequence.Rows.Add(new object[] {"LaunchConditions", "", "100"});
            InstallExecuteSequence.Rows.Add(new object[] {"FindRelatedProducts", "", "362"});
            InstallExecuteSequence.Rows.Add(new object[] { "AppSearch", "", "400" });
            // Runs only while the product is not yet installed and CCP_TEST is set; RMCCPSearch
            // below has the same condition.
            InstallExecuteSequence.Rows.Add(new object[] { "CCPSearch", "NOT Installed AND CCP_TEST", "500" });
            InstallExecuteSequence.Rows.Add(new object[] { "RMCCPSearch", "NOT Installed AND CCP_TEST", "600" });
            InstallExecuteSequence.Rows.Add(new object[] { "ValidateProductID", "", "700" });
            InstallExecuteSequence.Rows.Add(new object[] { "IsolateComponents", "", "950" });
            InstallExecuteSequence.Rows.Add(new object[] { "SetODBCFolders", "", "1100" });
            InstallExecuteSequence.Rows.Add(new object[] { "MigrateFeatureStates", "", "1200" });
            // Skipped once the product is installed, so it runs on the first install only.
            InstallExecuteSequence.Rows.Add(new object[] { "AllocateRegistrySpace", "NOT Installed", "1550" });
            InstallExecuteSequence.Rows.Add(new object[] { "ProcessComponents", "", "1625" });
            InstallExecuteSequence.Rows.Add(new object[] { "UnpublishComponents", "", "1687" });
            InstallExecuteSequence.Rows.Add(new object[] { "MsiUnpublishAssemblies", "", "1743" });
            InstallExecuteSequence.Rows.Add(new object[] { "UnpublishFeatures", "", "1821" });
            // VersionNT is only defined on NT-based Windows, so service steps with this condition
            // are skipped elsewhere.
            InstallExecuteSequence.Rows.Add(new object[] { "StopServices", "VersionNT", "1900" });
            InstallExecuteSequence.Rows.Add(new object[] { "DeleteServices", "VersionNT", "2000" });
            InstallExecuteSequence.Rows.Add(new object[] { "UnregisterComPlus", "", "2100" });
            InstallExecuteSequence.Rows.Add(new object[] { "SelfUnregModules", "", "2200" });
            InstallExecuteSequence.Rows.Add(new object[] { "UnregisterTypeLibraries", "", "2300" });
            InstallExecuteSequence.Rows.Add(new object[] { "RemoveODBC", "", "2400" });
            InstallExecuteSequence.Rows.Add(new object[] { "UnregisterFonts", "", "2500" });
            InstallExecuteSequence.Rows.Add(new object[] { "RemoveRegistryValues", "", "2600" });
            InstallExecuteSequence.Rows.Add(new object[] { "UnregisterClassInfo", "", "2700" });
            InstallExecuteSequence.Rows.Add(new object[] { "UnregisterExtensionInfo", "", "2800" });
            InstallExecuteSequence.Rows.Add(new object[] { "UnregisterProgIdInfo", "", "2900" });
            InstallExecuteSequence.Rows.Add(new object[] { "UnregisterMIMEInfo", "", "3000" });
            InstallExecuteSequence.Rows.Add(new object[] { "RemoveIniValues", "", "3100" });
            InstallExecuteSequence.Rows.Add(new object[] { "RemoveShortcuts", "", "3200" });
            InstallExecuteSequence.Rows.Add(new object[] { "RemoveEnvironmentStrings", "", "3300" });
            InstallExecuteSequence.Rows.Add(new object[] { "RemoveDuplicateFiles", "", "3400" });
            InstallExecuteSequence.Rows.Add(new object[] { "RemoveFiles", "", "3500" });
            InstallExecuteSequence.Rows.Add(new object[] { "RemoveFolders", "", "3600" });
            InstallExecuteSequence.Rows.Add(new object[] { "CreateFolders", "", "3700" });
            InstallExecuteSequence.Rows.Add(new object[] { "MoveFiles", "", "3850" });
            InstallExecuteSequence.Rows.Add(new object[] { "InstallFiles", "", "3968" });
            InstallExecuteSequence.Rows.Add(new object[] { "PatchFiles", "", "4040" });
            InstallExecuteSequence.Rows.Add(new object[] { "DuplicateFiles", "", "4080" });
            InstallExecuteSequence.Rows.Add(new object[] { "BindImage", "", "4346" });
            InstallExecuteSequence.Rows.Add(new object[] { "CreateShortcuts", "", "4466" });
            InstallExecuteSequence.Rows.Add(new object[] { "RegisterClassInfo", "", "4579" });
            InstallExecuteSequence.Rows.Add(new object[] { "RegisterExtensionInfo", "", "4687" });
            InstallExecuteSequence.Rows.Add(new object[] { "RegisterProgIdInfo", "", "4792" });
            InstallExecuteSequence.Rows.Add(new object[] { "RegisterMIMEInfo", "", "4895" });
            InstallExecuteSequence.Rows.Add(new object[] { "WriteRegistryValues", "", "4997" });
            InstallExecuteSequence.Rows.Add(new object[] { "WriteIniValues", "", "5098" });
            InstallExecuteSequence.Rows.Add(new object[] { "WriteEnvironmentStrings", "", "5198" });
            InstallExecuteSequence.Rows.Add(new object[] { "RegisterFonts", "", "5298" });
            InstallExecuteSequence.Rows.Add(new object[] { "InstallODBC", "", "5398" });
            InstallExecuteSequence.Rows.Add(new object[] { "RegisterTypeLibraries", "", "5498" });
            InstallExecuteSequence.Rows.Add(new object[] { "SelfRegModules", "", "5598" });
            InstallExecuteSequence.Rows.Add(new object[] { "RegisterComPlus", "", "5698" });
            InstallExecuteSequence.Rows.Add(new object[] { "InstallServices", "VersionNT", "5798" });
            InstallExecuteSequence.Rows.Add(new object[] { "StartServices", "VersionNT", "5898" });
            InstallExecuteSequence.Rows.Add(new object[] { "PublishComponents", "", "6161" });
            InstallExecuteSequence.Rows.Add(new object[] { "MsiPublishAssemblies", "", "6239" });
            // Runs only when the product is not installed yet and WISEDELAYEDREBOOT is set.
            InstallExecuteSequence.Rows.Add(new object[] { "ScheduleReboot", "Not Installed AND WISEDELAYEDREBOOT", "6500" });
            // Numbered after InstallFinalize (6600), so a related earlier product is removed only
            // after this install's script has finished.
            InstallExecuteSequence.Rows.Add(new object[] { "RemoveExistingProducts", "", "6700" });
            


            // Directory cells are key, parent and DefaultDir. DefaultDir reads target:source, each
            // part optionally "short|long". A "." target means the folder takes its parent's path.
            // The installer resolves these standard folder names to real paths when it runs.
            Directory.Rows.Add(     new object[] { "AdminToolsFolder", "WindowsFolder", ".:ADMINT~1|Admin Tools" });
            Directory.Rows.Add(     new object[] { "AppDataFolder", "ProfilesFolder", ".:Applicat|Application Data" });
            Directory.Rows.Add(     new object[] { "CommonAppDataFolder", "TARGETDIR", ".:APPLIC~1|Application Data" });
            Directory.Rows.Add(     new object[] { "CommonFilesFolder", "ProgramFilesFolder", ".:CommonFi|Common Files" });
            Directory.Rows.Add(     new object[] { "DesktopFolder", "ProfilesFolder", ".:Desktop" });
            Directory.Rows.Add(     new object[] { "FavoritesFolder", "ProfilesFolder", ".:Favorite|Favorites" });
            Directory.Rows.Add(     new object[] { "FontsFolder", "WindowsFolder", ".:Fonts" });
            Directory.Rows.Add(     new object[] { "GAC", "TARGETDIR", ".:GLOBAL~1|Global Assembly Cache" });
            Directory.Rows.Add(     new object[] { "LocalAppDataFolder", "TARGETDIR", ".:APPLIC~1|Application Data" });
            Directory.Rows.Add(     new object[] { "MyPicturesFolder", "TARGETDIR", ".:MYPICT~1|My Pictures" });
            Directory.Rows.Add(     new object[] { "NetHoodFolder", "ProfilesFolder", ".:NetHood" });
            Directory.Rows.Add(     new object[] { "PersonalFolder", "ProfilesFolder", ".:Personal" });
            Directory.Rows.Add(     new object[] { "PrintHoodFolder", "ProfilesFolder", ".:PrintHoo|PrintHood" });
            Directory.Rows.Add(     new object[] { "ProfilesFolder", "WindowsFolder", ".:Profiles" });
            Directory.Rows.Add(     new object[] { "ProgramFilesFolder", "TARGETDIR", ".:ProgramF|Program Files" });
            Directory.Rows.Add(     new object[] { "ProgramMenuFolder", "StartMenuFolder", ".:Programs" });
            Directory.Rows.Add(     new object[] { "RecentFolder", "ProfilesFolder", ".:Recent" });
            Directory.Rows.Add(     new object[] { "SendToFolder", "ProfilesFolder", ".:SendTo" });
            Directory.Rows.Add(     new object[] { "StartMenuFolder", "ProfilesFolder", ".:StartMen|Start Menu" });
            Directory.Rows.Add(     new object[] { "StartupFolder", "ProgramMenuFolder", ".:Startup" });
            Directory.Rows.Add(     new object[] { "System16Folder", "WindowsFolder", ".:System" });
            Directory.Rows.Add(     new object[] { "SystemFolder", "WindowsFolder", ".:System32" });
            // The root of the tree: no parent, and SourceDir as its name. Every chain ends here,
            // e.g. FontsFolder → WindowsFolder → TARGETDIR.
            Directory.Rows.Add(     new object[] { "TARGETDIR", "", "SourceDir" });
            Directory.Rows.Add(     new object[] { "TempFolder", "WindowsFolder", ".:Temp" });
            Directory.Rows.Add(     new object[] { "TemplateFolder", "WindowsFolder", ".:ShellNew" });
            Directory.Rows.Add(     new object[] { "WindowsFolder", "TARGETDIR", ".:Windows" });
            Directory.Rows.Add(     new object[] { "WinSxS", "WindowsFolder", ".:WinSxS" });
            Directory.Rows.Add(     new object[] { "WWWROOT", "TARGETDIR", ".:wwwroot" });
            // With target ".", INSTALLDIR resolves to TARGETDIR's path unless something sets it
            // otherwise; the Complete feature installs into it.
            Directory.Rows.Add(     new object[] { "INSTALLDIR", "TARGETDIR", "." });

            // Cells are: feature, an empty parent (so it is a root feature), title, an empty
            // description, display, level 3, directory INSTALLDIR and attributes 0.
            Feature.Rows.Add(       new object[] { "Complete", "", "Complete", "", "32512", "3", "INSTALLDIR", "0" });

            // These helpers run after all the rows above and before the empty-string pass, so any
            // empty string they add is turned into DBNull too.
            DefaultValues.defaultControlCondition(form1);
            DefaultValues.defaultValidationTable(form1);

            // A package holds no empty strings (an empty cell is null there), so none stay here.
            foreach (System.Data.DataTable table in form1.getDataSet().Tables)
                foreach (System.Data.DataRow row in table.Rows)
                    foreach (System.Data.DataColumn column in table.Columns)
                        if (column.AllowDBNull && "".Equals(row[column]))
                            row[column] = DBNull.Value;
        }
    }
}
