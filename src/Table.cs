using System;
using System.Data;
using System.Text;

namespace IxtaBex
{
    /// <summary>
    /// One Windows Installer table held in the data set. Its rows are DataRowM, its columns
    /// MsiDataColumn, and its key is made of its leading columns.
    /// </summary>
    public class Table : DataTable
    {
        public delegate void COMRow_CreateDelegate(DataRow thisRow);
        public delegate void COMRow_AddDelegate(DataRow thisRow);

        /// <summary>
        /// Set once the rows have been read from the database.
        /// </summary>
        public bool DataLoaded = false;

        /// <summary>
        /// Cleared while rows are written back, so those deletes are not taken as the user's.
        /// </summary>
        public bool addToRecycle = true;

        private int lastRow = 0;
        private int lastColumn = 0;

        public Table(string tableName) : base(tableName)
        {
        }

        protected override Type GetRowType()
        {
            return typeof(DataRowM);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return new DataRowM(builder);
        }

        /// <summary>
        /// The first count columns become the primary key.
        /// </summary>
        public void setPrimaryKeys(int count)
        {
            DataColumn[] keys = new DataColumn[count];
            for (int i = 0; i < count; i++)
            {
                keys[i] = Columns[i];
            }
            PrimaryKey = keys;
        }

        /// <summary>
        /// Finds the current row whose leading key columns equal keys; fewer keys than key columns
        /// match on those given. Null when there is none.
        /// </summary>
        public DataRow getDataRow(params object[] keys)
        {
            if (keys == null || keys.Length == 0)
                return null;
            foreach (DataRow row in Select(null, null, DataViewRowState.CurrentRows))
            {
                bool match = true;
                for (int i = 0; i < keys.Length && i < Columns.Count; i++)
                {
                    if (keys[i] == null || keys[i] == DBNull.Value || row[i] == DBNull.Value
                        || !string.Equals(row[i].ToString(), keys[i].ToString(), StringComparison.OrdinalIgnoreCase))
                    {
                        match = false;
                        break;
                    }
                }
                if (match)
                    return row;
            }
            return null;
        }

