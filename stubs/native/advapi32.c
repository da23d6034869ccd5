/* Stand-in for the Windows advapi32.dll calls the program makes: RegOpenKey and
 * RegOverridePredefKey, with which RegistryConvert redirects HKEY_CLASSES_ROOT and
 * HKEY_LOCAL_MACHINE to subkeys of HKEY_CURRENT_USER while files self-register.
 * A key handle here is an entry in a table that records the root (after any override) and the
 * subkey path; RegOverridePredefKey records which key a predefined root is redirected to (a null
 * key restores it). What it cannot do: there is no native registry here. Mono's
 * Microsoft.Win32.Registry keeps its own store (~/.mono/registry) and never sees these handles or
 * overrides, and no registry writes go through this library, so the redirect changes where
 * nothing is written (a Windows DLL's DllRegisterServer cannot be loaded here anyway). The
 * calls succeed and remember the redirect; a key is not checked for existence. */
#include <stdint.h>
#include <string.h>
#include <strings.h>

#define ERROR_SUCCESS 0
#define ERROR_INVALID_HANDLE 6
#define ERROR_OUTOFMEMORY 14
#define PREDEF_FIRST ((intptr_t)(int32_t)0x80000000) /* HKEY_CLASSES_ROOT */
#define NPREDEF 7                                    /* ... HKEY_DYN_DATA */

static struct key { intptr_t root; char path[1024]; } keys[256];
static int nkeys;
static intptr_t overrides[NPREDEF];

static int is_predef(intptr_t h)
{
	return h >= PREDEF_FIRST && h < PREDEF_FIRST + NPREDEF;
}

static struct key *lookup(intptr_t h)
{
	for (int i = 0; i < nkeys; i++)
		if ((intptr_t)&keys[i] == h)
			return &keys[i];
	return NULL;
}

intptr_t RegOpenKey(intptr_t key, const char *subKey, intptr_t *result)
{
	struct key *parent = NULL, k;
	*result = 0;
	if (is_predef(key) && overrides[key - PREDEF_FIRST])
		key = overrides[key - PREDEF_FIRST];
	if (!is_predef(key) && (parent = lookup(key)) == NULL)
		return ERROR_INVALID_HANDLE;
	k.root = parent ? parent->root : key;
	strcpy(k.path, parent ? parent->path : "");
	if (subKey && subKey[0] && k.path[0])
		strncat(k.path, "\\", sizeof k.path - strlen(k.path) - 1);
	if (subKey)
		strncat(k.path, subKey, sizeof k.path - strlen(k.path) - 1);
	for (int i = 0; i < nkeys; i++)
		if (keys[i].root == k.root && strcasecmp(keys[i].path, k.path) == 0) {
			*result = (intptr_t)&keys[i];
			return ERROR_SUCCESS;
		}
	if (nkeys == (int)(sizeof keys / sizeof keys[0]))
		return ERROR_OUTOFMEMORY;
	keys[nkeys] = k;
	*result = (intptr_t)&keys[nkeys++];
	return ERROR_SUCCESS;
}

intptr_t RegOverridePredefKey(intptr_t hkey, intptr_t newKey)
{
	if (!is_predef(hkey) || (newKey && !is_predef(newKey) && !lookup(newKey)))
		return ERROR_INVALID_HANDLE;
	overrides[hkey - PREDEF_FIRST] = newKey;
	return ERROR_SUCCESS;
}
