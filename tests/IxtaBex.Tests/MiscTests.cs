/*
 * Exercises the project window and parent window beyond the landing panel: summary info, table
 * export and import, binary streams, multiline editing, load options, recent files, the package
 * cleaner and the default directory. Saved creates a project and writes it to a temp package, so
 * later saves and msiinfo checks have a file. Item looks up menu items by text, and Find looks up
 * a uniquely named control anywhere under a parent. Most tests run in Ui.Run and check both the
 * in-memory tables and the package read back by external tools.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IxtaBex;
using Xunit;

namespace IxtaBex.Tests
{
    public class MiscTests
    {
        /// <summary>
        /// A new project saved as dir/name.
        /// </summary>
        private static Form1 Saved(string dir, string name = "p.msi")
        {
            Form1 form = Ui.Project();
            Assert.True(form.DoSaveAsStuff(Path.Combine(dir, name), true));
            Assert.True(form.SaveFromInvoker());
            return form;
        }

        /// <summary>
        /// Searches depth-first, comparing each item's text (mnemonic &amp; included) and then
        /// searching its submenu before the next sibling. Returns null when nothing matches, so
        /// pressing a missing item throws.
        /// </summary>
        private static MenuItem Item(Menu menu, string text)
        {
            foreach (MenuItem item in menu.MenuItems)
            {
                MenuItem found = item.Text == text ? item : Item(item, text);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Single throws when no control or more than one control carries the name, so names such
        /// as Title must be unique across the whole window.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        [Fact]
        public void SummaryInfoIsEditedAndSaved()
        {
            Ui.Run(delegate
            {
                string dir = Ui.TempDir();
                Form1 form = Saved(dir);
                // The summary editor's boxes and its save button are found under the project
                // window itself.
                Item(form.Menu, "Summary &Information...").PerformClick();
                Find<TextBox>(form, "Title").Text = "My title";
                Find<TextBox>(form, "Author").Text = "Me";
                Find<TextBox>(form, "Word Count").Text = "2";
                Find<Button>(form, "SaveSummary").PerformClick();
                string info = Ui.Tool("msiinfo", "suminfo \"" + Path.Combine(dir, "p.msi") + "\"");
                Assert.Contains("Title: My title", info);
                Assert.Contains("Author: Me", info);
                // The Word Count box is expected to show up in msiinfo's output as Source.
                Assert.Contains("Source: 2", info);
                Form1 again = Ui.Project(Path.Combine(dir, "p.msi"));
                // Reopening the package must read the title back into summaryInfo under key 2.
                Assert.Equal("My title", (string)again.getDataSet().summaryInfo.Rows.Find(2)["Value"]);
            });
        }

        [Fact]
        public void SummaryInfoShowsSecurity()
        {
            Ui.Run(delegate
            {
                // The package built by Ui.Wixl must show its Security value, 2, in the summary
                // editor.
                Form1 form = Ui.Project(Ui.Wixl(Ui.TempDir()));
                Item(form.Menu, "Summary &Information...").PerformClick();
                Assert.Equal("2", Find<TextBox>(form, "Security").Text);
            });
        }

        [Fact]
        public void TableIsExportedAndImported()
        {
            Ui.Run(delegate
            {
                string dir = Ui.TempDir();
                Form1 form = Saved(dir);
                string idt = Path.Combine(dir, "Property.idt");
                // A new project's ProductName is exported as <NoName>, and GetTableNameFromIDT
                // reads the table name back out of the file.
                Assert.True(form.ExportTable("Property", idt));
                Assert.Contains("ProductName\t<NoName>", File.ReadAllText(idt));
                Assert.Equal("Property", msi.GetTableNameFromIDT(idt));
                // A row added to the end of the IDT and imported must reach both the in-memory
                // Property table and the saved package.
                File.AppendAllText(idt, "MyProp\tMyValue\r\n");
                Assert.True(form.ImportTable(idt));
                Assert.Equal("MyValue", form.getTable("Property").getDataRow("MyProp")["Value"]);
                Assert.Contains("MyProp\tMyValue", Ui.Tool("msiinfo", "export \"" + Path.Combine(dir, "p.msi") + "\" Property"));
            });
        }

        [Fact]
        public void ExportedBinaryTableHasItsStreamsBesideIt()
        {
            Ui.Run(delegate
            {
                Form1 form = Ui.Project(Ui.Package(Ui.TempDir()));
                string dir = Ui.TempDir();
                // Exporting Binary writes the IDT with Logo referring to Binary.Logo, and writes
                // the stream's bytes to a Binary folder beside it.
                Assert.True(form.ExportTable("Binary", Path.Combine(dir, "Binary.idt")));
                Assert.Contains("Logo\tBinary.Logo", File.ReadAllText(Path.Combine(dir, "Binary.idt")));
                Assert.Equal(new byte[] { 104, 105, 0, 1, 2, 255 }, File.ReadAllBytes(Path.Combine(dir, "Binary", "Binary.Logo")));
            });
        }

        [Fact]
        public void BinaryTableIsImportedWithTheStreamsBesideIt()
        {
            Ui.Run(delegate
            {
                string source = Ui.TempDir(), dir = Ui.TempDir();
                Ui.Package(source);
                Form1 form = Saved(dir);
                // The stream files are in source/Binary, not under the working directory.
                Assert.True(form.ImportTable(Path.Combine(source, "Binary.idt")));
                // msiinfo extract writes the stream to standard output, so sh redirects it into a
                // file in dir.
                Ui.Tool("sh", "-c \"msiinfo extract p.msi Binary.Logo > logo\"", dir);
                Assert.Equal(new byte[] { 104, 105, 0, 1, 2, 255 }, File.ReadAllBytes(Path.Combine(dir, "logo")));
            });
        }

        [Fact]
        public void BinaryCellStreamComesBackByteForByte()
        {
            Ui.Run(delegate
            {
                string dir = Ui.TempDir();
                Form1 form = Saved(dir);
                // A fixed seed makes the 1001 bytes repeatable. The row starts with empty Data and
                // is made current in the grid. StoreFile puts the source path into Data, the save
                // writes the stream, and ExportTo must return every byte.
                byte[] data = new byte[1001];
                new Random(5).NextBytes(data);
                string source = Path.Combine(dir, "blob.bin");
                File.WriteAllBytes(source, data);
                Table binary = form.getTable("Binary");
                DataRow row = binary.NewRow();
                row["Name"] = "Blob";
                row["Data"] = "";
                binary.Rows.Add(row);
                form.ShowTable("Binary");
                MsiDataGrid grid = form.getDataGrid();
                CurrencyManager rows = (CurrencyManager)grid.BindingContext[grid.DataSource, grid.DataMember];
                // The grid's view can order rows differently from the table, so the row index
                // comes from the CurrencyManager list rather than the table.
                int index = Enumerable.Range(0, rows.Count).Single(i => ((DataRowView)rows.List[i]).Row == row);
                grid.CurrentCell = new DataGridCell(index, 1);
                new BinaryForm(form, "Binary", "Blob", 1, false, null, "").StoreFile(source);
                Assert.Equal(source, row["Data"]);
                Assert.True(form.SaveFromInvoker());
                string copy = Path.Combine(dir, "copy.bin");
                new BinaryForm(form, "Binary", "Blob", 1, false, null, "").ExportTo(copy);
                Assert.Equal(data, File.ReadAllBytes(copy));
            });
        }

        /// <summary>
        /// Runs outside Ui.Run. The 100-byte file must hold exactly the stream's six bytes
        /// afterwards, and the same open database must still list its four tables before Close.
        /// </summary>
        [Fact]
        public void StreamWrittenOverALargerFileLeavesTheDatabaseOpen()
        {
            string dir = Ui.TempDir();
            MsiDatabase db = new MsiDatabase(Ui.Package(dir));
            string copy = Path.Combine(dir, "logo.bin");
            File.WriteAllBytes(copy, new byte[100]);
            Assert.True(db.Open(Msidb.MSIDBOPEN.READONLY));
            db.WriteStreamToFile("Binary.Logo", copy);
            Assert.Equal(new byte[] { 104, 105, 0, 1, 2, 255 }, File.ReadAllBytes(copy));
            Table tables = new Table("Tables");
            db.CreateTablesList(ref tables);
            db.Close();
            Assert.Equal(4, tables.Rows.Count);
        }

        [Fact]
        public void MultilineEditGoesBackIntoTheCell()
        {
            Ui.Run(delegate
            {
                Form1 form = Ui.Project();
                form.ShowTable("Property");
                MsiDataGrid grid = form.getDataGrid();
                // Column 1 of row 0 is made current, so the edited text is expected back in that
                // row's Value.
                grid.CurrentCell = new DataGridCell(0, 1);
                DataGridTextBoxColumn column = (DataGridTextBoxColumn)grid.TableStyles[0].GridColumnStyles["Value"];
                // Queued so that, once the editor opens modally, its text box gets two lines and
                // its OK button is pressed.
                Ui.Soon(delegate
                {
                    Form box = Application.OpenForms.OfType<MultilineEditBox>().Single();
                    box.Controls.OfType<TextBox>().Single().Text = "first line\r\nsecond line";
                    box.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                });
                // A double-click on the cell's text box opens the editor as a modal dialog.
                typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(column.TextBox, new object[] { EventArgs.Empty });
                // The value is read through the grid's view row 0, the row whose cell was current
                // when the editor opened.
                Assert.Equal("first line\r\nsecond line", ((DataRowView)((CurrencyManager)grid.BindingContext[grid.DataSource, grid.DataMember]).List[0])["Value"]);
            });
        }

        /// <summary>
        /// choice is the radio button's position: 1 sets FirstUp, so Directory is loaded on open,
        /// and 2 sets AsClicked, so it is not.
        /// </summary>
        [Theory]
        [InlineData(1, true)]
        [InlineData(2, false)]
        public void OpenProjectLoadsAsTheOptionsSay(int choice, bool loaded)
        {
            Ui.Run(delegate
            {
                string dir = Ui.TempDir();
                Form1 form = Saved(dir);
                Form options = form.CreateOptionsForm();
                options.Show();
                options.Controls.OfType<RadioButton>().ElementAt(choice).Checked = true;
                options.Controls.OfType<Button>().Single().PerformClick();
                Assert.Equal(choice == 1 ? LoadDataMethods.FirstUp : LoadDataMethods.AsClicked, LoadDataMethods.getMethod());
                Form1 opened = Ui.Project(Path.Combine(dir, "p.msi"));
                // The method is read through static LoadDataMethods calls, so it is put back to
                // AsClicked before the assertion, whatever the test's outcome.
                LoadDataMethods.setMethod(LoadDataMethods.AsClicked);
                Assert.Equal(loaded, ((Table)opened.getDataSet().Tables["Directory"]).DataLoaded);
            });
        }

        [Fact]
        public void OpenedPackagesAreOfferedInRecentFiles()
        {
            Ui.Run(delegate
            {
                string dir = Ui.TempDir();
                Saved(dir, "recent.msi");
                string file = Path.Combine(dir, "recent.msi");
                ParentForm parent = new ParentForm();
                parent.Show();
                // Opening through ParentForm must put the path first in the recent file list.
                Form1 project = parent.OpenProject(file);
                Application.DoEvents();
                Assert.Equal(file, parent.GetRecentFiles()[0]);
                // The menu on screen is the project window's merged with this one's.
                MenuItem recent = Item(project.MergedMenu, "Recent &Files");
                // Choosing the path under Recent Files opens a second child window, giving two.
                recent.MenuItems.Cast<MenuItem>().First(i => i.Text == file).PerformClick();
                Assert.Equal(2, parent.MdiChildren.Length);
            });
        }

        [Fact]
        public void PackageCleanerOpensLinksAndCloses()
        {
            Ui.Run(delegate
            {
                ParentForm parent = new ParentForm();
                parent.Show();
                Item(parent.Menu, "Package &Cleaner...").PerformClick();
                PackageCleaner cleaner = parent.OwnedForms.OfType<PackageCleaner>().Single();
                // OnLinkClicked is protected, so each link's click is raised through reflection
                // with the link's first Link; the cleaner must stay open afterwards, and its only
                // button must dispose it.
                MethodInfo click = typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance);
                foreach (LinkLabel link in cleaner.Controls.OfType<LinkLabel>())
                    click.Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
                Assert.False(cleaner.IsDisposed);
                cleaner.Controls.OfType<Button>().Single().PerformClick();
                Assert.True(cleaner.IsDisposed);
            });
        }

        [Fact]
        public void ChosenDirectoryBecomesInstallDir()
        {
            Ui.Run(delegate
            {
                string dir = Ui.TempDir();
                Form1 form = Saved(dir);
                Table dirs = form.getTable("Directory");
                // Values in column order: Directory, Directory_Parent, DefaultDir.
                dirs.Rows.Add(new object[] { "MyApp", "ProgramFilesFolder", "MyApp" });
                dirs.Rows.Add(new object[] { "Sub", "MyApp", "Sub" });
                Table components = form.getTable("Component");
                DataRow component = components.NewRow();
                component["Component"] = "C1";
                component["ComponentId"] = "{11111111-2222-3333-4444-555555555555}";
                component["Directory_"] = "MyApp";
                component["Attributes"] = (short)0;
                components.Rows.Add(component);
                Item(form.Menu, "&Default Directory...").PerformClick();
                Find<ComboBox>(form, "comboDirectory").SelectedItem = "MyApp";
                Find<Button>(form, "buttonSet").PerformClick();
                // Setting MyApp as default renames its row to INSTALLDIR, keeping parent and
                // DefaultDir, and repoints the child Sub and component C1. The exports check that
                // the change was saved.
                Assert.Null(dirs.getDataRow("MyApp"));
                Assert.Equal("ProgramFilesFolder", dirs.getDataRow("INSTALLDIR")["Directory_Parent"]);
                Assert.Equal("INSTALLDIR", dirs.getDataRow("Sub")["Directory_Parent"]);
                Assert.Equal("INSTALLDIR", component["Directory_"]);
                Assert.True(form.SaveFromInvoker());
                string file = Path.Combine(dir, "p.msi");
                Assert.Contains("INSTALLDIR\tProgramFilesFolder\tMyApp", Ui.Tool("msiinfo", "export \"" + file + "\" Directory"));
                Assert.Contains("C1\t{11111111-2222-3333-4444-555555555555}\tINSTALLDIR", Ui.Tool("msiinfo", "export \"" + file + "\" Component"));
            });
        }

        [Fact]
        public void DefaultDirectoryInAPackageWithoutValidationKeepsItsReferences()
        {
            Ui.Run(delegate
            {
                string dir = Ui.TempDir();
                File.WriteAllText(Path.Combine(dir, "a.txt"), "a");
                // Builds a package whose APPDIR holds a component with a file and a CreateFolder
                // entry, plus a child directory SUB.
                File.WriteAllText(Path.Combine(dir, "p.wxs"), "<Wix xmlns='http://schemas.microsoft.com/wix/2006/wi'><Product Id='*' Name='D' Language='1033' Version='1.0.0'"
                    + " Manufacturer='M' UpgradeCode='11111111-2222-3333-4444-555555555555'><Package InstallerVersion='200'/><Media Id='1'/>"
                    + "<Directory Id='TARGETDIR' Name='SourceDir'><Directory Id='APPDIR' Name='App'><Component Id='C1' Guid='*'><File Source='a.txt'/><CreateFolder/></Component>"
                    + "<Directory Id='SUB' Name='Sub'/></Directory></Directory><Feature Id='F' Level='1'><ComponentRef Id='C1'/></Feature></Product></Wix>");
                Ui.Tool("wixl", "-o p.msi p.wxs", dir);
                string file = Path.Combine(dir, "p.msi");
                Form1 form = Ui.Project(file);
                Item(form.Menu, "&Default Directory...").PerformClick();
                Find<ComboBox>(form, "comboDirectory").SelectedItem = "APPDIR";
                Find<Button>(form, "buttonSet").PerformClick();
                // The built package has no _Validation table, yet every reference to APPDIR must
                // still become INSTALLDIR.
                Assert.False(form.getDataSet().Tables.Contains("_Validation"));
                Assert.True(form.SaveFromInvoker());
                Assert.Contains("SUB\tINSTALLDIR\tSub", Ui.Tool("msiinfo", "export \"" + file + "\" Directory"));
                // The component's GUID is generated at build time, so only the columns after it
                // are matched.
                Assert.Contains("\tINSTALLDIR\t0", Ui.Tool("msiinfo", "export \"" + file + "\" Component"));
                Assert.Contains("INSTALLDIR\tC1", Ui.Tool("msiinfo", "export \"" + file + "\" CreateFolder"));
            });
        }
    }
}
