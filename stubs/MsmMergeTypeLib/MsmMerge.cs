// Stand-in for the Windows Installer merge module COM library (mergemod.dll, MsmMergeTypeLib).
// Merges a module's tables into a package and extracts the module's cabinet and files. The
// database work goes through the program's msi.dll stand-in (libmsi), the cabinet work through
// its Compress.dll stand-in (libgcab).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace MsmMergeTypeLib
{
    public interface IMsmMerge2
    {
        void OpenDatabase(string path);
        void OpenModule(string path, short language);
        void Merge(string feature, string redirectDir);
        void CloseModule();
        void CloseDatabase(bool commit);
        void ExtractFiles(string path);
        void ExtractCAB(string fileName);
    }

    /// <summary>
    /// One merge session: the package opened for writing and the module merged into it.
    /// </summary>
    public class Module : IMsmMerge2
    {
        [DllImport("msi.dll", CharSet = CharSet.Unicode, EntryPoint = "MsiOpenDatabaseW")]
        static extern int MsiOpenDatabase(string path, int persist, ref IntPtr handle);
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        static extern int MsiCloseHandle(IntPtr handle);
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        static extern int MsiDatabaseCommit(IntPtr db);
        [DllImport("msi.dll", CharSet = CharSet.Unicode, EntryPoint = "MsiDatabaseOpenViewW")]
        static extern int MsiDatabaseOpenView(IntPtr db, string query, ref IntPtr view);
        [DllImport("msi.dll", CharSet = CharSet.Unicode, EntryPoint = "MsiDatabaseGetPrimaryKeysW")]
        static extern int MsiDatabaseGetPrimaryKeys(IntPtr db, string table, ref IntPtr record);
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        static extern int MsiViewExecute(IntPtr view, IntPtr record);
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        static extern int MsiViewFetch(IntPtr view, ref IntPtr record);
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        static extern int MsiViewGetColumnInfo(IntPtr view, int info, ref IntPtr record);
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        static extern IntPtr MsiCreateRecord(int count);
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        static extern int MsiRecordGetFieldCount(IntPtr record);
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        static extern bool MsiRecordIsNull(IntPtr record, int field);
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        static extern int MsiRecordGetInteger(IntPtr record, int field);
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        static extern int MsiRecordSetInteger(IntPtr record, int field, int value);
        [DllImport("msi.dll", CharSet = CharSet.Unicode, EntryPoint = "MsiRecordGetStringW")]
        static extern int MsiRecordGetString(IntPtr record, int field, string buffer, ref int size);
        [DllImport("msi.dll", CharSet = CharSet.Unicode, EntryPoint = "MsiRecordSetStringW")]
        static extern int MsiRecordSetString(IntPtr record, int field, string value);
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        static extern int MsiRecordReadStream(IntPtr record, int field, byte[] buffer, ref int size);
        [DllImport("Compress.dll", CharSet = CharSet.Ansi)]
        static extern bool ExtractFilesFromCab(string name, string path);

        IntPtr database, module;

        /// <summary>
        /// Opens the package for writing (transacted).
        /// </summary>
        public void OpenDatabase(string path)
        {
            Check(MsiOpenDatabase(path, 1, ref database));
        }

        /// <summary>
        /// Opens the module read-only. The language is not used: the module is taken as it is.
        /// </summary>
        public void OpenModule(string path, short language)
        {
            Check(MsiOpenDatabase(path, 0, ref module));
        }

        /// <summary>
        /// Copies every table of the module into the package (missing tables are created with the
        /// module's schema, rows whose keys the package has are skipped), joins the module's
        /// components to the feature and places the module's sequence rows in the package's
        /// sequence tables. With redirectDir, directories under TARGETDIR go under it instead.
        /// </summary>
        public void Merge(string feature, string redirectDir)
        {
            foreach (IntPtr table in Rows(module, "SELECT `Name` FROM `_Tables`"))
            {
                string name = Text(table, 1);
                MsiCloseHandle(table);
                if (name.StartsWith("Module") && name.EndsWith("Sequence"))
                    MergeSequence(name, name.Substring(6));
                else
                    MergeTable(name, redirectDir);
            }
            if (feature == null || !HasTable(module, "Component"))
                return;
            if (!HasTable(database, "FeatureComponents"))
                Rows(database, "CREATE TABLE `FeatureComponents` (`Feature_` CHAR(38) NOT NULL, `Component_` CHAR(72) NOT NULL PRIMARY KEY `Feature_`, `Component_`)");
            List<string> have = Keys(database, "FeatureComponents", new string[] { "Feature_", "Component_" });
            foreach (IntPtr component in Rows(module, "SELECT `Component` FROM `Component`"))
            {
                if (!have.Contains(feature + "\t" + Text(component, 1)))
                    Rows(database, "INSERT INTO `FeatureComponents` (`Feature_`, `Component_`) VALUES (?, ?)", feature, Text(component, 1));
                MsiCloseHandle(component);
            }
        }

        /// <summary>
        /// Lets go of the module.
        /// </summary>
        public void CloseModule()
        {
            MsiCloseHandle(module);
            module = IntPtr.Zero;
        }

        /// <summary>
        /// Commits the package when commit is true and lets go of it.
        /// </summary>
        public void CloseDatabase(bool commit)
        {
            int result = commit ? MsiDatabaseCommit(database) : 0;
            MsiCloseHandle(database);
            database = IntPtr.Zero;
            Check(result);
        }

        /// <summary>
        /// Writes the module's files into path, in the folders of the module's Directory table
        /// (long source names; TARGETDIR is path itself), each under its long file name: the
        /// layout of an uncompressed image, as the build copies the package's own files.
        /// </summary>
        public void ExtractFiles(string path)
        {
            string cab = Path.GetTempFileName();
            string folder = cab + ".files";
            ExtractCAB(cab);
            Directory.CreateDirectory(folder);
            if (!ExtractFilesFromCab(cab, folder))
                throw new IOException("The cabinet of the module could not be extracted.");
            Dictionary<string, string[]> directories = new Dictionary<string, string[]>();
            foreach (IntPtr row in Rows(module, "SELECT `Directory`, `Directory_Parent`, `DefaultDir` FROM `Directory`"))
            {
                directories[Text(row, 1)] = new string[] { Text(row, 2), Text(row, 3) };
                MsiCloseHandle(row);
            }
            foreach (IntPtr row in Rows(module, "SELECT `File`.`File`, `File`.`FileName`, `Component`.`Directory_` FROM `File`, `Component` WHERE `File`.`Component_` = `Component`.`Component`"))
            {
                string target = LongName(Text(row, 2));
                string[] directory;
                for (string key = Text(row, 3); directories.TryGetValue(key, out directory) && directory[0] != "" && directory[0] != key; key = directory[0])
                {
                    // DefaultDir is "target[:source]"; the media holds the source tree.
                    string[] names = directory[1].Split(':');
                    string name = LongName(names[names.Length - 1]);
                    if (name != ".")
                        target = Path.Combine(name, target);
                }
                target = Path.Combine(path, target);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(Path.Combine(folder, Text(row, 1)), target, true);
                MsiCloseHandle(row);
            }
            Directory.Delete(folder, true);
            File.Delete(cab);
        }

        /// <summary>
        /// Writes the module's cabinet (the MergeModule.CABinet stream) to fileName.
        /// </summary>
        public void ExtractCAB(string fileName)
        {
            List<IntPtr> rows = Rows(module, "SELECT `Data` FROM `_Streams` WHERE `Name` = ?", "MergeModule.CABinet");
            if (rows.Count == 0)
                throw new IOException("The module has no cabinet.");
            int size = 0;
            Check(MsiRecordReadStream(rows[0], 1, null, ref size));
            byte[] data = new byte[size];
            Check(MsiRecordReadStream(rows[0], 1, data, ref size));
            MsiCloseHandle(rows[0]);
            File.WriteAllBytes(fileName, data);
        }

        /// <summary>
        /// Copies the rows of one module table into the package, creating the table when the
        /// package lacks it. Rows whose keys the package has already are left out.
        /// </summary>
        void MergeTable(string table, string redirectDir)
        {
            IntPtr view = IntPtr.Zero, names = IntPtr.Zero, types = IntPtr.Zero, keyRecord = IntPtr.Zero;
            Check(MsiDatabaseOpenView(module, "SELECT * FROM `" + table + "`", ref view));
            Check(MsiViewGetColumnInfo(view, 0, ref names));
            Check(MsiViewGetColumnInfo(view, 1, ref types));
            Check(MsiDatabaseGetPrimaryKeys(module, table, ref keyRecord));
            string[] columns = new string[MsiRecordGetFieldCount(names)];
            string[] keys = new string[MsiRecordGetFieldCount(keyRecord)];
            string create = "CREATE TABLE `" + table + "` (";
            string insert = "INSERT INTO `" + table + "` (";
            string values = "";
            for (int i = 0; i < columns.Length; i++)
            {
                columns[i] = Text(names, i + 1);
                string type = Text(types, i + 1);
                int size = int.Parse(type.Substring(1));
                create += (i > 0 ? ", `" : "`") + columns[i] + "` ";
                switch (char.ToLower(type[0]))
                {
                    case 'i':
                    case 'j':
                        create += (size == 2 ? "SHORT" : "LONG");
                        break;
                    case 'v':
                        create += "OBJECT";
                        break;
                    default:
                        create += (size == 0 ? "LONGCHAR" : "CHAR(" + size + ")");
                        break;
                }
                if (char.IsLower(type[0]))
                    create += " NOT NULL";
                if (char.ToLower(type[0]) == 'l')
                    create += " LOCALIZABLE";
                insert += (i > 0 ? ", `" : "`") + columns[i] + "`";
                values += i > 0 ? ", ?" : "?";
            }
            create += " PRIMARY KEY ";
            int[] keyColumns = new int[keys.Length];
            for (int k = 0; k < keys.Length; k++)
            {
                keys[k] = Text(keyRecord, k + 1);
                keyColumns[k] = Array.IndexOf(columns, keys[k]) + 1;
                create += (k > 0 ? ", `" : "`") + keys[k] + "`";
            }
            MsiCloseHandle(names);
            MsiCloseHandle(types);
            MsiCloseHandle(keyRecord);
            if (!HasTable(database, table))
                Rows(database, create + ")");
            List<string> have = Keys(database, table, keys);
            int parent = table == "Directory" && redirectDir != null ? Array.IndexOf(columns, "Directory_Parent") + 1 : 0;
            Check(MsiViewExecute(view, IntPtr.Zero));
            IntPtr row = IntPtr.Zero;
            while (MsiViewFetch(view, ref row) == 0)
            {
                if (parent > 0 && Text(row, parent) == "TARGETDIR")
                    MsiRecordSetString(row, parent, redirectDir);
                string key = "";
                for (int k = 0; k < keys.Length; k++)
                    key += (k > 0 ? "\t" : "") + Text(row, keyColumns[k]);
                if (!have.Contains(key))
                {
                    Run(database, insert + ") VALUES (" + values + ")", row);
                    have.Add(key);
                }
                MsiCloseHandle(row);
            }
            MsiCloseHandle(view);
        }

        /// <summary>
        /// Places the rows of a module sequence table (Action, Sequence, BaseAction, After,
        /// Condition) in the package's sequence table of that name. A row without a Sequence goes
        /// just before its BaseAction, or just after it when After is 1, on the nearest free
        /// number that way; when the base action is nowhere, after the last action. Actions the
        /// package has already are left as they are.
        /// </summary>
        void MergeSequence(string moduleTable, string table)
        {
            if (!HasTable(database, table))
                Rows(database, "CREATE TABLE `" + table + "` (`Action` CHAR(72) NOT NULL, `Condition` CHAR(255), `Sequence` SHORT PRIMARY KEY `Action`)");
            Dictionary<string, int> sequence = new Dictionary<string, int>();
            foreach (IntPtr row in Rows(database, "SELECT `Action`, `Sequence` FROM `" + table + "`"))
            {
                sequence[Text(row, 1)] = MsiRecordGetInteger(row, 2);
                MsiCloseHandle(row);
            }
            List<IntPtr> rows = Rows(module, "SELECT `Action`, `Sequence`, `BaseAction`, `After`, `Condition` FROM `" + moduleTable + "`");
            while (rows.Count > 0)
            {
                // A row placed relative to another module action waits until that one has its number.
                IntPtr row = rows.Find(r => !MsiRecordIsNull(r, 2) || sequence.ContainsKey(Text(r, 3)));
                int number = 0;
                if (row == IntPtr.Zero)
                {
                    row = rows[0];
                    foreach (int value in sequence.Values)
                        number = Math.Max(number, value);
                    number++;
                }
                else if (!MsiRecordIsNull(row, 2))
                    number = MsiRecordGetInteger(row, 2);
                else
                {
                    int step = MsiRecordGetInteger(row, 4) == 1 ? 1 : -1;
                    for (number = sequence[Text(row, 3)] + step; sequence.ContainsValue(number); number += step)
                        ;
                }
                if (!sequence.ContainsKey(Text(row, 1)))
                {
                    Rows(database, "INSERT INTO `" + table + "` (`Action`, `Condition`, `Sequence`) VALUES (?, ?, ?)", Text(row, 1), MsiRecordIsNull(row, 5) ? null : Text(row, 5), number);
                    sequence[Text(row, 1)] = number;
                }
                rows.Remove(row);
                MsiCloseHandle(row);
            }
        }

        /// <summary>
        /// The key values (tab-separated) of every row of the package table.
        /// </summary>
        List<string> Keys(IntPtr db, string table, string[] keys)
        {
            List<string> have = new List<string>();
            foreach (IntPtr row in Rows(db, "SELECT `" + string.Join("`, `", keys) + "` FROM `" + table + "`"))
            {
                string key = "";
                for (int k = 0; k < keys.Length; k++)
                    key += (k > 0 ? "\t" : "") + Text(row, k + 1);
                have.Add(key);
                MsiCloseHandle(row);
            }
            return have;
        }

        bool HasTable(IntPtr db, string table)
        {
            List<IntPtr> rows = Rows(db, "SELECT `Name` FROM `_Tables` WHERE `Name` = ?", table);
            foreach (IntPtr row in rows)
                MsiCloseHandle(row);
            return rows.Count > 0;
        }

        /// <summary>
        /// Runs the query with the values (strings, ints; null leaves the field null) as its
        /// parameters and returns the rows it gives.
        /// </summary>
        List<IntPtr> Rows(IntPtr db, string query, params object[] values)
        {
            IntPtr record = values.Length > 0 ? MsiCreateRecord(values.Length) : IntPtr.Zero;
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] is int)
                    MsiRecordSetInteger(record, i + 1, (int)values[i]);
                else if (values[i] != null)
                    MsiRecordSetString(record, i + 1, (string)values[i]);
            }
            List<IntPtr> rows = Run(db, query, record);
            MsiCloseHandle(record);
            return rows;
        }

        /// <summary>
        /// Runs the query with the record as its parameters and returns the rows it gives.
        /// </summary>
        List<IntPtr> Run(IntPtr db, string query, IntPtr parameters)
        {
            IntPtr view = IntPtr.Zero, row = IntPtr.Zero;
            List<IntPtr> rows = new List<IntPtr>();
            Check(MsiDatabaseOpenView(db, query, ref view));
            int result = MsiViewExecute(view, parameters);
            while (result == 0 && MsiViewFetch(view, ref row) == 0)
                rows.Add(row);
            MsiCloseHandle(view);
            Check(result);
            return rows;
        }

        /// <summary>
        /// The field as text ("" when null).
        /// </summary>
        static string Text(IntPtr record, int field)
        {
            int size = 0;
            MsiRecordGetString(record, field, null, ref size);
            string buffer = new string('\0', ++size);
            MsiRecordGetString(record, field, buffer, ref size);
            return buffer.Substring(0, size);
        }

        /// <summary>
        /// The long part of a "short|long" name.
        /// </summary>
        static string LongName(string name)
        {
            return name.Substring(name.IndexOf('|') + 1);
        }

        static void Check(int result)
        {
            if (result != 0)
                throw new COMException("Windows Installer error " + result, result);
        }
    }
}