        /// <summary>
        /// A key made of name's identifier characters that no row of this table uses yet: name
        /// itself when free, else name followed by a number.
        /// </summary>
        public string CreateKeyValue(string name)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in name ?? "")
            {
                sb.Append(char.IsLetterOrDigit(c) || c == '_' || c == '.' ? c : '_');
            }
            if (sb.Length == 0 || !(char.IsLetter(sb[0]) || sb[0] == '_'))
                sb.Insert(0, '_');
            int maxLength = Columns.Count > 0 && Columns[0] is MsiDataColumn && ((MsiDataColumn)Columns[0]).max_length > 0
                ? ((MsiDataColumn)Columns[0]).max_length : 72;
            string baseKey = sb.Length > maxLength ? sb.ToString(0, maxLength) : sb.ToString();
            string key = baseKey;
            for (int i = 1; getDataRow(key) != null; i++)
            {
                string suffix = i.ToString();
                key = (baseKey.Length + suffix.Length > maxLength ? baseKey.Substring(0, maxLength - suffix.Length) : baseKey) + suffix;
            }
            return key;
        }

        public bool HasChanges()
        {
            foreach (DataRow row in Rows)
            {
                if (row.RowState != DataRowState.Unchanged)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The key values of a row, each followed by ';' ("k1;k2;"); a table without a key uses
        /// its first column.
        /// </summary>
        public string GetKeyForRow(DataRow row)
        {
            int count = PrimaryKey.Length > 0 ? PrimaryKey.Length : 1;
            DataRowVersion version = row.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Default;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < count; i++)
            {
                sb.Append(row[i, version].ToString()).Append(';');
            }
            return sb.ToString();
        }

        /// <summary>
        /// The CREATE TABLE statement for this table's columns and key.
        /// </summary>
        public string getNewTableQuery()
        {
            StringBuilder sb = new StringBuilder("CREATE TABLE `" + TableName + "` (");
            for (int i = 0; i < Columns.Count; i++)
            {
                DataColumn column = Columns[i];
                MsiDataColumn msiColumn = column as MsiDataColumn;
                if (i > 0)
                    sb.Append(", ");
                sb.Append("`" + column.ColumnName + "` ");
                if (column.DataType == typeof(string))
                {
                    int length = msiColumn != null ? msiColumn.max_length : 0;
                    sb.Append(length > 0 ? "CHAR(" + length + ")" : "LONGCHAR");
                }
                else if (column.DataType == typeof(short))
                    sb.Append("SHORT");
                else if (column.DataType == typeof(int) || column.DataType == typeof(long))
                    sb.Append("LONG");
                else
                    sb.Append("OBJECT");
                if (!column.AllowDBNull)
                    sb.Append(" NOT NULL");
                if (msiColumn != null && msiColumn.Localizable)
                    sb.Append(" LOCALIZABLE");
            }
            DataColumn[] keys = PrimaryKey.Length > 0 ? PrimaryKey : new DataColumn[] { Columns[0] };
            sb.Append(" PRIMARY KEY ");
            for (int i = 0; i < keys.Length; i++)
            {
                sb.Append((i > 0 ? ", " : "") + "`" + keys[i].ColumnName + "`");
            }
            sb.Append(")");
            return sb.ToString();
        }

        /// <summary>
        /// Adds a copied row; when its key is taken, the first key column gets a free value.
        /// </summary>
        public void pasteRow(MsiDataRow copied)
        {
            DataRow row = NewRow();
            for (int i = 0; i < Columns.Count && i < copied.Values.Length; i++)
            {
                row[i] = copied.Values[i] == null ? DBNull.Value : Convert.ChangeType(copied.Values[i], Columns[i].DataType);
            }
            if (PrimaryKey.Length > 0 && Columns[0].DataType == typeof(string) && Rows.Find(KeyOf(row)) != null)
            {
                row[0] = CreateKeyValue((string)row[0]);
            }
            Rows.Add(row);
        }

        private object[] KeyOf(DataRow row)
        {
            object[] key = new object[PrimaryKey.Length];
            for (int i = 0; i < key.Length; i++)
                key[i] = row[PrimaryKey[i]];
            return key;
        }

        public void SetLastRowAndColumn(int row, int column)
        {
            lastRow = row;
            lastColumn = column;
        }

        public int GetLastRow()
        {
            return lastRow;
        }

        public int GetLastColumn()
        {
            return lastColumn;
        }

        /// <summary>
        /// The summary information row of property id, added when missing.
        /// </summary>
        public DataRow CreateOrGetRow(int id)
        {
            DataRow row = Rows.Find(id);
            if (row == null)
            {
                row = NewRow();
                row[0] = id;
                Rows.Add(row);
            }
            return row;
        }
    

        /// <summary>
        /// Goes over the Registry rows twice: create makes this table's rows from the rows that
        /// start an entry, then add (when given) folds the remaining rows into them. Both
        /// delegates marshal to the window; the callback shows the progress.
        /// </summary>
        public void ConvertAllRegistry(Form1 form1, IxtaBex.Progress.IProgressCallback callback, COMRow_CreateDelegate create, COMRow_AddDelegate add, string label)
        {
            Table regTable = form1.getTable("Registry");
            for (int pass = 0; pass < 2; pass++)
            {
                if (pass == 1 && add == null)
                    return;
                DataRow[] rows = regTable.Select(null, null, DataViewRowState.CurrentRows);
                callback.SetGroupBoxInvoker("Converting " + label);
                callback.Begin(0, rows.Length);
                foreach (DataRow row in rows)
                {
                    if (callback.IsAborting)
                        return;
                    callback.Increment(1);
                    if (row.RowState == DataRowState.Deleted || row.RowState == DataRowState.Detached)
                        continue;
                    callback.SetText("Checking " + row["Key"]);
                    if (pass == 0)
                        create(row);
                    else
                        add(row);
                }
            }
        }

        /// <summary>
        /// Turns each row of this table back into Registry rows with convert, run on the window.
        /// </summary>
        public void ConvertAllToRegistry(Form1 form1, IxtaBex.Progress.IProgressCallback callback, Form1.ConvertRowToRegistryInvoker convert)
        {
            DataRow[] rows = Select(null, null, DataViewRowState.CurrentRows);
            callback.SetGroupBoxInvoker("Converting " + TableName + " to registry");
            callback.Begin(0, rows.Length);
            foreach (DataRow row in rows)
            {
                if (callback.IsAborting)
                    return;
                callback.Increment(1);
                callback.SetText("Converting " + GetKeyForRow(row));
                form1.ConvertRowToRegistry_Invoke(convert, row);
            }
        }
	}
}
