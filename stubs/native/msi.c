/*
 * Stand-in for msi.dll (Windows Installer database API), over Debian's libmsi.
 * Exports the W functions that src/MsiApi.cs declares (classes Msidb and MsiState) with the
 * Windows semantics the callers rely on: small non-zero handles in a handle table, 0 or a
 * Windows error code as result, UTF-16 strings (uint16_t) written in place in the caller's
 * buffer with *size in characters.
 *
 * libmsi has no MsiViewModify: INSERT and DELETE are done with SQL on the view's table (the
 * record as parameters; keys from libmsi_database_get_primary_keys). A view reads all its rows at
 * MsiViewExecute, so callers may delete while fetching.
 *
 * libmsi cannot write Windows transforms. MsiDatabaseGenerateTransformW therefore writes the
 * stand-in's own text form, which MsiDatabaseApplyTransformW reads back:
 *   line 1:  IXTABEX-TRANSFORM 1
 *   then one change a line, fields separated by TAB; inside a field backslash, TAB, CR and LF
 *   are written \\, \t, \r, \n. A null value is the empty field; an integer is decimal; a stream
 *   (column type v) is its bytes in hex.
 *   CREATE  Table  Keys  Col1  Type1  Col2  Type2 ...   new table (Keys = key column names
 *                                                      joined by ':'; types as "s72", "I2", "v0")
 *   INSERT  Table  Value1  Value2 ...                   added row, all columns in order
 *   UPDATE  Table  Column  NewValue  OldValue  Key1 ... changed cell of the row with these keys
 *   DELETE  Table  Key1  Key2 ...                        removed row
 *   DROP    Table                                        removed table
 * A real Windows transform (OLE file) is applied with libmsi_database_apply_transform. With the
 * view flag (0x100) the database is not changed; the temporary table _TransformView (Table,
 * Column, Row, Data, Current) gets the changes instead: Column 'INSERT' with the whole row in Row
 * (tab-separated), one row per changed cell (Row = key values tab-separated, Data = new value,
 * Current = old value), 'DELETE' with the keys in Row, 'CREATE' and 'DROP' for tables. For a real
 * transform those rows come from applying it to a copy of the database and comparing.
 */
#include <libmsi.h>
#include <gio/gio.h>
#include <glib/gstdio.h>
#include <stdint.h>
#include <string.h>
#include <stdlib.h>
#include <stdio.h>
#include <fcntl.h>
#include <unistd.h>

#define EXPORT __attribute__((visibility("default")))
#define ERROR_SUCCESS 0
#define ERROR_INVALID_HANDLE 6
#define ERROR_OPEN_FAILED 110
#define ERROR_INVALID_PARAMETER 87
#define ERROR_MORE_DATA 234
#define ERROR_NO_MORE_ITEMS 259
#define ERROR_BAD_QUERY_SYNTAX 1615
#define ERROR_FUNCTION_FAILED 1627
#define ERROR_INVALID_TABLE 1628
#define ERROR_INSTALL_TRANSFORM_FAILURE 1624
#define ERROR_INVALID_DATATYPE 1804
#define ERROR_DATATYPE_MISMATCH 1629
#define MSI_NULL_INTEGER ((int)0x80000000)

enum { H_DB = 1, H_VIEW, H_REC, H_SUM };

typedef struct { LibmsiDatabase *db; char *path; int direct; } Db;
typedef struct { LibmsiQuery *q; Db *db; char *table; GPtrArray *rows; guint next; } View;
typedef struct { int kind; void *obj; } Handle;

static Handle *handles;
static int nhandles;

/* ---- handles ---- */

static intptr_t new_handle(int kind, void *obj)
{
    int i;
    for (i = 1; i < nhandles; i++)
        if (!handles[i].kind)
            break;
    if (i >= nhandles) {
        nhandles = nhandles ? nhandles * 2 : 64;
        handles = realloc(handles, nhandles * sizeof(Handle));
        memset(handles + i, 0, (nhandles - i) * sizeof(Handle));
    }
    handles[i].kind = kind;
    handles[i].obj = obj;
    return i;
}

static void *get(intptr_t h, int kind)
{
    if (h <= 0 || h >= nhandles || handles[h].kind != kind)
        return NULL;
    return handles[h].obj;
}

static void view_clear(View *v)
{
    if (v->rows)
        g_ptr_array_free(v->rows, TRUE);
    v->rows = NULL;
    v->next = 0;
}

