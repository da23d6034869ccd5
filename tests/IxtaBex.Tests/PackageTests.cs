/*
 * Drives Form1 against a small package from Ui.Package; the asserts show it holds Binary,
 * Component, File and Property tables and two Property rows. The tests cover opening, lazy and
 * background loading, saving, and the editing grid. Each test works on the real UI objects inside
 * Ui.Run: it opens a project, shows a table with ShowTable, and moves the grid's CurrentCell or
 * types in edit boxes as a user would. It then saves and reads the file back with msiinfo. The
 * grid tests rely on ProductName being the first Property row.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IxtaBex;
using Xunit;

namespace IxtaBex.Tests
{
    public class PackageTests
    {
        [Fact]
        public void OpenListsTablesAndLoadsRowsWhenClicked()
        {
            Ui.Run(delegate
            {
                string msi = Ui.Package(Ui.TempDir());
                Form1 form = Ui.Project(msi);
                // Names sorts the list view texts, so the order in which tables are listed does
                // not matter.
                Assert.Equal(new[] { "Binary", "Component", "File", "Property" }, Names(form));
                Table file = form.getDataSet().getTable("File");
                // Rows are read only when the table is shown, not when the package is opened.
                Assert.False(file.DataLoaded);
                form.ShowTable("File");
                Assert.Equal("readme.txt", file.getDataRow("readme")["FileName"]);
                Assert.Equal(typeof(short), file.Columns["Sequence"].DataType);
                Assert.Equal(typeof(long), file.Columns["FileSize"].DataType);
                Assert.True(((MsiDataColumn)form.getTable("Binary").Columns["Data"]).IsBinary);
                // Foreign keys join the tables, so File's Component_ lists the components.
                Assert.NotNull(form.getDataSet().Relations["File:Component"]);
                // The relation is named child table:parent table, and its parent row is the
                // Component row whose key File.Component_ holds.
                Assert.Equal("Main", file.getDataRow("readme").GetParentRow("File:Component")["Component"]);
                // That relation is also why the grid shows Component_ as a combo column.
                Assert.Equal("DataGridComboBoxColumn", form.getDataGrid().TableStyles["File"].GridColumnStyles["Component_"].GetType().Name);
            });
        }

        [Theory]
        [InlineData(LoadDataMethods.FirstUp)]
        [InlineData(LoadDataMethods.Background)]
        public void LoadMethodsReadEveryTable(int method)
        {
            Ui.Run(delegate
            {
                // The method is set through a static call, so finally puts AsClicked back;
                // OpenListsTablesAndLoadsRowsWhenClicked expects tables to stay unloaded until
                // shown.
                LoadDataMethods.setMethod(method);
                try
                {
                    Form1 form = Ui.Project(Ui.Package(Ui.TempDir()));
                    // Background loading may still be running after the project opens, so the UI
                    // is pumped until both tables report DataLoaded.
                    Ui.Pump(delegate { return ((Table)form.getDataSet().Tables["Property"]).DataLoaded && ((Table)form.getDataSet().Tables["File"]).DataLoaded; });
                    Assert.Equal(2, form.getDataSet().Tables["Property"].Rows.Count);
                }
                finally
                {
                    LoadDataMethods.setMethod(LoadDataMethods.AsClicked);
                }
            });
        }

        [Fact]
        public void SaveWritesEditsNewAndDroppedTablesAndSummary()
        {
            Ui.Run(delegate
            {
                string msi = Ui.Package(Ui.TempDir());
                Form1 form = Ui.Project(msi);
                Table property = form.getTable("Property");
                property.getDataRow("ProductName")["Value"] = "Renamed";
                property.getDataRow("Manufacturer").Delete();
                property.Rows.Add("ProductVersion", "2.0.0");
                // getTable also yields a table the package lacks. Upgrade, left without rows, must
                // not be written, while UIText, created the same way but given a row, must be.
                form.getTable("Upgrade");
                form.getTable("UIText").Rows.Add("NewFolder", "Folder");
                // Removing Binary from the data set must drop it from the file as well.
                form.getDataSet().Tables.Remove("Binary");
                // Summary information property 2 is the title, which msiinfo prints as Title.
                form.getDataSet().summaryInfo.CreateOrGetRow(2)["Value"] = "Saved title";
                Assert.True(form.SaveFromInvoker());
                string rows = Ui.Tool("msiinfo", "export \"" + msi + "\" Property");
                Assert.Contains("ProductName\tRenamed", rows);
                Assert.Contains("ProductVersion\t2.0.0", rows);
                Assert.DoesNotContain("Manufacturer", rows);
                string tables = Ui.Tool("msiinfo", "tables \"" + msi + "\"");
                Assert.Contains("UIText", tables);
                Assert.DoesNotContain("Upgrade", tables);
                Assert.DoesNotContain("Binary", tables);
                Assert.Contains("Title: Saved title", Ui.Tool("msiinfo", "suminfo \"" + msi + "\""));
            });
        }

        [Fact]
        public void SaveWritesAChangedRowWhoseKeyHasAnApostropheAndANullStream()
        {
            Ui.Run(delegate
            {
                string msi = Ui.Package(Ui.TempDir());
                Form1 form = Ui.Project(msi);
                Table property = form.getTable("Property");
                // The first save inserts this row. The second save must find and update it by its
                // key, which contains an apostrophe.
                property.Rows.Add("Bob's", "1");
                // The fourth field is the stream column, left null; the save must still write the
                // row, with that field empty.
                form.getTable("MsiDigitalSignature").Rows.Add("Media", "1", "Cert", null);
                Assert.True(form.SaveFromInvoker());
                property.getDataRow("Bob's")["Value"] = "2";
                Assert.True(form.SaveFromInvoker());
                Assert.Contains("Bob's\t2", Ui.Tool("msiinfo", "export \"" + msi + "\" Property"));
                Assert.Contains("Media\t1\tCert\t", Ui.Tool("msiinfo", "export \"" + msi + "\" MsiDigitalSignature"));
            });
        }

        [Fact]
        public void GridEditsCopiesPastesDeletesAndFinds()
        {
            Ui.Run(delegate
            {
                Form1 form = Ui.Project(Ui.Package(Ui.TempDir()));
                form.ShowTable("Property");
                MsiDataGrid grid = form.getDataGrid();
                Table property = form.getTable("Property");
                // The indexer takes row then column, so this writes the Value of the first row.
                grid[0, 1] = "Changed";
                Assert.Equal("Changed", property.Rows[0]["Value"]);
                grid.Select(0);
                grid.CopySelectedRows();
                grid.pasteRow();
                // The copy's key is taken, so it gets a free one.
                Assert.Equal(3, property.Rows.Count);
                // The copy's key is the original with 1 appended, so ProductName becomes
                // ProductName1.
                Assert.NotNull(property.getDataRow(property.Rows[0][0] + "1"));
                grid.CurrentCell = new System.Windows.Forms.DataGridCell(0, 0);
                // Starting from the first key cell, the match must land in column 1, the Value
                // column.
                Assert.True(grid.SearchDataGrid("acme", false, false, true));
                Assert.Equal(1, grid.CurrentCell.ColumnNumber);
                grid.UnSelect(0);
                // The pasted copy is the third row; only it is selected for the delete.
                grid.Select(2);
                grid.DeleteSelectedRows();
                // DataTable.Select without arguments skips rows marked deleted, so this counts
                // only the rows still live.
                Assert.Equal(2, property.Select().Length);
                // The tooltip text comes from the key column's type, a string of 72 characters.
                Assert.Equal("String(72), Key", form.getDataSet().getToolTipsText(0));
                // Delete in a text cell ends (on a thread of its own, so a loop fails the test).
                System.Threading.Thread delete = new System.Threading.Thread(grid.delete);
                // A background thread cannot keep the process alive if delete never returns, and
                // Join waits at most five seconds.
                delete.IsBackground = true;
                delete.Start();
                Assert.True(delete.Join(5000));
            });
        }

        [Fact]
        public void DeletingTheLastRowsLeavesTheGridUsable()
        {
            Ui.Run(delegate
            {
                Form1 form = Ui.Project(Ui.Package(Ui.TempDir()));
                form.getTable("Property").Rows.Add("Third", "3");
                form.ShowTable("Property");
                MsiDataGrid grid = form.getDataGrid();
                // The current row is the last one, and it and the row before it are both selected,
                // so the delete removes the rows the grid's position sits on.
                grid.CurrentRowIndex = 2;
                grid.Select(1);
                grid.Select(2);
                grid.DeleteSelectedRows();
                grid.CurrentCell = new DataGridCell(0, 0);
                // Only ProductName remains, and searching must still work from the first cell.
                Assert.True(grid.SearchDataGrid("Demo", true, true, true));
            });
        }

        [Fact]
        public void FindSearchesTheLastRow()
        {
            Ui.Run(delegate
            {
                Form1 form = Ui.Project(Ui.Package(Ui.TempDir()));
                form.ShowTable("Property");
                MsiDataGrid grid = form.getDataGrid();
                grid.CurrentCell = new DataGridCell(0, 0);
                // Acme sits in the Value cell of row 1, the last data row, so the search must
                // reach the end rather than stop short of it.
                Assert.True(grid.SearchDataGrid("Acme", true, true, true));
                Assert.Equal(new DataGridCell(1, 1), grid.CurrentCell);
            });
        }

        [Fact]
        public void FindGoesRoundTheWholeTable()
        {
            Ui.Run(delegate
            {
                Form1 form = Ui.Project(Ui.Package(Ui.TempDir()));
                form.ShowTable("Property");
                MsiDataGrid grid = form.getDataGrid();
                // Starting from the last data cell, the match at row 1, column 0 lies before the
                // start, so finding it requires the search to wrap round.
                grid.CurrentCell = new DataGridCell(1, 1);
                Assert.True(grid.SearchDataGrid("Manufacturer", true, true, true));
                Assert.Equal(new DataGridCell(1, 0), grid.CurrentCell);
                // Row 2 is the empty new row below the data; the search must wrap from there back
                // to row 1.
                grid.CurrentCell = new DataGridCell(2, 0);
                Assert.True(grid.SearchDataGrid("Acme", true, true, true));
                Assert.Equal(new DataGridCell(1, 1), grid.CurrentCell);
                // With no match anywhere, the search returns false rather than looping.
                Assert.False(grid.SearchDataGrid("zebra", true, true, true));
            });
        }

        [Fact]
        public void TableShownAgainShowsRowsAboveTheCurrentOneThatFit()
        {
            Ui.Run(delegate
            {
                Form1 form = Ui.Project(Ui.Package(Ui.TempDir()));
                form.ShowTable("Property");
                MsiDataGrid grid = form.getDataGrid();
                // Row 1 is made current before the grid switches to another table and back.
                grid.CurrentCell = new DataGridCell(1, 0);
                form.ShowTable("File");
                form.ShowTable("Property");
                System.Drawing.Rectangle first = grid.GetCellBounds(0, 0);
                // The top-left cell must show row 0: the rows above the current one still fit, so
                // the grid must not scroll them out of view.
                Assert.Equal(0, grid.HitTest(first.X + 2, first.Y + 2).Row);
            });
        }

        [Fact]
        public void EmptyComboCellLeavesNoItemSelected()
        {
            Ui.Run(delegate
            {
                Form1 form = Ui.Project(Ui.Package(Ui.TempDir()));
                form.ShowTable("File");
                MsiDataGrid grid = form.getDataGrid();
                // Row 0 first puts a component into the combo. Row 1's Component_ cell is empty,
                // so the combo must then select nothing instead of keeping row 0's item.
                grid.CurrentCell = new DataGridCell(0, 1);
                grid.CurrentCell = new DataGridCell(1, 1);
                Assert.Equal(-1, grid.Controls.OfType<ComboBox>().Single(c => c.Visible).SelectedIndex);
            });
        }

        [Fact]
        public void TextTypedInANewRowStaysOutOfOtherRows()
        {
            Ui.Run(delegate
            {
                Form1 form = Ui.Project(Ui.Package(Ui.TempDir()));
                form.ShowTable("Property");
                MsiDataGrid grid = form.getDataGrid();
                // The box is taken before the edit so that it can be changed after the grid has
                // hidden it.
                DataGridTextBox box = (DataGridTextBox)EditBox(grid, 0);
                grid.CurrentCell = new DataGridCell(2, 0);
                // Typing in the new row's key cell and then moving to its Value cell commits Third
                // as row 2.
                box.Text = "Third";
                grid.CurrentCell = new DataGridCell(2, 1);
                // The Tab that moved on reaches the first column's edit box after the grid hid it.
                box.IsInEditOrNavigateMode = false;
                // Moving to row 0 while the box is still marked as editing must not copy Third
                // into row 0's key.
                grid.CurrentCell = new DataGridCell(0, 0);
                Assert.Equal("ProductName", form.getTable("Property").Rows[0][0]);
                Assert.Equal("Third", form.getTable("Property").Rows[2][0]);
            });
        }

        [Fact]
        public void SaveKeepsTheCellBeingTypedAndNoUntouchedNewRow()
        {
            Ui.Run(delegate
            {
                string msi = Ui.Package(Ui.TempDir());
                Form1 form = Ui.Project(msi);
                form.ShowTable("Property");
                MsiDataGrid grid = form.getDataGrid();
                grid.CurrentCell = new DataGridCell(2, 0);
                // The text is set in the edit box without leaving the cell, so the save itself
                // must commit what is being typed.
                EditBox(grid, 0).Text = "Typed";
                grid.CurrentCell = new DataGridCell(2, 1);
                EditBox(grid, 1).Text = "value";
                Assert.True(form.SaveFromInvoker());
                Assert.Contains("Typed\tvalue", Ui.Tool("msiinfo", "export \"" + msi + "\" Property"));
                // The current cell is on the new "*" row, untouched.
                grid.CurrentCell = new DataGridCell(3, 0);
                Assert.True(form.SaveFromInvoker());
                // Still three rows: saving while the new row is current must not add an empty row.
                Assert.Equal(3, form.getTable("Property").Rows.Count);
            });
        }

        [Fact]
        public void TableShownAgainShowsItsRowsAndColumns()
        {
            Ui.Run(delegate
            {
                Form1 form = Ui.Project(Ui.Package(Ui.TempDir()));
                MsiDataGrid grid = form.getDataGrid();
                form.ShowTable("Property");
                form.ShowTable("Component");
                form.ShowTable("Property");
                // Each column is bound (has a property descriptor) and is Property's own.
                var headers = new System.Collections.Generic.List<object>();
                foreach (System.Windows.Forms.DataGridColumnStyle column in grid.TableStyles["Property"].GridColumnStyles)
                    headers.Add(column.PropertyDescriptor == null ? null : column.HeaderText);
                // The key column's header carries a leading *, and only Property's two columns
                // remain after Component was shown in between.
                Assert.Equal(new object[] { "*Property", "Value" }, headers);
                // The cell shows Property's own data, not Component's.
                Assert.Equal(form.getTable("Property").Rows[1]["Value"], grid[1, 1]);
            });
        }

        [Fact]
        public void PointingAtAColumnHeaderShowsItsTooltip()
        {
            Ui.Run(delegate
            {
                Form1 form = Ui.Project(Ui.Package(Ui.TempDir()));
                form.ShowTable("Property");
                MsiDataGrid grid = form.getDataGrid();
                // The tooltip is a private field, so it is read through reflection in order to
                // watch its Popup event.
                var tip = (System.Windows.Forms.ToolTip)typeof(MsiDataGrid).GetField("toolTip1", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(grid);
                string shown = null;
                tip.Popup += delegate { shown = tip.GetToolTip(grid); };
                // The pointer moves along the headers from one column to the next.
                for (int column = 0; column < 2; column++)
                {
                    shown = null;
                    System.Drawing.Rectangle cell = grid.GetCellBounds(0, column);
                    // The real cursor is placed 5 pixels above the cell, in the column header, and
                    // 10 pixels in from the column's left edge.
                    System.Windows.Forms.Cursor.Position = grid.PointToScreen(new System.Drawing.Point(cell.Left + 10, cell.Top - 5));
                    Ui.Pump(delegate { return shown != null; }, 5);
                    // The popped-up text must match the data set's tooltip for the same column
                    // index.
                    Assert.Equal(form.getDataSet().getToolTipsText(column), shown);
                }
            });
        }

        [Fact]
        public void ReloadOfTablesThatReferToEachOtherEnds()
        {
            Ui.Run(delegate
            {
                string msi = Path.Combine(Ui.TempDir(), "mime.msi");
                Form1 form = Ui.Project();
                // Extension names text/plain as its MIME type and MIME names txt as its extension,
                // so each table refers to the other.
                form.getTable("Extension").Rows.Add("txt", "Main", null, "text/plain", "Complete");
                form.getTable("MIME").Rows.Add("text/plain", "txt", null);
                Assert.True(form.DoSaveAsStuff(msi, true) && form.SaveFromInvoker());
                form = Ui.Project(msi);
                System.Windows.Forms.ListView list = form.GetListView();
                // The reload must return and leave exactly one row in each table, neither looping
                // over the mutual references nor adding a row twice.
                Assert.True(form.getDataSet().LoadAllTables(msi, ref list, true, true, true));
                Assert.Equal(1, form.getTable("MIME").Rows.Count);
                Assert.Equal(1, form.getTable("Extension").Rows.Count);
            });
        }

        [Fact]
        public void DropTableTakesTheSelectedTableOutOfTheSavedPackage()
        {
            Ui.Run(delegate
            {
                string msi = Ui.Package(Ui.TempDir());
                Form1 form = Ui.Project(msi);
                form.GetListView().Items.Cast<ListViewItem>().First(i => i.Text == "File").Selected = true;
                // The command is found by its text across the submenus of the main menu, and it
                // acts on the table selected in the list view.
                form.Menu.MenuItems.Cast<MenuItem>().SelectMany(m => m.MenuItems.Cast<MenuItem>()).First(i => i.Text == "Drop &Table").PerformClick();
                Assert.Equal(new[] { "Binary", "Component", "Property" }, Names(form));
                // The save must drop the table from the file too, while keeping the other tables.
                Assert.True(form.SaveFromInvoker());
                string tables = Ui.Tool("msiinfo", "tables \"" + msi + "\"");
                Assert.DoesNotContain("File", tables);
                Assert.Contains("Component", tables);
            });
        }

        [Fact]
        public void SaveKeepsComponentsThatNewTablesUseAndDropsEmptyOnes()
        {
            Ui.Run(delegate
            {
                string msi = Ui.Package(Ui.TempDir());
                Form1 form = Ui.Project(msi);
                // AddNewComponent adds a component and returns the value set as the row's
                // Component_, here Empty.
                DataRow environment = form.getTable("Environment").Rows.Add("Path", "PATH", "[INSTALLDIR]", form.GetTreeView().AddNewComponent("Empty"));
                // The grid edits a row as BeginEdit and a new value, ended only later.
                environment.BeginEdit();
                environment["Component_"] = form.GetTreeView().AddNewComponent("Used");
                // The save must take the pending value Used, not Empty. It drops the component no
                // row refers to from Component, FeatureComponents and the tree, and keeps the one
                // the new Environment row uses.
                form.SaveProject(FileCompressorWorker.SaveType.SaveOnly);
                Assert.Contains("Path\tPATH\t[INSTALLDIR]\tUsed", Ui.Tool("msiinfo", "export \"" + msi + "\" Environment"));
                string components = Ui.Tool("msiinfo", "export \"" + msi + "\" Component");
                Assert.Contains("Used\t", components);
                Assert.DoesNotContain("Empty", components);
                Assert.DoesNotContain("Empty", Ui.Tool("msiinfo", "export \"" + msi + "\" FeatureComponents"));
                Assert.Equal(new[] { "Used" }, form.GetTreeView().Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            });
        }

        /// <summary>
        /// Returns the text box the grid uses to edit a Property column; that one box serves every
        /// row of the column.
        /// </summary>
        private static TextBox EditBox(MsiDataGrid grid, int column)
        {
            return ((DataGridTextBoxColumn)grid.TableStyles["Property"].GridColumnStyles[column]).TextBox;
        }

        /// <summary>
        /// Collects the table names from the list view, sorted so that tests can compare them with
        /// a fixed array.
        /// </summary>
        private static string[] Names(Form1 form)
        {
            var names = new System.Collections.Generic.List<string>();
            foreach (System.Windows.Forms.ListViewItem item in form.GetListView().Items)
                names.Add(item.Text);
            names.Sort();
            return names.ToArray();
        }
    }
}
