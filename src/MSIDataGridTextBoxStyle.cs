/*
 * Defines column styles for a Windows Forms DataGrid. They show cells in a bold edit box, cut long
 * strings to 50000 characters for display, and colour rows that DataRowM flags as added, modified
 * or deleted. Each style is tied to one table by name and to the owning Form1, whose grid and data
 * set supply the CurrencyManager used to read and write cells. A double-click, or a mouse-down in
 * the edit box soon after one on the grid, opens a multi-line editor for string columns, while the
 * binary subclass opens BinaryForm instead. getValueAt and setValueAt let other code read and
 * write a cell by row number through the same binding.
 */
#region Using directives

using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

#endregion

namespace IxtaBex
{
    /*****************************************************************************************************
     * MsiDataGridTextBoxStyle is a DataGridTextBoxColumn that adds support for double-clicking (which launches
     * the MultilineEditBox if the datatype is a string or the BinaryForm dialog if the datatype is a byte array).
     * 
     * MsiDataGridTextBoxStyle overrides the Paint method for a row in order to display new/updated/deleted rows
     * using different colors
     *****************************************************************************************************/
    public class MsiDataGridTextBoxStyle : DataGridTextBoxColumn
    {
        /// <summary>
        /// Upper bound on the characters returned for a string cell; GetColumnValueAtRow cuts
        /// longer text, so a 60000-character value shows only its first 50000.
        /// </summary>
        private static int MAX_STRING_SIZE = 50000;

        /// <summary>
        /// Name of the bound table, used with the form's data set as the BindingContext key and to
        /// look the Table up on the form.
        /// </summary>
        protected string tableName;
        /// <summary>
        /// Owning form; when it is null, this class's double-click and mouse-down handlers return
        /// early and do nothing.
        /// </summary>
        protected Form1 parentForm;


        public MsiDataGridTextBoxStyle()
            : base()
        {
            // does nothing
        }
        public MsiDataGridTextBoxStyle(String colName, Type thisT)
            : base()
        {
            // does nothing
        }
        /// <summary>
        /// Shared setup for the table-bound constructors: maps and titles the column by name,
        /// styles the edit box, and hooks the double-click and mouse-down handlers. thisTable must
        /// not be null, since its TableName is read first.
        /// </summary>
        private void Constructor(String columnName, System.Data.DataTable thisTable, ContextMenu thisContext, Form1 thisForm)
        {
            tableName = thisTable.TableName;
            parentForm = thisForm;
            this.MappingName = columnName;
            this.HeaderText = columnName;
            this.TextBox.ContextMenu = thisContext;
            this.NullText = "";
            this.TextBox.BackColor = System.Drawing.Color.AliceBlue;
            this.TextBox.ForeColor = System.Drawing.Color.Red;
            this.TextBox.Font = new Font("Tahoma", 8.5F, FontStyle.Bold);

            this.TextBox.DoubleClick += new EventHandler(this.TextBox_DoubleClick);
            this.TextBox.MouseDown += new MouseEventHandler(this.TextBox_MouseDown);
        }
        public MsiDataGridTextBoxStyle(String columnName, System.Data.DataTable thisTable, ContextMenu thisContext, Form1 thisForm)
            : base()
        {
            this.Constructor(columnName, thisTable, thisContext, thisForm);
        }
        public MsiDataGridTextBoxStyle(String colName, Table thisTable, ContextMenu thisContext, Form1 thisForm, int columnIndex)
            : base()
        {
            this.Constructor(colName, thisTable, thisContext, thisForm);
            // Columns whose index is below the primary key length get a leading asterisk, e.g. a
            // two-column key marks indexes 0 and 1, so this relies on key columns coming first.
            if (columnIndex < thisTable.PrimaryKey.Length)
                this.HeaderText = "*" + colName;
        }

