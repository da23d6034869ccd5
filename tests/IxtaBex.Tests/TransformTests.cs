/*
 * Builds a pair of packages and checks transforms against it: a.msi, saved by a new project, and
 * b.msi, made from a copy by msibuild with the queries in Edits. Projects are opened through a
 * ParentForm with NewTransform, OpenTransform or ViewDifferences, then inspected through their
 * tables, row flags and table list colors. A saved transform is applied to a fresh copy of a.msi
 * in a transacted MsiDatabase, and the tables msiinfo exports must match b.msi's. Every call to
 * Packages uses a new temporary directory, so tests share no files.
 */
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IxtaBex;
using Xunit;

namespace IxtaBex.Tests
{
    public class TransformTests
    {
        /// <summary>
        /// There are six queries, each passed with -q: an added and a changed Property row, a
        /// deleted sequence row, a condition set to empty (which is stored as null), and a new
        /// ServiceControl table with one row.
        /// </summary>
        private const string Edits = "-q \"INSERT INTO `Property` (`Property`,`Value`) VALUES ('ADDED','yes')\""
            + " -q \"UPDATE `Property` SET `Value`='Changed' WHERE `Property`='ProductName'\""
            + " -q \"DELETE FROM `InstallExecuteSequence` WHERE `Action`='CostFinalize'\""
            + " -q \"UPDATE `InstallExecuteSequence` SET `Condition`='' WHERE `Action`='StopServices'\""
            + " -q \"CREATE TABLE `ServiceControl` (`ServiceControl` CHAR(72) NOT NULL, `Name` CHAR(255) NOT NULL LOCALIZABLE, `Event` SHORT NOT NULL,"
            + " `Arguments` CHAR(255) LOCALIZABLE, `Wait` SHORT, `Component_` CHAR(72) NOT NULL PRIMARY KEY `ServiceControl`)\""
            + " -q \"INSERT INTO `ServiceControl` (`ServiceControl`,`Name`,`Event`,`Component_`) VALUES ('Svc','spooler',3,'C1')\"";

        /// <summary>
        /// a.msi saved by the program and b.msi, a copy with an added, a changed and a deleted
        /// row (and a value set to null) and an added table.
        /// </summary>
        private static string[] Packages()
        {
            string dir = Ui.TempDir();
            string a = Path.Combine(dir, "a.msi"), b = Path.Combine(dir, "b.msi");
            Form1 form = Ui.Project();
            // a.msi is written through the project's own save path before being copied byte for
            // byte to b.msi.
            Assert.True(form.DoSaveAsStuff(a, true));
            Assert.True(form.SaveFromInvoker());
            File.Copy(a, b);
            Ui.Tool("msibuild", "\"" + b + "\" " + Edits);
            return new string[] { a, b };
        }

        /// <summary>
        /// Runs the opener on a new Form1 and shows it in a ParentForm, pumping messages so the
        /// window and its table list exist before the test reads them.
        /// </summary>
        private static Form1 Start(System.Func<Form1, bool> start)
        {
            ParentForm parent = new ParentForm();
            parent.Show();
            Form1 form = new Form1();
            Assert.True(start(form));
            parent.ShowProject(form);
            Application.DoEvents();
            return form;
        }

        private static string Export(string package, string table)
        {
            // The package path is quoted so it may contain spaces, and the whole idt text of the
            // table is returned.
            return Ui.Tool("msiinfo", "export \"" + package + "\" " + table);
        }

