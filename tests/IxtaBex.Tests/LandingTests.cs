/*
 * Drives the project window's landing panel and several add commands, then checks the tables,
 * tree, grid and saved packages they change. Each test runs its body inside Ui.Run on a fresh
 * project from Ui.Project. Landing shows the blank panel and returns it, and Click asserts that a
 * named private button can be selected before pressing it. Field and Find read private fields by
 * name through the shared Private flags. Dialog tests queue steps with Ui.Soon before the call
 * that opens a modal window, so those steps can find and drive that window while the call waits.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IxtaBex;
using Xunit;

namespace IxtaBex.Tests
{
    public class LandingTests
    {
        /// <summary>
        /// Instance-only non-public flags used by every reflective lookup here; a public or static
        /// member with the requested name is not found, GetField returns null, and the test fails
        /// with a NullReferenceException.
        /// </summary>
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// The component's tree node must sit under the new feature's node and a FeatureComponents
        /// row must link the two, so the feature click has to come before the component click.
        /// </summary>
        [Fact]
        public void LandingPanelAddsAFeatureAndAComponent()
        {
            Ui.Run(delegate
            {
                Form1 form = Ui.Project();
                Click(Landing(form), "button_NewFeature");
                Click(Landing(form), "buttonAddComponent");
                DataRow feature = form.getTable("Feature").getDataRow("NewFeature");
                DataRow component = form.getTable("Component").getDataRow("NewComponent");
                // The cast throws if ComponentId holds DBNull or a non-string, and TryParse fails
                // the assertion unless the value is a GUID.
                Assert.True(Guid.TryParse((string)component["ComponentId"], out Guid id));
                Assert.NotNull(form.getTable("FeatureComponents").getDataRow("NewFeature", "NewComponent"));
                Assert.Same(component, form.GetTreeView().SelectedNode.Tag);
                Assert.Same(feature, form.GetTreeView().SelectedNode.Parent.Tag);
            });
        }

        /// <summary>
        /// Each row gives a landing button, the public Form1 handler for the same add command, the
        /// table, the first key and a column the add must fill. The button adds the first row and
        /// the handler a second one with the suffix 1: NewService, then NewService1. The grid must
        /// then show that table with row 1 current.
        /// </summary>
        [Theory]
        [InlineData("buttonAddEnv", "mIAddEnviron_Click", "Environment", "NewVariable", "Name")]
        [InlineData("buttonNewService", "mINewService_Click", "ServiceInstall", "NewService", "StartType")]
        [InlineData("buttonAddServiceControl", "mIServiceControl_Click", "ServiceControl", "NewServiceControl", "Event")]
        [InlineData("buttonAddIniFile", "mIAddINIFile_Click", "IniFile", "NewIniFile", "Action")]
        [InlineData("buttonNewDataSource", "mIAddDataSource_Click", "ODBCDataSource", "NewDataSource", "Registration")]
        [InlineData("buttonAddDriver", "mIAddDriver_Click", "ODBCDriver", "NewDriver", "Description")]
        [InlineData("buttonAddTranslator", "mIAddTranslator_Click", "ODBCTranslator", "NewTranslator", "Description")]
        [InlineData("buttonAddExtension", "mIExtensionAdd_Click", "Extension", "ext", "Feature_")]
        public void AddCommandsAddARowWithANewKeyAndShowIt(string button, string handler, string table, string key, string column)
        {
            Ui.Run(delegate
            {
                Form1 form = Ui.Project();
                Click(Landing(form), button);
                // GetMethod without binding flags finds only public members, so each named handler
                // must be public on Form1; the nulls stand for sender and event args.
                typeof(Form1).GetMethod(handler).Invoke(form, new object[] { null, null });
                Table rows = form.getTable(table);
                Assert.Equal(2, rows.Rows.Count);
                Assert.Equal(key, rows.Rows[0][0]);
                Assert.Equal(key + "1", rows.Rows[1][0]);
                // Only the second row is checked for a filled value in the given column.
                Assert.NotEqual(DBNull.Value, rows.Rows[1][column]);
                Assert.Equal(table, form.getDataSet().getCurrentTableName());
                Assert.Equal(1, form.getDataGrid().CurrentRowIndex);
            });
        }

        /// <summary>
        /// The advertised shortcut from the landing panel goes in ProgramMenuFolder, targets the
        /// Complete feature, and switches the current table to Shortcut.
        /// </summary>
        [Fact]
        public void AdvertisedShortcutTargetsAFeatureFromTheProgramMenu()
        {
            Ui.Run(delegate
            {
                Form1 form = Ui.Project();
                Click(Landing(form), "buttonAdShort");
                DataRow row = form.getTable("Shortcut").getDataRow("NewShortcut");
                Assert.Equal("ProgramMenuFolder", row["Directory_"]);
                Assert.Equal("Complete", row["Target"]);
                Assert.Equal("Shortcut", form.getDataSet().getCurrentTableName());
            });
        }

        /// <summary>
        /// With AreFullBuild false, the custom action button and menu item are hidden. Pressing the
        /// button adds nothing, while calling menuItem40_Click directly still adds NewCustomAction
        /// with Type and Source filled.
        /// </summary>
        [Fact]
        public void CustomActionStaysBehindTheEditionGate()
        {
            Ui.Run(delegate
            {
                Form1 form = Ui.Project();
                Blank_Panel panel = Landing(form);
                Button button = (Button)typeof(Blank_Panel).GetField("buttonCustomAction", Private).GetValue(panel);
                Assert.False(form.AreFullBuild());
                Assert.False(button.Visible);
                Assert.False(((MenuItem)typeof(Form1).GetField("menuItemCustomAction", Private).GetValue(form)).Visible);
                // PerformClick raises Click only when the button can be clicked, and a hidden
                // button cannot, so the table must stay empty.
                button.PerformClick();
                Assert.Empty(form.getTable("CustomAction").Rows);
                form.menuItem40_Click(null, null);
                DataRow row = form.getTable("CustomAction").getDataRow("NewCustomAction");
                Assert.Equal((short)51, row["Type"]);
                Assert.Equal("NewCustomAction", row["Source"]);
            });
        }

        /// <summary>
        /// Fills the command-line shortcut dialog through its private controls and calls its OK
        /// handler directly. It then checks the new row, the SHORTCUT property, the icon and the
        /// component, and reads back the saved package.
        /// </summary>
        [Fact]
        public void CommandLineShortcutDialogBuildsItsRows()
        {
            Ui.Run(delegate
            {
                Form1 form = Ui.Project();
                string dir = Ui.TempDir();
                string icon = Path.Combine(dir, "app.ico");
                // A real icon file is written so the dialog has something to take its icon from;
                // Icon_ is expected to be its file name, app.ico.
                using (FileStream file = File.Create(icon))
                    SystemIcons.Application.Save(file);
                Shortcut_NewCL dialog = new Shortcut_NewCL(form);
                Field<TextBox>(dialog, "textBoxName").Text = "My App";
                Field<TextBox>(dialog, "textBoxTargetFile").Text = "[INSTALLDIR]app.exe";
                Field<TextBox>(dialog, "textBoxArguments").Text = "/quiet";
                // A folder typed, not browsed.
                Field<TextBox>(dialog, "textBoxDest").Text = @"C:\Program Files";
                Field<ComboBox>(dialog, "comboBoxWindow").SelectedIndex = 1;
                // iconFileName is set directly so that no file dialog has to open.
                typeof(Shortcut_NewCL).GetField("iconFileName", Private).SetValue(dialog, icon);
                typeof(Shortcut_NewCL).GetMethod("buttonOK_Click", Private).Invoke(dialog, new object[] { null, null });
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                DataRow row = dialog.GetNewRow();
                // The space in the display name becomes an underscore in the key: "My App" gives
                // My_App.
                Assert.Equal("My_App", row["Shortcut"]);
                // The shortcut targets a property reference, and the typed target path is stored
                // as the SHORTCUT row's value in Property.
                Assert.Equal("[SHORTCUT]", row["Target"]);
                Assert.Equal("[INSTALLDIR]app.exe", form.getTable("Property").getDataRow("SHORTCUT")["Value"]);
                Assert.Equal((short)3, row["ShowCmd"]);
                Assert.Equal("app.ico", row["Icon_"]);
                // The typed path C:\Program Files must map to ProgramFilesFolder on the component
                // the dialog created for the shortcut.
                Assert.Equal("ProgramFilesFolder", form.getTable("Component").getDataRow(row["Component_"])["Directory_"]);
                string msi = Path.Combine(dir, "shortcut.msi");
                // DoSaveAsStuff names the package file and SaveFromInvoker writes it; both must
                // succeed before msiinfo can read the file.
                Assert.True(form.DoSaveAsStuff(msi, true));
                Assert.True(form.SaveFromInvoker());
                // The export is tab-separated: key, directory, then the display name with its
                // space kept.
                Assert.Contains("My_App\tProgramFilesFolder\tMy App", Ui.Tool("msiinfo", "export \"" + msi + "\" Shortcut"));
                // The icon has to appear among the package's streams under the name Icon.app.ico.
                Assert.Contains("Icon.app.ico", Ui.Tool("msiinfo", "streams \"" + msi + "\""));
            });
        }

        [Fact]
        public void CommandLineShortcutDialogStaysOpenUntilItsRowIsMade()
        {
            Ui.Run(delegate
            {
                Form1 form = Ui.Project();
                // Queued before mI_AddCommandLine_Click, which returns only once the dialog
                // closes. Each nested Soon queues the next step before the click that opens a
                // message box or folder dialog, so that step finds the window the click opened.
                Ui.Soon(delegate
                {
                    Shortcut_NewCL dialog = Application.OpenForms.OfType<Shortcut_NewCL>().Single();
                    // The empty name is refused: the message box is closed and the dialog stays.
                    Ui.Soon(delegate { Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == "MessageBoxForm").Close(); });
                    Field<Button>(dialog, "buttonOK").PerformClick();
                    Ui.Soon(delegate
                    {
                        Field<TextBox>(dialog, "textBoxName").Text = "My App";
                        Field<TextBox>(dialog, "textBoxTargetFile").Text = "[INSTALLDIR]app.exe";
                        // Select Directory is accepted without choosing a node, and the row's
                        // Directory_ still ends up ProgramMenuFolder.
                        Ui.Soon(delegate { Application.OpenForms.OfType<DirectorySelect>().Single().AcceptButton.PerformClick(); });
                        Field<Button>(dialog, "buttonBrowseDestination").PerformClick();
                        Ui.Soon(delegate { Field<Button>(dialog, "buttonOK").PerformClick(); });
                    });
                });
                // Shows the dialog and comes back only after the queued steps have pressed OK with
                // a valid name and target.
                form.mI_AddCommandLine_Click(null, EventArgs.Empty);
                DataRow row = form.getTable("Shortcut").getDataRow("My_App");
                Assert.Equal("ProgramMenuFolder", row["Directory_"]);
            });
        }

        /// <summary>
        /// Pick accepts Select Directory after choosing a node, so the destination and
        /// working-directory buttons put the picked keys into Directory_ and WkDir.
        /// </summary>
        [Fact]
        public void FoldersPickedInSelectDirectoryBecomeTheShortcutsFolders()
        {
            Ui.Run(delegate
            {
                Form1 form = Ui.Project();
                Ui.Soon(delegate
                {
                    Shortcut_NewCL dialog = Application.OpenForms.OfType<Shortcut_NewCL>().Single();
                    Field<TextBox>(dialog, "textBoxName").Text = "My App";
                    Field<TextBox>(dialog, "textBoxTargetFile").Text = "[INSTALLDIR]app.exe";
                    Pick(dialog, "buttonBrowseDestination", "DesktopFolder");
                    Pick(dialog, "buttonBrowseWD", "INSTALLDIR");
                    Ui.Soon(delegate { Field<Button>(dialog, "buttonOK").PerformClick(); });
                });
                form.mI_AddCommandLine_Click(null, EventArgs.Empty);
                DataRow row = form.getTable("Shortcut").getDataRow("My_App");
                Assert.Equal("DesktopFolder", row["Directory_"]);
                Assert.Equal("INSTALLDIR", row["WkDir"]);
            });
        }

        /// <summary>
        /// Each kind gets its own icon: a saved .ico, an .exe built with that icon, a row whose
        /// Data is emptied, a path that was never written, and a text file. CheckForErrors must
        /// report nothing for the first two. For the rest, the second column of the first error
        /// must contain the given text.
        /// </summary>
        [Theory]
        [InlineData("ico", null)]
        [InlineData("exe", null)]
        [InlineData("none", "has no data")]
        [InlineData("missing", "does not exist")]
        [InlineData("text", "could not be read")]
        public void IconChecksReportDataABuildCannotUse(string kind, string error)
        {
            Ui.Run(delegate
            {
                Form1 form = Ui.Project();
                string dir = Ui.TempDir();
                string ico = Path.Combine(dir, "app.ico");
                using (FileStream stream = File.Create(ico))
                    SystemIcons.Application.Save(stream);
                string file = Path.Combine(dir, "app." + kind);
                if (kind == "exe")
                {
                    File.WriteAllText(Path.Combine(dir, "a.cs"), "class A {}");
                    // mcs runs inside dir so the relative icon and output names resolve there; the
                    // output app.exe is the same path as file for kind "exe".
                    Ui.Tool("mcs", "-target:library -win32icon:app.ico -out:app.exe a.cs", dir);
                }
                if (kind == "text")
                    File.WriteAllText(file, "not an icon");
                T_Icon icons = (T_Icon)form.getTable("Icon");
                // For "none" and "missing" the path app.none or app.missing is registered although
                // no such file was written.
                string key = kind == "ico" ? icons.CreateNewIcon(ico) : icons.CreateNewIcon(file);
                if (kind == "none")
                    icons.getDataRow(key)["Data"] = "";
                icons.CheckForErrors(form);
                // The private errorList field is read as OutputDataGrid and used as a ListView.
                ListView errors = Find<OutputDataGrid>(form, "errorList");
                if (error == null)
                {
                    Assert.Empty(errors.Items);
                    // Usable icons must also load from image index 0 at a width of 32.
                    Assert.Equal(32, T_Icon.GetImageFromFile(kind == "ico" ? ico : file, 0).Width);
                }
                else
                    Assert.Contains(error, errors.Items[0].SubItems[1].Text);
            });
        }

        /// <summary>
        /// Shows the blank panel and runs pending messages so it is placed inside panelContent.
        /// Then returns the first Blank_Panel child, or throws if none is there.
        /// </summary>
        private static Blank_Panel Landing(Form1 form)
        {
            form.DisplayBlankPanel();
            Application.DoEvents();
            foreach (Control control in Find<Panel>(form, "panelContent").Controls)
            {
                if (control is Blank_Panel)
                    return (Blank_Panel)control;
            }
            throw new Exception("no landing panel");
        }

        /// <summary>
        /// Browses with the dialog's button and picks the directory key in Select Directory.
        /// </summary>
        private static void Pick(Shortcut_NewCL dialog, string button, string key)
        {
            Ui.Soon(delegate
            {
                DirectorySelect select = Application.OpenForms.OfType<DirectorySelect>().Single();
                TreeView tree = Field<TreeView>(select, "treeDirectories");
                // Nodes.Find matches node names at every depth, and [0] throws if no node is named
                // key.
                tree.SelectedNode = tree.Nodes.Find(key, true)[0];
                select.AcceptButton.PerformClick();
            });
            Field<Button>(dialog, button).PerformClick();
        }

        /// <summary>
        /// CanSelect is asserted first, so a hidden or disabled button fails the test instead of
        /// PerformClick quietly doing nothing.
        /// </summary>
        private static void Click(Blank_Panel panel, string button)
        {
            Button control = Field<Button>(panel, button);
            Assert.True(control.CanSelect);
            control.PerformClick();
        }

        /// <summary>
        /// Looks up the field on the owner's runtime type, so a private field declared only in a
        /// base class would not be found.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Private).GetValue(owner);
        }

        /// <summary>
        /// Same lookup as Field, but always on Form1, for the project window's private fields.
        /// </summary>
        private static T Find<T>(Form1 form, string name)
        {
            return (T)typeof(Form1).GetField(name, Private).GetValue(form);
        }
    }
}