        #region Methods
        /// <summary>
        /// Public wrappers over the protected override, so outside callers get the same truncated
        /// value, with null on failure.
        /// </summary>
        public object GetColumnValueAtRowPub(CurrencyManager c, int rowNum)
        {
            return GetColumnValueAtRow(c, rowNum);
        }
        public object GetColumnValueAtRowWrap(CurrencyManager c, int rowNum)
        {
            return GetColumnValueAtRow(c, rowNum);
        }
        /// <summary>
        /// Returns null whenever the base lookup throws, for example on a row number outside the
        /// list; non-string values pass through unchanged.
        /// </summary>
        protected override object GetColumnValueAtRow(CurrencyManager c, int rowNum)
        {
            try {
                Object val = base.GetColumnValueAtRow(c, rowNum);
                if (val == null)
                    return val;
                if (val.GetType() == typeof(String))
                {
                    if (((String)val).Length > MAX_STRING_SIZE)
                        return ((String)val).Substring(0, MAX_STRING_SIZE);
                }
                return val;
            }
            catch {
                return null;
            }
        }
        /// <summary>
        /// Reads through the grid's binding of the form's data set and this table. A null from
        /// GetColumnValueAtRow makes ToString throw, which the catch turns into a null result, and
        /// DBNull comes back as an empty string.
        /// </summary>
        public Object getValueAt(DataSet thisDataSet, int thisRow)
        {
            String value = null;
            try
            {
                CurrencyManager c = (CurrencyManager)parentForm.getDataGrid().BindingContext[parentForm.getDataSet(), tableName];
                value = GetColumnValueAtRow(c, thisRow).ToString();
            }
            catch
            {
                value = null;
            }
            return value;
        }
        /// <summary>
        /// Here the binding is keyed on the passed data set, and any failure from
        /// SetColumnValueAtRow reaches the caller.
        /// </summary>
        public void setValueAt(DataSet thisDataSet, int thisRow, Object valueToSet)
        {
            CurrencyManager currManager = (CurrencyManager)(this.parentForm.getDataGrid().BindingContext[thisDataSet, tableName]);
            SetColumnValueAtRow(currManager, thisRow, valueToSet);
        }
        #endregion Methods

        // Mono's grid commits the first or last visible column before it loads a clicked cell of
        // that column into the edit box, which then still holds the text last typed there; a
        // hidden edit box has nothing to commit.
        protected override bool Commit(CurrencyManager dataSource, int rowNum)
        {
            if (!this.TextBox.Visible)
                return true;
            return base.Commit(dataSource, rowNum);
        }

        /***************************************************************************************************
         * When a grid cell is double-clicked then launch the application for editing the cell's contents.  
         * The double-click can only occur within a grid cell.
        ****************************************************************************************************/
        private void TextBox_DoubleClick(object sender, EventArgs e)
        {
            // The binary subclass attaches its own double-click handler, so this one returns at
            // once for that type and leaves the editing to it.
            if (this.GetType().Equals(typeof(DataGridBinaryColumnStyle)) ||
                this.GetType().Equals(typeof(DataGridComboBoxColumn)))
                return;

            if (parentForm == null)
                return;

            // Marks the cell as being edited and makes the box writable before a dialog may change
            // its value.
            this.ColumnStartedEditing(this.TextBox);
            this.TextBox.ReadOnly = false;

            Table thisTable = parentForm.getTable(tableName);
            if (thisTable == null)
                return;
            // Only string columns get the multi-line editor; other types stop here with editing
            // already started.
            if (thisTable.Columns[this.MappingName].DataType.Equals(typeof(String)))
            {
                // multi-line editor supports strings
                MultilineEditBox editBox = new MultilineEditBox(this.TextBox.Text);
                if (editBox.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // The value goes to the grid's current row, so this assumes the
                        // double-clicked cell is still the current one.
                        int rowNum = parentForm.getDataGrid().CurrentRowIndex;
                        String newData = editBox.GetText();
                        CurrencyManager currManager = (CurrencyManager)this.parentForm.getDataGrid().BindingContext[parentForm.getDataSet(), tableName];
                        SetColumnValueAtRow(currManager, rowNum, newData);
                        // Keeps the edit box in step with the stored value, since Commit writes
                        // the box's text back into the cell.
                        this.TextBox.Text = newData;
                    }
                    catch (Exception exc)
                    {
                        MessageBox.Show("An error occurred updating the row. " + exc.Message);
                    }
                }
            }
        }

