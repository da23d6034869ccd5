/*
 * Declares P/Invoke entry points into the Windows Installer library for databases, views, records
 * and summary information. Handles come back as IntPtr, often through ref parameters, and the
 * caller owns them until MsiCloseHandle. The int results are Win32 error codes, where zero means
 * success. A typical path opens a database, opens and executes a view, fetches until the end,
 * closes the view and handles, and commits under TRANSACT.
 */
using System;
using System.Runtime.InteropServices;

namespace IxtaBex
{
    /// <summary>
    /// Windows Installer database calls (msi.dll). Strings are UTF-16; buffers that the native
    /// side fills in place are passed as string with their size in characters.
    /// </summary>
    public class Msidb
    {
        /// <summary>
        /// Under TRANSACT, edits reach the file only after MsiDatabaseCommit; READONLY rejects
        /// changes.
        /// </summary>
        public enum MSIDBOPEN { READONLY = 0, TRANSACT = 1, CREATEDIRECT = 4 }
        public enum MSIMODIFY { MSIMODIFY_INSERT = 1, MSIMODIFY_DELETE = 6 }
        public enum MSICOLINFO { MSICOLINFO_NAMES = 0, MSICOLINFO_TYPES = 1 }
        /// <summary>
        /// With this flag a transform is not applied to the data; instead it is recorded in the
        /// _TransformView table.
        /// </summary>
        public enum TRANSFORMERROR { msiTransformErrorViewTransform = 0x100 }

        [DllImport("msi.dll", CharSet = CharSet.Unicode, EntryPoint = "MsiOpenDatabaseW")]
        public static extern int MsiOpenDatabase(string path, MSIDBOPEN persist, ref IntPtr handle);
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        public static extern int MsiCloseHandle(IntPtr handle);
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        public static extern int MsiCloseAllHandles();
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        public static extern int MsiDatabaseCommit(IntPtr db);
        [DllImport("msi.dll", CharSet = CharSet.Unicode, EntryPoint = "MsiDatabaseOpenViewW")]
        public static extern int MsiDatabaseOpenView(IntPtr db, string query, ref IntPtr view);
        [DllImport("msi.dll", CharSet = CharSet.Unicode, EntryPoint = "MsiDatabaseGetPrimaryKeysW")]
        public static extern int MsiDatabaseGetPrimaryKeys(IntPtr db, string table, ref IntPtr record);
        [DllImport("msi.dll", CharSet = CharSet.Unicode, EntryPoint = "MsiDatabaseImportW")]
        public static extern int MsiDatabaseImport(IntPtr db, string folder, string fileName);
        [DllImport("msi.dll", CharSet = CharSet.Unicode, EntryPoint = "MsiDatabaseExportW")]
        public static extern int MsiDatabaseExport(IntPtr db, string table, string folder, string fileName);
        [DllImport("msi.dll", CharSet = CharSet.Unicode, EntryPoint = "MsiDatabaseApplyTransformW")]
        public static extern int MsiDatabaseApplyTransform(IntPtr db, string transform, TRANSFORMERROR errors);
        [DllImport("msi.dll", CharSet = CharSet.Unicode, EntryPoint = "MsiDatabaseGenerateTransformW")]
        public static extern int MsiDatabaseGenerateTransform(IntPtr db, IntPtr reference, string transform, int reserved1, int reserved2);
        [DllImport("msi.dll", CharSet = CharSet.Unicode, EntryPoint = "MsiCreateTransformSummaryInfoW")]
        public static extern int MsiCreateTransformSummaryInfo(IntPtr db, IntPtr reference, string transform, int errors, int validation);
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        public static extern int MsiViewExecute(IntPtr view, IntPtr record);
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        public static extern int MsiViewFetch(IntPtr view, ref IntPtr record);
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        public static extern int MsiViewClose(IntPtr view);
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        public static extern int MsiViewModify(IntPtr view, MSIMODIFY mode, IntPtr record);
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        public static extern int MsiViewGetColumnInfo(IntPtr view, MSICOLINFO info, ref IntPtr record);
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr MsiCreateRecord(int count);
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        public static extern int MsiRecordGetFieldCount(IntPtr record);
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        public static extern bool MsiRecordIsNull(IntPtr record, int field);
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        public static extern int MsiRecordDataSize(IntPtr record, int field);
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        public static extern int MsiRecordGetInteger(IntPtr record, int field);
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        public static extern int MsiRecordSetInteger(IntPtr record, int field, int value);
        [DllImport("msi.dll", CharSet = CharSet.Unicode, EntryPoint = "MsiRecordGetStringW")]
        public static extern int MsiRecordGetString(IntPtr record, int field, string buffer, ref int size);
        [DllImport("msi.dll", CharSet = CharSet.Unicode, EntryPoint = "MsiRecordSetStringW")]
        public static extern int MsiRecordSetString(IntPtr record, int field, string value);
        [DllImport("msi.dll", CharSet = CharSet.Unicode, EntryPoint = "MsiRecordSetStreamW")]
        public static extern int MsiRecordSetStream(IntPtr record, int field, string filePath);
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        public static extern int MsiRecordReadStream(IntPtr record, int field, string buffer, ref int size);
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        public static extern int MsiRecordClearData(IntPtr record);
    }

    /// <summary>
    /// Summary information calls (msi.dll).
    /// </summary>
    public class MsiState
    {
        /// <summary>
        /// Follows the OLE VARIANT type codes that MsiSummaryInfoGetProperty reports through
        /// dataType, which tell whether the int, FILETIME or string output holds the value.
        /// </summary>
        public enum VT { VT_EMPTY = 0, VT_NULL = 1, VT_I2 = 2, VT_I4 = 3, VT_LPSTR = 30, VT_FILETIME = 64 }

        /// <summary>
        /// The low half comes first to match the native layout kept by Sequential; the 64-bit count
        /// of 100-nanosecond ticks is ((long)high &lt;&lt; 32) | (uint)low.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct FILETIME
        {
            public int dwLowDateTime;
            public int dwHighDateTime;
        }

        [DllImport("msi.dll", CharSet = CharSet.Unicode, EntryPoint = "MsiGetSummaryInformationW")]
        public static extern int MsiGetSummaryInformation(IntPtr db, string path, int updateCount, ref IntPtr summary);
        [DllImport("msi.dll", CharSet = CharSet.Unicode, EntryPoint = "MsiSummaryInfoGetPropertyW")]
        public static extern int MsiSummaryInfoGetProperty(IntPtr summary, int property, ref int dataType, ref int intValue, ref FILETIME time, string buffer, ref int size);
        [DllImport("msi.dll", CharSet = CharSet.Unicode, EntryPoint = "MsiSummaryInfoSetPropertyW")]
        public static extern int MsiSummaryInfoSetProperty(IntPtr summary, int property, int dataType, int intValue, ref FILETIME time, string value);
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        public static extern int MsiSummaryInfoPersist(IntPtr summary);
    }
}