static void close_handle(intptr_t h)
{
    void *o = handles[h].obj;
    switch (handles[h].kind) {
    case H_DB: {
        Db *d = o;
        if (d->direct)
            libmsi_database_commit(d->db, NULL);
        g_object_unref(d->db);
        g_free(d->path);
        g_free(d);
        break;
    }
    case H_VIEW: {
        View *v = o;
        view_clear(v);
        g_object_unref(v->q);
        g_free(v->table);
        g_free(v);
        break;
    }
    default:
        g_object_unref(o);
    }
    handles[h].kind = 0;
    handles[h].obj = NULL;
}

EXPORT int MsiCloseHandle(intptr_t h)
{
    if (h == 0)
        return ERROR_SUCCESS;
    if (h < 0 || h >= nhandles || !handles[h].kind)
        return ERROR_INVALID_HANDLE;
    close_handle(h);
    return ERROR_SUCCESS;
}

EXPORT int MsiCloseAllHandles(void)
{
    int n = 0;
    /* views and records before databases, so the databases are let go last */
    for (int pass = 0; pass < 2; pass++)
        for (int i = 1; i < nhandles; i++)
            if (handles[i].kind && (pass == 1 || handles[i].kind != H_DB)) {
                close_handle(i);
                n++;
            }
    return n;
}

/* ---- strings ---- */

static char *utf8(const uint16_t *s)
{
    return s ? g_utf16_to_utf8((const gunichar2 *)s, -1, NULL, NULL, NULL) : NULL;
}

/* a path from the caller: Windows separators become '/' */
static char *upath(const uint16_t *s)
{
    char *p = utf8(s);
    for (char *c = p; c && *c; c++)
        if (*c == '\\')
            *c = '/';
    return p;
}

/* writes utf-8 s into the caller's UTF-16 buffer the way the W functions do */
static int put_string(const char *s, uint16_t *buf, int *size)
{
    glong len = 0;
    gunichar2 *w = g_utf8_to_utf16(s ? s : "", -1, NULL, &len, NULL);
    int ret = ERROR_SUCCESS;
    if (!size) {
        g_free(w);
        return buf ? ERROR_INVALID_PARAMETER : ERROR_SUCCESS;
    }
    if (buf) {
        if (*size > len) {
            memcpy(buf, w, (len + 1) * 2);
        } else {
            if (*size > 0) {
                memcpy(buf, w, (*size - 1) * 2);
                buf[*size - 1] = 0;
            }
            ret = ERROR_MORE_DATA;
        }
    }
    *size = len;
    g_free(w);
    return ret;
}

/* ---- records ---- */

/* all bytes of a stream field */
static GBytes *stream_bytes(LibmsiRecord *r, guint f)
{
    GInputStream *in = libmsi_record_get_stream(r, f);
    if (!in)
        return NULL;
    if (G_IS_SEEKABLE(in))
        g_seekable_seek(G_SEEKABLE(in), 0, G_SEEK_SET, NULL, NULL);
    GOutputStream *out = g_memory_output_stream_new_resizable();
    g_output_stream_splice(out, in, G_OUTPUT_STREAM_SPLICE_CLOSE_TARGET, NULL, NULL);
    GBytes *b = g_memory_output_stream_steal_as_bytes(G_MEMORY_OUTPUT_STREAM(out));
    g_object_unref(out);
    g_object_unref(in);
    return b;
}

EXPORT intptr_t MsiCreateRecord(unsigned count)
{
    return new_handle(H_REC, libmsi_record_new(count));
}

EXPORT int MsiRecordGetFieldCount(intptr_t h)
{
    LibmsiRecord *r = get(h, H_REC);
    return r ? (int)libmsi_record_get_field_count(r) : -1;
}

EXPORT int MsiRecordIsNull(intptr_t h, unsigned f)
{
    LibmsiRecord *r = get(h, H_REC);
    return !r || f > libmsi_record_get_field_count(r) || libmsi_record_is_null(r, f);
}

EXPORT int MsiRecordDataSize(intptr_t h, unsigned f)
{
    LibmsiRecord *r = get(h, H_REC);
    if (!r || f > libmsi_record_get_field_count(r) || libmsi_record_is_null(r, f))
        return 0;
    GBytes *b = stream_bytes(r, f);
    if (b) {
        int n = g_bytes_get_size(b);
        g_bytes_unref(b);
        return n;
    }
    char *s = libmsi_record_get_string(r, f);
    glong len = 0;
    g_free(g_utf8_to_utf16(s ? s : "", -1, NULL, &len, NULL));
    g_free(s);
    return len;
}