        private void TextBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (parentForm != null)
            {
                DateTime gridMouseDownTime = parentForm.getDataGrid().getGridMouseDownTime();

                // A mouse-down in the edit box within the system double-click interval of the
                // grid's last mouse-down counts as a double-click, covering a first click that
                // landed on the grid before the box was shown.
                if (DateTime.Now < gridMouseDownTime.AddMilliseconds(SystemInformation.DoubleClickTime))
                    TextBox_DoubleClick(sender, e);
            }
        }

        /***********************************************************************
         * Paint method called to change color of newly added/updated rows
         ************************************************************************/
        protected override void Paint(Graphics g, Rectangle Bounds, CurrencyManager Source, int RowNum, Brush BackBrush, Brush ForeBrush, bool AlignToRight)
        {
            try
            {
                // The inner catch covers rows that are not DataRowM and row numbers outside the
                // list, leaving the default brush; the finally paints the cell in every case.
                try
                {
                    DataRowM dataRow = (DataRowM)((DataRowView)Source.List[RowNum]).Row;
                    // Add wins over modify, which wins over delete, when a row carries more than
                    // one flag.
                    if (dataRow.isTransformAddRow)
                        BackBrush = System.Drawing.Brushes.LightBlue;
                    else if (dataRow.isTransformModRow)
                        BackBrush = System.Drawing.Brushes.Yellow;
                    else if (dataRow.isTransformDelRow)
                        BackBrush = System.Drawing.Brushes.Red;
                }
                catch { }
            }
            finally
            {
                base.Paint(g, Bounds, Source, RowNum, BackBrush, ForeBrush, AlignToRight);
            }
        }

    } // end MsiDataGridTextBoxStyle



    /**********************************************************************************************
     * DataGridBinaryColumnStyle is a derived type of MsiDataGridTestBoxStyle that supports the 
     * custom BinaryForm editor.
    ***********************************************************************************************/
    public class DataGridBinaryColumnStyle : MsiDataGridTextBoxStyle
    {
        /// <summary>
        /// Table the column belongs to; when it is null, the double-click handler does nothing.
        /// </summary>
        private Table thisTable;

        public DataGridBinaryColumnStyle(String colName, Table table, ContextMenu conMenu, 
            Form1 thisForm, int columnIndex)
            : base(colName, table, conMenu, thisForm, columnIndex)
        {
            thisTable = table;
            this.parentForm = thisForm;

            this.Width = 100;
            // The base constructor already attached the base handlers, which return at once for
            // this type; these two drive the BinaryForm editor instead.
            this.TextBox.DoubleClick += new EventHandler(this.TextBox_DoubleClick);
            this.TextBox.MouseDown += new MouseEventHandler(this.ByteTextBoxMouseDown);
        } //end constructor


        public void ByteTextBoxMouseDown(Object sender, MouseEventArgs e)
        {
            // Same timing test as the base mouse-down, routed to this class's BinaryForm handler.
            DateTime gridMouseDownTime = parentForm.getDataGrid().getGridMouseDownTime();

            if (DateTime.Now < gridMouseDownTime.AddMilliseconds(SystemInformation.DoubleClickTime))
                TextBox_DoubleClick(sender, e);
        }


        public void TextBox_DoubleClick(Object sender, EventArgs e) 
        {
            if (thisTable == null)
                return;

            String rowName = "";
            bool isTransform = false;
            String value = "";

            // The cell counts as a transform value when the current row lies beyond the table's
            // stored rows, e.g. row 3 of a three-row table, or when the edit box already holds
            // text, which is then passed on.
            if (parentForm.getDataGrid().CurrentCell.RowNumber >= thisTable.Rows.Count || this.TextBox.Text != "")
            {
                isTransform = true;
                value = this.TextBox.Text;
            }

            // The transform flag survives only if the first column's header ends in Name; that
            // column's value in the current row then names the row. The cast assumes the first
            // column style is an MsiDataGridTextBoxStyle.
            MsiDataGridTextBoxStyle firstColumnStyle = (MsiDataGridTextBoxStyle)this.DataGridTableStyle.GridColumnStyles[0];
            if (firstColumnStyle.HeaderText.EndsWith("Name"))
                rowName = (String)firstColumnStyle.getValueAt(parentForm.getDataSet(), parentForm.getDataGrid().CurrentCell.RowNumber);
            else
                isTransform = false;

            // sender must be a DataGridTextBox, as it is when the event comes from this column's
            // edit box.
            DataGridTextBox dataGridTextBoxCell = (DataGridTextBox)sender;
            BinaryForm binForm = new BinaryForm(parentForm, thisTable.TableName, rowName, parentForm.getDataGrid().CurrentCell.ColumnNumber, isTransform, dataGridTextBoxCell, value);
            // The dialog is modal, and its result is not read here.
            binForm.ShowDialog();
        } //end method
    }//end class DataGridBinaryColumnStyle
} //end namespace
