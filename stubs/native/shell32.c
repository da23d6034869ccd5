/* Stand-in for the Windows shell32.dll calls the program makes: SHGetSpecialFolderLocation and
 * SHGetPathFromIDList. There is no Windows install here, so each special folder (CSIDL) gives
 * the default path of a Windows XP install on drive C:, with the profile of the user running the
 * program (C:\Documents and Settings\<user>). The "item id list" handed out is a pointer into
 * a table of those paths that lives as long as the program, so it needs no freeing. */
#include <pwd.h>
#include <stdio.h>
#include <string.h>
#include <unistd.h>

#define E_INVALIDARG ((int)0x80070057)
#define MAX_PATH 260

static const struct { int csidl; const char *path; } folders[] = {
	{ 0x00, "%s\\Desktop" },                     /* CSIDL_DESKTOP */
	{ 0x02, "%s\\Start Menu\\Programs" },        /* CSIDL_PROGRAMS */
	{ 0x05, "%s\\My Documents" },                /* CSIDL_PERSONAL */
	{ 0x06, "%s\\Favorites" },                   /* CSIDL_FAVORITES */
	{ 0x07, "%s\\Start Menu\\Programs\\Startup" }, /* CSIDL_STARTUP */
	{ 0x08, "%s\\Recent" },                      /* CSIDL_RECENT */
	{ 0x09, "%s\\SendTo" },                      /* CSIDL_SENDTO */
	{ 0x0b, "%s\\Start Menu" },                  /* CSIDL_STARTMENU */
	{ 0x14, "C:\\Windows\\Fonts" },              /* CSIDL_FONTS */
	{ 0x15, "%s\\Templates" },                   /* CSIDL_TEMPLATES */
	{ 0x16, "C:\\Documents and Settings\\All Users\\Start Menu" }, /* CSIDL_COMMON_STARTMENU */
	{ 0x18, "C:\\Documents and Settings\\All Users\\Start Menu\\Programs\\Startup" }, /* CSIDL_COMMON_STARTUP */
	{ 0x19, "C:\\Documents and Settings\\All Users\\Desktop" }, /* CSIDL_COMMON_DESKTOPDIRECTORY */
	{ 0x1a, "%s\\Application Data" },            /* CSIDL_APPDATA */
	{ 0x1c, "%s\\Local Settings\\Application Data" }, /* CSIDL_LOCAL_APPDATA */
	{ 0x1f, "C:\\Documents and Settings\\All Users\\Favorites" }, /* CSIDL_COMMON_FAVORITES */
	{ 0x23, "C:\\Documents and Settings\\All Users\\Application Data" }, /* CSIDL_COMMON_APPDATA */
	{ 0x24, "C:\\Windows" },                     /* CSIDL_WINDOWS */
	{ 0x25, "C:\\Windows\\System32" },           /* CSIDL_SYSTEM */
	{ 0x26, "C:\\Program Files" },               /* CSIDL_PROGRAM_FILES */
	{ 0x27, "%s\\My Documents\\My Pictures" },   /* CSIDL_MYPICTURES */
	{ 0x28, "%s" },                              /* CSIDL_PROFILE */
	{ 0x2b, "C:\\Program Files\\Common Files" }, /* CSIDL_PROGRAM_FILES_COMMON */
	{ 0x2d, "C:\\Documents and Settings\\All Users\\Templates" }, /* CSIDL_COMMON_TEMPLATES */
	{ 0x2e, "C:\\Documents and Settings\\All Users\\Documents" }, /* CSIDL_COMMON_DOCUMENTS */
};
#define NFOLDERS (sizeof folders / sizeof folders[0])
static char paths[NFOLDERS][MAX_PATH];

int SHGetSpecialFolderLocation(void *owner, int csidl, char **idList)
{
	*idList = NULL;
	for (size_t i = 0; i < NFOLDERS; i++)
		if (folders[i].csidl == csidl) {
			if (!paths[i][0]) {
				char profile[MAX_PATH];
				struct passwd *pw = getpwuid(getuid());
				snprintf(profile, sizeof profile, "C:\\Documents and Settings\\%s", pw ? pw->pw_name : "User");
				snprintf(paths[i], MAX_PATH, folders[i].path, profile);
			}
			*idList = paths[i];
			return 0;
		}
	return E_INVALIDARG;
}

/* Writes the folder's path into path (a buffer of MAX_PATH characters); 0 without a folder. */
int SHGetPathFromIDList(const char *idList, char *path)
{
	if (idList == NULL)
		return 0;
	snprintf(path, MAX_PATH, "%s", idList);
	return 1;
}
