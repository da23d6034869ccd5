/*
 * Holds a Windows Installer database in memory as a DataSet of typed Table objects, kept in step
 * with the package file through the shared MsiDatabase in db. LoadAllTables or CreateNewDatabase
 * builds the table set and links tables through columns whose names end in an underscore.
 * LoadTable then fills rows on demand, loading parent tables first. Edits stay in the DataSet's
 * change tracking until Update writes deletions, additions and modifications back in one
 * transaction. Most methods that touch db open it, do one job and close it again, so db must have
 * been set first. Transforms are read through a view table and either applied to rows or shown as
 * flagged difference rows.
 */
namespace IxtaBex
{
    using MsmMergeTypeLib;
    using System;
    using System.Collections;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using WindowsInstaller;

    /// <summary>
    /// A DataSet whose tables are Table subclasses and whose rows are DataRowM. It depends on the
    /// owning Form1 for the table list view, output messages and the FileSourcePath table.
    /// </summary>
    public class MsiDataSet : DataSet
    {
        /// <summary>
        /// Name of the table selected in the UI. setCurrentTable writes it, and getCurrentTable and
        /// getToolTipsText read it.
        /// </summary>
        private string currentTable;
        /// <summary>
        /// Leaves currentForm null. Code that reports through the form, such as the transform error
        /// output and the four-argument AddFile, needs the other constructor.
        /// </summary>
        public MsiDataSet()
        {
        }

        /// <summary>
        /// Turning CaseSensitive off makes string comparisons in the tables' filters, sorts and key
        /// lookups ignore case by default. setDataRelations may still copy a parent table's setting
        /// onto a child table.
        /// </summary>
        public MsiDataSet(Form1 thisForm)
        {
            this.currentForm = thisForm;
            base.CaseSensitive = false;
        }

        public string GetFileName()
        {
            return this.FileName;
        }