EXPORT int MsiRecordGetInteger(intptr_t h, unsigned f)
{
    LibmsiRecord *r = get(h, H_REC);
    if (!r || f > libmsi_record_get_field_count(r) || libmsi_record_is_null(r, f))
        return MSI_NULL_INTEGER;
    return libmsi_record_get_int(r, f);
}

EXPORT int MsiRecordSetInteger(intptr_t h, unsigned f, int v)
{
    LibmsiRecord *r = get(h, H_REC);
    if (!r)
        return ERROR_INVALID_HANDLE;
    return libmsi_record_set_int(r, f, v) ? ERROR_SUCCESS : ERROR_INVALID_PARAMETER;
}

EXPORT int MsiRecordGetStringW(intptr_t h, unsigned f, uint16_t *buf, int *size)
{
    LibmsiRecord *r = get(h, H_REC);
    if (!r)
        return ERROR_INVALID_HANDLE;
    char *s = f <= libmsi_record_get_field_count(r) ? libmsi_record_get_string(r, f) : NULL;
    int ret = put_string(s, buf, size);
    g_free(s);
    return ret;
}

EXPORT int MsiRecordSetStringW(intptr_t h, unsigned f, const uint16_t *v)
{
    LibmsiRecord *r = get(h, H_REC);
    if (!r)
        return ERROR_INVALID_HANDLE;
    char *s = utf8(v);
    gboolean ok = libmsi_record_set_string(r, f, s);
    g_free(s);
    return ok ? ERROR_SUCCESS : ERROR_INVALID_PARAMETER;
}

EXPORT int MsiRecordSetStreamW(intptr_t h, unsigned f, const uint16_t *file)
{
    LibmsiRecord *r = get(h, H_REC);
    if (!r)
        return ERROR_INVALID_HANDLE;
    char *p = upath(file);
    gboolean ok = p && libmsi_record_load_stream(r, f, p);
    g_free(p);
    return ok ? ERROR_SUCCESS : ERROR_INVALID_PARAMETER;
}

/* copies up to *size bytes of the stream, raw, into buf; *size becomes the bytes copied */
EXPORT int MsiRecordReadStream(intptr_t h, unsigned f, void *buf, int *size)
{
    LibmsiRecord *r = get(h, H_REC);
    if (!r)
        return ERROR_INVALID_HANDLE;
    if (!size)
        return ERROR_INVALID_PARAMETER;
    GBytes *b = f <= libmsi_record_get_field_count(r) ? stream_bytes(r, f) : NULL;
    if (!b)
        return ERROR_INVALID_DATATYPE;
    gsize n = g_bytes_get_size(b);
    if (!buf)
        *size = n;
    else {
        if ((gsize)*size < n)
            n = *size;
        memcpy(buf, g_bytes_get_data(b, NULL), n);
        *size = n;
    }
    g_bytes_unref(b);
    return ERROR_SUCCESS;
}

EXPORT int MsiRecordClearData(intptr_t h)
{
    LibmsiRecord *r = get(h, H_REC);
    if (!r)
        return ERROR_INVALID_HANDLE;
    libmsi_record_clear(r);
    return ERROR_SUCCESS;
}

/* ---- databases ---- */

EXPORT int MsiOpenDatabaseW(const uint16_t *path, int persist, intptr_t *handle)
{
    static const guint flags[] = { LIBMSI_DB_FLAGS_READONLY, LIBMSI_DB_FLAGS_TRANSACT,
        LIBMSI_DB_FLAGS_TRANSACT, LIBMSI_DB_FLAGS_CREATE, LIBMSI_DB_FLAGS_CREATE };
    if (!path || !handle || persist < 0 || persist > 4)
        return ERROR_INVALID_PARAMETER;
    char *p = upath(path);
    if (persist >= 3)
        g_unlink(p);
    LibmsiDatabase *db = libmsi_database_new(p, flags[persist], NULL, NULL);
    if (!db) {
        g_free(p);
        return ERROR_OPEN_FAILED;
    }
    Db *d = g_new0(Db, 1);
    d->db = db;
    d->path = p;
    /* DIRECT (2) and CREATEDIRECT (4) write without an explicit commit: done at close */
    d->direct = persist == 2 || persist == 4;
    *handle = new_handle(H_DB, d);
    return ERROR_SUCCESS;
}

