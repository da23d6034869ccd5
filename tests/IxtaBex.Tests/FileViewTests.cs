/*
 * Drives the file panel of Form1 through its named controls: the machine's folder tree, the
 * package's directory tree and the file lists. Adding files or a folder must fill the File,
 * Component, FeatureComponents, FileSourcePath and Directory tables with short|long names, and the
 * tests then move, delete, purge and inspect those rows. Reopen saves and reloads a project when a
 * test needs the links an opened package has.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IxtaBex;
using Xunit;

namespace IxtaBex.Tests
{
    public class FileViewTests
    {
        const string Pe = "/usr/lib/mono/4.5/cscompmgd.dll";

        /// <summary>
        /// The file panel of a new project (opened as the Add Files button does) and its controls.
        /// </summary>
        static FileView OpenPanel(Form1 form)
        {
            form.DisplayFilePanel(null);
            // Processes the queued window messages so the panel's pending work has run before it
            // is searched for.
            Application.DoEvents();
            return (FileView)Find(form, c => c is FileView);
        }

        static Control Find(Control parent, System.Func<Control, bool> match)
        {
            // Depth-first, checking each control before its children, so the first match in that
            // order wins; null when nothing matches.
            foreach (Control c in parent.Controls)
            {
                if (match(c))
                    return c;
                Control found = Find(c, match);
                if (found != null)
                    return found;
            }
            return null;
        }

        static T Named<T>(Control panel, string name) where T : Control
        {
            // No match gives null; a match of another control type throws on the cast.
            return (T)Find(panel, c => c.Name == name);
        }

        /// <summary>
        /// The machine's folder at path in the panel's upper tree, expanded down to it.
        /// </summary>
        static TreeNode SystemNode(FileView panel, string path)
        {
            TreeView tree = Named<TreeView>(panel, "treeViewSystem");
            TreeNode node = tree.Nodes[0];
            // Each part of the trimmed path is looked up among the children of the node reached so
            // far, starting at the root node; a part with no matching child leaves the walk where
            // it was, and with several matches the last wins.
            foreach (string part in path.Trim('/').Split('/'))
            {
                // Each node is expanded before its children are read, as a user would, so children
                // the tree adds on expansion are there.
                node.Expand();
                foreach (TreeNode child in node.Nodes)
                    if (child.Text == part)
                        node = child;
            }
            node.Expand();
            return node;
        }

        static TreeViewProject SelectDirectory(FileView panel, string key)
        {
            TreeViewProject tree = Named<TreeViewProject>(panel, "treeViewProject");
            // Nodes are found by name across the whole tree using the directory key; a missing key
            // throws when indexing the empty result.
            tree.SelectedNode = tree.Nodes.Find(key, true)[0];
            return tree;
        }

        /// <summary>
        /// Adds the files named from folder dir into directory key as the Add File button does.
        /// </summary>
        static void AddFiles(FileView panel, string dir, string key, params string[] names)
        {
            TreeView system = Named<TreeView>(panel, "treeViewSystem");
            // The system folder is selected first so the file list shows its files before they are
            // picked.
            system.SelectedNode = SystemNode(panel, dir);
            SelectDirectory(panel, key);
            ListView files = Named<ListView>(panel, "ListViewName");
            foreach (ListViewItem item in files.Items)
                item.Selected = System.Array.IndexOf(names, item.Text) >= 0;
            Named<Button>(panel, "buttonAddFile").PerformClick();
        }

        static string Folder()
        {
            string dir = Ui.TempDir();
            // Names with spaces or over eight characters force short names such as COMPIL~1.DLL;
            // notes.txt already fits and gets none.
            File.Copy(Pe, Path.Combine(dir, "Compiler Lib.dll"));
            File.WriteAllText(Path.Combine(dir, "Read me file.txt"), "hello");
            File.WriteAllText(Path.Combine(dir, "notes.txt"), "notes");
            Directory.CreateDirectory(Path.Combine(dir, "My Folder", "Sub Dir"));
            File.WriteAllText(Path.Combine(dir, "My Folder", "top.txt"), "top");
            File.WriteAllText(Path.Combine(dir, "My Folder", "Sub Dir", "deep file.txt"), "deep");
            return dir;
        }

        [Fact]
        public void PanelShowsMachineFoldersAndPackageDirectories()
        {
            Ui.Run(delegate
            {
                Form1 form = Ui.Project();
                FileView panel = OpenPanel(form);
                Assert.True(panel.Visible);
                TreeView system = Named<TreeView>(panel, "treeViewSystem");
                // The first root node is the file system root, shown as /., and the second the
                // user's Personal folder.
                Assert.Equal("/.", system.Nodes[0].Text);
                Assert.Equal(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), system.Nodes[1].FullPath);
                // Full paths include the root's text, so /usr/lib/mono appears as /./usr/lib/mono.
                Assert.Contains(SystemNode(panel, "/usr/lib").Nodes.Cast<TreeNode>(), n => n.FullPath == "/./usr/lib/mono");
                TreeNode programFiles = SelectDirectory(panel, "ProgramFilesFolder").SelectedNode;
                Assert.Equal("Program Files", programFiles.Text);
                // Project tree nodes carry their directory key in Tag, so Program Files sits under
                // the TARGETDIR node.
                Assert.Equal("TARGETDIR", programFiles.Parent.Tag);
            });
        }

        [Fact]
        public void AddFileFillsFileComponentFeatureAndSourceRows()
        {
            Ui.Run(delegate
            {
                Form1 form = Ui.Project();
                FileView panel = OpenPanel(form);
                string dir = Folder();
                AddFiles(panel, dir, "ProgramFilesFolder", "Compiler Lib.dll", "Read me file.txt");
                // FileName holds short|long names; the short name is the first six letters of the
                // name without spaces, then ~1 and the extension.
                DataRow file = form.getTable("File").Select("FileName='COMPIL~1.DLL|Compiler Lib.dll'")[0];
                // Size, version and language are read from the source file itself.
                Assert.Equal(17920L, file["FileSize"]);
                Assert.Equal("11.0.0.0", file["Version"]);
                Assert.Equal("127", file["Language"]);
                // The library gets its own component in the chosen directory, keyed by that file
                // and with a new braced upper-case GUID.
                DataRow comp = form.getTable("Component").getDataRow(file["Component_"]);
                Assert.Equal("ProgramFilesFolder", comp["Directory_"]);
                Assert.Equal(file["File"], comp["KeyPath"]);
                Assert.Matches("^{[0-9A-F-]{36}}$", (string)comp["ComponentId"]);
                Assert.NotNull(form.getTable("FeatureComponents").getDataRow("Complete", comp["Component"]));
                Assert.Equal(Path.Combine(dir, "Compiler Lib.dll"), form.getTable("FileSourcePath").getDataRow(file["File"])["SourcePath"]);
                Assert.Single(form.getTable("File").Select("FileName='README~1.TXT|Read me file.txt'"));
                ListView list = Named<ListView>(panel, "ListViewProject");
                Assert.Equal(new[] { "Compiler Lib.dll", "Read me file.txt" }, list.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t));
                // The project tab shows the file under its feature and component.
                TreeNode complete = form.GetTreeView().Nodes[0];
                // Feature nodes hold component nodes, each with a Comp_Files child listing its
                // files.
                Assert.Contains(complete.Nodes.Cast<TreeNode>(), c => c.Text == (string)comp["Component"] && c.Nodes["Comp_Files"].Nodes[0].Text == "Compiler Lib.dll");
            });
        }

        [Fact]
        public void FileAddedToWixlPackageFollowsTheHighestSequence()
        {
            Ui.Run(delegate
            {
                Form1 form = Ui.Project(Ui.Wixl(Ui.TempDir()));
                AddFiles(OpenPanel(form), Folder(), "INSTALLDIR", "notes.txt");
                T_File files = (T_File)form.getTable("File");
                // notes.txt fits eight-dot-three, so FileName has no short|long pair.
                Assert.Single(files.Select("FileName='notes.txt'"));
                // A transform build numbers added files on from here.
                Assert.Equal(2, files.getHighestSequence());
            });
        }

        [Fact]
        public void AddFolderAddsDirectoriesAndTheirFilesOnce()
        {
            Ui.Run(delegate
            {
                Form1 form = Ui.Project();
                FileView panel = OpenPanel(form);
                string dir = Folder();
                TreeNode folder = SystemNode(panel, Path.Combine(dir, "My Folder"));
                // Sub Dir's node is expanded too, so its own entries are in the tree when the
                // folder is added.
                folder.Nodes[0].Expand();
                // Its name, Application Data, is also CommonAppDataFolder's.
                TreeViewProject tree = SelectDirectory(panel, "LocalAppDataFolder");
                // Adds the folder node, its subfolders and their files below the selected project
                // directory.
                panel.AddAllValuesForNode(folder, form.getDataSet(), tree.SelectedNode);
                T_Directory dirs = (T_Directory)form.getTable("Directory");
                string my = dirs.GetKeyForDirectoryName("My Folder", "LocalAppDataFolder");
                string sub = dirs.GetKeyForDirectoryName("Sub Dir", my);
                // Short names follow the same rule as for files: My Folder gives MYFOLD~1, Sub Dir
                // gives SUBDIR~1.
                Assert.Equal("MYFOLD~1|My Folder", dirs.getDataRow(my)["DefaultDir"]);
                Assert.Equal("SUBDIR~1|Sub Dir", dirs.getDataRow(sub)["DefaultDir"]);
                // The new directories also appear in the project tree, the subfolder's node tagged
                // with its key.
                Assert.Equal(sub, tree.Nodes.Find(my, true)[0].Nodes[0].Tag);
                Assert.Equal(my, FileDir(form, "top.txt"));
                Assert.Equal(sub, FileDir(form, "DEEPFI~1.TXT|deep file.txt"));
                int dirCount = dirs.Rows.Count, fileCount = form.getTable("File").Rows.Count;
                // Adding the same folder again finds its directories and files.
                panel.AddAllValuesForNode(folder, form.getDataSet(), tree.SelectedNode);
                // Unchanged row counts show existing directories and files are matched rather than
                // added twice.
                Assert.Equal(dirCount, dirs.Rows.Count);
                Assert.Equal(fileCount, form.getTable("File").Rows.Count);
            });
        }

        /// <summary>
        /// The project saved and opened again (a new project's tables are not yet linked by the
        /// relations that moving and purging follow; an opened one's are).
        /// </summary>
        static Form1 Reopen(Form1 form)
        {
            // A new temporary file each time; the reloaded project is a new Form1 and the old one
            // is left as it is.
            string file = Path.Combine(Ui.TempDir(), "files.msi");
            Assert.True(form.DoSaveAsStuff(file, true));
            Assert.True(form.SaveFromInvoker());
            return Ui.Project(file);
        }

        static string FileDir(Form1 form, string fileName)
        {
            // The filter quotes the name as given, so callers pass the short|long form when the
            // file has a short name.
            DataRow file = form.getTable("File").Select("FileName='" + fileName + "'")[0];
            return (string)form.getTable("Component").getDataRow(file["Component_"])["Directory_"];
        }

        [Fact]
        public void MoveDeleteAndDetails()
        {
            Ui.Run(delegate
            {
                Form1 form = Ui.Project();
                string dir = Folder();
                AddFiles(OpenPanel(form), dir, "ProgramFilesFolder", "Compiler Lib.dll", "Read me file.txt", "notes.txt");
                form = Reopen(form);
                FileView panel = OpenPanel(form);
                T_File files = (T_File)form.getTable("File");
                string dll = (string)files.Select("FileName='COMPIL~1.DLL|Compiler Lib.dll'")[0]["File"];
                string notes = (string)files.Select("FileName='notes.txt'")[0]["File"];
                // Both text files share a component; moving one gives it a component of its own.
                Assert.Equal(files.Select("FileName='notes.txt'")[0]["Component_"], files.Select("FileName='README~1.TXT|Read me file.txt'")[0]["Component_"]);
                files.MoveFile(notes, "WindowsFolder");
                Assert.Equal("WindowsFolder", FileDir(form, "notes.txt"));
                Assert.Equal("ProgramFilesFolder", FileDir(form, "README~1.TXT|Read me file.txt"));
                // A moved directory moves under its new parent in the tree.
                T_Directory dirs = (T_Directory)form.getTable("Directory");
                // addDirectory returns the key of the new directory row, used below to find its
                // tree node.
                string app = dirs.addDirectory("ProgramFilesFolder", "App");
                dirs.MoveDirectory(app, "WindowsFolder");
                TreeViewProject tree = Named<TreeViewProject>(panel, "treeViewProject");
                Assert.Equal("WindowsFolder", tree.Nodes.Find(app, true)[0].Parent.Tag);
                // Details of the library, then delete it from the list's menu.
                SelectDirectory(panel, "ProgramFilesFolder");
                // The dialog lists name and value pairs for one File key; its Target Path is built
                // as a Windows path even here.
                FileDetails details = new FileDetails(form, dll);
                details.Show();
                ListView rows = (ListView)Find(details, c => c is ListView);
                var shown = rows.Items.Cast<ListViewItem>().ToDictionary(i => i.Text, i => i.SubItems[1].Text);
                Assert.Equal("11.0.0.0", shown["Version"]);
                Assert.Equal(@"C:\Program Files\Compiler Lib.dll", shown["Target Path"]);
                details.Close();
                ListView list = Named<ListView>(panel, "ListViewProject");
                list.Items.Cast<ListViewItem>().First(i => (string)i.Tag == dll).Selected = true;
                // The first item of the list's context menu deletes the selected file: both the
                // File row and the list item go.
                list.ContextMenu.MenuItems[0].PerformClick();
                Assert.Null(files.getDataRow(dll));
                Assert.DoesNotContain(list.Items.Cast<ListViewItem>(), i => (string)i.Tag == dll);
            });
        }

        [Fact]
        public void PurgeRemovesUnusedDirectoriesOnly()
        {
            Ui.Run(delegate
            {
                Form1 form = Ui.Project();
                AddFiles(OpenPanel(form), Folder(), "ProgramFilesFolder", "notes.txt");
                form = Reopen(form);
                FileView panel = OpenPanel(form);
                MenuItem tools = form.Menu.MenuItems.Cast<MenuItem>().First(m => m.Text == "&Tools");
                // Directories with nothing under them go; ProgramFilesFolder stays because
                // notes.txt is in it, TARGETDIR stays too, and WWWROOT leaves both the table and
                // the tree.
                tools.MenuItems.Cast<MenuItem>().First(m => m.Text == "&Purge Unused Directories").PerformClick();
                Table dirs = form.getTable("Directory");
                Assert.NotNull(dirs.getDataRow("ProgramFilesFolder"));
                Assert.NotNull(dirs.getDataRow("TARGETDIR"));
                Assert.Null(dirs.getDataRow("WWWROOT"));
                Assert.Null(Named<TreeViewProject>(panel, "treeViewProject").Nodes.Find("WWWROOT", true).FirstOrDefault());
            });
        }

        [Theory]
        [InlineData(".txt", ".ini", true)]
        [InlineData(".txt", ".dll", false)]
        [InlineData(".dll", ".exe", false)]
        public void OnlyNonProgramFilesShareAComponent(string first, string second, bool shared)
        {
            Ui.Run(delegate
            {
                Form1 form = Ui.Project();
                string dir = Ui.TempDir();
                File.WriteAllText(Path.Combine(dir, "a" + first), "a");
                File.WriteAllText(Path.Combine(dir, "b" + second), "b");
                MsiDataSet data = form.getDataSet();
                // AddFile returns the new File key; the component it lands in depends on whether
                // the file is a program file.
                string a = data.AddFile("a" + first, "INSTALLDIR", Path.Combine(dir, "a" + first), false, 0, null, null);
                string b = data.AddFile("b" + second, "INSTALLDIR", Path.Combine(dir, "b" + second), false, 0, null, null);
                Table files = form.getTable("File");
                // .txt and .ini files share one component; a .dll or .exe gets a component of its
                // own.
                Assert.Equal(shared, files.getDataRow(a)["Component_"].Equals(files.getDataRow(b)["Component_"]));
                // Deleting the key file hands the key path to the other file of the component.
                DataRow comp = form.getTable("Component").getDataRow(files.getDataRow(a)["Component_"]);
                // comp was read before the delete and still refers to the component, whose KeyPath
                // then holds b or, when a was alone, null.
                files.getDataRow(a).Delete();
                Assert.Equal(shared ? (object)b : System.DBNull.Value, comp["KeyPath"]);
            });
        }

        [Fact]
        public void DirectoryListsFollowTheTableAndCompareValues()
        {
            Ui.Run(delegate
            {
                T_Directory dirs = (T_Directory)Ui.Project().getTable("Directory");
                // The list follows the table, so one new row raises the count by one.
                int count = dirs.getListOfDirectories().Count;
                dirs.addDirectory("ProgramFilesFolder", "App");
                Assert.Equal(count + 1, dirs.getListOfDirectories().Count);
                // Values read from a package are strings of their own.
                dirs.Rows.Add("A", "SourceDir", "Data");
                // B's values equal A's but are separate string objects, so GetSameDirectories must
                // compare by value.
                dirs.Rows.Add("B", new string("SourceDir".ToCharArray()), new string("Data".ToCharArray()));
                Assert.Contains("B", dirs.GetSameDirectories("A").Cast<string>());
                // Siblings under a parent key that has no row.
                dirs.Rows.Add("C", "Gone", "X");
                dirs.Rows.Add("D", "Gone", "Y");
                // The result includes the queried key itself; D has another name and is left out,
                // and the missing parent row causes no error.
                Assert.Equal(new object[] { "C" }, dirs.GetSameDirectories("C").ToArray());
            });
        }

        [Fact]
        public void NewFoldersFromAPathGetTheirOwnShortNames()
        {
            Ui.Run(delegate
            {
                Form1 form = Ui.Project();
                T_Directory dirs = (T_Directory)form.getTable("Directory");
                // The C:\Program Files prefix maps to ProgramFilesFolder; each remaining folder
                // gets a row with its own short name, and the deepest key is returned.
                string key = dirs.addDirectoryFromFullPath(@"C:\Program Files\Long App Name\Data Files");
                DataRow data = dirs.getDataRow(key);
                Assert.Equal("DATAFI~1|Data Files", data["DefaultDir"]);
                Assert.Equal("LONGAP~1|Long App Name", dirs.getDataRow(data["Directory_Parent"])["DefaultDir"]);
                Assert.Equal("ProgramFilesFolder", dirs.getDataRow(data["Directory_Parent"])["Directory_Parent"]);
            });
        }
    }
}
