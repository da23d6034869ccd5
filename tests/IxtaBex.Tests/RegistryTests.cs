/*
 * Drives the registry panel of a project window through its menus, buttons and private controls,
 * and checks the Registry table rows that result. Private fields and protected event methods are
 * reached by reflection, and Application.DoEvents is pumped after clicks so the panel can update
 * before the asserts run. Rows are flattened into Root|Key|Name|Value strings and sorted
 * ordinally, so comparisons ignore table order. Tests that need real keys create a uniquely named
 * key under HKEY_CURRENT_USER\Software and delete the whole tree in a finally block. Static
 * helpers of T_Registry for path splitting, value formatting and row naming are checked directly.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IxtaBex;
using Microsoft.Win32;
using Xunit;

namespace IxtaBex.Tests
{
    public class RegistryTests
    {
        /// <summary>
        /// Opens the registry panel with the project window's Add > Registry... command.
        /// </summary>
        private static RegistryPanel OpenPanel(Form1 form)
        {
            // Menu texts carry the ampersand mnemonic, so the matches must include it, and First
            // throws if either item is missing. After the click, the panel is found by control
            // name, searching child controls recursively.
            form.Menu.MenuItems.Cast<MenuItem>().First(m => m.Text == "&Add").MenuItems.Cast<MenuItem>()
                .First(m => m.Text == "&Registry...").PerformClick();
            Application.DoEvents();
            return (RegistryPanel)form.Controls.Find("RegistryPanel", true)[0];
        }

        /// <summary>
        /// Reads a private instance field by name. A wrong name makes GetField return null, so the
        /// call throws, and a wrong T throws on the cast.
        /// </summary>
        private static T Get<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// The panel's menu items are private fields, so each is fetched by field name, clicked,
        /// and then the message loop is pumped once.
        /// </summary>
        private static void Click(RegistryPanel panel, string menuItem)
        {
            Get<MenuItem>(panel, menuItem).PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// The node is expanded before its children are read, for trees that fill children on
        /// expansion. The match ignores case, so "Software" finds "SOFTWARE", and First throws when
        /// no child matches.
        /// </summary>
        private static TreeNode Child(TreeNode node, string text)
        {
            node.Expand();
            return node.Nodes.Cast<TreeNode>().First(n => string.Equals(n.Text, text, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Only current rows are taken, so deleted rows drop out. A null or DBNull field
        /// concatenates as an empty string, so a default value with no Name gives "1|key||def".
        /// </summary>
        private static string[] Rows(Form1 form)
        {
            return Sorted(form.getTable("Registry").Select(null, null, DataViewRowState.CurrentRows)
                .Select(r => r["Root"] + "|" + r["Key"] + "|" + r["Name"] + "|" + r["Value"]).ToArray());
        }

        /// <summary>
        /// Ordinal ordering keeps expected and actual arrays comparable regardless of culture.
        /// </summary>
        private static string[] Sorted(params string[] rows)
        {
            return rows.OrderBy(r => r, StringComparer.Ordinal).ToArray();
        }

        [Fact]
        public void PanelOpensWithBothRegistryTrees()
        {
            Ui.Run(delegate
            {
                Form1 form = Ui.Project();
                ((T_Registry)form.getTable("Registry")).AddRegistryKey(form, "2", @"SOFTWARE\Ixta", "v", 5, null, null);
                RegistryPanel panel = OpenPanel(form);
                TreeView top = Get<TreeView>(panel, "treeViewTop");
                RegTreeView bottom = Get<RegTreeView>(panel, "treeViewBottom");
                ListView list = Get<ListView>(panel, "listViewProject");
                // The upper tree holds the machine under one top node, whose children are the five
                // hive roots in this order.
                Assert.Equal(new[] { "HKEY_CLASSES_ROOT", "HKEY_CURRENT_USER", "HKEY_LOCAL_MACHINE", "HKEY_USERS", "HKEY_CURRENT_CONFIG" },
                    top.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
                // The lower tree holds the five roots directly at its top level.
                Assert.Equal(5, bottom.Nodes.Count);
                // Layout check: the project value list lies right of the lower tree and has a
                // usable width.
                Assert.True(bottom.Right <= list.Left && list.Width > 100);
                // Lower-tree index 2 is HKEY_LOCAL_MACHINE, matching root 2 of the added row.
                // Selecting the key fills the project list with the value's name, and the value
                // text appears in the second column.
                bottom.SelectedNode = Child(Child(bottom.Nodes[2], "SOFTWARE"), "Ixta");
                Assert.Equal("v", list.Items[0].Text);
                Assert.Equal("5", list.Items[0].SubItems[1].Text);
            });
        }

        [Fact]
        public void ValuesAndKeysAreCopiedFromTheMachine()
        {
            // The GUID suffix keeps the key unique across runs, and the finally block removes it
            // even when an assert fails.
            string name = "IxtaBexTest" + Guid.NewGuid().ToString("N");
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\" + name))
            {
                // An empty name sets the key's default value. Together with a DWORD, a binary
                // value and a nested value, this gives each copy button a different kind to
                // convert.
                key.SetValue("", "def");
                key.SetValue("d", 10);
                key.SetValue("b", new byte[] { 1, 2, 255 });
                key.CreateSubKey("Sub").SetValue("x", "y");
            }
            try
            {
                Ui.Run(delegate
                {
                    Form1 form = Ui.Project();
                    RegistryPanel panel = OpenPanel(form);
                    TreeView top = Get<TreeView>(panel, "treeViewTop");
                    ListView system = Get<ListView>(panel, "listViewSystem");
                    // The upper tree is made short and scrolled with TopNode down to the test key
                    // before the key is selected, so the key is reached through a scrolled view.
                    top.Dock = DockStyle.None;
                    top.Height = 40;
                    top.TopNode = top.Nodes[0].Nodes[1];
                    top.TopNode = Child(Child(top.Nodes[0].Nodes[1], "Software"), name);
                    top.SelectedNode = top.TopNode;
                    // Three values are listed: the default, d and b.
                    Assert.Equal(3, system.Items.Count);
                    // Each pass selects one value alone and copies it with buttonAddValue, so only
                    // the default and d are added, and d stays selected afterwards.
                    foreach (string value in new[] { "(Default)", "d" })
                    {
                        system.SelectedItems.Clear();
                        system.Items.Cast<ListViewItem>().First(i => i.Text == value).Selected = true;
                        Get<Button>(panel, "buttonAddValue").PerformClick();
                    }
                    // getSubKeyFromPath strips the parts up to and including the root name,
                    // leaving Software\<name> as stored in the Key column.
                    string key = T_Registry.getSubKeyFromPath(top.SelectedNode.FullPath);
                    // A DWORD is stored as #10, and the default value has an empty Name.
                    Assert.Equal(Sorted("1|" + key + "||def", "1|" + key + "|d|#10"), Rows(form));
                    // Copying also selects the same key in the lower tree and lists the two new
                    // project values there.
                    Assert.Equal(@"HKEY_CURRENT_USER\" + key, Get<RegTreeView>(panel, "treeViewBottom").SelectedNode.FullPath);
                    Assert.Equal(2, Get<ListView>(panel, "listViewProject").Items.Count);
                    // The table is cleared between steps so each button's rows are checked alone.
                    form.getTable("Registry").Clear();
                    // buttonAddKey adds only the key itself, as a row with no name and no value.
                    Get<Button>(panel, "buttonAddKey").PerformClick();
                    Assert.Equal(new[] { "1|" + key + "||" }, Rows(form));
                    form.getTable("Registry").Clear();
                    // buttonAddAndSub copies every value and recurses into subkeys. The bytes
                    // 1,2,255 become #x0102FF, and the comparison ignores case.
                    Get<Button>(panel, "buttonAddAndSub").PerformClick();
                    Assert.Equal(Sorted("1|" + key + "||def", "1|" + key + "|b|#x0102FF", "1|" + key + "|d|#10", "1|" + key + @"\Sub|x|y"), Rows(form), StringComparer.OrdinalIgnoreCase);
                    form.getTable("Registry").Clear();
                    RegTreeView bottom = Get<RegTreeView>(panel, "treeViewBottom");
                    // With root node 3 selected in the lower tree, dropping the still-selected
                    // list item d onto the project list adds it under root 3 with an empty key.
                    // OnDragDrop is protected, so it is invoked by reflection.
                    bottom.SelectedNode = bottom.Nodes[3];
                    MethodInfo drop = typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance);
                    drop.Invoke(Get<ListView>(panel, "listViewProject"),
                        new object[] { new DragEventArgs(new DataObject(system.SelectedItems[0]), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy) });
                    Assert.Equal(new[] { "3||d|#10" }, Rows(form));
                    // There are two drop points on the lower tree: near its bottom-left corner,
                    // which may or may not hit a node, and on root node 3 itself.
                    foreach (System.Drawing.Point at in new[] { new System.Drawing.Point(5, bottom.Height - 5), bottom.Nodes[3].Bounds.Location })
                    {
                        // When the point lands on a node, a message box is expected, and the
                        // delegate given to Ui.Soon closes it so the drop call can return.
                        if (bottom.GetNodeAt(at) != null)
                            Ui.Soon(delegate { Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == "MessageBoxForm").Close(); });
                        // DragEventArgs carry screen coordinates, so the client point is converted
                        // first.
                        System.Drawing.Point screen = bottom.PointToScreen(at);
                        drop.Invoke(bottom, new object[] { new DragEventArgs(new DataObject(top.SelectedNode), 0, screen.X, screen.Y, DragDropEffects.Copy, DragDropEffects.Copy) });
                    }
                    // Neither drop of an upper-tree node adds a row.
                    Assert.Equal(new[] { "3||d|#10" }, Rows(form));
                    // A key deleted after its node was listed shows no values and no subkeys.
                    TreeNode gone = Child(top.SelectedNode, "Sub");
                    Registry.CurrentUser.DeleteSubKeyTree(@"Software\" + name + @"\Sub");
                    top.SelectedNode = gone;
                    // FillFoldersInTree runs directly on the stale node, so the listing is made
                    // against the key that no longer exists.
                    typeof(RegistryPanel).GetMethod("FillFoldersInTree", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(panel, new object[] { gone });
                    Assert.Empty(system.Items);
                    Assert.Empty(gone.Nodes);
                });
            }
            finally
            {
                // This runs whether or not the UI part passed, so the test key never outlives the
                // test.
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\" + name);
            }
        }

        [Fact]
        public void PackageKeysAndValuesAreMadeRenamedDeletedAndDetailed()
        {
            Ui.Run(delegate
            {
                Form1 form = Ui.Project();
                T_Registry table = (T_Registry)form.getTable("Registry");
                // The existing value keeps Software\A present in the lower tree for the last step.
                table.AddRegistryKey(form, "1", @"Software\A", "v", 5, null, null);
                RegistryPanel panel = OpenPanel(form);
                RegTreeView bottom = Get<RegTreeView>(panel, "treeViewBottom");
                ListView list = Get<ListView>(panel, "listViewProject");
                // menuItemAddBL creates a subkey named New Key under the selected node and selects
                // it.
                bottom.SelectedNode = Child(bottom.Nodes[1], "Software");
                Click(panel, "menuItemAddBL");
                Assert.Equal(@"HKEY_CURRENT_USER\Software\New Key", bottom.SelectedNode.FullPath);
                // OnAfterLabelEdit is protected, and invoking it with label K acts as a finished
                // rename that moves the node.
                typeof(TreeView).GetMethod("OnAfterLabelEdit", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(bottom, new object[] { new NodeLabelEditEventArgs(bottom.SelectedNode, "K") });
                Assert.Equal(@"HKEY_CURRENT_USER\Software\K", bottom.SelectedNode.FullPath);
                // This adds a string, a binary and a DWORD value to K, in that order.
                foreach (string item in new[] { "mI_NewString", "mI_newBinary", "mI_NewDword" })
                    Click(panel, item);
                // The list item at index 1 is renamed to Str.
                typeof(ListView).GetMethod("OnAfterLabelEdit", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(list, new object[] { new LabelEditEventArgs(1, "Str") });
                // A new key gets a row named + with no value. The renamed string keeps an empty
                // value, and the new binary and DWORD start as #x0 and #0 under the shared name
                // New Value.
                Assert.Equal(Sorted(@"1|Software\A|v|#5", @"1|Software\K|+|", @"1|Software\K|Str|", @"1|Software\K|New Value|#x0",
                    @"1|Software\K|New Value|#0"), Rows(form));
                // The details dialog is built over the row key kept in the item's Tag. Item 3 is
                // the DWORD, so its text box shows 0.
                RegistryKeyDetails details = new RegistryKeyDetails(form, (string)list.Items[3].Tag, false, null);
                details.Show();
                Assert.Equal("0", Get<TextBox>(details, "textValue").Text);
                Get<TextBox>(details, "textValue").Text = "26";
                Get<ComboBox>(details, "comboComponent").Text = "Comp";
                ((Button)details.AcceptButton).PerformClick();
                // Accepting returns the edited name and value, and writes #26 and the component
                // Comp back to the same row.
                Assert.Equal(new[] { "New Value", "26" }, new[] { details.GetName(), details.GetValue() });
                DataRow row = table.getDataRow(list.Items[3].Tag);
                Assert.Equal(new object[] { "#26", "Comp" }, new[] { row["Value"], row["Component_"] });
                // Deleting the selected value leaves three list items and four rows.
                list.Items[3].Selected = true;
                Click(panel, "menuItemDeleteValue");
                Assert.Equal(3, list.Items.Count);
                Assert.Equal(4, Rows(form).Length);
                // menuItemDeleteBL removes the selected key K together with all of its rows.
                Click(panel, "menuItemDeleteBL");
                bottom.SelectedNode = Child(bottom.Nodes[1].Nodes[0], "A");
                // menuItem8 on Software\A adds a row named * with no value beside the existing v.
                Click(panel, "menuItem8");
                Assert.Equal(Sorted(@"1|Software\A|v|#5", @"1|Software\A|*|"), Rows(form));
            });
        }

        [Fact]
        public void RegFileImportsAndExportsBackToTheSameRows()
        {
            string dir = Ui.TempDir();
            string file = Path.Combine(dir, "in.reg");
            // These are forty bytes as comma-joined hex pairs, 119 characters in all. The first 60
            // characters (20 pairs with their commas) end a line with a backslash, and the rest go
            // on an indented continuation line.
            string longHex = string.Join(",", Enumerable.Range(0, 40).Select(i => i.ToString("x2")));
            // The file covers a default value, escaped backslashes and quotes, a string starting
            // with #, a dword, short and wrapped hex, and a second key, IxtaB.
            File.WriteAllText(file, "Windows Registry Editor Version 5.00\r\n\r\n[HKEY_LOCAL_MACHINE\\SOFTWARE\\Ixta]\r\n@=\"def\"\r\n"
                + "\"s\"=\"C:\\\\dir a=b\\\\\"\r\n\"q\"=\"say \\\"hi\\\"\"\r\n\"c\"=\"#1\"\r\n\"d\"=dword:0000001a\r\n\"b\"=hex:01,02,ff\r\n\"long\"=hex:"
                + longHex.Substring(0, 60) + "\\\r\n  " + longHex.Substring(60) + "\r\n\r\n[HKEY_LOCAL_MACHINE\\SOFTWARE\\IxtaB]\r\n\"o\"=\"x\"\r\n");
            Ui.Run(delegate
            {
                Form1 form = Ui.Project();
                new RegFiles().ReadIn(file, form);
                // Opening with FileShare.None succeeds only if ReadIn left no handle open on the
                // file.
                File.Open(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
                // Rows of the IxtaB key are filtered out. Contains is case-sensitive, so the value
                // named b under Ixta stays.
                string[] rows = Rows(form).Where(r => !r.Contains("IxtaB")).ToArray();
                // dword 1a reads as #26, and hex keeps its lowercase digits after #x. A string
                // starting with # gains a second #, escapes are undone, and the key gets a + row.
                Assert.Equal(Sorted(@"2|SOFTWARE\Ixta||def", @"2|SOFTWARE\Ixta|+|", @"2|SOFTWARE\Ixta|b|#x0102ff", @"2|SOFTWARE\Ixta|d|#26", @"2|SOFTWARE\Ixta|c|##1",
                    @"2|SOFTWARE\Ixta|long|#x" + longHex.Replace(",", ""), @"2|SOFTWARE\Ixta|s|C:\dir a=b\", @"2|SOFTWARE\Ixta|q|say ""hi"""), rows);
                RegTreeView bottom = Get<RegTreeView>(OpenPanel(form), "treeViewBottom");
                // Selecting the imported key makes it the one written by Export.
                bottom.SelectedNode = Child(Child(bottom.Nodes[2], "SOFTWARE"), "Ixta");
                string exported = Path.Combine(dir, "out.reg");
                // The save dialog is modal, so its handling is queued before the Export click. The
                // handler finds the dialog by title, sets the path in FileDialog's private name
                // box, and accepts.
                Ui.Soon(delegate
                {
                    Form dialog = Application.OpenForms.Cast<Form>().Single(f => f.Text == "Select Registry File To Write To");
                    object owner = dialog.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner)).Text = exported;
                    ((Button)dialog.AcceptButton).PerformClick();
                });
                Get<Button>(bottom.Parent.Parent, "buttonExport").PerformClick();
                string text = File.ReadAllText(exported);
                // The exported text must use the same dword, hex and escaped-string forms as the
                // input.
                Assert.Contains("\"d\"=dword:0000001a", text);
                Assert.Contains("\"b\"=hex:01,02,ff", text);
                Assert.Contains("\"q\"=\"say \\\"hi\\\"\"", text);
                // A fresh project reading the export must give exactly the filtered rows, with no
                // IxtaB rows, since only the selected key was exported.
                Form1 other = Ui.Project();
                new RegFiles().ReadIn(exported, other);
                Assert.Equal(rows, Rows(other));
            });
        }

        [Fact]
        public void CopiedAndImportedRowsAreSavedWithAComponent()
        {
            string name = "IxtaBexTest" + Guid.NewGuid().ToString("N");
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\" + name))
                key.CreateSubKey("Sub").SetValue("x", "y");
            string dir = Ui.TempDir();
            File.WriteAllText(Path.Combine(dir, "in.reg"), "Windows Registry Editor Version 5.00\r\n\r\n[HKEY_LOCAL_MACHINE\\SOFTWARE\\Ixta]\r\n\"s\"=\"t\"\r\n");
            try
            {
                Ui.Run(delegate
                {
                    Form1 form = Ui.Project();
                    // Saving as p.msi first gives SaveFromInvoker a target file.
                    Assert.True(form.DoSaveAsStuff(Path.Combine(dir, "p.msi"), true));
                    RegistryPanel panel = OpenPanel(form);
                    TreeView top = Get<TreeView>(panel, "treeViewTop");
                    top.SelectedNode = Child(Child(top.Nodes[0].Nodes[1], "Software"), name);
                    // Rows come from three paths: a key copied with its subkey, a single value
                    // copied again, and a .reg import.
                    Get<Button>(panel, "buttonAddAndSub").PerformClick();
                    top.SelectedNode = Child(top.SelectedNode, "Sub");
                    Get<ListView>(panel, "listViewSystem").Items[0].Selected = true;
                    Get<Button>(panel, "buttonAddValue").PerformClick();
                    new RegFiles().ReadIn(Path.Combine(dir, "in.reg"), form);
                    Assert.True(form.SaveFromInvoker());
                });
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\" + name);
            }
            // msiinfo prints the table in idt form. The first three lines (column names, types,
            // and table name with keys) and blank lines are dropped.
            string[] rows = Ui.Tool("msiinfo", "export p.msi Registry", dir).Split('\n').Select(r => r.TrimEnd('\r')).Skip(3).Where(r => r != "").ToArray();
            Assert.Equal(4, rows.Length);
            // The last column, Component_, must be Registry for every row, whichever way the row
            // was added.
            Assert.All(rows, r => Assert.EndsWith("\tRegistry", r));
            // That component is tied to the Complete feature, and it is listed with a GUID,
            // INSTALLDIR as its directory and attributes 0.
            Assert.Contains("Complete\tRegistry", Ui.Tool("msiinfo", "export p.msi FeatureComponents", dir));
            Assert.Matches("Registry\t\\{[0-9A-F-]{36}\\}\tINSTALLDIR\t0", Ui.Tool("msiinfo", "export p.msi Component", dir));
        }

        /// <summary>
        /// Parts before the hive name, such as My Computer or an empty first part, are skipped. An
        /// unknown root keeps its name but gets no number.
        /// </summary>
        [Theory]
        [InlineData(@"My Computer\HKEY_LOCAL_MACHINE\SOFTWARE\A", "2", "HKEY_LOCAL_MACHINE", @"SOFTWARE\A")]
        [InlineData(@"\HKEY_CLASSES_ROOT\.txt", "0", "HKEY_CLASSES_ROOT", ".txt")]
        [InlineData("HKEY_CURRENT_CONFIG", "4", "HKEY_CURRENT_CONFIG", "")]
        [InlineData(@"HKEY_NONE\X", null, "HKEY_NONE", "X")]
        public void PathsGiveRootAndSubKey(string path, string number, string root, string subKey)
        {
            Assert.Equal(new[] { number, root, subKey }, new[] { T_Registry.getRootKeyFromPath(path, true),
                T_Registry.getRootKeyFromPath(path, false), T_Registry.getSubKeyFromPath(path) });
            Assert.Equal(number, T_Registry.returnRootKeyAsNumber(root));
            // When there is no number, -1 is passed and must give null.
            Assert.Equal(number == null ? null : root, T_Registry.GetRootNameFromRootNumber(number == null ? (short)-1 : short.Parse(number)));
        }

        [Fact]
        public void ValuesConvertToTheRegistryTableForm()
        {
            // Ints give #n, including negatives, and bytes give #x with two uppercase digits each.
            // String arrays are joined by [~], a leading # is doubled, and null stays null.
            Assert.Equal(new[] { "#10", "#-1", "#x00AB", "a[~]b", "text", "##x1", null }, new object[] { 10, -1, new byte[] { 0, 171 },
                new[] { "a", "b" }, "text", "#x1", null }.Select(T_Registry.ConvertValueToString).ToArray());
            string name = @"Software\IxtaBexTest" + Guid.NewGuid().ToString("N");
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(name))
            {
                key.SetValue("e", "%HOME%\\x", RegistryValueKind.ExpandString);
                // An expandable string gets a #% prefix before its unexpanded text.
                Assert.Equal("#%%HOME%\\x", T_Registry.GetValueString(key, "e"));
            }
            // The path overload opens the key itself and gives null when the key does not exist.
            Assert.Equal("#%%HOME%\\x", T_Registry.GetValueString("HKEY_CURRENT_USER", name, "e"));
            Assert.Null(T_Registry.GetValueString("HKEY_CURRENT_USER", name + "\\None", "e"));
            Registry.CurrentUser.DeleteSubKeyTree(name);
            T_Registry table = new T_Registry(true, null);
            // An empty table reports 1. A null name argument makes AddRegistryKey name the row
            // Registry plus that number, and a given name is kept. The lowercase registry7 still
            // counts, so the next number is 8.
            Assert.Equal(1, table.GetHighestValueRegKey());
            Assert.Equal("Registry1", table.AddRegistryKey(null, "1", "K", "", null, null, "C"));
            Assert.Equal("registry7", table.AddRegistryKey(null, "1", "K", "n", null, "registry7", "C"));
            Assert.Equal(8, table.GetHighestValueRegKey());
            Assert.Equal("Registry8", table.AddRegistryKey(null, "1", "K", "n", null, null, "C"));
        }
    }
}
