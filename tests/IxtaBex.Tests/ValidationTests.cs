/*
 * Drives the package validator and its helpers through a live Form1 and compares what they report
 * with exact expected text. Each test builds a project inside Ui.Run, either in memory or from a
 * package written to disk with msibuild or wixl, plants faults with Add and AddComponent, then
 * runs Validate and checks the captured "ICEnn|kind|message" rows. Validate attaches its collector
 * to the validation list before it starts the worker thread, because the list is emptied once the
 * run ends. Other tests call single pieces directly: formatted-string evaluation, the Property
 * check and key-path lookup.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using IxtaBex;
using Xunit;

namespace IxtaBex.Tests
{
    /// <summary>
    /// Each test creates its own Form1 inside Ui.Run, so tests share no project state. The
    /// IXTABEX_VALUE environment variable set in FormattedStringsResolve is process-wide and is not
    /// reset afterwards.
    /// </summary>
    public class ValidationTests
    {
        /// <summary>
        /// Runs Form1.Validate and returns the rows of the validation list as they arrive, as
        /// "ICEnn|error|message" (the edition gate clears the list at the end of the run).
        /// </summary>
        private static List<string> Validate(Form1 form)
        {
            // The delegate below captures this list and fills it, so the returned rows hold every
            // item seen during the run even though the list itself ends empty.
            List<string> rows = new List<string>();
            OutputDataGrid list = form.GetValidationList();
            // Each invalidation copies only the items from index rows.Count onward, so items
            // already copied are not added twice. This works only while the list grows; indices
            // below rows.Count are never read again. For example, with 3 rows copied and 5 items
            // shown, only items 3 and 4 are added. ImageIndex 1 is written as "warning" and any
            // other index as "error".
            list.Invalidated += delegate
            {
                for (int i = rows.Count; i < list.Items.Count; i++)
                    rows.Add(list.Items[i].Text + "|" + (list.Items[i].ImageIndex == 1 ? "warning" : "error") + "|" + list.Items[i].SubItems[1].Text);
            };
            // The handler is attached before this call so that rows added early in the run are
            // collected before the list is cleared.
            Thread worker = form.Validate();
            // Waits, through Ui.Pump, until the worker thread is no longer alive.
            Ui.Pump(() => !worker.IsAlive);
            // Handles the messages still queued after the thread ends, so the last invalidations
            // reach the handler before rows is returned.
            Application.DoEvents();
            return rows;
        }

        /// <summary>
        /// The values fill the table's columns in order. DataRowCollection.Add throws when more
        /// values are given than the table has columns, and leaves the remaining columns at their
        /// defaults when fewer are given.
        /// </summary>
        private static void Add(Form1 form, string table, params object[] values)
        {
            form.getTable(table).Rows.Add(values);
        }

        private static void AddComponent(Form1 form, string name, string guid, int attributes, string keyPath)
        {
            // Every component added this way gets directory INSTALLDIR and a null Condition. The
            // next line links it to the Complete feature, so the ICE21 tests must use plain Add to
            // get a component that belongs to no feature.
            Add(form, "Component", name, guid, "INSTALLDIR", attributes, null, keyPath);
            Add(form, "FeatureComponents", "Complete", name);
        }

        [Fact]
        public void ValidateReportsPlantedFaults()
        {
            Ui.Run(delegate
            {
                Form1 form = Ui.Project();
                // CompA's key path is FileB, but the File row below gives FileB to CompB, which
                // causes the ICE2 finding.
                AddComponent(form, "CompA", "{11111111-1111-1111-1111-111111111111}", 0, "FileB");
                AddComponent(form, "CompB", "{22222222-2222-2222-2222-222222222222}", 0, "FileB");
                // CompC reuses CompA's GUID; ICE8 is expected to name CompC, not CompA.
                AddComponent(form, "CompC", "{11111111-1111-1111-1111-111111111111}", 0, null);
                // This is not a GUID at all, so ICE3 is expected for CompD.
                AddComponent(form, "CompD", "{3333-not-a-guid}", 0, null);
                Add(form, "File", "FileB", "CompB", "b.txt", 1, null, null, 0, 1);
                // Deleting the Manufacturer row of the new project causes the ICE5 finding.
                form.getTable("Property").getDataRow("Manufacturer").Delete();
                // A _Validation row for a column that the Component table does not have causes the
                // ICE6 finding.
                Add(form, "_Validation", "Component", "Bogus", "Y", null, null, null, null, null, null, null);
                List<string> rows = Validate(form);
                Assert.Contains("ICE2|error|File 'FileB' cannot be the key file for Component: 'CompA'. The file belongs to Component: 'CompB' Table: File, Column: Component_, Key(s): FileB;", rows);
                Assert.Contains("ICE5|error|'Manufacturer' is required in the 'Property' table Table: Property, Column: Property", rows);
                Assert.Contains("ICE8|error|Duplicate Component ID's Table: Component, Column: ComponentId, Key(s): CompC;", rows);
                Assert.Contains("ICE3|error|Invalid GUID string Table: Component, Column: ComponentId, Key(s): CompD;", rows);
                Assert.Contains("ICE6|error|Column: Bogus of Table: Component is not defined in database. Table: Component, Column: Bogus", rows);
                // The list is empty again after the run, so every expected finding above was
                // caught by the Invalidated handler.
                Assert.Empty(form.GetValidationList().Items);
            });
        }
    
        [Fact]
        public void DoubleClickGoesToTheFinding()
        {
            Ui.Run(delegate
            {
                Form1 form = Ui.Project();
                AddComponent(form, "CompA", "{11111111-1111-1111-1111-111111111111}", 0, "a.txt");
                Add(form, "File", "a.txt", "CompA", "a.txt", 1, null, null, 0, 1);
                Add(form, "File", "b.txt", "CompA", "b.txt", 1, null, null, 0, 2);
                Validate(form);
                // Validate left the list empty, so this finding becomes item 0. It points at File
                // row b.txt and column Component_.
                form.AddInLineErrorInvoke("60", "A finding", "File", "b.txt;", "Component_", 1);
                OutputDataGrid list = form.GetValidationList();
                list.Items[0].Selected = true;
                // OnDoubleClick is protected on Control, so it is called by reflection to raise
                // the same handler that a user's double-click would.
                typeof(Control).GetMethod("OnDoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(list, new object[] { EventArgs.Empty });
                MsiDataGrid grid = form.getDataGrid();
                Assert.Equal("File", form.getDataSet().getCurrentTableName());
                Assert.Equal("b.txt", ((DataRowView)grid.BindingContext[grid.DataSource, grid.DataMember].Current)["File"]);
                // Component_ is the second column of the File rows added here, so the grid's
                // current column index is 1.
                Assert.Equal(1, grid.CurrentCell.ColumnNumber);
            });
        }
    
        /// <summary>
        /// Only the first case, a braced GUID in upper-case hex, passes. A missing brace pair,
        /// lower-case letters, group lengths 8-4-4-8-8 and the non-hex 'G' are each expected to
        /// give ICE3.
        /// </summary>
        [Theory]
        [InlineData("{1234ABCD-1234-1234-1234-1234567890AB}", false)]
        [InlineData("1234ABCD-1234-1234-1234-1234567890AB", true)]
        [InlineData("{1234abcd-1234-1234-1234-1234567890AB}", true)]
        [InlineData("{1234ABCD-1234-1234-12341234-567890AB}", true)]
        [InlineData("{1234ABCD-1234-1234-1234-1234567890AG}", true)]
        public void ComponentIdMustBeABracedUpperCaseGuid(string guid, bool reported)
        {
            Ui.Run(delegate
            {
                Form1 form = Ui.Project();
                AddComponent(form, "CompA", guid, 0, null);
                List<string> rows = Validate(form);
                Assert.Equal(reported, rows.Contains("ICE3|error|Invalid GUID string Table: Component, Column: ComponentId, Key(s): CompA;"));
            });
        }

        [Fact]
        public void ComponentChecksFindKeyPathFeatureAndSystemFaults()
        {
            Ui.Run(delegate
            {
                Form1 form = Ui.Project();
                // A registry key path of another component, a system component that is not
                // permanent and one that is, and a component in no feature.
                AddComponent(form, "CompA", "{11111111-1111-1111-1111-111111111111}", 4, "RegB");
                AddComponent(form, "CompB", "{22222222-2222-2222-2222-222222222222}", 4, "RegB");
                Add(form, "Registry", "RegB", 2, "Software\\Test", "v", "1", "CompB");
                // SysA and SysB are added without AddComponent, so neither is in a feature. SysA
                // is expected to give both ICE9 and ICE21, and SysB, with attributes 16, gives no
                // ICE9.
                Add(form, "Component", "SysA", "{33333333-3333-3333-3333-333333333333}", "SystemFolder", 0, null, null);
                Add(form, "Component", "SysB", "{44444444-4444-4444-4444-444444444444}", "SystemFolder", 16, null, null);
                // An isolated shared component needs SharedDllRefCount (8), not RegistryKeyPath (4).
                AddComponent(form, "AppC", "{55555555-5555-5555-5555-555555555555}", 0, "app.exe");
                // This row makes CompB an isolated component of AppC. CompB's attributes are 4,
                // not 8, so ICE62 is expected.
                Add(form, "IsolatedComponent", "CompB", "AppC");
                List<string> rows = Validate(form);
                Assert.Contains("ICE2|error|Registry 'RegB' cannot be the key file for Component: 'CompA'. The file belongs to Component: 'CompB' Table: Registry, Column: Component_, Key(s): RegB;", rows);
                Assert.Contains("ICE9|warning|Component: SysA is a non-permanent system component. Table: Component, Column: Attributes, Key(s): SysA;", rows);
                Assert.DoesNotContain(rows, r => r.StartsWith("ICE9|") && r.Contains("SysB"));
                Assert.Contains("ICE21|error|The component : SysA does not belong to any feature Table: Component, Column: Component, Key(s): SysA", rows);
                Assert.DoesNotContain(rows, r => r.StartsWith("ICE21|") && r.Contains("CompA"));
                Assert.Contains("ICE62|error|The component 'CompB' is listed as an isolated shared component is the IsolatedComponent table, but is not marked with the SharedDllRefCount attribute. Table: IsolatedComponent, Column: Component_Application, Key(s): CompB;AppC;", rows);
            });
        }

        [Fact]
        public void ChecksFindFileShortcutControlAndConditionFaults()
        {
            Ui.Run(delegate
            {
                Form1 form = Ui.Project();
                AddComponent(form, "CompA", "{11111111-1111-1111-1111-111111111111}", 0, "a.txt");
                AddComponent(form, "CompB", "{22222222-2222-2222-2222-222222222222}", 0, "b.txt");
                // The condition names a feature called Missing, which the project does not have,
                // so ICE79 is expected for CompB as a warning.
                form.getTable("Component").getDataRow("CompB")["Condition"] = "&Missing=3";
                Add(form, "File", "a.txt", "CompA", "a.txt", 1, null, null, 0, 1);
                // The '*' in this file name is expected to give ICE3 "Invalid file name".
                Add(form, "File", "a2.txt", "CompA", "a*.txt", 1, null, null, 0, 2);
                // b.txt belongs to CompB but has the same file name as CompA's a.txt in
                // INSTALLDIR. ICE30 is reported once for each of the two rows, which is why the
                // count below is exactly 2.
                Add(form, "File", "b.txt", "CompB", "a.txt", 1, null, null, 0, 3);
                // S1 belongs to CompB, but its target [#a.txt] is a file of CompA, so ICE67 is
                // expected.
                Add(form, "Shortcut", "S1", "INSTALLDIR", "s1", "CompB", "[#a.txt]", null, null, null, null, null, null, null);
                // Pic1 and Pic2 differ only in their attribute values; only Pic2 is expected to be
                // reported by ICE17.
                Add(form, "Control", "Fatal_Error", "Pic1", "PushButton", 1, 1, 10, 10, 262147 , null, "bin1", null, null);
                Add(form, "Control", "Fatal_Error", "Pic2", "PushButton", 1, 1, 10, 10, 786435, null, "bin1", null, null);
                // Saved and opened again, so the tables are linked as in an opened package.
                string file = System.IO.Path.Combine(Ui.TempDir(), "faults.msi");
                // Both saves must succeed. Because of &&, SaveFromInvoker is not called when
                // DoSaveAsStuff fails.
                Assert.True(form.DoSaveAsStuff(file, true) && form.SaveFromInvoker());
                // The findings come from the reopened project, not from the form that was filled
                // in memory.
                List<string> rows = Validate(Ui.Project(file));
                // The same file name in one directory from two components, not from one.
                Assert.Contains("ICE30|error|The file a.txt is installed into INSTALLDIR by two different components. Table: File, Column: FileName, Key(s): b.txt", rows);
                Assert.Contains("ICE30|error|The file a.txt is installed into INSTALLDIR by two different components. Table: File, Column: FileName, Key(s): a.txt", rows);
                Assert.Equal(2, rows.FindAll(r => r.StartsWith("ICE30|")).Count);
                Assert.Contains("ICE3|error|Invalid file name Table: File, Column: FileName, Key(s): a2.txt;", rows);
                Assert.Contains("ICE17|error|Picture Control: Pic2 of Dialog: Fatal_Error has both the icon and bitmap attribute set. Table: Control, Column: Control, Key(s): Fatal_Error;Pic2;", rows);
                Assert.DoesNotContain(rows, r => r.StartsWith("ICE17|Picture") && r.Contains("Pic1"));
                Assert.Contains("ICE67|error|The shortcut 'S1' is a non-advertised shortcut with a file target. The shortcut and target file are not in the same component. Table: Shortcut, Column: Shortcut, Key(s): S1;", rows);
                Assert.Contains("ICE79|warning|Feature 'Missing' referenced in column 'Component'.'Condition' of row 'CompB;' is invalid. Table: Component, Column: Condition, Key(s): CompB;", rows);
            });
        }

        [Fact]
        public void NullValuesAndLaterReferencesAreReportedToTheEnd()
        {
            Ui.Run(delegate
            {
                Form1 form = Ui.Project();
                // Attributes 4 make RegA, a Registry row, the key path of CompA.
                AddComponent(form, "CompA", "{11111111-1111-1111-1111-111111111111}", 4, "RegA");
                // A property before a component reference; a file reference after other text.
                Add(form, "Registry", "RegA", 1, "Software\\Test", "a", "[ProductName] [$CompB]", "CompA");
                // This value has quoted text before its reference and must give no ICE69 row,
                // because the Equal below allows only the RegA row.
                Add(form, "Registry", "RegB", 1, "Software\\Test", "b", "\"[#CompA]\" %1", "CompA");
                // Type 39 with a null Source is expected to give ICE11, with nothing after
                // "Current:".
                Add(form, "CustomAction", "Nested", 39, null, null);
                // A RadioButtonGroup whose Property column is null gives ICE34.
                Add(form, "Control", "Fatal_Error", "Group", "RadioButtonGroup", 1, 1, 10, 10, 3, null, null, null, null);
                List<string> rows = Validate(form);
                Assert.Contains("ICE11|error|CustomAction: Nested is a nested install of an advertised MSI.  The 'Source' must contain a valid MSI product code.  Current:  Table: CustomAction, Column: Action, Key(s): Nested;", rows);
                Assert.Contains("ICE34|error|Control Fatal_Error.Group must have a property because it is of type RadioButtonGroup. Table: Control, Column: Control, Key(s): Fatal_Error;Group;", rows);
                // Exactly one ICE69 row is expected, which shows that the check went through both
                // Registry rows and flagged only RegA.
                Assert.Equal(new[] { "ICE69|error|Mismatched component reference. Entry 'RegA' of the Registry table belongs to the component 'CompA'. However, the formatted string in column 'Value' references component 'CompB'. Table: Registry, Column: Value, Key(s): RegA;" }, rows.FindAll(r => r.StartsWith("ICE69|")));
                Assert.Empty(form.GetValidationList().Items);
            });
        }

        /// <summary>
        /// The cases cover escaped brackets, nested references resolved from the inside out,
        /// undefined names becoming empty, environment variables, unmatched brackets left as they
        /// are, and file long and short paths, component directories and directory paths. For
        /// example, [[NAME]] first becomes [ProductVersion], because NAME's value is
        /// "ProductVersion", and then becomes 1.0.0.
        /// </summary>
        [Theory]
        [InlineData("[ProductVersion]", "1.0.0")]
        [InlineData("a[\\[]b[\\]]c", "a[b]c")]
        [InlineData("[[NAME]]!", "1.0.0!")]
        [InlineData("[NOPE]x", "x")]
        [InlineData("[%IXTABEX_VALUE]", "env")]
        [InlineData("a]b[c", "a]b[c")]
        [InlineData("[#a.txt]", "C:\\Program Files\\My App\\Long Name.txt")]
        [InlineData("[!a.txt]", "C:\\Program Files\\My App\\LONGNA~1.TXT")]
        [InlineData("[$CompA]", "C:\\Program Files\\My App\\")]
        [InlineData("[MYDIR]", "C:\\Program Files\\My App\\")]
        public void FormattedStringsResolve(string text, string expected)
        {
            Ui.Run(delegate
            {
                Form1 form = Ui.Project();
                // This is set before evaluation, and it remains set in the process after the test.
                Environment.SetEnvironmentVariable("IXTABEX_VALUE", "env");
                Add(form, "Property", "NAME", "ProductVersion");
                // The part after '|' is used in the path, so MYDIR resolves to "My App" under
                // C:\Program Files.
                Add(form, "Directory", "MYDIR", "ProgramFilesFolder", "MYAPP|My App");
                Add(form, "Component", "CompA", "{11111111-1111-1111-1111-111111111111}", "MYDIR", 0, null, "a.txt");
                // [#a.txt] uses the long name after the '|' and [!a.txt] uses the short name
                // before it.
                Add(form, "File", "a.txt", "CompA", "LONGNA~1.TXT|Long Name.txt", 1, null, null, 0, 1);
                Assert.Equal(expected, ((T_Property)form.getTable("Property")).EvaluateFormattedString(form, text));
            });
        }

        /// <summary>
        /// A null value deletes the row; an empty value renames the row to the upper-case name, so
        /// the exact property name is missing; any other value replaces Value. A null message means
        /// no error is expected. Version 1.2.70000 and 256.0 are rejected, while 2.1.300 is
        /// accepted.
        /// </summary>
        [Theory]
        [InlineData("ProductCode", null, "The property ProductCode is required and has no value in the Property table.")]
        [InlineData("ProductCode", "{1234}", "The property ProductCode has an invalid value: '{1234}'.")]
        [InlineData("ProductVersion", "1.2.70000", "The property ProductVersion has an invalid value: '1.2.70000'.")]
        [InlineData("ProductVersion", "256.0", "The property ProductVersion has an invalid value: '256.0'.")]
        [InlineData("ProductLanguage", "en", "The property ProductLanguage has an invalid value: 'en'.")]
        [InlineData("Manufacturer", null, "The property Manufacturer is required and has no value in the Property table.")]
        [InlineData("ProductVersion", "2.1.300", null)]
        [InlineData("ProductName", "", "The property ProductName is required and has no value in the Property table.")]
        public void PropertyCheckReportsWhatABuildNeeds(string name, string value, string message)
        {
            Ui.Run(delegate
            {
                Form1 form = Ui.Project();
                DataRow row = form.getTable("Property").getDataRow(name);
                // Property names are case-sensitive: PRODUCTNAME does not stand for ProductName.
                if (value == "")
                    row["Property"] = name.ToUpper();
                else if (value == null)
                    row.Delete();
                else
                    row["Value"] = value;
                ((T_Property)form.getTable("Property")).CheckForErrors(form);
                ListView errors = null;
                // The Errors list is found among the tab pages next to the validation list's page,
                // and is taken to be the first control of the page titled "Errors".
                foreach (Control page in ((TabPage)form.GetValidationList().Parent).Parent.Controls)
                    if (page.Text == "Errors")
                        errors = (ListView)page.Controls[0];
                List<string> rows = new List<string>();
                foreach (ListViewItem item in errors.Items)
                    rows.Add(item.SubItems[1].Text);
                if (message == null)
                    Assert.Empty(rows);
                else
                    Assert.Equal(new[] { message + " Table: Property, Key(s): " + name + ";" }, rows);
            });
        }

        /// <summary>
        /// Attributes 0, 4 and 32 send the lookup to the File, Registry and ODBCDataSource tables,
        /// with types 0, 1 and 2. A null key path gives no row and type 3. In the last case,
        /// attributes 4 look for a Registry row named a.txt, find none and return null, yet the
        /// type still follows the attributes and is 1.
        /// </summary>
        [Theory]
        [InlineData(0, "a.txt", "File", 0)]
        [InlineData(4, "RegA", "Registry", 1)]
        [InlineData(32, "DsnA", "ODBCDataSource", 2)]
        [InlineData(0, null, null, 3)]
        [InlineData(4, "a.txt", null, 1)]
        public void KeyPathFollowsTheComponentAttributes(int attributes, string keyPath, string table, int type)
        {
            Ui.Run(delegate
            {
                Form1 form = Ui.Project();
                Add(form, "Component", "CompA", "{11111111-1111-1111-1111-111111111111}", "INSTALLDIR", attributes, null, keyPath);
                Add(form, "File", "a.txt", "CompA", "a.txt", 1, null, null, 0, 1);
                Add(form, "Registry", "RegA", 2, "Software\\Test", "v", "1", "CompA");
                Add(form, "ODBCDataSource", "DsnA", "CompA", "Dsn", "Driver", 0);
                T_Component components = (T_Component)form.getTable("Component");
                DataRow comp = components.getDataRow("CompA");
                DataRow key = components.getKeyFileRow(comp, form.getTable("File"), form.getTable("Registry"), form.getTable("ODBCDataSource"));
                Assert.Equal(table, key == null ? null : key.Table.TableName);
                Assert.Equal(type, components.getKeyPathType(comp));
                if (key != null)
                    Assert.Equal(type, components.getKeyPathType(key));
                // With no tables to search, no key row is returned for any of the cases.
                Assert.Null(components.getKeyFileRow(comp, null, null, null));
            });
        }
    
        [Fact]
        public void WixlPackageWithFourByteSequencesIsCheckedToTheEnd()
        {
            Ui.Run(delegate
            {
                string file = Ui.Wixl(Ui.TempDir());
                // With the single Media row's LastSequence set to 1, file b at sequence 2 exceeds
                // it, so ICE4 is expected.
                Ui.Tool("msibuild", "\"" + file + "\" -q \"UPDATE Media SET LastSequence = 1 WHERE DiskId = 1\"");
                Form1 form = Ui.Project(file);
                List<string> rows = Validate(form);
                Assert.Contains("ICE4|error|File: b, Sequence: 2 Greater Than Max Allowed by Media Table. Table: File, Column: Sequence, Key(s): b;", rows);
                // The edition gate clears the list only after the last check.
                Assert.Empty(form.GetValidationList().Items);
            });
        }

        [Fact]
        public void PackageWithFewTablesIsCheckedAndLeftAsItIs()
        {
            Ui.Run(delegate
            {
                string file = System.IO.Path.Combine(Ui.TempDir(), "bare.msi");
                // Each query is a separate msibuild call on the same file, so the Create and
                // Insert statements must stay in this order.
                foreach (string query in new[] {
                    "CREATE TABLE `Property` (`Property` CHAR(72) NOT NULL, `Value` LONGCHAR NOT NULL PRIMARY KEY `Property`)",
                    "INSERT INTO `Property` (`Property`, `Value`) VALUES ('ProductCode', '{AAAAAAAA-1111-2222-3333-444444444444}')",
                    "CREATE TABLE `Directory` (`Directory` CHAR(72) NOT NULL, `Directory_Parent` CHAR(72), `DefaultDir` CHAR(255) NOT NULL PRIMARY KEY `Directory`)",
                    "INSERT INTO `Directory` (`Directory`, `DefaultDir`) VALUES ('TARGETDIR', 'SourceDir')",
                    "CREATE TABLE `Component` (`Component` CHAR(72) NOT NULL, `ComponentId` CHAR(38), `Directory_` CHAR(72) NOT NULL, `Attributes` SHORT NOT NULL, `Condition` CHAR(255), `KeyPath` CHAR(72) PRIMARY KEY `Component`)",
                    "INSERT INTO `Component` (`Component`, `ComponentId`, `Directory_`, `Attributes`) VALUES ('C1', '{11111111-2222-3333-4444-555555555555}', 'TARGETDIR', 0)",
                    "CREATE TABLE `Icon` (`Name` CHAR(72) NOT NULL, `Data` OBJECT PRIMARY KEY `Name`)",
                    "INSERT INTO `Icon` (`Name`) VALUES ('ico.ico')",
                    "CREATE TABLE `Media` (`DiskId` SHORT NOT NULL, `LastSequence` SHORT NOT NULL, `DiskPrompt` CHAR(64), `Cabinet` CHAR(255), `VolumeLabel` CHAR(32), `Source` CHAR(72) PRIMARY KEY `DiskId`)",
                    "INSERT INTO `Media` (`DiskId`, `LastSequence`) VALUES (1, 0)",
                    "CREATE TABLE `InstallExecuteSequence` (`Action` CHAR(72) NOT NULL, `Condition` CHAR(255), `Sequence` SHORT PRIMARY KEY `Action`)",
                    "INSERT INTO `InstallExecuteSequence` (`Action`, `Sequence`) VALUES ('MyAction', 100)" })
                    Ui.Tool("msibuild", "\"" + file + "\" -q \"" + query + "\"");
                Form1 form = Ui.Project(file);
                List<string> rows = Validate(form);
                // The package has no _Validation table, so ICE86 is expected as a warning while
                // the other checks still run.
                Assert.Contains("ICE86|warning|Database is missing _Validation table. Could not completely check property names. Table: _Validation", rows);
                Assert.Contains("ICE5|error|'ProductName' is required in the 'Property' table Table: Property, Column: Property", rows);
                Assert.Contains("ICE21|error|The component : C1 does not belong to any feature Table: Component, Column: Component, Key(s): C1", rows);
                // An action that is not standard with no CustomAction or Dialog table to name it.
                Assert.Contains("ICE27|error|Unknown action: 'MyAction' of InstallExecuteSequence table. Not a standard action and not found in CustomAction or Dialog tables. Table: InstallExecuteSequence, Column: Action, Key(s): MyAction", rows);
                // An icon with no Shortcut, ProgId or Class table to use it.
                Assert.Contains("ICE36|warning|Icon Bloat. Icon ico.ico is not used in the Class, Shortcut, or ProgID table. This adversely affects performance. Table: Icon, Column: Name, Key(s): ico.ico;", rows);
                // The package was built with six tables, and the count is unchanged after
                // validation.
                Assert.Equal(6, form.getDataSet().Tables.Count);
            });
        }
    }
}
