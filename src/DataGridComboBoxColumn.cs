/*
 * Edits a grid column through a drop-down combo box whose list comes from the rows of another
 * table. Edit lays the combo over the base column's text box, hides the text box, records the
 * cell's starting text and keeps the row and currency manager, so leaving the combo can call
 * Commit for that cell. Commit writes the combo text when a list choice was committed or when the
 * text differs from the value it started from. Edit sets initialValue before it focuses the combo,
 * and the Enter handler that focusing raises reads it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxtaBex
{
    internal class DataGridComboBoxColumn : MsiDataGridTextBoxStyle
    {
        /// <summary>
        /// Public, so other code can reach the editing combo; it is created once per column and
        /// reused for every cell edited.
        /// </summary>
        public DataGridComboBox MyCombo;
        private bool m_isEditing;
        private string displayMember;
        private string valueMember;
        private string initialValue;
        private Table dataSource;
        /// <summary>
        /// Set when the combo text differs from the starting value on entry; Commit then compares
        /// against the text held in textOnEntry instead of initialValue.
        /// </summary>
        private bool textChangedOnEntry = false;
        private string textOnEntry = null;
        /// <summary>
        /// Row and currency manager of the cell being edited, saved by Edit because the Leave
        /// handler receives neither.
        /// </summary>
        private int currentRow = 0;
        private CurrencyManager editSource = null;


        public DataGridComboBoxColumn(string colName, Table table, Table DataSource, string DisplayMember, string ValueMember, MsiDataGrid dataGrid, ContextMenu conMenu, int columnIndex) : base(colName, table, conMenu, (Form1)dataGrid.Parent.Parent.Parent, columnIndex) 
        {
            ((Form1)dataGrid.Parent.Parent.Parent).getTable(DataSource.TableName);

            dataSource = DataSource;
            displayMember = DisplayMember;
            valueMember = ValueMember;
            m_isEditing = false;
            CreateCombo();
        }

        private void CreateCombo()
        {
            MyCombo = new DataGridComboBox();
            MyCombo.Sorted = true;
            MyCombo.Leave += new EventHandler(LeaveComboBox);
            MyCombo.SelectionChangeCommitted += new EventHandler(OnSelectionChangeCommitted);
            MyCombo.DataSource = dataSource;
            MyCombo.DisplayMember = displayMember;
            MyCombo.ValueMember = valueMember;
            // DropDown lets the user type text that is not in the list; Commit writes whatever
            // text the combo holds.
            MyCombo.DropDownStyle = ComboBoxStyle.DropDown;
            MyCombo.Enter += new EventHandler(MyCombo_Enter);
        }

        protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible) 
        {
            base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);
            MyCombo.Parent = TextBox.Parent;
            Point comboLocation = TextBox.Location;
            // The combo is moved one pixel left and two up from the text box and takes its width;
            // the combo keeps its own height.
            comboLocation.X -= 1;
            comboLocation.Y -= 2;
            MyCombo.Location = comboLocation;
            MyCombo.Size = new Size(TextBox.Size.Width, MyCombo.Size.Height);
            initialValue = TextBox.Text;
            // No item stays selected from an earlier cell, so any item of the list can be picked.
            MyCombo.SelectedIndex = -1;
            MyCombo.Text = TextBox.Text;

            TextBox.Visible = false;
            MyCombo.Visible = true;
            MyCombo.BringToFront();
            MyCombo.Focus();
           
            currentRow = rowNum;
            editSource = source;
        }

        private void LeaveComboBox(object sender, EventArgs e)
        {
            Commit(editSource, currentRow);
            MyCombo.Hide();
        }

        private void OnSelectionChangeCommitted(object sender, EventArgs e)
        {
            // Marks that a list choice was made, so the next Commit writes the text even when it
            // equals the starting value.
            m_isEditing = true;
            ColumnStartedEditing((Control)sender);
        }

        protected override bool Commit( CurrencyManager dataSource, int rowNum )
        {
            
            // A value the column or table rejects reports failure, so the grid keeps the edit.
            try
            {
                if (m_isEditing)
                {
                    m_isEditing = false;
                    SetColumnValueAtRow(dataSource, rowNum, MyCombo.Text);      
                }
                else if (!textChangedOnEntry && !initialValue.Equals(MyCombo.Text))
                {
                    // Example: the cell started as A and the user typed B without choosing from
                    // the list; B differs from A, so B is written and becomes the new starting
                    // value.
                    SetColumnValueAtRow(dataSource, rowNum, MyCombo.Text);
                    initialValue = MyCombo.Text;
                }
                else if(textChangedOnEntry && !textOnEntry.Equals(MyCombo.Text))
                {
                    SetColumnValueAtRow(dataSource, rowNum, MyCombo.Text);
                    initialValue = MyCombo.Text;
                    textChangedOnEntry = false;
                    textOnEntry = null;
                }

            }
            catch
            {
                return false;
            }

            return true;
        }

        private void MyCombo_Enter(object sender, EventArgs e)
        {
            // If setting the text does not leave it equal to initialValue, the text it settles on
            // is kept as textOnEntry, and Commit then writes only when the user moves away from
            // that text.
            MyCombo.Text = initialValue;

            if (!MyCombo.Text.Equals(initialValue))
            {
                textChangedOnEntry = true;
                textOnEntry = MyCombo.Text;
            }
            else
                textChangedOnEntry = false;
        }   

    }
}
