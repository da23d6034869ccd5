/* Stand-in for the Windows user32.dll call the program makes: GetActiveWindow. The program
 * uses the handle only as the owner passed to SHGetSpecialFolderLocation (shell32.dll stand-in),
 * which ignores it; there are no Win32 windows here, so it gives a null handle, as Windows does
 * when the calling thread has no active window. */
#include <stddef.h>

void *GetActiveWindow(void)
{
	return NULL;
}
