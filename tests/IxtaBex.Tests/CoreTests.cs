/*
 * Checks that a new project starts with its default tables and rows and that it saves to a package
 * msiinfo can read.
 */
using System.Data;
using System.IO;
using IxtaBex;
using Xunit;

namespace IxtaBex.Tests
{
    public class CoreTests
    {
        [Fact]
        public void NewProjectHasTheDefaultTables()
        {
            Ui.Run(delegate
            {
                Form1 form = Ui.Project();
                Assert.Equal("<NoName>", form.getTable("Property").getDataRow("ProductName")["Value"]);
                Assert.True(form.getTable("InstallExecuteSequence").Rows.Count > 10);
                Assert.NotEmpty(form.getTable("_Validation").Rows);
                string dir = Ui.TempDir();
                string file = Path.Combine(dir, "new.msi");
                Assert.True(form.DoSaveAsStuff(file, true));
                Assert.True(form.SaveFromInvoker());
                // msiinfo export writes each row as tab-separated values, so the default
                // ProductName appears as its key, a tab and <NoName>.
                Assert.Contains("ProductName\t<NoName>", Ui.Tool("msiinfo", "export \"" + file + "\" Property"));
            });
        }
    }
}