        /// <summary>
        /// Adds an empty typed table for tableName unless the set already has one. Only
        /// LoadAllTables reaches this, through AddTableToDataSet, while db is already open
        /// read-only. The table is passed to db.CreateTable by reference before it is added, so the
        /// instance that call leaves in thisTable is the one stored. On any error a message box is
        /// shown and nothing is added, because Tables.Add is the last step.
        /// </summary>
        private void CreateTable(MsiDatabase db, string tableName)
        {
            try
            {
                if (!base.Tables.Contains(tableName))
                {
                    Table thisTable = (Table) this.CreateMsiTable(tableName, false);
                    db.CreateTable(ref thisTable, true);
                    base.Tables.Add(thisTable);
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show("An error occurred creating the table : " + tableName + ". " + exception.Message, "Error Loading Table", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Returns the shared database object. It is null until LoadAllTables (without reload) or
        /// CreateNewDatabase has run.
        /// </summary>
        public MsiDatabase GetDatabase()
        {
            return this.db;
        }

        /// <summary>
        /// Writes the given summary table to the file in its own transaction: open for writing,
        /// write, commit, close.
        /// </summary>
        public void SetSummaryInfo(Table sumTable)
        {
            this.db.Open(Msidb.MSIDBOPEN.TRANSACT);
            this.db.SetSummaryInfo(sumTable, true);
            this.db.Commit();
            this.db.Close();
        }

        /// <summary>
        /// Fills one table that is already in the set; a name not in the set is ignored without a
        /// message. Each parent table found through a relation is loaded first, without reload. The
        /// recursive calls finish before this call opens db, so the opens never nest.
        /// </summary>
        public void LoadTable(MsiDatabase db, string tableName, bool reload)
        {
            try
            {
                if (base.Tables.Contains(tableName))
                {
                    Table thisTable = (Table) base.Tables[tableName];
                    if (reload)
                    {
                        // Rows are cleared only when reload is asked for. Without reload, a table
                        // already marked loaded is left exactly as it is.
                        thisTable.Rows.Clear();
                    }
                    if (!thisTable.DataLoaded || reload)
                    {
                        // The flag is set before recursing, and parents are loaded without reload,
                        // so that two tables that reference each other do not call each other
                        // without end.
                        thisTable.DataLoaded = true;
                        // The relations come from setDataRelations and each links a parent column
                        // to a child column. Self-relations such as Feature:Feature are skipped by
                        // the name check below.
                        foreach (DataRelation relation in base.Relations)
                        {
                            if (relation.ChildTable.TableName.Equals(tableName) && !relation.ChildTable.TableName.Equals(relation.ParentTable.TableName))
                            {
                                this.LoadTable(db, relation.ParentTable.TableName, false);
                            }
                        }
                        db.Open(Msidb.MSIDBOPEN.READONLY);
                        db.AddDataToTable(ref thisTable, false);
                        db.Close();
                        // AcceptChanges marks the loaded rows as Unchanged, so Update does not
                        // treat the package's own rows as additions and write them back.
                        thisTable.AcceptChanges();
                    }
                }
            }
            catch (Exception exception)
            {
                // DataLoaded was already set before the failure, so a later call without reload
                // does not try this table again.
                MessageBox.Show("An error occurred loading the table : " + tableName + ". " + exception.Message, "Error Loading Table", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// True after LoadAllTables with assignFile or after SetFileName. CreateNewDatabase does
        /// not set it.
        /// </summary>
        public bool HasMsiDbAssigned()
        {
            return this.HasDatabaseAssigned;
        }

        /// <summary>
        /// Static pass-through that compares two package files on disk. It uses no state of this
        /// instance.
        /// </summary>
        public static bool GenerateTransformFrom2(string basePackage, string changedPackage, string transformName)
        {
            return MsiDatabase.GenerateTransformFrom2(basePackage, changedPackage, transformName);
        }

        /// <summary>
        /// Builds a transform from oldDatabase to the current file and writes it to
        /// transformFileName. The database is opened read-only for this.
        /// </summary>
        public void GenerateTransform(string oldDatabase, string transformFileName)
        {
            this.db.Open(Msidb.MSIDBOPEN.READONLY);
            this.db.GenerateTransform(oldDatabase, transformFileName);
            this.db.Close();
        }

        /// <summary>
        /// Returns true with no change when transformName is null. It returns false when there is
        /// no file name or db, when db cannot be opened, or when the transform cannot be applied.
        /// Note that CreateNewDatabase leaves FileName null until SetFileName is called. The tables
        /// the transform touches are coloured in list, and with standalone every other entry is
        /// removed from it.
        /// </summary>
        public bool AddTransformDataToDataSet(string transformName, ListView list, bool standalone, bool ViewDiff)
        {
            if (transformName == null)
            {
                return true;
            }
            if ((this.FileName == null) || (this.db == null))
            {
                return false;
            }
            if (!this.db.Open(Msidb.MSIDBOPEN.READONLY))
            {
                return false;
            }
            // The view-transform error condition makes Windows Installer record the transform's
            // effects in the temporary _TransformView table instead of changing the tables. That
            // view table is what is read below.
            if (!this.db.ApplyTransform(transformName, Msidb.TRANSFORMERROR.msiTransformErrorViewTransform))
            {
                this.db.Close();
                return false;
            }
            Table transTable = new Table("_TransformView");
            // The view table is created without the new-table flag, so its columns come from the
            // opened database.
            this.db.CreateTable(ref transTable, false);
            try
            {
                // A failed read is ignored. The view table then stays empty or partly filled, and
                // processing goes on with whatever rows it holds.
                this.db.AddDataToTable(ref transTable, false);
            }
            catch (Exception)
            {
            }
            this.db.Close();
            // Passes the view rows on to be applied or flagged. This happens after db is closed,
            // because getTable inside that method opens db itself.
            ArrayList tablesAffected = this.AddChangesFromTransformTable(transTable, ViewDiff);
            if (tablesAffected == null)
            {
                return false;
            }
            foreach (string tabName in tablesAffected)
            {
                // Matches list entries to table names by exact text and colours only the first
                // match.
                foreach (ListViewItem item in list.Items)
                {
                    if (item.Text.Equals(tabName))
                    {
                        item.BackColor = Color.LightBlue;
                        break;
                    }
                }
            }
            if (standalone)
            {
                // The items are copied into an ArrayList first, because removing items from
                // list.Items while enumerating it directly would break the enumeration.
                foreach (ListViewItem item in new ArrayList(list.Items))
                {
                    if (!tablesAffected.Contains(item.Text))
                    {
                        item.Remove();
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Creates the package file and keeps it in db. The summary information the new file starts
        /// with is read into summaryInfo and committed before any table is built. Because
        /// Tables.Add is not guarded here, this expects a set that does not yet hold these tables.
        /// </summary>
        public bool CreateNewDatabase(string fileName)
        {
            this.db = new MsiDatabase(fileName);
            if (!this.db.CreateAndOpen())
            {
                return false;
            }
            this.summaryInfo = new Table("SummaryInfo");
            this.db.GetSummaryInfo(ref this.summaryInfo);
            this.db.Commit();
            this.db.Close();
            // A new package holds every known table, so the relations between them are built as
            // for an opened one; only tables that get rows are written.
            foreach (Table table in this.CreateTables(true, this.currentForm))
            {
                base.Tables.Add(table);
            }
            // Constraints are switched off before relations are built. The foreign keys added by
            // setDataRelations then do not reject rows whose parent rows are absent or not loaded
            // yet.
            base.EnforceConstraints = false;
            this.setDataRelations();
            return true;
        }

        /// <summary>
        /// Applies the _TransformView rows in three passes: inserts, then column changes, then
        /// deletes. Inserts come first so that column changes aimed at an inserted row find it by
        /// key. It returns the names of the affected tables in the order first touched, without
        /// duplicates. The row-state filter on each Select leaves out rows marked as deleted.
        /// </summary>
        private ArrayList AddChangesFromTransformTable(Table transTable, bool ViewDiff)
        {
            ArrayList tablesAffected = new ArrayList();
            try
            {
                // INSERT rows carry the whole new row in "Row" as tab-separated values in column
                // order, for example "Key1\tValue2" filling columns 0 and 1; an empty value is null.
                DataRow[] insertRows = transTable.Select("Column='INSERT'", "", DataViewRowState.Unchanged | DataViewRowState.Added | DataViewRowState.ModifiedCurrent);
                foreach (DataRow row in insertRows)
                {
                    // getTable creates and registers an empty table when the package lacks one. To
                    // do so it opens and closes db read-only.
                    Table table = this.getTable((string) row["Table"]);
                    if (table == null)
                    {
                        table = (Table) this.CreateMsiTable((string) row["Table"], true);
                    }
                    if (table != null)
                    {
                        // A table the package lacks has nothing to read; marked loaded, a later
                        // LoadTable does not accept the transform's rows as unchanged.
                        table.DataLoaded = true;
                        // The cast requires the table to produce DataRowM rows.
                        DataRowM newRow = (DataRowM) table.NewRow();
                        // Marks the row as created by the transform. The change pass then writes
                        // later column values into this row directly instead of making a
                        // difference copy.
                        newRow.isTransformAddRow = true;
                        try
                        {
                            // If the row carries more values than the table has columns, the
                            // indexer throws. The catch then drops this row, but the table still
                            // counts as affected. A key clash on Rows.Add is dropped the same way.
                            string[] values = row["Row"].ToString().Split(new char[] { '\t' });
                            for (int i = 0; i < values.Length; i++)
                            {
                                newRow[i] = values[i].Length == 0 ? (object) DBNull.Value : values[i];
                            }
                            table.Rows.Add(newRow);
                        }
                        catch
                        {
                        }
                        if (!tablesAffected.Contains(table.TableName))
                        {
                            tablesAffected.Add(table.TableName);
                        }
                    }
                }
                // Every row that is not a row-level operation names one column of one existing
                // row, with the new value in Data.
                DataRow[] changeRows = transTable.Select("NOT Column='INSERT' AND NOT Column='DELETE' AND NOT Column='DROP' AND NOT Column='DROP'", "", DataViewRowState.Unchanged | DataViewRowState.Added | DataViewRowState.ModifiedCurrent);
                // Detached copies made in difference view, remembered so that several column
                // changes to the same original row collect on one copy. For example, changes to
                // FileSize and then Version of the same File row: the first change creates the
                // copy and the second finds it by its key values.
                ArrayList viewCopies = new ArrayList();
                foreach (DataRow change in changeRows)
                {
                    try
                    {
                        string columnName = (string) change["Column"];
                        Table changedTable = this.getTable((string) change["Table"]);
                        if (changedTable != null)
                        {
                            string[] keyValues = change["Row"].ToString().Split(new char[] { '\t' });
                            // The key values are the Row field split on tabs. getDataRow looks up
                            // the existing row with those values.
                            DataRowM targetRow = (DataRowM) changedTable.getDataRow(keyValues);
                            // A row not found by key is skipped, but its table still counts as
                            // affected.
                            if (targetRow != null)
                            {
                                DataRowM copyRow = (DataRowM) changedTable.NewRow();
                                // Difference view keeps the package's own rows unchanged and puts
                                // the new values on a copy. Rows the transform already added or
                                // modified are edited in place.
                                if ((ViewDiff && !targetRow.isTransformAddRow) && !targetRow.isTransformModRow)
                                {
                                    bool copyFound = false;
                                    foreach (DataRowM earlierCopy in viewCopies)
                                    {
                                        // The first PrimaryKey.Length columns are compared by
                                        // position, which treats the key as the leading columns.
                                        // With an empty primary key the loop never sets copyFound,
                                        // so each change gets a new copy.
                                        for (int i = 0; i < changedTable.PrimaryKey.Length; i++)
                                        {
                                            if (!earlierCopy[i].Equals(targetRow[i]))
                                            {
                                                copyFound = false;
                                                break;
                                            }
                                            copyFound = true;
                                        }
                                        if (copyFound)
                                        {
                                            copyRow = earlierCopy;
                                            break;
                                        }
                                    }
                                    if (!copyFound)
                                    {
                                        // Every column of the original is copied, so the copy
                                        // shows the full row with only the changed columns
                                        // differing.
                                        foreach (DataColumn column in changedTable.Columns)
                                        {
                                            copyRow[column] = targetRow[column];
                                        }
                                        // From here targetRow is the detached copy, which has neither
                                        // transform flag, so the checks below write to copyRow.
                                        targetRow = copyRow;
                                    }
                                }
                                // "Data" comes back as a string or an object and has to be
                                // converted to the column type first; a null goes in as it is. A
                                // short value that cannot be converted is dropped without a
                                // message; int and long errors go to the handler below.
                                if (change["Data"] != DBNull.Value && changedTable.Columns[columnName].DataType == typeof(short))
                                {
                                    // Conversion failures for short columns end here. The column
                                    // is left as it was and processing goes on.
                                    try
                                    {
                                        if ((ViewDiff && !targetRow.isTransformAddRow) && !targetRow.isTransformModRow)
                                        {
                                            copyRow[columnName] = Convert.ToInt16(change["Data"]);
                                        }
                                        else
                                        {
                                            targetRow[columnName] = Convert.ToInt16(change["Data"]);
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                                else if (change["Data"] != DBNull.Value && changedTable.Columns[columnName].DataType == typeof(int))
                                {
                                    if ((ViewDiff && !targetRow.isTransformAddRow) && !targetRow.isTransformModRow)
                                    {
                                        copyRow[columnName] = Convert.ToInt32(change["Data"]);
                                    }
                                    else
                                    {
                                        targetRow[columnName] = Convert.ToInt32(change["Data"]);
                                    }
                                }
                                else if (change["Data"] != DBNull.Value && changedTable.Columns[columnName].DataType == typeof(long))
                                {
                                    if ((ViewDiff && !targetRow.isTransformAddRow) && !targetRow.isTransformModRow)
                                    {
                                        copyRow[columnName] = Convert.ToInt64(change["Data"]);
                                    }
                                    else
                                    {
                                        targetRow[columnName] = Convert.ToInt64(change["Data"]);
                                    }
                                }
                                else if ((ViewDiff && !targetRow.isTransformAddRow) && !targetRow.isTransformModRow)
                                {
                                    copyRow[columnName] = change["Data"];
                                }
                                else
                                {
                                    targetRow[columnName] = change["Data"];
                                }
                                // In difference view the copy is flagged as a modification. Only
                                // while it is still detached is it added to the table and
                                // remembered, so each copy is added once. The copy sits beside the
                                // original with the same key, which the constraints switched off
                                // in LoadAllTables and CreateNewDatabase allow.
                                if ((ViewDiff && !targetRow.isTransformAddRow) && !targetRow.isTransformModRow)
                                {
                                    copyRow.isTransformModRow = true;
                                    if (copyRow.RowState == DataRowState.Detached)
                                    {
                                        changedTable.Rows.Add(copyRow);
                                        viewCopies.Add(copyRow);
                                    }
                                }
                                else
                                {
                                    // Outside difference view, the edited row itself carries the
                                    // modification flag.
                                    targetRow.isTransformModRow = true;
                                }
                            }
                            if (!tablesAffected.Contains(changedTable.TableName))
                            {
                                tablesAffected.Add(changedTable.TableName);
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        // A failure on one change is reported through the form's output list and
                        // the loop moves on to the next change. currentForm must therefore be set.
                        this.currentForm.Output_AddRow("An error occurred reading transform rows from the transform: " + exception.Message, null, null, ERROR_TYPE.ERROR);
                    }
                }
                // Deletes go through the table indexer rather than getTable, which returns null
                // for an unknown name, so no table is created for them.
                DataRow[] deleteRows = transTable.Select("Column='DELETE'", "", DataViewRowState.Unchanged | DataViewRowState.Added | DataViewRowState.ModifiedCurrent);
                foreach (DataRow deleteChange in deleteRows)
                {
                    DataTable deleteTable = base.Tables[(string) deleteChange["Table"]];
                    if (deleteTable != null)
                    {
                        // Rows.Find needs a primary key whose length matches the key values.
                        // Otherwise it throws, the outer handler shows a message, and the
                        // remaining rows of this pass are skipped.
                        DataRowM deletedRow = (DataRowM) deleteTable.Rows.Find(deleteChange["Row"].ToString().Split(new char[] { '\t' }));
                        if (deletedRow != null)
                        {
                            // In difference view the row stays visible and is only flagged.
                            // Otherwise Delete marks it for removal, or takes it out at once if it
                            // was only added.
                            if (ViewDiff)
                            {
                                deletedRow.isTransformDelRow = true;
                            }
                            else
                            {
                                deletedRow.Delete();
                            }
                        }
                        if (!tablesAffected.Contains(deleteTable.TableName))
                        {
                            tablesAffected.Add(deleteTable.TableName);
                        }
                    }
                }
            }
            catch (Exception exception2)
            {
                // Any error that escapes the passes ends up here. The list returned still holds
                // the tables recorded before the failure.
                MessageBox.Show(this.currentForm, "An error occurred reading transform rows from the transform: " + exception2.Message, "Error Reading Transform", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return tablesAffected;
        }

        /// <summary>
        /// Imports a table file from folderName into the package in one transaction. A failed
        /// import closes db without committing. The in-memory tables are not touched here.
        /// </summary>
        public bool ImportTable(string fileName, string folderName)
        {
            if (this.db == null)
            {
                return false;
            }
            if (this.db.Open(Msidb.MSIDBOPEN.TRANSACT))
            {
                if (!this.db.ImportTable(fileName, folderName))
                {
                    this.db.Close();
                    return false;
                }
                this.db.Commit();
                this.db.Close();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Copies the named stream out of the package into fileName, using a read-only open.
        /// </summary>
        public void WriteStreamToFile(string cabName, string fileName)
        {
            this.db.Open(Msidb.MSIDBOPEN.READONLY);
            this.db.WriteStreamToFile(cabName, fileName);
            this.db.Close();
        }

        /// <summary>
        /// Points both this object and db at a new path and marks a file as assigned. db must
        /// already exist.
        /// </summary>
        public void SetFileName(string newFileName)
        {
            this.FileName = newFileName;
            this.HasDatabaseAssigned = true;
            this.db.UpdateFileName(newFileName);
        }

        /// <summary>
        /// Creates the table when it is missing and, when a list is given, adds an entry for it in
        /// the shared list font.
        /// </summary>
        private void AddTableToDataSet(MsiDatabase db, string tableName, ref ListView tableList)
        {
            this.CreateTable(db, tableName);
            if (tableList != null)
            {
                ListViewItem item = new ListViewItem(tableName);
                item.Font = this.listViewFont;
                if (!tableList.Items.Contains(item))
                {
                    tableList.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Without reload, this starts a fresh MsiDatabase on fileName. With reload, it reuses the
        /// current db and ignores fileName. It returns false only if db cannot be opened; other
        /// exceptions pass to the caller after the finally block closes db.
        /// </summary>
        public bool LoadAllTables(string fileName, ref ListView tableList, bool assignFile, bool reload, bool loadData)
        {
            if (!reload)
            {
                this.FileName = fileName;
                if (assignFile)
                {
                    this.HasDatabaseAssigned = true;
                }
                this.db = new MsiDatabase(fileName);
            }
            if (!this.db.Open(Msidb.MSIDBOPEN.READONLY))
            {
                return false;
            }
            try
            {
                string thisTable;
                Table tablesTable = new Table("Tables");
                // The package's own list of tables is read with db already open. The first column
                // is made the key so that names can be looked up below.
                this.db.CreateTablesList(ref tablesTable);
                tablesTable.PrimaryKey = new DataColumn[] { tablesTable.Columns[0] };
                foreach (DataRow row in tablesTable.Rows)
                {
                    // Names are trimmed of spaces and trailing NUL characters before use as table
                    // names.
                    thisTable = ((string) row[0]).Trim().TrimEnd(new char[] { '\0' });
                    if (!base.Tables.Contains(thisTable))
                    {
                        this.AddTableToDataSet(this.db, thisTable, ref tableList);
                    }
                }
                // Summary information and relations are set up on the first load only. Tables
                // first seen during a reload are not linked by relations.
                if (!reload)
                {
                    this.summaryInfo = new Table("SummaryInfo");
                    this.db.GetSummaryInfo(ref this.summaryInfo);
                    base.EnforceConstraints = false;
                    this.setDataRelations();
                }
                // db is closed before any rows are loaded, because LoadTable opens and closes it
                // for each table.
                this.db.Close();
                if (loadData)
                {
                    // The list's key column holds the raw names, which end in a NUL character, so
                    // the lookup uses that form. Loading FeatureComponents also pulls in its
                    // parent tables through its relations.
                    if (tablesTable.Rows.Contains("FeatureComponents\0"))
                    {
                        this.LoadTable(this.db, "FeatureComponents", reload);
                    }
                    foreach (DataRow row in tablesTable.Rows)
                    {
                        thisTable = ((string) row[0]).Trim().TrimEnd(new char[] { '\0' });
                        // Tables already loaded by the parent recursion are skipped by their
                        // DataLoaded flag, unless reload is set.
                        this.LoadTable(this.db, thisTable, reload);
                    }
                }
            }
            finally
            {
                // Closes db on the error path too; on success it was already closed above.
                this.db.Close();
            }
            return true;
        }

        public Form1 GetForm()
        {
            return this.currentForm;
        }

        /// <summary>
        /// Links tables by naming convention. A column whose name ends in an underscore refers to
        /// the table named by the rest, so File's Component_ refers to Component. In the parent,
        /// the first column with the same data type and MaxLength is the target, and count ends as
        /// its position plus one.
        /// </summary>
        private void setDataRelations()
        {
            foreach (Table table in base.Tables)
            {
                foreach (DataColumn column in table.Columns)
                {
                    // Only columns whose prefix names a table already in the set are linked;
                    // others are left alone.
                    if ((column.ColumnName[column.ColumnName.Length - 1] == '_') && base.Tables.Contains(column.ColumnName.Substring(0, column.ColumnName.Length - 1)))
                    {
                        try
                        {
                            string tableName = column.ColumnName.Substring(0, column.ColumnName.Length - 1);
                            string toColumn = null;
                            int count = 0;
                            foreach (DataColumn parentColumn in base.Tables[tableName].Columns)
                            {
                                if (parentColumn.DataType.Equals(column.DataType) && parentColumn.MaxLength.Equals(column.MaxLength))
                                {
                                    count++;
                                    toColumn = parentColumn.ColumnName;
                                    break;
                                }
                                count++;
                            }
                            if (toColumn != null)
                            {
                                // A DataRelation cannot join tables whose CaseSensitive settings
                                // differ, so the child takes the parent's setting.
                                if (base.Tables[tableName].CaseSensitive != table.CaseSensitive)
                                {
                                    table.CaseSensitive = base.Tables[tableName].CaseSensitive;
                                }
                                // If the match is the third parent column, count is 3 and the
                                // constraint pairs parent columns 0 to 2 with the child's columns
                                // 0 to 2 by position.
                                if (count > 1)
                                {
                                    DataColumn[] parentColumns = new DataColumn[count];
                                    DataColumn[] childColumns = new DataColumn[count];
                                    for (int i = 0; i < count; i++)
                                    {
                                        parentColumns[i] = base.Tables[tableName].Columns[i];
                                        childColumns[i] = table.Columns[i];
                                    }
                                    ForeignKeyConstraint constraint = new ForeignKeyConstraint(table.TableName + "." + tableName, parentColumns, childColumns);
                                    constraint.DeleteRule = Rule.Cascade;
                                    table.Constraints.Add(constraint);
                                }
                                else if (base.Tables[tableName].PrimaryKey.Length <= 1)
                                {
                                    ForeignKeyConstraint constraint = new ForeignKeyConstraint(table.TableName + "." + tableName, base.Tables[tableName].Columns[0], column);
                                    constraint.DeleteRule = Rule.Cascade;
                                    table.Constraints.Add(constraint);
                                }
                                try
                                {
                                    // The relation is named child:parent and is added without
                                    // creating constraints of its own. LoadTable walks these
                                    // relations to load parent tables first.
                                    base.Relations.Add(table.TableName + ":" + tableName, base.Tables[tableName].Columns[toColumn], column, false);
                                }
                                catch (Exception exception)
                                {
                                    object[] messageParts = new object[] { "Table: ", table, " Column:", column.ColumnName, "\n", exception.Message };
                                    MessageBox.Show(string.Concat(messageParts), "Data Relation Exception", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                }
                            }
                        }
                        catch (Exception exception)
                        {
                            object[] messageParts = new object[] { "Table: ", table, " Column:", column.ColumnName, "\n", exception.Message };
                            MessageBox.Show(string.Concat(messageParts), "Data Relation Exception", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
                }
            }
            // The loop links only columns ending in an underscore. These two tables refer to
            // themselves, column 1 to column 0, so their relations are added here by position.
            if (base.Tables.Contains("Feature"))
            {
                base.Relations.Add("Feature:Feature", base.Tables["Feature"].Columns[0], base.Tables["Feature"].Columns[1], false);
            }
            if (base.Tables.Contains("Directory"))
            {
                base.Relations.Add("Directory:Directory", base.Tables["Directory"].Columns[0], base.Tables["Directory"].Columns[1], false);
            }
        }

        /// <summary>
        /// Removes one stream from the package in its own transaction.
        /// </summary>
        public void DeleteOldStream(string streamName)
        {
            this.db.Open(Msidb.MSIDBOPEN.TRANSACT);
            this.db.DeleteStream(streamName);
            this.db.Commit();
            this.db.Close();
        }

        /// <summary>
        /// Stores fileName's contents as stream key and commits. If db cannot be opened or the file
        /// does not exist, it returns false; a missing file closes db without committing.
        /// </summary>
        public bool AddStream(string key, string fileName)
        {
            if (this.db.Open(Msidb.MSIDBOPEN.TRANSACT))
            {
                if (File.Exists(fileName))
                {
                    this.db.AddStream(key, fileName);
                    this.db.Commit();
                    this.db.Close();
                    return true;
                }
                this.db.Close();
            }
            return false;
        }

        /// <summary>
        /// Strips each name up to and including its first dot, so "a.b" gives "b", "a.b.c" gives
        /// "b.c", and a name with no dot is kept whole. The result is used under a fixed stream
        /// prefix. Each deletion is its own transaction, and the caller's list is emptied
        /// afterwards.
        /// </summary>
        public void RemoveModules(ArrayList modsToRemove)
        {
            if ((modsToRemove != null) && (modsToRemove.Count > 0))
            {
                int index;
                foreach (string name in modsToRemove)
                {
                    index = name.IndexOf(".");
                    string modName = name;
                    if (index >= 0)
                    {
                        modName = name.Remove(0, index + 1);
                    }
                    this.DeleteOldStream("Binary.New_Binary1." + modName);
                }
                modsToRemove.Clear();
            }
        }

        /// <summary>
        /// Each entry is a string array: element 0 is the module path given to OpenModule, and
        /// element 1 is the feature passed to Merge. The merge engine works on the file at FileName
        /// directly, not through db. CloseDatabase(true) saves the merged result, and the caller's
        /// list is emptied afterwards.
        /// </summary>
        public void AddModules(ArrayList modsToAdd)
        {
            if ((modsToAdd != null) && (modsToAdd.Count > 0))
            {
                IMsmMerge2 module = (IMsmMerge2) new MsmMergeTypeLib.Module();
                module.OpenDatabase(this.FileName);
                foreach (string[] strArray in modsToAdd)
                {
                    try
                    {
                        module.OpenModule(strArray[0], 0);
                        module.Merge(strArray[1], null);
                        module.CloseModule();
                    }
                    catch
                    {
                        // A module that fails shows its path in a message and the loop goes on
                        // with the next one.
                        MessageBox.Show("The following module could not be merged into the database: " + strArray[0]);
                    }
                }
                module.CloseDatabase(true);
                modsToAdd.Clear();
            }
        }

        /// <summary>
        /// Removes modules before adding new ones. It returns true in every case; failures show up
        /// only as message boxes.
        /// </summary>
        public bool UpdateModules(ArrayList modulesToAdd, ArrayList modulesToRemove)
        {
            this.RemoveModules(modulesToRemove);
            this.AddModules(modulesToAdd);
            return true;
        }

        /// <summary>
        /// Writes the DataSet back to the package in one open transaction. IsUpdating is true for
        /// the whole call. Constraints are switched off while rows are restored and deleted again,
        /// and their earlier setting is put back at the end.
        /// </summary>
        public bool Update()
        {
            this.IsUpdating = true;
            bool enforceConstraints = base.EnforceConstraints;
            try
            {
                base.EnforceConstraints = false;
                if (!this.db.Open(Msidb.MSIDBOPEN.TRANSACT))
                {
                    MessageBox.Show("The database could not be written to. Please make sure that another application has not got an exclusive lock on it.", "Database Not Accessible", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                Table tablesTable = new Table("Tables");
                this.db.CreateTablesList(ref tablesTable);
                tablesTable.PrimaryKey = new DataColumn[] { tablesTable.Columns[0] };
                // Tables that exist in the file but not in the DataSet are dropped from the file.
                foreach (DataRow row in tablesTable.Rows)
                {
                    if (!base.Tables.Contains((string) row[0]))
                    {
                        this.db.DeleteTable((string) row[0]);
                    }
                }
                foreach (Table table in base.Tables)
                {
                    int rowCount;
                    // A table that the file lacks is created there only once it has rows.
                    if (!((table.Rows.Count <= 0) || tablesTable.Rows.Contains(table.TableName)))
                    {
                        this.db.AddTable(table);
                    }
                    if (!table.HasChanges())
                    {
                        continue;
                    }
                    table.addToRecycle = false;
                    // Rows already Deleted are restored with RejectChanges so their values can be
                    // read. Each row is then removed from the file by those values and marked
                    // Deleted again. Rows that were added and then deleted are already detached,
                    // so they do not appear here.
                    DataRow[] deletedRows = table.Select(null, null, DataViewRowState.Deleted);
                    rowCount = 1;
                    foreach (DataRow deletedRow in deletedRows)
                    {
                        deletedRow.RejectChanges();
                        this.db.DeleteRow(deletedRow);
                        deletedRow.Delete();
                        // Commits every 500 deletions, for example after the 500th and the 1000th,
                        // then once more at the end of the table.
                        if ((rowCount++ % 500) == 0)
                        {
                            this.db.Commit();
                        }
                    }
                    DataRow[] newRows = table.Select(null, null, DataViewRowState.Added);
                    if (newRows.Length > 0)
                    {
                        this.db.AddRows(table.TableName, newRows, this.currentForm);
                    }
                    DataRow[] modifiedRows = table.Select(null, null, DataViewRowState.ModifiedCurrent);
                    // A modification is written as a delete of the row's original values, read
                    // through a ModifiedOriginal view, followed by an insert of its current
                    // values.
                    DataView originalRows = new DataView(table, "", "", DataViewRowState.ModifiedOriginal);
                    rowCount = 1;
                    foreach (DataRowView originalRow in originalRows)
                    {
                        this.db.DeleteRow(originalRow);
                        if ((rowCount++ % 500) == 0)
                        {
                            this.db.Commit();
                        }
                    }
                    this.db.AddRows(table.TableName, modifiedRows, this.currentForm);
                    // After AcceptChanges the table reports no changes, so a later Update skips it
                    // unless it is edited again.
                    table.AcceptChanges();
                    // A nonzero commit result stops the update with a message. Tables not yet
                    // reached keep their pending changes.
                    if (this.db.Commit() != 0)
                    {
                        MessageBox.Show("An error occurred updating the database. Some chnages may have been lost.", "Error Committing Database", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                }
                // summaryInfo is written after every table has been processed.
                this.db.SetSummaryInfo(this.summaryInfo, false);
            }
            catch (Exception exception)
            {
                // Only the message is carried over; the original exception type is not.
                throw new Exception(exception.Message);
            }
            finally
            {
                this.db.Commit();
                this.db.Close();
                this.IsUpdating = false;
                try
                {
                    // Turning constraints back on checks every row again. A failure here is
                    // ignored so that the update's result stands.
                    base.EnforceConstraints = enforceConstraints;
                }
                catch
                {
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true as soon as any table's own HasChanges reports changes, and false for an
        /// empty set.
        /// </summary>
        public bool HasChanges()
        {
            foreach (Table table in base.Tables)
            {
                if (table.HasChanges())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the named table, creating it when it is missing. A new table gets its schema
        /// from db, which is opened read-only for this, an entry in the form's list, and a place in
        /// the set. It is not linked by relations.
        /// </summary>
        public Table getTable(string tableName)
        {
            if (base.Tables.Contains(tableName))
            {
                return (Table) base.Tables[tableName];
            }
            Table thisTable = (Table) this.CreateMsiTable(tableName, true);
            this.db.Open(Msidb.MSIDBOPEN.READONLY);
            this.db.CreateTable(ref thisTable, true);
            this.db.Close();
            ListViewItem item = new ListViewItem(thisTable.TableName);
            item.Font = this.listViewFont;
            if ((this.currentForm != null) && !this.currentForm.GetListView().Items.Contains(item))
            {
                this.currentForm.GetListView().Items.Add(item);
            }
            base.Tables.Add(thisTable);
            return thisTable;
        }

        /// <summary>
        /// The table indexer returns null for a name that is not in the set.
        /// </summary>
        public Table getCurrentTable()
        {
            return (Table) base.Tables[this.currentTable];
        }

        /// <summary>
        /// Does nothing for a null array. With check set, an existing file is refused with a
        /// message; otherwise FileMode.Create overwrites it.
        /// </summary>
        public void writeBinaryToFile(string fileName, string tableName, byte[] thisBinaryStream, bool check)
        {
            if (thisBinaryStream != null)
            {
                if (check && File.Exists(fileName))
                {
                    MessageBox.Show("This file already exists, please select another file", "File already exists", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    FileStream stream = new FileStream(fileName, FileMode.Create);
                    BinaryWriter writer = new BinaryWriter(stream);
                    writer.Write(thisBinaryStream);
                    writer.Flush();
                    writer.Close();
                }
            }
        }

        public void setCurrentTable(string thisTable)
        {
            this.currentTable = thisTable;
        }

        public string getCurrentTableName()
        {
            return this.currentTable;
        }

        /// <summary>
        /// Writes one table from the package file to folderName. It returns false if there is no db
        /// or db cannot be opened.
        /// </summary>
        public bool ExportTable(string tableName, string folderName, string fileName)
        {
            if (this.db == null)
            {
                return false;
            }
            if (this.db.Open(Msidb.MSIDBOPEN.READONLY))
            {
                this.db.ExportTable(tableName, folderName, fileName);
                this.db.Close();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads the binary value in column of the row called name in tableName, from the file
        /// rather than from the DataSet.
        /// </summary>
        public byte[] GetBinaryArrayFromDataSet(string tableName, string name, int column)
        {
            this.db.Open(Msidb.MSIDBOPEN.READONLY);
            byte[] binaryArray = this.db.GetBinaryArray(tableName, name, column);
            this.db.Close();
            return binaryArray;
        }

        public void addDataToTable(Table thisTable, msi openDatabase, Database msiDatabase, bool transform, bool acceptChanges)
        {
        }

        /// <summary>
        /// Returns the names of all tables in the set's order.
        /// </summary>
        public ArrayList createListOfTableToAdd(bool toAdd)
        {
            ArrayList list = new ArrayList();
            foreach (Table table in base.Tables)
            {
                list.Add(table.TableName);
            }
            return list;
        }

        /// <summary>
        /// Returns the tooltip of the current table's column at hitCol. A missing table, a bad
        /// index or a column that is not an MsiDataColumn all give an empty string, as does a
        /// column with no tooltip.
        /// </summary>
        public string getToolTipsText(int hitCol)
        {
            try
            {
                Table currentTable = this.getCurrentTable();
                if (currentTable != null)
                {
                    string toolTip = ((MsiDataColumn) this.getCurrentTable().Columns[hitCol]).getToolTip();
                    if (toolTip != null)
                    {
                        return toolTip;
                    }
                    return "";
                }
                return "";
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Adds a File row for sourcePath and returns its key, or null if the row cannot be added.
        /// When capture is false, an existing row with the same file name in dirName is reused, and
        /// when a feature is given it must also belong to that feature.
        /// </summary>
        public string AddFile(string fileName, string dirName, string sourcePath, bool capture, short seq, string guid, string feature)
        {
            string shortNameFromFullPath = T_File.GetShortNameFromFullPath(sourcePath);
            string fileNameEntry = fileName;
            if (!shortNameFromFullPath.Equals(fileName))
            {
                // When the short name taken from the source path differs from fileName, the entry
                // is stored as "short|long".
                fileNameEntry = shortNameFromFullPath + "|" + fileName;
            }
            T_File table = (T_File) this.getTable("File");
            T_Component component = (T_Component) this.getTable("Component");
            T_FeatureComponents featureComponents = (T_FeatureComponents) this.getTable("FeatureComponents");
            if (!capture)
            {
                DataView componentView = new DataView(this.getTable("Component"));
                componentView.Sort = "Component";
                try
                {
                    // Single quotes are doubled for the filter, so a name O'Brien becomes
                    // 'O''Brien'.
                    DataView sameNameView = new DataView(table, "FileName='" + fileNameEntry.Replace("'", "''") + "'", "File", DataViewRowState.Unchanged | DataViewRowState.Added | DataViewRowState.ModifiedCurrent);
                    foreach (DataRowView fileRow in sameNameView)
                    {
                        // If a file's component has no row, reading the first result throws. The
                        // catch then abandons the search and a new row is added.
                        DataRowView[] componentRows = componentView.FindRows(fileRow["Component_"]);
                        if (componentRows[0]["Directory_"].ToString() == dirName)
                        {
                            // The FeatureComponents lookup uses the key pair of feature and
                            // component.
                            if ((feature != null) && !featureComponents.Rows.Contains(new object[] { feature, fileRow["Component_"] }))
                            {
                                continue;
                            }
                            return (string) fileRow["File"];
                        }
                    }
                }
                catch
                {
                }
            }
            DataRow row = table.NewRow();
            string fileKey = null;
            // With a guid, the key is derived from "fileName.guid", which lets the same name be
            // added with distinct keys.
            if (guid != null)
            {
                fileKey = table.CreateKeyValue(fileName + "." + guid);
            }
            else
            {
                fileKey = table.CreateKeyValue(fileName);
            }
            string componentForPath = null;
            string extension = Path.GetExtension(fileName);
            // An existing component for this extension, key and directory is reused. Otherwise a
            // new one is made, named after the file key.
            componentForPath = component.GetComponentForPath(extension, fileKey, dirName);
            if (componentForPath == null)
            {
                componentForPath = component.CreateNewComponent(this.currentForm, fileKey, dirName, fileKey, T_Component.CompKeyValue.fileKey, feature);
            }
            row["File"] = fileKey;
            row["Component_"] = componentForPath;
            row["FileName"] = fileNameEntry;
            row["FileSize"] = (double) msi.GetFileSize(sourcePath);
            row["Version"] = msi.GetFileVersion(sourcePath);
            row["Language"] = msi.GetFileLanguage(sourcePath);
            row["Attributes"] = msi.GetFileAttributes(sourcePath);
            row["Sequence"] = seq;
            try
            {
                table.Rows.Add(row);
            }
            catch
            {
                MessageBox.Show("Could not add the file: " + fileNameEntry + " to the file table.");
                // A component created above stays in place when the row cannot be added.
                return null;
            }
            // For paths that do not start with a UNC prefix, doubled backslashes are collapsed, so
            // C:\\a\\b.txt becomes C:\a\b.txt. UNC paths are stored unchanged.
            if (!sourcePath.StartsWith(@"\\"))
            {
                sourcePath = sourcePath.Replace(@"\\", @"\");
            }
            if (this.currentForm != null)
            {
                T_FileSourcePath path = (T_FileSourcePath) this.currentForm.getTable("FileSourcePath");
                if (path != null)
                {
                    // The full source path is recorded against the file key in the form's
                    // FileSourcePath table.
                    path.Add(fileKey, sourcePath);
                }
            }
            return fileKey;
        }

        /// <summary>
        /// Adds a File row under the given component without searching for duplicates or choosing a
        /// component. Unlike the longer overload, it collapses every doubled backslash, a leading
        /// one included, and it needs currentForm to be set.
        /// </summary>
        public string AddFile(string fileName, string sourcePath, short seq, string compName)
        {
            string shortNameFromFullPath = T_File.GetShortNameFromFullPath(sourcePath);
            string fileNameEntry = fileName;
            if (!shortNameFromFullPath.Equals(fileName))
            {
                fileNameEntry = shortNameFromFullPath + "|" + fileName;
            }
            T_File table = (T_File) this.getTable("File");
            DataRow row = table.NewRow();
            string fileKey = table.CreateKeyValue(fileName);
            row["File"] = fileKey;
            row["Component_"] = compName;
            row["FileName"] = fileNameEntry;
            row["FileSize"] = (double) msi.GetFileSize(sourcePath);
            row["Version"] = msi.GetFileVersion(sourcePath);
            row["Language"] = msi.GetFileLanguage(sourcePath);
            row["Attributes"] = msi.GetFileAttributes(sourcePath);
            row["Sequence"] = seq;
            try
            {
                table.Rows.Add(row);
            }
            catch
            {
                MessageBox.Show("Could not add the file: " + fileNameEntry + " to the file table.");
                return null;
            }
            sourcePath = sourcePath.Replace(@"\\", @"\");
            T_FileSourcePath path = (T_FileSourcePath) this.currentForm.getTable("FileSourcePath");
            if (path != null)
            {
                path.Add(fileKey, sourcePath);
            }
            return fileKey;
        }

        /// <summary>
        /// Hands captured files, INI entries and registry entries to AddCapturedInfomation, which
        /// adds them through the form.
        /// </summary>
        public void addCapturedInfo(ArrayList filesAdd, ArrayList iniEntries, ArrayList regEntries)
        {
            AddCapturedInfomation information = new AddCapturedInfomation(this.currentForm, filesAdd, iniEntries, regEntries);
            information.Add();
        }

        /// <summary>
        /// Maps a table name to its typed table class; any unknown name gets a plain Table of that
        /// name. newTable is passed through: false from CreateTable for tables read from the
        /// package, true for tables made on demand. Some classes also take the form, and
        /// T_Directory takes it as its first argument.
        /// </summary>
        private object CreateMsiTable(string tableName, bool newTable)
        {
            switch (tableName)
            {
                case "AppId":
                    return new T_AppId(newTable, this.currentForm);

                case "Class":
                    return new T_Class(newTable, this.currentForm);

                case "Component":
                    return new T_Component(newTable, this.currentForm);

                case "ControlEvent":
                    return new T_ControlEvent(newTable, this.currentForm);

                case "CustomAction":
                    return new T_CustomAction(newTable, this.currentForm);

                case "Dialog":
                    return new T_Dialog(newTable, this.currentForm);

                case "Directory":
                    return new T_Directory(this.currentForm, newTable);

                case "Environment":
                    return new T_Environment(newTable, this.currentForm);

                case "Extension":
                    return new T_Extension(newTable, this.currentForm);

                case "Feature":
                    return new T_Feature(newTable, this.currentForm);

                case "FeatureComponents":
                    return new T_FeatureComponents(newTable, this.currentForm);

                case "File":
                    return new T_File(newTable, this.currentForm);

                case "FileSourcePath":
                    return new T_FileSourcePath(newTable, this.currentForm);

                case "IniFile":
                    return new T_IniFile(newTable, this.currentForm);

                case "InstallUISequence":
                    return new T_InstallUISequence(newTable, this.currentForm);

                case "ODBCDriver":
                    return new T_ODBCDriver(newTable, this.currentForm);

                case "ODBCDataSource":
                    return new T_ODBCDataSource(newTable, this.currentForm);

                case "ODBCTranslator":
                    return new T_ODBCTranslator(newTable, this.currentForm);

                case "ProgId":
                    return new T_ProgId(newTable, this.currentForm);

                case "Registry":
                    return new T_Registry(newTable, this.currentForm);

                case "ServiceControl":
                    return new T_ServiceControl(newTable, this.currentForm);

                case "ServiceInstall":
                    return new T_ServiceInstall(newTable, this.currentForm);

                case "Shortcut":
                    return new T_Shortcut(newTable, this.currentForm);

                case "TypeLib":
                    return new T_TypeLib(newTable, this.currentForm);

                case "Verb":
                    return new T_Verb(newTable, this.currentForm);

                case "ActionText":
                    return new T_ActionText(newTable);

                case "AdminExecuteSequence":
                    return new T_AdminExecuteSequence(newTable);

                case "Condition":
                    return new T_Condition(newTable);

                case "AdminUISequence":
                    return new T_AdminUISequence(newTable);

                case "AdvtExecuteSequence":
                    return new T_AdvtExecuteSequence(newTable);

                case "AdvtUISequence":
                    return new T_AdvtUISequence(newTable);

                case "AppSearch":
                    return new T_AppSearch(newTable);

                case "Property":
                    return new T_Property(newTable);

                case "BBControl":
                    return new T_BBControl(newTable);

                case "Billboard":
                    return new T_Billboard(newTable);

                case "Binary":
                    return new T_Binary(newTable);

                case "BindImage":
                    return new T_BindImage(newTable);

                case "CCPSearch":
                    return new T_CCPSearch(newTable);

                case "CheckBox":
                    return new T_CheckBox(newTable);

                case "ComboBox":
                    return new T_ComboBox(newTable);

                case "CompLocator":
                    return new T_CompLocator(newTable);

                case "Complus":
                    return new T_Complus(newTable);

                case "Control":
                    return new T_Control(newTable);

                case "ControlCondition":
                    return new T_ControlCondition(newTable);

                case "CreateFolder":
                    return new T_CreateFolder(newTable);

                case "DrLocator":
                    return new T_DrLocator(newTable);

                case "DuplicateFile":
                    return new T_DuplicateFile(newTable);

                case "Error":
                    return new T_Error(newTable);

                case "EventMapping":
                    return new T_EventMapping(newTable);

                case "Font":
                    return new T_Font(newTable);

                case "Icon":
                    return new T_Icon(newTable);

                case "IniLocator":
                    return new T_IniLocator(newTable);

                case "InstallExecuteSequence":
                    return new T_InstallExecuteSequence(newTable);

                case "IsolatedComponent":
                    return new T_IsolatedComponent(newTable);

                case "LaunchCondition":
                    return new T_LaunchCondition(newTable);

                case "ListBox":
                    return new T_ListBox(newTable);

                case "ListView":
                    return new T_ListView(newTable);

                case "LockPermissions":
                    return new T_LockPermissions(newTable);

                case "Media":
                    return new T_Media(newTable);

                case "MIME":
                    return new T_MIME(newTable);

                case "MoveFile":
                    return new T_MoveFile(newTable);

                case "MsiAssembly":
                    return new T_MsiAssembly(newTable);

                case "MsiAssemblyName":
                    return new T_MsiAssemblyName(newTable);

                case "MsiDigitalCertificate":
                    return new T_MsiDigitalCertificate(newTable);

                case "MsiDigitalSignature":
                    return new T_MsiDigitalSignature(newTable);

                case "MsiFileHash":
                    return new T_MsiFileHash(newTable);

                case "MsiPatchHeaders":
                    return new T_MsiPatchHeaders(newTable);

                case "ODBCAttribute":
                    return new T_ODBCAttribute(newTable);

                case "ODBCSourceAttribute":
                    return new T_ODBCSourceAttribute(newTable);

                case "Patch":
                    return new T_Patch(newTable);

                case "PatchPackage":
                    return new T_PatchPackage(newTable);

                case "PublishComponent":
                    return new T_PublishComponent(newTable);

                case "RadioButton":
                    return new T_RadioButton(newTable);

                case "RegLocator":
                    return new T_RegLocator(newTable);

                case "RemoveFile":
                    return new T_RemoveFile(newTable);

                case "RemoveIniFile":
                    return new T_RemoveIniFile(newTable);

                case "RemoveRegistry":
                    return new T_RemoveRegistry(newTable);

                case "ReserveCost":
                    return new T_ReserveCost(newTable);

                case "SelfReg":
                    return new T_SelfReg(newTable);

                case "SFPCatalog":
                    return new T_SFPCatalog(newTable);

                case "Signature":
                    return new T_Signature(newTable);

                case "TextStyle":
                    return new T_TextStyle(newTable);

                case "UIText":
                    return new T_UIText(newTable);

                case "Upgrade":
                    return new T_Upgrade(newTable);

                case "_InstallValidate":
                    return new T__InstallValidate(newTable);

                case "_Validation":
                    return new T__Validation(newTable);

                case "Sequence":
                    return new T__Sequence(newTable);

                case "Required":
                    return new T__Required(newTable);

                case "ModuleComponents":
                    return new T_ModuleComponents(newTable);

                case "ModuleSignature":
                    return new T_ModuleSignature(newTable);

                case "ModuleDependency":
                    return new T_ModuleDependency(newTable);

                case "ModuleSourcePath":
                    return new T_ModuleSourcePath(newTable);

                case "Cabs":
                    return new T_Cabs(newTable);

                case "FileSFPCatalog":
                    return new T_FileSFPCatalog(newTable);
            }
            // Tables outside the list get no typed behaviour, but they still load and save as
            // plain tables.
            return new Table(tableName);
        }

        /// <summary>
        /// The fixed table set for a new package. FileSFPCatalog is not in it, so that table
        /// appears only on demand through CreateMsiTable.
        /// </summary>
        private ArrayList CreateTables(bool newTable, Form1 thisForm)
        {
            ArrayList list = new ArrayList();
            list.Add(new T__Validation(newTable));
            list.Add(new T_ActionText(newTable));
            list.Add(new T_AdminExecuteSequence(newTable));
            list.Add(new T_Condition(newTable));
            list.Add(new T_AdminUISequence(newTable));
            list.Add(new T_AdvtExecuteSequence(newTable));
            list.Add(new T_AdvtUISequence(newTable));
            list.Add(new T_AppId(newTable, thisForm));
            list.Add(new T_AppSearch(newTable));
            list.Add(new T_Property(newTable));
            list.Add(new T_BBControl(newTable));
            list.Add(new T_Billboard(newTable));
            list.Add(new T_Binary(newTable));
            list.Add(new T_BindImage(newTable));
            list.Add(new T_CCPSearch(newTable));
            list.Add(new T_CheckBox(newTable));
            list.Add(new T_Class(newTable, thisForm));
            list.Add(new T_ComboBox(newTable));
            list.Add(new T_CompLocator(newTable));
            list.Add(new T_Complus(newTable));
            list.Add(new T_Component(newTable, thisForm));
            list.Add(new T_Control(newTable));
            list.Add(new T_ControlCondition(newTable));
            list.Add(new T_ControlEvent(newTable, thisForm));
            list.Add(new T_CreateFolder(newTable));
            list.Add(new T_CustomAction(newTable, thisForm));
            list.Add(new T_Dialog(newTable, thisForm));
            list.Add(new T_Directory(thisForm, newTable));
            list.Add(new T_DrLocator(newTable));
            list.Add(new T_DuplicateFile(newTable));
            list.Add(new T_Environment(newTable, thisForm));
            list.Add(new T_Error(newTable));
            list.Add(new T_EventMapping(newTable));
            list.Add(new T_Extension(newTable, thisForm));
            list.Add(new T_Feature(newTable, thisForm));
            list.Add(new T_FeatureComponents(newTable, thisForm));
            list.Add(new T_File(newTable, thisForm));
            list.Add(new T_FileSourcePath(newTable, thisForm));
            list.Add(new T_Font(newTable));
            list.Add(new T_Icon(newTable));
            list.Add(new T_IniFile(newTable, thisForm));
            list.Add(new T_IniLocator(newTable));
            list.Add(new T_InstallExecuteSequence(newTable));
            list.Add(new T_InstallUISequence(newTable, thisForm));
            list.Add(new T_IsolatedComponent(newTable));
            list.Add(new T_LaunchCondition(newTable));
            list.Add(new T_ListBox(newTable));
            list.Add(new T_ListView(newTable));
            list.Add(new T_LockPermissions(newTable));
            list.Add(new T_Media(newTable));
            list.Add(new T_MIME(newTable));
            list.Add(new T_MoveFile(newTable));
            list.Add(new T_MsiAssembly(newTable));
            list.Add(new T_MsiAssemblyName(newTable));
            list.Add(new T_MsiDigitalCertificate(newTable));
            list.Add(new T_MsiDigitalSignature(newTable));
            list.Add(new T_MsiFileHash(newTable));
            list.Add(new T_MsiPatchHeaders(newTable));
            list.Add(new T_ODBCAttribute(newTable));
            list.Add(new T_ODBCDriver(newTable, thisForm));
            list.Add(new T_ODBCDataSource(newTable, thisForm));
            list.Add(new T_ODBCSourceAttribute(newTable));
            list.Add(new T_ODBCTranslator(newTable, thisForm));
            list.Add(new T_Patch(newTable));
            list.Add(new T_PatchPackage(newTable));
            list.Add(new T_ProgId(newTable, thisForm));
            list.Add(new T_PublishComponent(newTable));
            list.Add(new T_RadioButton(newTable));
            list.Add(new T_Registry(newTable, thisForm));
            list.Add(new T_RegLocator(newTable));
            list.Add(new T_RemoveFile(newTable));
            list.Add(new T_RemoveIniFile(newTable));
            list.Add(new T_RemoveRegistry(newTable));
            list.Add(new T_ReserveCost(newTable));
            list.Add(new T_SelfReg(newTable));
            list.Add(new T_ServiceControl(newTable, thisForm));
            list.Add(new T_ServiceInstall(newTable, thisForm));
            list.Add(new T_SFPCatalog(newTable));
            list.Add(new T_Shortcut(newTable, thisForm));
            list.Add(new T_Signature(newTable));
            list.Add(new T_TextStyle(newTable));
            list.Add(new T_TypeLib(newTable, thisForm));
            list.Add(new T_UIText(newTable));
            list.Add(new T_Upgrade(newTable));
            list.Add(new T_Verb(newTable, thisForm));
            list.Add(new T__InstallValidate(newTable));
            list.Add(new T__Sequence(newTable));
            list.Add(new T__Required(newTable));
            list.Add(new T_ModuleComponents(newTable));
            list.Add(new T_ModuleSignature(newTable));
            list.Add(new T_ModuleDependency(newTable));
            list.Add(new T_ModuleSourcePath(newTable));
            list.Add(new T_Cabs(newTable));
            return list;
        }

        /// <summary>
        /// The owning form; it is null when the parameterless constructor was used.
        /// </summary>
        public Form1 currentForm;

        /// <summary>
        /// True while Update is running; the finally block in Update resets it.
        /// </summary>
        public bool IsUpdating
        {
            get
            {
                return this.updating;
            }
            set
            {
                this.updating = value;
            }
        }

        /// <summary>
        /// The shared package access object. LoadAllTables (without reload) and CreateNewDatabase
        /// replace it.
        /// </summary>
        private MsiDatabase db = null;

        /// <summary>
        /// Set by LoadAllTables with assignFile and by SetFileName.
        /// </summary>
        private bool HasDatabaseAssigned = false;

        /// <summary>
        /// The package path. LoadAllTables (without reload) and SetFileName set it, and the
        /// transform and module merge code reads it.
        /// </summary>
        private string FileName = null;

        /// <summary>
        /// Font shared by the list entries created in this class.
        /// </summary>
        private Font listViewFont = new Font("Tahoma", 8f, FontStyle.Regular);

        /// <summary>
        /// The package's summary information. It is filled on first load or creation, and Update
        /// writes it back.
        /// </summary>
        public Table summaryInfo = null;

        private bool updating = false;

        public struct ShortcutInfo
        {
            public string fileName;
            public string dirKey;
        }
    }
}
