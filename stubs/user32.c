/*
 * Stand-in for user32.dll, the Windows user interface library (not on this system).
 * Built as libuser32.so, which Mono loads for DllImport("user32.dll").
 * CursorLoader asks it to load a cursor file; there is no Windows cursor loader here,
 * so it returns no cursor handle and the default pointer shows.
 */
#include <stddef.h>

void *LoadCursorFromFile(const char *path)
{
	(void)path;
	return NULL;
}
