/*
 * Extends the Windows Forms data grid to show and edit the tables of an MsiDataSet. Binding a
 * table first builds its table style, with one column style per table column in column order, so a
 * column index means the same in a row's item array and in the style's column list. The
 * DataSourceChanged handler then sizes the columns, makes that table current in the data set and,
 * for a plain table, restores its last row. Editing commands act on the text box of the current
 * column's style, while row commands collect selected indices from the binding manager and work
 * through it or the clipboard. Initialise must supply the data set first, since most members read
 * it, and several members cast the third parent up to Form1.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace IxtaBex
{
    public class MsiDataGrid : DataGrid
    {
        private const int WM_KEYDOWN = 0x100;
        /// <summary>
        /// Column whose tooltip is showing; -1 means none, so the next pointer move over any column
        /// fetches fresh text.
        /// </summary>
        private int hitCol;
        private ToolTip toolTip1;
        private MsiDataSet dataSet;
        /// <summary>
        /// Time of the last mouse press on the grid, read only through getGridMouseDownTime.
        /// </summary>
        private DateTime gridMouseDownTime;

        public MsiDataGrid()
        {
            Font = new Font("Tahoma", 8.5F);
            PreferredRowHeight = 40;
            AllowNavigation = true;
            DataSourceChanged += new EventHandler(MsiDataGrid_DataSourceChanged);
        }

        /// <summary>
        /// The data set is always kept; the tooltip and the mouse, focus, cell and data source
        /// handlers are only set up when normal is true.
        /// </summary>
        public void Initialise(MsiDataSet thisDataSet, bool normal)
        {
            dataSet = thisDataSet;
            if (normal)
            {

                hitCol = -1;
                toolTip1 = new ToolTip();
                toolTip1.InitialDelay = 100; 
                // The project window is an MDI child that is never the active form.
                toolTip1.ShowAlways = true;
                MouseMove += new MouseEventHandler(HandleMouseMove);
                Leave += new EventHandler(LostFocusEventHandler);
                MouseDown += new MouseEventHandler(GridMouseDown);
                CurrentCellChanged += new EventHandler(Grid_CurCellChange);
                DataSourceChanged += new EventHandler(MsiDataGrid_DataSourceChanged);
            }
        }

        private void HandleMouseMove(object sender, MouseEventArgs e)
        {
            HitTestInfo hitInfo = HitTest(new Point(e.X, e.Y));
            // Tooltip text is only refetched when the pointer enters a different column (a cell or
            // its header), not on every mouse move.
            if ((hitInfo.Type == HitTestType.Cell || hitInfo.Type == HitTestType.ColumnHeader) && hitInfo.Column != hitCol)
            {
                hitCol = hitInfo.Column;

                // Deactivating before setting the new text makes the tooltip show again for the
                // new column; it is active again before the text is set, which starts the showing.
                if (toolTip1 != null && toolTip1.Active)
                {
                    toolTip1.Active = false;
                }

                string toolTipText = dataSet.getToolTipsText(hitCol);

                toolTip1.Active = true;
                toolTip1.SetToolTip(this, toolTipText);
            }
        }


        /// <summary>
        /// A right press on a cell enables every context menu item and makes that cell current, so
        /// the menu command acts on it. A right press outside the cells disables every item. The
        /// press time is recorded for any button.
        /// </summary>
        private void GridMouseDown(object sender, System.Windows.Forms.MouseEventArgs me)
        {
            gridMouseDownTime = DateTime.Now;
            if (me.Button == MouseButtons.Right)
            {
                HitTestInfo hitInfo = HitTest(me.X, me.Y);
                if (hitInfo.Column >= 0 & hitInfo.Row >= 0)
                {
                    foreach (MenuItem mnuItem in ContextMenu.MenuItems)
                        mnuItem.Enabled = true;
                    CurrentCell = new DataGridCell(hitInfo.Row, hitInfo.Column);
                }
                else
                {
                    foreach (MenuItem mnuItem in ContextMenu.MenuItems)
                        mnuItem.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Looks up the style of the data set's current table by name and takes the column style at
        /// the current column number. The cast throws if that column style is not a text box
        /// column, and undo, cut, copy and paste swallow any exception from here.
        /// </summary>
        public TextBox GetCurrentTextBox()
        {
            DataGridTextBoxColumn textBoxColumn = (DataGridTextBoxColumn)TableStyles[dataSet.getCurrentTableName()].GridColumnStyles[CurrentCell.ColumnNumber];
            return textBoxColumn.TextBox;
        }

        public void undo()
        {
            try
            {
                TextBox currentTextBox = GetCurrentTextBox();

                if (currentTextBox.CanUndo)
                {
                    currentTextBox.Undo();
                    // A text box keeps one undo step; clearing it after undoing means a second
                    // undo does nothing until the text changes again.
                    currentTextBox.ClearUndo();
                }
            }
            catch { }
        }

        public void cut()
        {
            try
            {
                TextBox currentTextBox = GetCurrentTextBox();
                if (currentTextBox.SelectedText != "")
                    currentTextBox.Cut();
            }
            catch { }
        }

        public void delete()
        {
            TextBox currentTextBox = GetCurrentTextBox();
            if (currentTextBox != null)
            {
                // Uses Cut rather than a plain removal, so the removed selection also goes to the
                // clipboard; with nothing selected the text is unchanged.
                currentTextBox.Cut();
            }
        }

        public void copy()
        {
            try
            {
                TextBox currentTextBox = GetCurrentTextBox();
                if (currentTextBox.SelectionLength > 0)
                    currentTextBox.Copy();
            }
            catch { }
        }

        public void paste()
        {
            try
            {
                TextBox currentTextBox = GetCurrentTextBox();

                if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
                    currentTextBox.Paste();
            }
            catch { }
        }

        public void DeleteSelectedRows()
        {
            try
            {
                if (CurrentRowIndex > -1)
                {
                    // get current datasource count for the underlying datatable and go down the datatable 
                    // to count for any rows that are selected and store the count in the arraylist
                    // then use that arraylist count to delete through the datagrid, this is done to 
                    // improve performance - rather than incrementing the row index by 1 to check for deletion 
                    // this way is more efficient

                    BindingManagerBase current = this.BindingContext[DataSource, DataMember];
                    ArrayList selectedRows = new ArrayList();
                    // Indices are gathered from the last row to the first, so each removal leaves
                    // the lower indices still to be removed where they were. Example: rows 1 and 4
                    // selected give the list 4, 1; the current row moves to 0, then row 4 and row
                    // 1 are removed.
                    for (int i = current.Count - 1; i >= 0; i--)
                    {
                        if (IsSelected(i))
                        {
                            selectedRows.Add (i);
                        }
                    }
                    // Mono's grid keeps the current cell on its row number, past the new end when
                    // the last rows go, so it moves first to the row above the lowest selected one.
                    if (selectedRows.Count > 0)
                        CurrentRowIndex = Math.Max(0, (int)selectedRows[selectedRows.Count - 1] - 1);
                    foreach (int rowIndex in selectedRows)
                    {
                        current.RemoveAt(rowIndex);
                    }

                }
            }
            catch (Exception thatException)
            {
                // Any failure is reported in a message box, and the removals still pending are
                // skipped.
                MessageBox.Show(this, "An error occurred trying to delete rows. " + thatException.Message, "Error Deleting Rows", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        public void SelectAllRows()
        {
            BindingManagerBase current = this.BindingContext[DataSource, DataMember];
            for (int i = 0; i < current.Count; i++)
            {
                // Every row of the bound list is selected; any earlier selection stays selected.
                Select(i);
            }

        }

        /// <summary>
        /// Does nothing when there is no current row or no row is selected. Each selected row is
        /// reached by moving the binding position to it, so afterwards the position rests on the
        /// last selected row.
        /// </summary>
        public void CopySelectedRows()
        {
            if (CurrentRowIndex > -1)
            {

                BindingManagerBase current = this.BindingContext[DataSource, DataMember];
                ArrayList selectedRows = new ArrayList();
                for (int i = 0; i < current.Count; i++)
                {
                    if (IsSelected(i))
                    {
                        selectedRows.Add(i);
                    }
                }
                ArrayList dataRows = new ArrayList();
                DataRow selectedRow;
                foreach (int rowIndex in selectedRows)
                {
                    current.Position = rowIndex;
                    selectedRow = ((DataRowView)current.Current).Row;
                    dataRows.Add(selectedRow);
                }
                if (dataRows.Count > 0)
                {
                    MsiDataRow[] newRows = new MsiDataRow[(dataRows.Count)];
                    string rowString = "";
                    for (int i = 0; i < dataRows.Count; i++)
                    {
                        newRows[i] = new MsiDataRow((DataRow)dataRows[i]);
                        rowString = rowString + CreateStringFromRow((DataRow)dataRows[i]);
                    }
                    IDataObject dataObject = new DataObject();
                    // The clipboard gets the rows twice: as MsiDataRow objects under their own
                    // format, which pasteRow reads first, and as tab-separated text with one line
                    // per row. Passing true keeps the data on the clipboard after this program
                    // exits.
                    dataObject.SetData(MsiDataRow.Format.Name, newRows);  
                    dataObject.SetData(DataFormats.StringFormat, true, rowString);
                    Clipboard.SetDataObject(dataObject, true);
                }
            }
        }

        /// <summary>
        /// Joins the row's values with tabs, trims trailing tabs and ends with CR LF. Example:
        /// values A, 1 and an empty string give A tab 1 tab, then A tab 1 plus CR LF, so trailing
        /// empty fields are dropped. A null row gives null.
        /// </summary>
        string CreateStringFromRow(DataRow thisRow)
        {
            if (thisRow == null)
                return null;
            string returnString = "";
            foreach (object value in thisRow.ItemArray)
            {
                returnString = returnString + Convert.ToString(value) + "\t";
            }
            returnString = returnString.TrimEnd(new char[] { '\t' });
            returnString = returnString + "\r\n";
            return returnString;
        }

        /// <summary>
        /// Rows in this grid's own format go straight to the current table. Only when that format
        /// is missing, or holds no array, is the plain text parsed into new rows.
        /// </summary>
        public void pasteRow()
        {
            IDataObject clipboardData = Clipboard.GetDataObject();
            Table tableToAddTo = dataSet.getCurrentTable();
            clipboardData.GetFormats();
            string rowText = (string)clipboardData.GetData(DataFormats.StringFormat);
            MsiDataRow[] rows = null;

            if (clipboardData.GetDataPresent(MsiDataRow.Format.Name))
            {
               
                rows = clipboardData.GetData(MsiDataRow.Format.Name) as MsiDataRow[];
                if (rows != null)
                {
                    foreach (MsiDataRow aRow in rows)
                    {
                        if (aRow != null)
                        {
                            tableToAddTo.pasteRow(aRow);
                        }
                    }
                    return;
                }
            }

            if (clipboardData.GetDataPresent(DataFormats.StringFormat))
            {
                rowText = (string)clipboardData.GetData(DataFormats.StringFormat);
                if (rowText == null)
                    return;
                // Splitting on CR and LF separately leaves an empty string between them, which the
                // check below skips. Example: A CR LF B gives A, an empty string and B.
                string[] lines = rowText.Split(new char[] { '\r', '\n' });
                string[] fields;
                foreach (string line in lines)
                {
                    if (line != null && line != "")
                    {
                        // Fields are separated by tabs or commas, and surrounding double quotes
                        // are stripped from string values.
                        fields = line.Split(new char[] { '\t', ',' });
                        DataRow newRow = dataSet.getCurrentTable().NewRow();
                        for (int i = 0; i < newRow.ItemArray.Length; i++)
                        {
                            try
                            {
                                // A line with fewer fields than columns, or a value a column
                                // cannot hold, throws here. The exception is ignored and that
                                // column keeps the new row's default.
                                newRow[i] = fields[i];
                                if (newRow[i].GetType().Equals(typeof(System.String)))
                                {
                                    newRow[i] = ((string)newRow[i]).TrimStart(new char[] { '"' }).TrimEnd(new char[] { '"' });
                                }
                            }
                            catch { }
                        }
                        tableToAddTo.pasteRow(new MsiDataRow(newRow));
                    }
                }
            }
        }

        /// <summary>
        /// Each change of current cell refreshes the form's status bar and passes the row and
        /// column to the current table through SetLastRowAndColumn.
        /// </summary>
        void Grid_CurCellChange(object sender, EventArgs e)
        {
            ((Form1)this.Parent.Parent.Parent).setStatusBarText();
            dataSet.getCurrentTable().SetLastRowAndColumn(CurrentRowIndex, CurrentCell.ColumnNumber);
        }

        /// <summary>
        /// Returns the first row whose value in column 0, read through that column's style, equals
        /// keyValue, or -1 when none does.
        /// </summary>
        public int findFirstColumnValue( string keyValue )
        {
           
            string currentTableName = dataSet.getCurrentTableName();

            DataGridTableStyle tableStyle = this.TableStyles[currentTableName];
            int rowCount = dataSet.getTable( currentTableName ).Rows.Count;
            
            MsiDataGridTextBoxStyle cStyle = (MsiDataGridTextBoxStyle)tableStyle.GridColumnStyles[0];
            for (int r = 0; r < rowCount; r++)
            {
                if( keyValue ==((string)cStyle.getValueAt(dataSet, r)))
                    return r;
            }
            return -1;
        }

        /// <summary>
        /// keyValues holds one value per leading column, separated by semicolons, and trailing
        /// semicolons are dropped. Example: A;B; gives A and B, compared against columns 0 and 1 of
        /// each row. Equals matches only a string with the same text. The first row matching every
        /// key becomes current and selected; with no match the grid is left as it was.
        /// </summary>
        public void FindRow(Table thisTable, string keyValues)
        {
            if (thisTable == null)
                return;

            string[] keys;
            string trimmedKeys = keyValues.TrimEnd(new char[] { ';' });
            keys = trimmedKeys.Split(new char[] { ';' });
            
            CurrencyManager tableManager = (CurrencyManager)this.BindingContext[dataSet, thisTable.TableName];
            
            int rowCount = thisTable.Rows.Count;
            bool rowMatches;
            MsiDataGridTextBoxStyle cStyle;
            
            for (int r = 0; r < rowCount; r++)
            {
                rowMatches = true;
                for (int k = 0; k < keys.Length; k++)
                {
                    cStyle = (MsiDataGridTextBoxStyle)this.TableStyles[thisTable.TableName].GridColumnStyles[k];
                    if (!keys[k].Equals(cStyle.GetColumnValueAtRowPub(tableManager, r )))
                    {
                        rowMatches = false;
                        break;
                    }
                }
                if (rowMatches)
                {
                    this.CurrentRowIndex = r;
                    this.Select(r);
                    return;
                }
            }
        }

        /// <summary>
        /// Looks for strToFind starting one column right of the current cell and moving row by row.
        /// It returns true at the first hit, with that cell current and its column's text box
        /// focused.
        /// </summary>
        public bool SearchDataGrid(string strToFind, bool matchWhole, bool matchCase, bool thisTableOnly)
        {
            BindingManagerBase current = this.BindingContext[DataSource, DataMember];
            int col = this.CurrentCell.ColumnNumber + 1;
            for (int j = 0; j <= current.Count; j++)
            {
                // The loop advances by changing CurrentRowIndex, so each pass reads the row at the
                // current index. When the search fails, the current row is left where it stopped.
                current.Position = this.CurrentRowIndex;
                DataRowView row = (DataRowView)current.Current;
                while (col < row.Row.ItemArray.Length)
                {
                    object cellValue = row.Row.ItemArray[col];
                    // A cell matches on equal text or, unless matchCase, on equal text ignoring
                    // case. Unless matchWhole, it also matches on containing the text,
                    // case-sensitively or not. Example: finding ab in xAbx succeeds only with both
                    // matchWhole and matchCase false.
                    if ((cellValue.ToString() == strToFind)
                        || (!matchCase && cellValue.ToString().ToLower() == strToFind.ToLower())
                        || (!matchWhole && cellValue.ToString().IndexOf(strToFind) >= 0)
                        || (!matchWhole && !matchCase && cellValue.ToString().ToLower().IndexOf(strToFind.ToLower()) >= 0) )
                    {
                        #region Row found
                        // stop gridchanges that can occur when managed from an external wndProc as in this case when trapping 
                        // the look for next from the find dialog
                        this.Focus();
                        DataGridCell newCell = new DataGridCell(current.Position, col);
                        this.CurrentCell = newCell;
                        this.CurrentRowIndex = newCell.RowNumber;
                        try
                        {
                            DataGridTableStyle tableStyle = this.TableStyles[dataSet.getCurrentTableName()];
                            // The item array index is used as the style index too; this lines up
                            // because CreateTableStyle adds one style per table column, in order.
                            MsiDataGridTextBoxStyle cStyle = (MsiDataGridTextBoxStyle)tableStyle.GridColumnStyles[col];
                            cStyle.TextBox.Focus();
                        }
                        catch { }
                        return true;
                        #endregion
                    }
                    col++;
                }
                // Each later row is searched from its first column.
                col = 0;
                // The last pass is the starting row again from its first column, so with
                // thisTableOnly the search goes round the whole table back to where it began.
                if (j == current.Count)
                    break;
                // After a row the search moves to the next row from its first column; after the
                // last row it wraps to the first row with thisTableOnly, otherwise it ends.
                if (this.CurrentRowIndex >= current.Count - 1)
                {
                    if (thisTableOnly)
                    {
                        this.CurrentRowIndex = 0;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                    this.CurrentRowIndex += 1;
            }
            return false;

        }

        /// <summary>
        /// Replaces strToFind only within the current cell. Its value is read through the current
        /// column's style, passed to MsiLibrary.CReplace and written back through the same style.
        /// </summary>
        public void Replace(string strToFind, string strReplaceWith)
        {
            DataGridTableStyle tableStyle = this.TableStyles[dataSet.getCurrentTableName()];
            string cellText = (string)((MsiDataGridTextBoxStyle)tableStyle.GridColumnStyles[CurrentCell.ColumnNumber]).getValueAt(dataSet, CurrentCell.RowNumber);
            ((MsiDataGridTextBoxStyle)tableStyle.GridColumnStyles[CurrentCell.ColumnNumber]).setValueAt(dataSet, CurrentCell.RowNumber, MsiLibrary.CReplace(cellText, strToFind, strReplaceWith));
        }

        private void GotFocusEventHandler(object sender, System.EventArgs e)
        { }

        /// <summary>
        /// Moves to the row last recorded for the current table and scrolls to it. A row equal to
        /// the row count also passes the check, and any exception is ignored.
        /// </summary>
        public void setCurrentCell()
        {
            try
            {
                Table thisTable = dataSet.getCurrentTable();
                if (thisTable != null)
                {
                    int gridRow = thisTable.GetLastRow();
                    if (gridRow <= thisTable.Rows.Count)
                    {
                        this.CurrentRowIndex = gridRow;
                        ScrollTo(gridRow);
                    }
                }
            }
            catch (Exception)
            {   }
        }
        
        public void ScrollTo(int row)
        {
            try
            {
                // Scrolling through the protected handler brings the row into view, no further
                // than the row count less the rows that fit (Mono's grid does not limit it as
                // Windows' does); errors, such as a row outside the grid, are ignored.
                int last = VertScrollBar.Visible ? VertScrollBar.Maximum - VertScrollBar.LargeChange : 0;
                // Example: with Maximum 100 and LargeChange 20, last is 80, so ScrollTo(95)
                // scrolls to 80; with the scrollbar hidden, last is 0 and the grid scrolls to the
                // top.
                if (DataSource != null)
                    GridVScrolled(this, new ScrollEventArgs(ScrollEventType.EndScroll, Math.Max(0, Math.Min(row, last))));
            }
            catch
            { }
        }

        public void setCurrentCell(int row, int column)
        {
            CurrentCell = new DataGridCell(row, column);
        }

        private void LostFocusEventHandler(object sender, EventArgs e)
        {}

        public DateTime getGridMouseDownTime()
        {
            return gridMouseDownTime;
        }

        /// <summary>
        /// Binding happens only when the data set holds the table. The table style is made before
        /// SetDataBinding, and any exception is ignored, leaving the binding as far as it got.
        /// </summary>
        public void BindToDataGrid(MsiDataSet dSet, string tableName)
        {
            if (dSet.Tables.Contains(tableName))
            {
                try
                {
                    // Mono's DataGrid refills the shown table's style with the columns of a table
                    // that has no style yet, so each table gets its own style before it is bound.
                    CreateTableStyle(dSet.getTable(tableName));
                    this.SetDataBinding(dSet, tableName);
                    this.ReadOnly = false;
                    dSet.setCurrentTable(tableName);
                }
                catch
                {
                }
            }
        }

        public void DisplayTable(MsiDataSet dS, string tableName, ContextMenu contextMenu)
        {
            BindToDataGrid( dS, tableName );
        }

        /// <summary>
        /// Builds a style only once per table name. pos is the column index handed to each column
        /// style and rises by one for every column, whichever branch made its style.
        /// </summary>
        public void CreateTableStyle(Table thisTable)
        {
            if (thisTable == null)
                return;
            ContextMenu contextMenu = ((Form1)this.Parent.Parent.Parent).contextMenu1;
            if (!this.TableStyles.Contains(thisTable.TableName))
            {
                DataGridTableStyle style = new DataGridTableStyle();
                style.MappingName = thisTable.TableName;
                int pos = 0;
                DataGridColumnStyle colStyle;
                foreach (MsiDataColumn col in thisTable.Columns)
                {
                    colStyle = null;
                    if (col.IsBinary)
                    {
                        colStyle = new DataGridBinaryColumnStyle(col.ColumnName, thisTable, contextMenu, (Form1)this.Parent.Parent.Parent, pos );
                    }
                    else
                    {
                        // A column whose name ends in an underscore becomes a combo column when
                        // the data set has a table of that name without the underscore. Example:
                        // Feature_ with a table Feature lists that table's Feature column if it
                        // has one, otherwise its first column, as both shown text and value.
                        if (col.ColumnName[col.ColumnName.Length - 1] == '_')
                        {
                            if (dataSet.Tables.Contains(col.ColumnName.Substring(0, col.ColumnName.Length - 1)))
                            {
                                try
                                {
                                    string displayMember = "";
                                    string sourceTableName = col.ColumnName.Remove(col.ColumnName.Length - 1, 1);
                                    Table sourceTable = dataSet.getTable(sourceTableName);
                                    if (sourceTable.Columns.Contains(sourceTableName))
                                        displayMember = sourceTableName;
                                    else
                                        displayMember = sourceTable.Columns[0].ColumnName;
                                    colStyle = new DataGridComboBoxColumn(col.ColumnName, thisTable, sourceTable, displayMember, displayMember, this, contextMenu, pos);
                                    style.GridColumnStyles.Add(colStyle);
                                    pos++;
                                    continue;
                                }
                                catch (Exception)
                                {
                                    // use plain old column 
                                    colStyle = new MsiDataGridTextBoxStyle(col.ColumnName, thisTable, contextMenu, (Form1)this.Parent.Parent.Parent, pos);
                                    style.GridColumnStyles.Add(colStyle);
                                    pos++;
                                    continue;
                                }
                            }
                        }
                        colStyle = new MsiDataGridTextBoxStyle(col.ColumnName, thisTable, contextMenu, (Form1)this.Parent.Parent.Parent, pos);
                    }
                    style.GridColumnStyles.Add(colStyle);
                    pos++;
                }
                this.TableStyles.Add(style);
            }
        }

        /// <summary>
        /// With largest false every column gets an equal share of the client width less 40 pixels.
        /// Example: 640 pixels and 5 columns give 120 each; a style with no columns throws
        /// DivideByZeroException here. With largest true each column is sized by AutoSizeCol.
        /// </summary>
        public void SetColsToMaxLength(string tableName, bool firstTime, bool largest)
        {
            DataGridTableStyle tableStyle = this.TableStyles[tableName];
            int width = 30;
            if (!largest)
            {
                width = (this.ClientSize.Width - 40) / tableStyle.GridColumnStyles.Count;
            }
                int colIndex = 0;
                foreach (DataGridTextBoxColumn columnStyle in tableStyle.GridColumnStyles)
                {
                    if (!largest)
                    {
                        columnStyle.Width = width;
                    }
                    else
                    {
                        columnStyle.Width = this.AutoSizeCol(colIndex, tableName, columnStyle.HeaderText );
                    }
                    colIndex++;
                }
        }
        
        /// <summary>
        /// Measures the header text, then the text of at most the first 1500 rows, and keeps the
        /// widest plus 5 pixels. Example: a 40 pixel header gives 45, and a 60 pixel cell raises it
        /// to 65. On an exception the width measured so far is returned, or 20 if nothing was
        /// measured.
        /// </summary>
        private int AutoSizeCol(int col,  string tableName, string headerText )
        {
            // Request a Graphics object.
            float width = 20;
            try
            {
                using (System.Drawing.Graphics myGraphics = System.Drawing.Graphics.FromHwnd(this.Handle))
                {
                width = myGraphics.MeasureString(headerText, this.Font).Width + 5;
                SizeF size;
                int rowCount = ((DataSet)this.DataSource).Tables[tableName].Rows.Count; 
                if( rowCount > 1500 ) rowCount = 1500;
                for (int row = 0; row < rowCount; row++)
                {
                    size = myGraphics.MeasureString(this[row, col].ToString(), this.Font);
                    if (size.Width > width)
                        width = size.Width + 5;
                }
                }
            }
            catch (System.Exception) { }
            return Convert.ToInt32(width);
        }

        // Mono raises DataSourceChanged when the grid's handle is made and again while a table
        // style is added; an empty member and the flag keep those from running the handler.
        private bool inDataSourceChanged = false;

        private void MsiDataGrid_DataSourceChanged(object sender, System.EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.DataMember) && !inDataSourceChanged)
            {
                inDataSourceChanged = true;
                try
                {
                string tableName = null;
                bool isRelation = false;
                // A member containing a dot names a relation path; the last part, cut at any
                // colon, is taken as the table. Example: A.B:C gives B. The last row is restored
                // only for a plain table name.
                if (this.DataMember.IndexOf(".") >= 0)
                {
                    string[] memberParts = this.DataMember.Split('.');
                    tableName = memberParts[memberParts.Length - 1];
                    string[] tableParts = tableName.Split(':');
                    tableName = tableParts[0];
                    isRelation = true;
                }
                else
                    tableName = this.DataMember;
                Form1 thisForm = (Form1)this.Parent.Parent.Parent;
                thisForm.getTable(tableName);
                CreateTableStyle(dataSet.getTable(tableName));
                // Column widths follow the parent form's column size button: when it is pressed,
                // columns are sized to their content; otherwise they get equal widths.
                SetColsToMaxLength(tableName, true, ((ParentForm)thisForm.ParentForm).IsColumnSizeButtonPressed());
                dataSet.setCurrentTable(tableName);
                // The next column pointed at gets this table's tooltip text.
                hitCol = -1;
                if (!isRelation)
                    setCurrentCell();
                }
                finally
                {
                    inDataSourceChanged = false;
                }
            }
        }

        /// <summary>
        /// The key code masked from WParam is compared with Delete. A Delete key-down removes the
        /// selected rows and returns true, so base processing does not see it.
        /// </summary>
        public override bool PreProcessMessage(ref Message msg)
        {
            Keys keyData = ( Keys )msg.WParam.ToInt32() & Keys.KeyCode;
            if (keyData == Keys.Delete && msg.Msg == WM_KEYDOWN)
            {
                this.DeleteSelectedRows();
                return true;
            }
            return base.PreProcessMessage(ref msg);
        }

        /// <summary>
        /// Delete reaching dialog key processing removes the selected rows only when the pointer is
        /// over a row header; otherwise the grid handles the key as usual.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Delete)
            {
                HitTestInfo hitInfo = HitTest(PointToClient(Cursor.Position));
                if (hitInfo.Type == HitTestType.RowHeader)
                {
                    DeleteSelectedRows();
                    return true;
                }
            }
            return base.ProcessDialogKey(keyData);
        }
    }

}
