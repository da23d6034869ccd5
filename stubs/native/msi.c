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
 * Current = old value; stream values are left empty), 'DELETE' with the keys in Row, 'CREATE' and
 * 'DROP' for tables. For a real transform those rows come from applying it to a copy of the
 * database and comparing.
 */
#include <libmsi.h>
#include <gio/gio.h>
#include <glib/gstdio.h>
#include <stdint.h>
#include <string.h>
#include <stdlib.h>
#include <stdio.h>
#include <stdarg.h>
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

/* a database lives on while views made from it are open (refs) */
typedef struct { LibmsiDatabase *db; char *path; int direct, refs; LibmsiSummaryInfo *summary; } Db;
typedef struct { LibmsiQuery *q; Db *db; char *table; gboolean select; GPtrArray *rows; guint next; } View;
typedef struct { int kind; void *obj; } Handle;

static Handle *handles;
static int nhandles;
/* worker threads use handles too: the table is grown and read under this lock */
static GRecMutex lock;

/* ---- handles ---- */

static intptr_t new_handle(int kind, void *obj)
{
    int i;
    g_rec_mutex_lock(&lock);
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
    g_rec_mutex_unlock(&lock);
    return i;
}

static void *get(intptr_t h, int kind)
{
    g_rec_mutex_lock(&lock);
    void *o = h > 0 && h < nhandles && handles[h].kind == kind ? handles[h].obj : NULL;
    g_rec_mutex_unlock(&lock);
    return o;
}

static void view_clear(View *v)
{
    if (v->rows)
        g_ptr_array_free(v->rows, TRUE);
    v->rows = NULL;
    v->next = 0;
}

static void db_unref(Db *d)
{
    if (--d->refs)
        return;
    g_object_unref(d->db);
    /* a summary persisted while the database was open for changes is written to the committed
       file now: libmsi fails the commit that follows a persist in a session that created a table */
    if (d->summary) {
        LibmsiDatabase *again = libmsi_database_new(d->path, LIBMSI_DB_FLAGS_TRANSACT, NULL, NULL);
        if (again) {
            if (libmsi_summary_info_save(d->summary, again, NULL))
                libmsi_database_commit(again, NULL);
            g_object_unref(again);
        }
        g_object_unref(d->summary);
    }
    g_free(d->path);
    g_free(d);
}

