/* Stand-in for the product's CreateSetup.dll, which writes the settings and files of a build's
 * setup.exe (the bootstrapper; here the plain script stubs/setup.exe). Each call appends
 * records to that file, each a line "<id> <length>" and then <length> bytes, which the script
 * reads back:
 *   CreateExe(noargs, commandline): commandline is "4 <setup.exe> /n "<product>" /v <icon>
 *     [/d "<package>"] [/a <runtime> /w <runtime>]"; every "/x value" becomes a record x.
 *     The line is split here, honouring quotes, so noargs (the caller's token count) is not
 *     needed. Returns 0, or 1 when the file cannot be written.
 *   InsertFile(file, toInsert, numb): appends the bytes of toInsert as record numb (104 = the
 *     package). Returns nonzero on success.
 * Strings are ANSI (UTF-8) as the program's imports pass them. */
#include <stdio.h>
#include <string.h>

/* Opens a path the program built Windows-style ("dir\\setup.exe"), separators as on this system. */
static FILE *open_path(const char *path, const char *mode)
{
	char p[4096];
	size_t i;
	for (i = 0; path[i] && i + 1 < sizeof p; i++)
		p[i] = path[i] == '\\' ? '/' : path[i];
	p[i] = 0;
	return fopen(p, mode);
}

/* Copies the next token of *line (quotes group, and are dropped) into tok. */
static int next_token(const char **line, char *tok, size_t cap)
{
	const char *p = *line;
	size_t n = 0;
	int quoted = 0;
	while (*p == ' ')
		p++;
	if (!*p)
		return 0;
	for (; *p && (quoted || *p != ' '); p++)
		if (*p == '"')
			quoted = !quoted;
		else if (n + 1 < cap)
			tok[n++] = *p;
	tok[n] = 0;
	*line = p;
	return 1;
}

int CreateExe(int noargs, const char *commandline)
{
	char exe[4096], opt[4096], value[4096];
	FILE *f;
	if (!next_token(&commandline, exe, sizeof exe) || !next_token(&commandline, exe, sizeof exe)
		|| (f = open_path(exe, "ab")) == NULL)
		return 1;
	while (next_token(&commandline, opt, sizeof opt))
		if (opt[0] == '/' && opt[1] && next_token(&commandline, value, sizeof value))
			fprintf(f, "%s %zu\n%s", opt + 1, strlen(value), value);
	return fclose(f) == 0 ? 0 : 1;
}

int InsertFile(const char *file, const char *toInsert, int numb)
{
	char buf[65536];
	size_t n;
	long size;
	int ok;
	FILE *in = open_path(toInsert, "rb"), *out;
	if (in == NULL)
		return 0;
	if ((out = open_path(file, "ab")) == NULL) {
		fclose(in);
		return 0;
	}
	fseek(in, 0, SEEK_END);
	size = ftell(in);
	rewind(in);
	fprintf(out, "%d %ld\n", numb, size);
	while ((n = fread(buf, 1, sizeof buf, in)) > 0)
		fwrite(buf, 1, n, out);
	ok = !ferror(in);
	fclose(in);
	return fclose(out) == 0 && ok;
}