        [Fact]
        public void NewTransformSavesTheEditsAsTheDifferences()
        {
            Ui.Run(delegate
            {
                string[] p = Packages();
                Form1 form = Start(f => f.NewTransform(p[0], true));
                // A new transform starts with no tables listed.
                Assert.Empty(form.GetListView().Items);
                Table property = form.getTable("Property");
                DataRow row = property.NewRow();
                row["Property"] = "ADDED";
                row["Value"] = "yes";
                property.Rows.Add(row);
                property.getDataRow("ProductName")["Value"] = "Changed";
                form.getTable("InstallExecuteSequence").getDataRow("CostFinalize").Delete();
                // Setting DBNull matches the empty condition written by msibuild.
                form.getTable("InstallExecuteSequence").getDataRow("StopServices")["Condition"] = System.DBNull.Value;
                // The unset Arguments and Wait columns are null, and Event is a short to fit the
                // SHORT column.
                form.getTable("ServiceControl").Rows.Add(new object[] { "Svc", "spooler", (short)3, null, null, "C1" });
                string mst = Path.Combine(Path.GetDirectoryName(p[0]), "t.mst");
                Assert.True(form.DoSaveAsStuff(mst, true));
                // FileCompressorWorker in SaveOnly mode writes the transform file.
                new FileCompressorWorker(form, form.buildProps, FileCompressorWorker.SaveType.SaveOnly).Save(new IxtaBex.Progress.ProgressWindow());
                // The title shows the transform followed by its base package, and the base is
                // remembered for the transform.
                Assert.Equal(mst + " (" + p[0] + ")", form.Text);
                Assert.Equal(p[0], RegistryMsi.TransformGetLastFile(mst));
                // Tables the transform touches are colored light blue, the added ServiceControl
                // included.
                Assert.Equal(Color.LightBlue, form.GetListView().Items.Cast<ListViewItem>().First(i => i.Text == "ServiceControl").BackColor);

                string applied = Path.Combine(Path.GetDirectoryName(p[0]), "applied.msi");
                File.Copy(p[0], applied);
                MsiDatabase db = new MsiDatabase(applied);
                Assert.True(db.Open(Msidb.MSIDBOPEN.TRANSACT));
                Assert.True(db.ApplyTransform(mst, 0));
                db.Commit();
                db.Close();
                // Only the three edited tables are compared with b.msi.
                foreach (string table in new string[] { "Property", "InstallExecuteSequence", "ServiceControl" })
                    Assert.Equal(Export(p[1], table), Export(applied, table));
            });
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void OpenTransformShowsItsChanges(bool standalone)
        {
            Ui.Run(delegate
            {
                string[] p = Packages();
                string mst = Path.Combine(Path.GetDirectoryName(p[0]), "t.mst");
                // The transform is made straight from the two packages, without a project.
                Assert.True(MsiDataSet.GenerateTransformFrom2(p[0], p[1], mst));
                Form1 form = Start(f => f.OpenTransform(p[0], mst, standalone, false));
                // standalone picks whether the transform is shown alone or applied over the base.
                Assert.Equal(standalone ? ProjectType.TRANSFORM_EXIST_ALONE : ProjectType.TRANSFORM_EXIST_APPLY, form.projectType);
                Assert.Equal(mst, form.transformFileName);
                Assert.Equal(p[0], RegistryMsi.TransformGetLastFile(mst));
                Table property = form.getTable("Property");
                // Rows are DataRowM, whose flags mark added and modified rows. The deleted row is
                // absent, and the cleared condition reads as DBNull.
                Assert.True(((DataRowM)property.getDataRow("ADDED")).isTransformAddRow);
                DataRowM changed = (DataRowM)property.getDataRow("ProductName");
                Assert.True(changed.isTransformModRow);
                Assert.Equal("Changed", changed["Value"]);
                Assert.Null(form.getTable("InstallExecuteSequence").getDataRow("CostFinalize"));
                Assert.Equal(System.DBNull.Value, form.getTable("InstallExecuteSequence").getDataRow("StopServices")["Condition"]);
                DataRowM svc = (DataRowM)form.getTable("ServiceControl").getDataRow("Svc");
                Assert.True(svc.isTransformAddRow);
                Assert.Equal((short)3, svc["Event"]);
                string[] listed = form.GetListView().Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t).ToArray();
                // Standalone mode lists only the three changed tables, while applied mode also
                // lists base tables such as Feature.
                if (standalone)
                    Assert.Equal(new string[] { "InstallExecuteSequence", "Property", "ServiceControl" }, listed);
                else
                    Assert.Contains("Feature", listed);
                // In either mode, exactly the three changed tables are light blue.
                foreach (ListViewItem item in form.GetListView().Items)
                    Assert.Equal(item.Text == "Property" || item.Text == "ServiceControl" || item.Text == "InstallExecuteSequence", item.BackColor == Color.LightBlue);
            });
        }

