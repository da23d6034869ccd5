using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using IxtaBex;
using Xunit;

namespace IxtaBex.Tests
{
    public class ValidationTests
    {
        /// <summary>
        /// Runs Form1.Validate and returns the rows of the validation list as they arrive, as
        /// "ICEnn|error|message" (the edition gate clears the list at the end of the run).
        /// </summary>
        private static List<string> Validate(Form1 form)
        {
            List<string> rows = new List<string>();
            OutputDataGrid list = form.GetValidationList();
            list.Invalidated += delegate
            {
                for (int i = rows.Count; i < list.Items.Count; i++)
                    rows.Add(list.Items[i].Text + "|" + (list.Items[i].ImageIndex == 1 ? "warning" : "error") + "|" + list.Items[i].SubItems[1].Text);
            };
            Thread worker = form.Validate();
            Ui.Pump(() => !worker.IsAlive);
            Application.DoEvents();
            return rows;
        }

        /// <summary>
        /// Adds a row; a File row's handler still reaches the project tree's compile stub.
        /// </summary>
        private static void Add(Form1 form, string table, params object[] values)
        {
            try { form.getTable(table).Rows.Add(values); }
            catch (NotImplementedException) { }
        }

        private static void AddComponent(Form1 form, string name, string guid, int attributes, string keyPath)
        {
            Add(form, "Component", name, guid, "INSTALLDIR", attributes, null, keyPath);
            Add(form, "FeatureComponents", "Complete", name);
        }

        [Fact]
        public void ValidateReportsPlantedFaults()
        {
            Ui.Run(delegate
            {
                Form1 form = Ui.Project();
                AddComponent(form, "CompA", "{11111111-1111-1111-1111-111111111111}", 0, "FileB");
                AddComponent(form, "CompB", "{22222222-2222-2222-2222-222222222222}", 0, "FileB");
                AddComponent(form, "CompC", "{11111111-1111-1111-1111-111111111111}", 0, null);
                AddComponent(form, "CompD", "{3333-not-a-guid}", 0, null);
                Add(form, "File", "FileB", "CompB", "b.txt", 1, null, null, 0, 1);
                form.getTable("Property").getDataRow("Manufacturer").Delete();
                Add(form, "_Validation", "Component", "Bogus", "Y", null, null, null, null, null, null, null);
                List<string> rows = Validate(form);
                Assert.Contains("ICE2|error|File 'FileB' cannot be the key file for Component: 'CompA'. The file belongs to Component: 'CompB' Table: File, Column: Component_, Key(s): FileB;", rows);
                Assert.Contains("ICE5|error|'Manufacturer' is required in the 'Property' table Table: Property, Column: Property", rows);
                Assert.Contains("ICE8|error|Duplicate Component ID's Table: Component, Column: ComponentId, Key(s): CompC;", rows);
                Assert.Contains("ICE3|error|Invalid GUID string Table: Component, Column: ComponentId, Key(s): CompD;", rows);
                Assert.Contains("ICE6|error|Column: Bogus of Table: Component is not defined in database. Table: Component, Column: Bogus", rows);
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
                form.AddInLineErrorInvoke("60", "A finding", "File", "b.txt;", "Component_", 1);
                OutputDataGrid list = form.GetValidationList();
                list.Items[0].Selected = true;
                typeof(Control).GetMethod("OnDoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(list, new object[] { EventArgs.Empty });
                MsiDataGrid grid = form.getDataGrid();
                Assert.Equal("File", form.getDataSet().getCurrentTableName());
                Assert.Equal("b.txt", ((DataRowView)grid.BindingContext[grid.DataSource, grid.DataMember].Current)["File"]);
                Assert.Equal(1, grid.CurrentCell.ColumnNumber);
            });
        }
    }
}