static void close_handle(intptr_t h)
{
    void *o = handles[h].obj;
    switch (handles[h].kind) {
    case H_DB:
        if (((Db *)o)->direct)
            libmsi_database_commit(((Db *)o)->db, NULL);
        db_unref(o);
        break;
    case H_VIEW: {
        View *v = o;
        view_clear(v);
        g_object_unref(v->q);
        db_unref(v->db);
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
    g_rec_mutex_lock(&lock);
    gboolean ok = h > 0 && h < nhandles && handles[h].kind;
    if (ok)
        close_handle(h);
    g_rec_mutex_unlock(&lock);
    return ok ? ERROR_SUCCESS : ERROR_INVALID_HANDLE;
}

EXPORT int MsiCloseAllHandles(void)
{
    int n = 0;
    g_rec_mutex_lock(&lock);
    /* views and records before databases, so the databases are let go last */
    for (int pass = 0; pass < 2; pass++)
        for (int i = 1; i < nhandles; i++)
            if (handles[i].kind && (pass == 1 || handles[i].kind != H_DB)) {
                close_handle(i);
                n++;
            }
    g_rec_mutex_unlock(&lock);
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
            /* the rest of the buffer is cleared too: the callers pass space-filled strings and
               parse them as text, which Mono's number parsing accepts only with NULs after */
            memcpy(buf, w, (len + 1) * 2);
            memset(buf + len, 0, (*size - len) * 2);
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
    d->refs = 1;
    /* DIRECT (2) and CREATEDIRECT (4) write without an explicit commit: done when the handle closes */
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
    if (!libmsi_database_commit(d->db, NULL))
        return ERROR_FUNCTION_FAILED;
    /* after a CREATE TABLE libmsi fails every other commit of a session and drops those rows;
       Windows allows any number of commits, so the session goes on in the database opened again */
    LibmsiDatabase *again = libmsi_database_new(d->path, LIBMSI_DB_FLAGS_TRANSACT, NULL, NULL);
    if (again) {
        g_object_unref(d->db);
        d->db = again;
    }
    return ERROR_SUCCESS;
}

EXPORT int MsiDatabaseGetPrimaryKeysW(intptr_t h, const uint16_t *table, intptr_t *rec)
{
    Db *d = get(h, H_DB);
    if (!d)
        return ERROR_INVALID_HANDLE;
    char *t = utf8(table);
    GError *err = NULL;
    /* libmsi gives an undefined pointer for a missing table unless asked for the error */
    LibmsiRecord *r = t ? libmsi_database_get_primary_keys(d->db, t, &err) : NULL;
    g_free(t);
    if (err) {
        g_error_free(err);
        r = NULL;
    }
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
    /* libmsi reads a stream column's files (<Table>/<value>) from the working directory: the
       import runs in the folder */
    char *cwd = g_get_current_dir();
    gboolean ok = g_chdir(f) == 0 && libmsi_database_import(d->db, n, NULL);
    g_chdir(cwd);
    g_free(f); g_free(n); g_free(cwd);
    return ok ? ERROR_SUCCESS : ERROR_FUNCTION_FAILED;
}

EXPORT int MsiDatabaseExportW(intptr_t h, const uint16_t *table, const uint16_t *folder, const uint16_t *file)
{
    Db *d = get(h, H_DB);
    if (!d)
        return ERROR_INVALID_HANDLE;
    char *t = utf8(table), *f = upath(folder), *n = upath(file);
    char *p = g_build_filename(f, n, NULL), *cwd = g_get_current_dir();
    int fd = open(p, O_WRONLY | O_CREAT | O_TRUNC, 0644);
    /* libmsi writes a stream column's files to <Table>/<value> in the working directory: the
       export runs in the folder */
    gboolean ok = fd >= 0 && g_chdir(f) == 0 && libmsi_database_export(d->db, t, fd, NULL);
    g_chdir(cwd);
    if (fd >= 0)
        close(fd);
    g_free(t); g_free(f); g_free(n); g_free(p); g_free(cwd);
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
    d->refs++;
    v->table = query_table(q);
    v->select = !g_ascii_strncasecmp(g_strchug(q), "SELECT", 6);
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
    while (v->select && (r = libmsi_query_fetch(v->q, &err)))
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
    if (update > 0 && !d->direct && !libmsi_database_is_readonly(d->db))
        g_object_set_data(G_OBJECT(si), "db", d);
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
    Db *d = g_object_get_data(G_OBJECT(si), "db");
    if (d) {
        if (d->summary)
            g_object_unref(d->summary);
        d->summary = g_object_ref(si);
        return ERROR_SUCCESS;
    }
    return libmsi_summary_info_persist(si, NULL) ? ERROR_SUCCESS : ERROR_FUNCTION_FAILED;
}

/* ---- transforms ---- */

/* column names, types and key positions of a table */
typedef struct { guint n, nk; char **names, **types; guint keys[32]; } TInfo;

static void tinfo_free(TInfo *ti)
{
    g_strfreev(ti->names);
    g_strfreev(ti->types);
}

static gboolean tinfo_get(LibmsiDatabase *db, const char *table, TInfo *ti)
{
    char *sql = g_strdup_printf("SELECT * FROM `%s`", table);
    LibmsiQuery *q = libmsi_query_new(db, sql, NULL);
    g_free(sql);
    if (!q)
        return FALSE;
    LibmsiRecord *n = libmsi_query_get_column_info(q, LIBMSI_COL_INFO_NAMES, NULL);
    LibmsiRecord *t = libmsi_query_get_column_info(q, LIBMSI_COL_INFO_TYPES, NULL);
    LibmsiRecord *k = libmsi_database_get_primary_keys(db, table, NULL);
    g_object_unref(q);
    ti->n = libmsi_record_get_field_count(n);
    ti->names = g_new0(char *, ti->n + 1);
    ti->types = g_new0(char *, ti->n + 1);
    for (guint i = 0; i < ti->n; i++) {
        ti->names[i] = libmsi_record_get_string(n, i + 1);
        ti->types[i] = libmsi_record_get_string(t, i + 1);
    }
    ti->nk = 0;
    for (guint j = 1; k && j <= libmsi_record_get_field_count(k) && ti->nk < 32; j++) {
        char *kn = libmsi_record_get_string(k, j);
        for (guint i = 0; i < ti->n; i++)
            if (!strcmp(kn, ti->names[i]))
                ti->keys[ti->nk++] = i;
        g_free(kn);
    }
    g_object_unref(n);
    g_object_unref(t);
    if (k)
        g_object_unref(k);
    return TRUE;
}

static int col_index(TInfo *ti, const char *name)
{
    for (guint i = 0; i < ti->n; i++)
        if (!strcmp(ti->names[i], name))
            return i;
    return -1;
}

/* a field as text: empty for null, decimal for integers, hex bytes for streams */
static char *field_text(LibmsiRecord *r, guint f, const char *type)
{
    if (libmsi_record_is_null(r, f))
        return g_strdup("");
    if (g_ascii_tolower(type[0]) == 'v') {
        GBytes *b = stream_bytes(r, f);
        gsize len = 0;
        const guint8 *d = b ? g_bytes_get_data(b, &len) : NULL;
        GString *s = g_string_new(NULL);
        for (gsize i = 0; i < len; i++)
            g_string_append_printf(s, "%02x", d[i]);
        if (b)
            g_bytes_unref(b);
        return g_string_free(s, FALSE);
    }
    if (is_int_type(type))
        return g_strdup_printf("%d", libmsi_record_get_int(r, f));
    return libmsi_record_get_string(r, f);
}

/* sets field f of r from its text form */
static void field_set(LibmsiRecord *r, guint f, const char *type, const char *text)
{
    if (!*text)
        return;
    if (g_ascii_tolower(type[0]) == 'v') {
        gsize len = strlen(text) / 2;
        guint8 *d = g_malloc(len + 1);
        for (gsize i = 0; i < len; i++)
            sscanf(text + 2 * i, "%2hhx", d + i);
        GInputStream *in = g_memory_input_stream_new_from_data(d, len, g_free);
        libmsi_record_set_stream(r, f, in, len, NULL, NULL);
        g_object_unref(in);
    } else if (is_int_type(type))
        libmsi_record_set_int(r, f, atoi(text));
    else
        libmsi_record_set_string(r, f, text);
}

/* each row of a table as its field texts */
static GPtrArray *table_rows(LibmsiDatabase *db, const char *table, TInfo *ti)
{
    GPtrArray *rows = g_ptr_array_new_with_free_func((GDestroyNotify)g_strfreev);
    char *sql = g_strdup_printf("SELECT * FROM `%s`", table);
    LibmsiQuery *q = libmsi_query_new(db, sql, NULL);
    g_free(sql);
    if (q && libmsi_query_execute(q, NULL, NULL)) {
        LibmsiRecord *r;
        while ((r = libmsi_query_fetch(q, NULL))) {
            char **v = g_new0(char *, ti->n + 1);
            for (guint i = 0; i < ti->n; i++)
                v[i] = field_text(r, i + 1, ti->types[i]);
            g_ptr_array_add(rows, v);
            g_object_unref(r);
        }
        libmsi_query_close(q, NULL);
    }
    if (q)
        g_object_unref(q);
    return rows;
}

static char *row_key(char **v, TInfo *ti)
{
    GString *s = g_string_new(NULL);
    for (guint k = 0; k < ti->nk; k++)
        g_string_append_printf(s, "%s%s", k ? "\t" : "", v[ti->keys[k]]);
    return g_string_free(s, FALSE);
}

static GPtrArray *table_names(LibmsiDatabase *db)
{
    GPtrArray *names = g_ptr_array_new_with_free_func(g_free);
    LibmsiQuery *q = libmsi_query_new(db, "SELECT `Name` FROM `_Tables`", NULL);
    if (q && libmsi_query_execute(q, NULL, NULL)) {
        LibmsiRecord *r;
        while ((r = libmsi_query_fetch(q, NULL))) {
            g_ptr_array_add(names, libmsi_record_get_string(r, 1));
            g_object_unref(r);
        }
        libmsi_query_close(q, NULL);
    }
    if (q)
        g_object_unref(q);
    return names;
}

static gboolean has_name(GPtrArray *a, const char *s)
{
    for (guint i = 0; i < a->len; i++)
        if (!strcmp(g_ptr_array_index(a, i), s))
            return TRUE;
    return FALSE;
}

/* one change in the stand-in's form: the fields of one line of the text (see the top) */
static void add_change(GPtrArray *changes, const char *kind, const char *table, char **rest, guint n, ...)
{
    GPtrArray *f = g_ptr_array_new();
    va_list ap;
    const char *s;
    g_ptr_array_add(f, g_strdup(kind));
    g_ptr_array_add(f, g_strdup(table));
    va_start(ap, n);
    while ((s = va_arg(ap, const char *)))
        g_ptr_array_add(f, g_strdup(s));
    va_end(ap);
    for (guint i = 0; i < n; i++)
        g_ptr_array_add(f, g_strdup(rest[i]));
    g_ptr_array_add(f, NULL);
    g_ptr_array_add(changes, g_ptr_array_free(f, FALSE));
}

/* the changes that turn database ref into db */
static GPtrArray *diff(LibmsiDatabase *db, LibmsiDatabase *ref)
{
    GPtrArray *changes = g_ptr_array_new_with_free_func((GDestroyNotify)g_strfreev);
    GPtrArray *tn = table_names(db), *rn = table_names(ref);
    for (guint t = 0; t < tn->len; t++) {
        const char *table = g_ptr_array_index(tn, t);
        TInfo ti, ri;
        if (!tinfo_get(db, table, &ti))
            continue;
        GPtrArray *rows = table_rows(db, table, &ti);
        if (!has_name(rn, table) || !tinfo_get(ref, table, &ri)) {
            GPtrArray *def = g_ptr_array_new();
            GString *keys = g_string_new(NULL);
            for (guint k = 0; k < ti.nk; k++)
                g_string_append_printf(keys, "%s%s", k ? ":" : "", ti.names[ti.keys[k]]);
            for (guint i = 0; i < ti.n; i++) {
                g_ptr_array_add(def, ti.names[i]);
                g_ptr_array_add(def, ti.types[i]);
            }
            add_change(changes, "CREATE", table, (char **)def->pdata, def->len, keys->str, NULL);
            g_ptr_array_free(def, TRUE);
            g_string_free(keys, TRUE);
            for (guint i = 0; i < rows->len; i++)
                add_change(changes, "INSERT", table, g_ptr_array_index(rows, i), ti.n, NULL);
        } else {
            GPtrArray *rrows = table_rows(ref, table, &ri);
            GHashTable *old = g_hash_table_new_full(g_str_hash, g_str_equal, g_free, NULL);
            for (guint i = 0; i < rrows->len; i++)
                g_hash_table_insert(old, row_key(g_ptr_array_index(rrows, i), &ri), g_ptr_array_index(rrows, i));
            for (guint i = 0; i < rows->len; i++) {
                char **v = g_ptr_array_index(rows, i);
                char *key = row_key(v, &ti);
                char **o = g_hash_table_lookup(old, key);
                if (!o)
                    add_change(changes, "INSERT", table, v, ti.n, NULL);
                else {
                    char **kv = g_strsplit(key, "\t", -1);
                    for (guint c = 0; c < ti.n; c++) {
                        int rc = col_index(&ri, ti.names[c]);
                        const char *ov = rc >= 0 ? o[rc] : "";
                        if (strcmp(v[c], ov))
                            add_change(changes, "UPDATE", table, kv, ti.nk, ti.names[c], v[c], ov, NULL);
                    }
                    g_strfreev(kv);
                    g_hash_table_remove(old, key);
                }
                g_free(key);
            }
            for (guint i = 0; i < rrows->len; i++) {
                char **o = g_ptr_array_index(rrows, i);
                char *key = row_key(o, &ri);
                if (g_hash_table_contains(old, key)) {
                    char **kv = g_strsplit(key, "\t", -1);
                    add_change(changes, "DELETE", table, kv, ri.nk, NULL);
                    g_strfreev(kv);
                }
                g_free(key);
            }
            g_hash_table_destroy(old);
            g_ptr_array_free(rrows, TRUE);
            tinfo_free(&ri);
        }
        g_ptr_array_free(rows, TRUE);
        tinfo_free(&ti);
    }
    for (guint t = 0; t < rn->len; t++)
        if (!has_name(tn, g_ptr_array_index(rn, t)))
            add_change(changes, "DROP", g_ptr_array_index(rn, t), NULL, 0, NULL);
    g_ptr_array_free(tn, TRUE);
    g_ptr_array_free(rn, TRUE);
    return changes;
}

#define HEADER "IXTABEX-TRANSFORM 1"

static void write_field(GString *s, const char *f)
{
    for (; *f; f++)
        switch (*f) {
        case '\\': g_string_append(s, "\\\\"); break;
        case '\t': g_string_append(s, "\\t"); break;
        case '\n': g_string_append(s, "\\n"); break;
        case '\r': g_string_append(s, "\\r"); break;
        default: g_string_append_c(s, *f);
        }
}

static char *read_field(const char *f)
{
    GString *s = g_string_new(NULL);
    for (; *f; f++) {
        if (*f == '\\' && f[1]) {
            f++;
            g_string_append_c(s, *f == 't' ? '\t' : *f == 'n' ? '\n' : *f == 'r' ? '\r' : *f);
        } else
            g_string_append_c(s, *f);
    }
    return g_string_free(s, FALSE);
}

/* the changes of a transform in the stand-in's form, or NULL if the file is not one */
static GPtrArray *read_changes(const char *path)
{
    char *text = NULL;
    if (!g_file_get_contents(path, &text, NULL, NULL) || !g_str_has_prefix(text, HEADER "\n")) {
        g_free(text);
        return NULL;
    }
    GPtrArray *changes = g_ptr_array_new_with_free_func((GDestroyNotify)g_strfreev);
    char **lines = g_strsplit(text + strlen(HEADER) + 1, "\n", -1);
    for (char **l = lines; *l; l++) {
        if (!**l)
            continue;
        char **f = g_strsplit(*l, "\t", -1);
        for (char **p = f; *p; p++) {
            char *u = read_field(*p);
            g_free(*p);
            *p = u;
        }
        if (g_strv_length(f) >= 2)
            g_ptr_array_add(changes, f);
        else
            g_strfreev(f);
    }
    g_strfreev(lines);
    g_free(text);
    return changes;
}

EXPORT int MsiDatabaseGenerateTransformW(intptr_t h, intptr_t ref, const uint16_t *file, int r1, int r2)
{
    Db *d = get(h, H_DB), *rd = get(ref, H_DB);
    if (!d || !rd)
        return ERROR_INVALID_HANDLE;
    GPtrArray *changes = diff(d->db, rd->db);
    GString *s = g_string_new(HEADER "\n");
    for (guint i = 0; i < changes->len; i++) {
        char **f = g_ptr_array_index(changes, i);
        for (guint j = 0; f[j]; j++) {
            if (j)
                g_string_append_c(s, '\t');
            write_field(s, f[j]);
        }
        g_string_append_c(s, '\n');
    }
    char *p = upath(file);
    gboolean ok = p && g_file_set_contents(p, s->str, s->len, NULL);
    g_free(p);
    g_string_free(s, TRUE);
    g_ptr_array_free(changes, TRUE);
    return ok ? ERROR_SUCCESS : ERROR_FUNCTION_FAILED;
}

/* the stand-in's form has no summary stream: the transform file only has to be there */
EXPORT int MsiCreateTransformSummaryInfoW(intptr_t h, intptr_t ref, const uint16_t *file, int errors, int validation)
{
    if (!get(h, H_DB) || !get(ref, H_DB))
        return ERROR_INVALID_HANDLE;
    char *p = upath(file);
    gboolean ok = p && g_file_test(p, G_FILE_TEST_IS_REGULAR);
    g_free(p);
    return ok ? ERROR_SUCCESS : ERROR_OPEN_FAILED;
}

/* the SQL type of a column type string such as "s72", "L0", "I2", "v0" */
static char *sql_type(const char *name, const char *type)
{
    char c = g_ascii_tolower(type[0]);
    int n = atoi(type + 1);
    const char *base = c == 'v' ? "OBJECT" : (c == 'i' || c == 'j') ? (n == 2 ? "SHORT" : "LONG") : NULL;
    char *b = base ? g_strdup(base) : n ? g_strdup_printf("CHAR(%d)", n) : g_strdup("LONGCHAR");
    char *s = g_strdup_printf("`%s` %s%s%s", name, b, g_ascii_islower(type[0]) ? " NOT NULL" : "",
        c == 'l' ? " LOCALIZABLE" : "");
    g_free(b);
    return s;
}

/* "WHERE `k1` = ? AND ..." with the key values from field `first` of p on */
static void where_keys(GString *sql, LibmsiRecord *p, guint first, TInfo *ti, char **keys)
{
    g_string_append(sql, " WHERE ");
    for (guint k = 0; k < ti->nk && keys[k]; k++) {
        g_string_append_printf(sql, "%s`%s` = ?", k ? " AND " : "", ti->names[ti->keys[k]]);
        field_set(p, first + k, ti->types[ti->keys[k]], keys[k]);
    }
}

static gboolean apply_change(LibmsiDatabase *db, char **f)
{
    const char *kind = f[0], *table = f[1];
    guint n = g_strv_length(f);
    GString *sql = g_string_new(NULL);
    LibmsiRecord *p = NULL;
    TInfo ti = { 0 };
    gboolean ok = FALSE;
    if (!strcmp(kind, "CREATE") && n >= 5) {
        g_string_printf(sql, "CREATE TABLE `%s` (", table);
        for (guint i = 3; i + 1 < n; i += 2) {
            char *c = sql_type(f[i], f[i + 1]);
            g_string_append_printf(sql, "%s%s", i > 3 ? ", " : "", c);
            g_free(c);
        }
        char **keys = g_strsplit(f[2], ":", -1);
        for (char **k = keys; *k; k++)
            g_string_append_printf(sql, "%s`%s`", k == keys ? " PRIMARY KEY " : ", ", *k);
        g_strfreev(keys);
        g_string_append(sql, ")");
        ok = run(db, sql->str, NULL);
    } else if (!strcmp(kind, "DROP")) {
        g_string_printf(sql, "DROP TABLE `%s`", table);
        ok = run(db, sql->str, NULL);
    } else if (tinfo_get(db, table, &ti)) {
        if (!strcmp(kind, "INSERT") && n - 2 == ti.n) {
            p = libmsi_record_new(ti.n);
            g_string_printf(sql, "INSERT INTO `%s` (", table);
            for (guint i = 0; i < ti.n; i++) {
                g_string_append_printf(sql, "%s`%s`", i ? "," : "", ti.names[i]);
                field_set(p, i + 1, ti.types[i], f[i + 2]);
            }
            g_string_append(sql, ") VALUES (");
            for (guint i = 0; i < ti.n; i++)
                g_string_append(sql, i ? ",?" : "?");
            g_string_append(sql, ")");
            ok = run(db, sql->str, p);
        } else if (!strcmp(kind, "UPDATE") && n == 5 + ti.nk && col_index(&ti, f[2]) >= 0) {
            p = libmsi_record_new(1 + ti.nk);
            g_string_printf(sql, "UPDATE `%s` SET `%s` = ?", table, f[2]);
            field_set(p, 1, ti.types[col_index(&ti, f[2])], f[3]);
            where_keys(sql, p, 2, &ti, f + 5);
            ok = run(db, sql->str, p);
        } else if (!strcmp(kind, "DELETE") && n == 2 + ti.nk) {
            p = libmsi_record_new(ti.nk);
            g_string_printf(sql, "DELETE FROM `%s`", table);
            where_keys(sql, p, 1, &ti, f + 2);
            ok = run(db, sql->str, p);
        }
        tinfo_free(&ti);
    }
    if (p)
        g_object_unref(p);
    g_string_free(sql, TRUE);
    return ok;
}

/* fills the temporary _TransformView with the changes */
static gboolean fill_view(Db *d, GPtrArray *changes)
{
    /* fails harmlessly when an earlier view transform made it already */
    run(d->db, "CREATE TABLE `_TransformView` (`Table` CHAR(0) NOT NULL TEMPORARY, "
        "`Column` CHAR(0) NOT NULL TEMPORARY, `Row` CHAR(0) TEMPORARY, `Data` CHAR(0) TEMPORARY, "
        "`Current` CHAR(0) TEMPORARY PRIMARY KEY `Table`, `Column`, `Row`) HOLD", NULL);
    /* column types of tables created by the transform, to leave stream data out of rows */
    GHashTable *created = g_hash_table_new_full(g_str_hash, g_str_equal, NULL, (GDestroyNotify)g_strfreev);
    gboolean ok = TRUE;
    for (guint i = 0; i < changes->len; i++) {
        char **f = g_ptr_array_index(changes, i);
        guint n = g_strv_length(f);
        const char *column = f[0];
        char *row = NULL;
        const char *data = NULL, *current = NULL;
        if (!strcmp(f[0], "CREATE")) {
            GPtrArray *types = g_ptr_array_new();
            for (guint j = 4; j < n; j += 2)
                g_ptr_array_add(types, g_strdup(f[j]));
            g_ptr_array_add(types, NULL);
            g_hash_table_insert(created, f[1], g_ptr_array_free(types, FALSE));
        } else if (!strcmp(f[0], "INSERT")) {
            TInfo ti = { 0 };
            char **types = g_hash_table_lookup(created, f[1]);
            gboolean have = !types && tinfo_get(d->db, f[1], &ti);
            for (guint j = 2; j < n; j++) {
                const char *t = types ? types[j - 2] : have && j - 2 < ti.n ? ti.types[j - 2] : "s";
                if (t && g_ascii_tolower(t[0]) == 'v')
                    f[j][0] = 0;
            }
            if (have)
                tinfo_free(&ti);
            row = g_strjoinv("\t", f + 2);
        } else if (!strcmp(f[0], "UPDATE") && n >= 5) {
            TInfo ti = { 0 };
            /* stream cells hold file paths in the program: their bytes are left out */
            gboolean stream = tinfo_get(d->db, f[1], &ti) && col_index(&ti, f[2]) >= 0
                && g_ascii_tolower(ti.types[col_index(&ti, f[2])][0]) == 'v';
            if (ti.names)
                tinfo_free(&ti);
            column = f[2];
            data = stream ? "" : f[3];
            current = stream ? "" : f[4];
            row = g_strjoinv("\t", f + 5);
        } else if (!strcmp(f[0], "DELETE"))
            row = g_strjoinv("\t", f + 2);
        LibmsiRecord *p = libmsi_record_new(5);
        libmsi_record_set_string(p, 1, f[1]);
        libmsi_record_set_string(p, 2, column);
        libmsi_record_set_string(p, 3, row);
        libmsi_record_set_string(p, 4, data);
        libmsi_record_set_string(p, 5, current);
        ok = run(d->db, "INSERT INTO `_TransformView` (`Table`,`Column`,`Row`,`Data`,`Current`) "
            "VALUES (?,?,?,?,?) TEMPORARY", p) && ok;
        g_object_unref(p);
        g_free(row);
    }
    g_hash_table_destroy(created);
    return ok;
}

/* a Windows transform is an OLE compound file */
static gboolean is_ole(const char *path)
{
    static const guint8 sig[8] = { 0xd0, 0xcf, 0x11, 0xe0, 0xa1, 0xb1, 0x1a, 0xe1 };
    guint8 b[8] = { 0 };
    FILE *f = fopen(path, "rb");
    gboolean ok = f && fread(b, 1, 8, f) == 8 && !memcmp(b, sig, 8);
    if (f)
        fclose(f);
    return ok;
}

EXPORT int MsiDatabaseApplyTransformW(intptr_t h, const uint16_t *file, int flags)
{
    Db *d = get(h, H_DB);
    if (!d)
        return ERROR_INVALID_HANDLE;
    char *p = upath(file);
    if (!p || !g_file_test(p, G_FILE_TEST_IS_REGULAR)) {
        g_free(p);
        return ERROR_OPEN_FAILED;
    }
    GPtrArray *changes = read_changes(p);
    gboolean ok = TRUE;
    if (!changes && (flags & 0x100) && is_ole(p)) {
        /* a Windows transform: apply it to a copy of the database and compare */
        char *tmp = NULL;
        int fd = g_file_open_tmp("msiXXXXXX.msi", &tmp, NULL);
        GFile *src = g_file_new_for_path(d->path), *dst = g_file_new_for_path(tmp);
        LibmsiDatabase *copy = NULL;
        if (fd >= 0)
            close(fd);
        if (fd >= 0 && g_file_copy(src, dst, G_FILE_COPY_OVERWRITE, NULL, NULL, NULL, NULL))
            copy = libmsi_database_new(tmp, LIBMSI_DB_FLAGS_TRANSACT, NULL, NULL);
        ok = copy && libmsi_database_apply_transform(copy, p, NULL);
        if (ok)
            changes = diff(copy, d->db);
        if (copy)
            g_object_unref(copy);
        g_object_unref(src);
        g_object_unref(dst);
        if (tmp)
            g_unlink(tmp);
        g_free(tmp);
    } else if (!changes)
        ok = is_ole(p) && libmsi_database_apply_transform(d->db, p, NULL);
    g_free(p);
    if (changes) {
        if (flags & 0x100)
            ok = fill_view(d, changes);
        else
            for (guint i = 0; i < changes->len; i++)
                ok = apply_change(d->db, g_ptr_array_index(changes, i)) && ok;
        g_ptr_array_free(changes, TRUE);
    }
    return ok ? ERROR_SUCCESS : ERROR_INSTALL_TRANSFORM_FAILURE;
}