        /// <summary>
        /// Saves the project's transform as dir/name and applies it to a copy of package.
        /// </summary>
        private static string SaveAndApply(Form1 form, string package, string name)
        {
            string mst = Path.Combine(Path.GetDirectoryName(package), name);
            Assert.True(form.DoSaveAsStuff(mst, true));
            new FileCompressorWorker(form, form.buildProps, FileCompressorWorker.SaveType.SaveOnly).Save(new IxtaBex.Progress.ProgressWindow());
            string applied = Path.Combine(Path.GetDirectoryName(package), name + ".msi");
            File.Copy(package, applied);
            MsiDatabase db = new MsiDatabase(applied);
            Assert.True(db.Open(Msidb.MSIDBOPEN.TRANSACT));
            Assert.True(db.ApplyTransform(mst, 0));
            db.Commit();
            db.Close();
            return applied;
        }

        [Fact]
        public void ReopenedTransformSavedKeepsTheRowsOfATableTheBaseLacks()
        {
            Ui.Run(delegate
            {
                string[] p = Packages();
                string mst = Path.Combine(Path.GetDirectoryName(p[0]), "t.mst");
                Assert.True(MsiDataSet.GenerateTransformFrom2(p[0], p[1], mst));
                Form1 form = Start(f => f.OpenTransform(p[0], mst, true, false));
                // Saving the reopened transform must still carry ServiceControl, a table a.msi
                // lacks, so applying it recreates the table and its row.
                string applied = SaveAndApply(form, p[0], "again.mst");
                Assert.Equal(Export(p[1], "ServiceControl"), Export(applied, "ServiceControl"));
            });
        }

        [Fact]
        public void TableImportedInATransformGoesIntoItAndNotIntoTheBase()
        {
            Ui.Run(delegate
            {
                string[] p = Packages();
                // The base bytes are compared after the import and after the save, so neither step
                // may write to a.msi.
                byte[] before = File.ReadAllBytes(p[0]);
                string idt = Path.Combine(Path.GetDirectoryName(p[0]), "Environment.idt");
                // The idt text holds column names, then column types, then the table name with its
                // key column, then one row.
                File.WriteAllText(idt, "Environment\tName\tValue\tComponent_\r\ns72\tl255\tL255\ts72\r\nEnvironment\tEnvironment\r\nPath\tPATH\tC:\\x\tC1\r\n");
                Form1 form = Start(f => f.NewTransform(p[0], true));
                Assert.True(form.ImportTable(idt));
                Assert.Equal(before, File.ReadAllBytes(p[0]));
                string applied = SaveAndApply(form, p[0], "t.mst");
                Assert.Equal(before, File.ReadAllBytes(p[0]));
                Assert.Contains("Path\tPATH\tC:\\x\tC1", Export(applied, "Environment"));
            });
        }

        [Fact]
        public void ViewDifferencesFlagsDeletedRowsAndShowsChangedValuesBesideTheOriginals()
        {
            Ui.Run(delegate
            {
                string[] p = Packages();
                Form1 form = Start(f => f.ViewDifferences(p[0], p[1]));
                Assert.Equal(ProjectType.TRANSFORM_VIEW_DIFF, form.projectType);
                Table property = form.getTable("Property");
                Assert.True(((DataRowM)property.getDataRow("ADDED")).isTransformAddRow);
                // The view keeps both versions of the changed row, so Select finds two ProductName
                // rows: the original with <NoName> and the modified one with Changed.
                DataRowM[] productName = property.Select("Property='ProductName'").Cast<DataRowM>().ToArray();
                Assert.Equal(2, productName.Length);
                Assert.Equal("<NoName>", productName.Single(r => !r.isTransformModRow)["Value"]);
                Assert.Equal("Changed", productName.Single(r => r.isTransformModRow)["Value"]);
                // Unlike OpenTransform, the view keeps the deleted row and flags it.
                Assert.True(((DataRowM)form.getTable("InstallExecuteSequence").getDataRow("CostFinalize")).isTransformDelRow);
                Assert.True(((DataRowM)form.getTable("ServiceControl").getDataRow("Svc")).isTransformAddRow);
                // Only the three differing tables are listed.
                Assert.Equal(3, form.GetListView().Items.Count);
            });
        }
    }
}