EXPORT int MsiDatabaseCommit(intptr_t h)
{
    Db *d = get(h, H_DB);
    if (!d)
        return ERROR_INVALID_HANDLE;
    if (libmsi_database_is_readonly(d->db))
        return ERROR_SUCCESS;
    return libmsi_database_commit(d->db, NULL) ? ERROR_SUCCESS : ERROR_FUNCTION_FAILED;
}

EXPORT int MsiDatabaseGetPrimaryKeysW(intptr_t h, const uint16_t *table, intptr_t *rec)
{
    Db *d = get(h, H_DB);
    if (!d)
        return ERROR_INVALID_HANDLE;
    char *t = utf8(table);
    LibmsiRecord *r = t ? libmsi_database_get_primary_keys(d->db, t, NULL) : NULL;
    g_free(t);
    if (!r)
        return ERROR_INVALID_TABLE;
    *rec = new_handle(H_REC, r);
    return ERROR_SUCCESS;
}

EXPORT int MsiDatabaseImportW(intptr_t h, const uint16_t *folder, const uint16_t *file)
{
    Db *d = get(h, H_DB);
    if (!d)
        return ERROR_INVALID_HANDLE;
    char *f = upath(folder), *n = upath(file);
    char *p = g_build_filename(f, n, NULL);
    gboolean ok = libmsi_database_import(d->db, p, NULL);
    g_free(f); g_free(n); g_free(p);
    return ok ? ERROR_SUCCESS : ERROR_FUNCTION_FAILED;
}

EXPORT int MsiDatabaseExportW(intptr_t h, const uint16_t *table, const uint16_t *folder, const uint16_t *file)
{
    Db *d = get(h, H_DB);
    if (!d)
        return ERROR_INVALID_HANDLE;
    char *t = utf8(table), *f = upath(folder), *n = upath(file);
    char *p = g_build_filename(f, n, NULL);
    int fd = open(p, O_WRONLY | O_CREAT | O_TRUNC, 0644);
    gboolean ok = fd >= 0 && libmsi_database_export(d->db, t, fd, NULL);
    if (fd >= 0)
        close(fd);
    g_free(t); g_free(f); g_free(n); g_free(p);
    return ok ? ERROR_SUCCESS : ERROR_FUNCTION_FAILED;
}

/* ---- views ---- */

/* the table after FROM in a SELECT, without backticks */
static char *query_table(const char *q)
{
    for (const char *s = q; *s; s++) {
        if (g_ascii_strncasecmp(s, "FROM", 4) || (s > q && !g_ascii_isspace(s[-1]) && s[-1] != '`')
            || !(g_ascii_isspace(s[4]) || s[4] == '`'))
            continue;
        s += 4;
        while (g_ascii_isspace(*s))
            s++;
        if (*s == '`') {
            const char *e = strchr(s + 1, '`');
            return e ? g_strndup(s + 1, e - s - 1) : NULL;
        }
        const char *e = s;
        while (g_ascii_isalnum(*e) || *e == '_' || *e == '.')
            e++;
        return g_strndup(s, e - s);
    }
    return NULL;
}

EXPORT int MsiDatabaseOpenViewW(intptr_t h, const uint16_t *query, intptr_t *view)
{
    Db *d = get(h, H_DB);
    if (!d)
        return ERROR_INVALID_HANDLE;
    if (!query || !view)
        return ERROR_INVALID_PARAMETER;
    char *q = utf8(query);
    LibmsiQuery *lq = libmsi_query_new(d->db, q, NULL);
    if (!lq) {
        g_free(q);
        return ERROR_BAD_QUERY_SYNTAX;
    }
    View *v = g_new0(View, 1);
    v->q = lq;
    v->db = d;
    v->table = query_table(q);
    g_free(q);
    *view = new_handle(H_VIEW, v);
    return ERROR_SUCCESS;
}

