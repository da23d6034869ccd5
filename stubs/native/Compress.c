/* Stand-in for the product's Compress.dll (cabinet maker), over Debian's libgcab. The program
 * looks its functions up by name (GetProcAddress) and calls them through CallNativeFunc:
 *   Compress(path, name, files[], keys[], count, size, callback): packs the files, in order,
 *     into <path>/<name>1.cab, <name>2.cab ... (MSZIP), each member named by its File key;
 *     a new cabinet is started before the next file would take the cabinet past size bytes
 *     (counted on the files' uncompressed sizes; 0 = no limit; a file larger than the limit
 *     gets a cabinet of its own). callback is called once per file as it is written.
 *     Returns the number of cabinets written, 0 on failure.
 *   GetCabInfo(cab): the number of files in the cabinet (0 when it cannot be read).
 *   ExtractFilesFromCab(cab, path): extracts every file of the cabinet into the folder path.
 * Strings are ANSI (UTF-8) as the program's imports pass them. */
#include <libgcab.h>
#include <sys/stat.h>

typedef void (*file_done)(void);

static gboolean on_file(GCabFile *file, gpointer callback)
{
	if (callback)
		((file_done)callback)();
	return TRUE;
}

static gboolean write_cab(GCabCabinet *cab, const char *path, const char *name, int number, file_done callback)
{
	gboolean sep = *path && path[strlen(path) - 1] != '/' && path[strlen(path) - 1] != '\\';
	gchar *fname = g_strdup_printf("%s%s%s%d.cab", path, sep ? "/" : "", name, number);
	GFile *file = g_file_new_for_path(fname);
	GOutputStream *out = G_OUTPUT_STREAM(g_file_replace(file, NULL, FALSE, G_FILE_CREATE_NONE, NULL, NULL));
	gboolean ok = out && gcab_cabinet_write(cab, out, on_file, NULL, callback, NULL, NULL);
	if (out)
		g_object_unref(out);
	g_object_unref(file);
	g_free(fname);
	return ok;
}

int Compress(const char *path, const char *name, const char **files, const char **keys, int count,
	int size, file_done callback)
{
	GCabCabinet *cab = NULL;
	GCabFolder *folder = NULL;
	long long used = 0;
	int cabs = 0;
	for (int i = 0; i < count; i++) {
		struct stat st;
		GFile *source = g_file_new_for_path(files[i]);
		GCabFile *member = gcab_file_new_with_file(keys[i], source);
		long long length = stat(files[i], &st) == 0 ? st.st_size : 0;
		g_object_unref(source);
		if (cab && size > 0 && used + length > size) {
			gboolean ok = write_cab(cab, path, name, ++cabs, callback);
			g_clear_object(&cab);
			if (!ok)
				return 0;
		}
		if (!cab) {
			cab = gcab_cabinet_new();
			folder = gcab_folder_new(GCAB_COMPRESSION_MSZIP);
			gcab_cabinet_add_folder(cab, folder, NULL);
			g_object_unref(folder);
			used = 0;
		}
		if (!gcab_folder_add_file(folder, member, FALSE, NULL, NULL)) {
			g_object_unref(member);
			g_object_unref(cab);
			return 0;
		}
		g_object_unref(member);
		used += length;
	}
	if (cab) {
		gboolean ok = write_cab(cab, path, name, ++cabs, callback);
		g_object_unref(cab);
		if (!ok)
			return 0;
	}
	return cabs;
}

static GCabCabinet *load_cab(const char *name)
{
	GFile *file = g_file_new_for_path(name);
	GInputStream *in = G_INPUT_STREAM(g_file_read(file, NULL, NULL));
	GCabCabinet *cab = gcab_cabinet_new();
	if (!in || !gcab_cabinet_load(cab, in, NULL, NULL))
		g_clear_object(&cab);
	if (in)
		g_object_unref(in);
	g_object_unref(file);
	return cab;
}

unsigned short GetCabInfo(const char *name)
{
	GCabCabinet *cab = load_cab(name);
	unsigned int files = 0;
	if (!cab)
		return 0;
	GPtrArray *folders = gcab_cabinet_get_folders(cab);
	for (guint i = 0; i < folders->len; i++)
		files += gcab_folder_get_nfiles(g_ptr_array_index(folders, i));
	g_object_unref(cab);
	return (unsigned short)files;
}

int ExtractFilesFromCab(const char *name, const char *path)
{
	GCabCabinet *cab = load_cab(name);
	GFile *dir = g_file_new_for_path(path);
	gboolean ok = cab && gcab_cabinet_extract_simple(cab, dir, NULL, NULL, NULL, NULL);
	g_object_unref(dir);
	if (cab)
		g_object_unref(cab);
	return ok;
}
