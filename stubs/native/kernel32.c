/* Stand-in for the Windows kernel32.dll calls the program makes: LoadLibrary, GetProcAddress,
 * FreeLibrary (over dlopen/dlsym/dlclose) and GetShortPathName/GetLongPathName (8.3 aliases).
 * LoadLibrary resolves a bare name against the program folder, i.e. the folder holding this
 * library (the build changes the current directory). Short names are computed, Windows style
 * ("Program Files" -> "PROGRA~1"); the ~N number counts the siblings with the same alias stem
 * in alphabetical order when the folder exists on disk (Windows numbers them by creation), so
 * a path need not exist to get its short form (Windows paths such as C:\Program Files have no
 * folder here). A long name is found back by looking for the entry with that name or alias
 * in each folder, so GetLongPathName fails (returns 0) for a path that does not exist.
 * Strings are ANSI (UTF-8) as the program's imports pass them. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <dirent.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

void *LoadLibrary(const char *name)
{
	Dl_info info;
	char path[4096];
	if (strchr(name, '/') == NULL && dladdr((void *)LoadLibrary, &info) && info.dli_fname) {
		const char *slash = strrchr(info.dli_fname, '/');
		int dirlen = slash ? (int)(slash - info.dli_fname + 1) : 0;
		snprintf(path, sizeof path, "%.*s%s", dirlen, info.dli_fname, name);
		name = path;
	}
	/* kept loaded after FreeLibrary: a library of GObject types (libgcab) cannot be unloaded and
	   loaded again, since its types stay registered */
	return dlopen(name, RTLD_NOW | RTLD_NODELETE);
}

void *GetProcAddress(void *lib, const char *name)
{
	return lib ? dlsym(lib, name) : NULL;
}

int FreeLibrary(void *lib)
{
	return lib && dlclose(lib) == 0;
}

/* True when name already is a valid 8.3 name (any case), which Windows keeps as it is. */
static int is_short(const char *name)
{
	const char *dot = strchr(name, '.');
	size_t len = strlen(name);
	if (len == 0 || strpbrk(name, " +,;=[]") || dot == name)
		return len != 0 && (strcmp(name, ".") == 0 || strcmp(name, "..") == 0);
	if (dot == NULL)
		return len <= 8;
	return strchr(dot + 1, '.') == NULL && dot - name <= 8 && len - (dot - name) - 1 <= 3;
}

/* The alias stem: upper case, no spaces or dots but the last one, bad characters as '_';
 * up to 6 characters of base and 3 of extension ("Program Files" -> "PROGRA", ""). */
static void stem(const char *name, char *base, char *ext)
{
	const char *dot = strrchr(name, '.') == name ? NULL : strrchr(name, '.');
	int nb = 0, ne = 0;
	for (const char *p = name; *p && p != dot && nb < 6; p++)
		if (*p != ' ' && *p != '.')
			base[nb++] = strchr("+,;=[]", *p) ? '_' : toupper((unsigned char)*p);
	for (const char *p = dot ? dot + 1 : ""; *p && ne < 3; p++)
		if (*p != ' ')
			ext[ne++] = strchr("+,;=[]", *p) ? '_' : toupper((unsigned char)*p);
	base[nb] = ext[ne] = 0;
}

/* Short form of name inside folder dir (dir may not exist). */
static void alias(const char *dir, const char *name, char *out, size_t cap)
{
	char base[8], ext[4], other_base[8], other_ext[4], tilde[12];
	struct dirent **list;
	int n = 1, count;
	if (is_short(name)) {
		snprintf(out, cap, "%s", name);
		return;
	}
	stem(name, base, ext);
	count = scandir(*dir ? dir : ".", &list, NULL, alphasort);
	for (int i = 0; i < count; i++) {
		if (strcmp(list[i]->d_name, name) < 0 && !is_short(list[i]->d_name)) {
			stem(list[i]->d_name, other_base, other_ext);
			n += strcmp(other_base, base) == 0 && strcmp(other_ext, ext) == 0;
		}
		free(list[i]);
	}
	if (count >= 0)
		free(list);
	snprintf(tilde, sizeof tilde, "~%d", n);
	snprintf(out, cap, "%.*s%s%s%s", (int)(8 - strlen(tilde)), base, tilde, *ext ? "." : "", ext);
}

/* Walks the path a component at a time, keeping its separators; disk is the long path so far
 * in '/' form. toLong: each component is replaced by the entry in the folder whose name or
 * alias it matches (fails when there is none); else by its alias. */
static int convert(const char *in, char *out, size_t cap, int toLong)
{
	char disk[4096] = "", part[1024], conv[1024];
	size_t o = 0, d = 0;
	const char *p = in;
	while (*p) {
		size_t len = strcspn(p, "/\\");
		snprintf(part, sizeof part, "%.*s", (int)len, p);
		if (len == 0 || (o == 0 && part[len - 1] == ':'))
			snprintf(conv, sizeof conv, "%s", part);
		else if (!toLong)
			alias(disk, part, conv, sizeof conv);
		else {
			DIR *folder = opendir(*disk ? disk : ".");
			struct dirent *entry;
			conv[0] = 0;
			while (folder && (entry = readdir(folder)) != NULL) {
				char entry_alias[256];
				alias(disk, entry->d_name, entry_alias, sizeof entry_alias);
				if (strcasecmp(entry->d_name, part) == 0 || strcasecmp(entry_alias, part) == 0) {
					snprintf(conv, sizeof conv, "%s", entry->d_name);
					break;
				}
			}
			if (folder)
				closedir(folder);
			if (!conv[0])
				return -1;
		}
		o += snprintf(out + o, o < cap ? cap - o : 0, "%s%.1s", conv, p + len);
		d += snprintf(disk + d, d < sizeof disk ? sizeof disk - d : 0, "%s%s", conv, p[len] ? "/" : "");
		p += len + (p[len] != 0);
	}
	if (o == 0 && *in == 0)
		return -1;
	return (int)o;
}

/* Windows return convention: the length written, or the size needed (with the terminating
 * zero) when the buffer is too small, or 0 on failure. */
static unsigned int copy_out(const char *in, char *buf, unsigned int size, int toLong)
{
	char tmp[4096];
	int n = convert(in, tmp, sizeof tmp, toLong);
	if (n < 0 || n >= (int)sizeof tmp)
		return 0;
	if ((unsigned int)n >= size)
		return n + 1;
	memcpy(buf, tmp, n + 1);
	return n;
}

unsigned int GetShortPathName(const char *longPath, char *shortPath, unsigned int size)
{
	return copy_out(longPath, shortPath, size, 0);
}

unsigned int GetLongPathName(const char *shortPath, char *longPath, unsigned int size)
{
	return copy_out(shortPath, longPath, size, 1);
}