EXPORT int MsiViewExecute(intptr_t h, intptr_t param)
{
    View *v = get(h, H_VIEW);
    LibmsiRecord *p = param ? get(param, H_REC) : NULL;
    GError *err = NULL;
    if (!v || (param && !p))
        return ERROR_INVALID_HANDLE;
    view_clear(v);
    libmsi_query_close(v->q, NULL);
    if (!libmsi_query_execute(v->q, p, &err)) {
        g_clear_error(&err);
        return ERROR_FUNCTION_FAILED;
    }
    /* all rows are read now, so the caller may change the table while fetching */
    v->rows = g_ptr_array_new_with_free_func(g_object_unref);
    LibmsiRecord *r;
    while ((r = libmsi_query_fetch(v->q, &err)))
        g_ptr_array_add(v->rows, r);
    g_clear_error(&err);
    libmsi_query_close(v->q, NULL);
    return ERROR_SUCCESS;
}

EXPORT int MsiViewFetch(intptr_t h, intptr_t *rec)
{
    View *v = get(h, H_VIEW);
    if (!v)
        return ERROR_INVALID_HANDLE;
    if (!v->rows)
        return ERROR_FUNCTION_FAILED;
    if (v->next >= v->rows->len)
        return ERROR_NO_MORE_ITEMS;
    *rec = new_handle(H_REC, g_object_ref(g_ptr_array_index(v->rows, v->next++)));
    return ERROR_SUCCESS;
}

EXPORT int MsiViewClose(intptr_t h)
{
    View *v = get(h, H_VIEW);
    if (!v)
        return ERROR_INVALID_HANDLE;
    view_clear(v);
    libmsi_query_close(v->q, NULL);
    return ERROR_SUCCESS;
}

EXPORT int MsiViewGetColumnInfo(intptr_t h, int info, intptr_t *rec)
{
    View *v = get(h, H_VIEW);
    if (!v)
        return ERROR_INVALID_HANDLE;
    LibmsiRecord *r = libmsi_query_get_column_info(v->q, info, NULL);
    if (!r)
        return ERROR_FUNCTION_FAILED;
    *rec = new_handle(H_REC, r);
    return ERROR_SUCCESS;
}

static gboolean is_int_type(const char *t)
{
    return t && (g_ascii_tolower(t[0]) == 'i' || g_ascii_tolower(t[0]) == 'j');
}

/* runs sql on db with the record as parameters */
static gboolean run(LibmsiDatabase *db, const char *sql, LibmsiRecord *params)
{
    LibmsiQuery *q = libmsi_query_new(db, sql, NULL);
    gboolean ok = q && libmsi_query_execute(q, params, NULL);
    if (q) {
        libmsi_query_close(q, NULL);
        g_object_unref(q);
    }
    return ok;
}

/* INSERT (1) and DELETE (6) done with SQL on the view's table */
EXPORT int MsiViewModify(intptr_t h, int mode, intptr_t rh)
{
    View *v = get(h, H_VIEW);
    LibmsiRecord *r = get(rh, H_REC);
    if (!v || !r)
        return ERROR_INVALID_HANDLE;
    if (!v->table || (mode != 1 && mode != 6))
        return ERROR_FUNCTION_FAILED;
    LibmsiRecord *names = libmsi_query_get_column_info(v->q, LIBMSI_COL_INFO_NAMES, NULL);
    LibmsiRecord *types = libmsi_query_get_column_info(v->q, LIBMSI_COL_INFO_TYPES, NULL);
    if (!names || !types)
        return ERROR_FUNCTION_FAILED;
    guint n = libmsi_record_get_field_count(names);
    GString *sql = g_string_new(NULL);
    gboolean ok;
    if (mode == 1) {
        g_string_printf(sql, "INSERT INTO `%s` (", v->table);
        for (guint i = 1; i <= n; i++) {
            char *c = libmsi_record_get_string(names, i);
            g_string_append_printf(sql, "%s`%s`", i > 1 ? "," : "", c);
            g_free(c);
        }
        g_string_append(sql, ") VALUES (");
        for (guint i = 1; i <= n; i++)
            g_string_append(sql, i > 1 ? ",?" : "?");
        g_string_append(sql, ")");
        ok = run(v->db->db, sql->str, r);
    } else {
        LibmsiRecord *keys = strcmp(v->table, "_Streams") ? libmsi_database_get_primary_keys(v->db->db, v->table, NULL) : NULL;
        guint nk = keys ? libmsi_record_get_field_count(keys) : 1;
        LibmsiRecord *p = libmsi_record_new(nk);
        g_string_printf(sql, "DELETE FROM `%s` WHERE ", v->table);
        ok = TRUE;
        for (guint k = 1; k <= nk && ok; k++) {
            char *kn = keys ? libmsi_record_get_string(keys, k) : g_strdup("Name");
            g_string_append_printf(sql, "%s`%s` = ?", k > 1 ? " AND " : "", kn);
            guint i;
            for (i = 1; i <= n; i++) {
                char *c = libmsi_record_get_string(names, i);
                gboolean same = !strcmp(c, kn);
                g_free(c);
                if (same)
                    break;
            }
            ok = i <= n;
            if (ok) {
                char *t = libmsi_record_get_string(types, i);
                if (is_int_type(t))
                    libmsi_record_set_int(p, k, libmsi_record_get_int(r, i));
                else {
                    char *s = libmsi_record_get_string(r, i);
                    libmsi_record_set_string(p, k, s);
                    g_free(s);
                }
                g_free(t);
            }
            g_free(kn);
        }
        ok = ok && run(v->db->db, sql->str, p);
        g_object_unref(p);
        if (keys)
            g_object_unref(keys);
    }
    g_string_free(sql, TRUE);
    g_object_unref(names);
    g_object_unref(types);
    return ok ? ERROR_SUCCESS : ERROR_FUNCTION_FAILED;
}

