/*
 * Stand-in for the Windows user32.dll on Linux under Mono.
 *
 * mineTix.Common.WinControls' ucMonitorCommandList P/Invokes "user32.dll" SendMessage to ask a
 * combo box whether its drop-down list is open (CB_GETDROPPEDSTATE) before it refreshes the
 * list. Mono finds this library in its place by name when it is built as libuser32.so beside
 * mineTix.Common.WinControls.dll (user32.targets does that in the build). The window handle is
 * one of Mono's own, which no native library can ask, so SendMessage answers 0 for every
 * message: for CB_GETDROPPEDSTATE that is "the list is closed", and the refresh goes ahead.
 *
 * Marshalling as ucMonitorCommandList declares it: int SendMessage(IntPtr, int, IntPtr, IntPtr).
 *
 * mineTix.Common's tvShell32Access calls DestroyIcon on the icon handles the shell32 stand-in
 * hands out, which are libgdiplus bitmaps: they are released with GdipDisposeImage.
 */
#include <dlfcn.h>
#include <stddef.h>
#include <stdint.h>

int32_t SendMessage(void *hwnd, int32_t wMsg, void *wParam, void *lParam)
{
	return 0;
}

int32_t DestroyIcon(void *hIcon)
{
	void *gdiplus;
	int32_t (*dispose)(void *);
	if (hIcon == NULL || (gdiplus = dlopen("libgdiplus.so.0", RTLD_NOW)) == NULL
		|| (dispose = (int32_t (*)(void *))dlsym(gdiplus, "GdipDisposeImage")) == NULL)
		return 0;
	return dispose(hIcon) == 0;
}