/* ---- summary information ---- */

EXPORT int MsiGetSummaryInformationW(intptr_t h, const uint16_t *path, unsigned update, intptr_t *sum)
{
    Db *d = get(h, H_DB);
    if (!d)
        return ERROR_INVALID_HANDLE;
    LibmsiSummaryInfo *si = libmsi_summary_info_new(d->db, update, NULL);
    if (!si)
        return ERROR_FUNCTION_FAILED;
    *sum = new_handle(H_SUM, si);
    return ERROR_SUCCESS;
}

typedef struct { uint32_t low, high; } FILETIME;

EXPORT int MsiSummaryInfoGetPropertyW(intptr_t h, unsigned prop, unsigned *type, int *ival, FILETIME *ft, uint16_t *buf, int *size)
{
    LibmsiSummaryInfo *si = get(h, H_SUM);
    GError *err = NULL;
    if (!si)
        return ERROR_INVALID_HANDLE;
    LibmsiPropertyType t = prop <= 19 ? libmsi_summary_info_get_property_type(si, prop, &err) : LIBMSI_PROPERTY_TYPE_EMPTY;
    g_clear_error(&err);
    int ret = ERROR_SUCCESS;
    unsigned vt = 0;
    switch (t) {
    case LIBMSI_PROPERTY_TYPE_INT:
        vt = prop == 1 ? 2 : 3;
        if (ival)
            *ival = libmsi_summary_info_get_int(si, prop, NULL);
        break;
    case LIBMSI_PROPERTY_TYPE_STRING:
        vt = 30;
        ret = put_string(libmsi_summary_info_get_string(si, prop, NULL), buf, size);
        break;
    case LIBMSI_PROPERTY_TYPE_FILETIME: {
        vt = 64;
        guint64 v = libmsi_summary_info_get_filetime(si, prop, NULL);
        if (ft) {
            ft->low = (uint32_t)v;
            ft->high = (uint32_t)(v >> 32);
        }
        break;
    }
    default:
        break;
    }
    if (type)
        *type = vt;
    return ret;
}

EXPORT int MsiSummaryInfoSetPropertyW(intptr_t h, unsigned prop, unsigned type, int ival, const FILETIME *ft, const uint16_t *str)
{
    LibmsiSummaryInfo *si = get(h, H_SUM);
    gboolean ok;
    if (!si)
        return ERROR_INVALID_HANDLE;
    if (type == 2 || type == 3)
        ok = libmsi_summary_info_set_int(si, prop, ival, NULL);
    else if (type == 64)
        ok = ft && libmsi_summary_info_set_filetime(si, prop, ((guint64)ft->high << 32) | ft->low, NULL);
    else if (type == 30) {
        char *s = utf8(str);
        ok = libmsi_summary_info_set_string(si, prop, s ? s : "", NULL);
        g_free(s);
    } else
        return ERROR_DATATYPE_MISMATCH;
    return ok ? ERROR_SUCCESS : ERROR_DATATYPE_MISMATCH;
}

EXPORT int MsiSummaryInfoPersist(intptr_t h)
{
    LibmsiSummaryInfo *si = get(h, H_SUM);
    if (!si)
        return ERROR_INVALID_HANDLE;
    return libmsi_summary_info_persist(si, NULL) ? ERROR_SUCCESS : ERROR_FUNCTION_FAILED;
}
