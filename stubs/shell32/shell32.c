/*
 * Stand-in for the Windows shell (shell32.dll) on Linux under Mono.
 *
 * mineTix.Common's tvShell32Access P/Invokes "shell32.dll". Mono finds this library in its
 * place by name when it is built as libshell32.so beside mineTix.Common.dll (shell32.targets
 * does that in the build). It holds only the three functions the code calls, with the
 * marshalling tvShell32Access declares (no CharSet: strings are char* in UTF-8 under Mono;
 * bool is a 4-byte BOOL; IntPtr is pointer-sized):
 *
 *   SHGetSpecialFolderPath  CSIDL_COMMON_APPDATA (0x23) -> $XDG_DATA_HOME, else $HOME/.local/share,
 *                           else /var/tmp; CSIDL_PROGRAM_FILES (0x26) -> /opt; any other folder
 *                           gives FALSE and an empty path.
 *   ShellExecute            opens the file with xdg-open, not waiting for it; returns 42 (above
 *                           32 is success) or 2 (SE_ERR_FNF) when the file does not exist.
 *   SHGetFileInfo           display name = the file's last path part; hIcon = a new blank 32x32
 *                           bitmap made by libgdiplus (what Mono's Icon.FromHandle takes as an
 *                           icon there), released by the user32 stand-in's DestroyIcon; returns
 *                           0, and hIcon 0, when the file does not exist.
 */
#include <dlfcn.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include <sys/stat.h>
#include <sys/wait.h>

#define MAX_PATH 260
#define CSIDL_COMMON_APPDATA 0x23
#define CSIDL_PROGRAM_FILES 0x26
#define SHGFI_ICON 0x100
#define SHGFI_DISPLAYNAME 0x200
#define PIXEL_FORMAT_32BPP_ARGB 0x26200A
#define GDIPLUS_NOT_INITIALIZED 18

/* Same layout as the SHFILEINFO struct declared in tvShell32Access. */
typedef struct
{
	void *hIcon;
	int32_t iIcon;
	uint32_t dwAttributes;
	char szDisplayName[MAX_PATH];
	char szTypeName[80];
} SHFILEINFO;

static void copy_path(char *dest, const char *a, const char *b)
{
	size_t n = strlen(a);
	if (n > MAX_PATH - 1)
		n = MAX_PATH - 1;
	memcpy(dest, a, n);
	dest[n] = '\0';
	if (b != NULL)
		strncat(dest, b, MAX_PATH - 1 - n);
}

/* GdiplusStartupInput: version 1, no debug callback, background thread, codecs. */
typedef struct
{
	uint32_t version;
	void *debugEventCallback;
	int32_t suppressBackgroundThread;
	int32_t suppressExternalCodecs;
} GDIPLUS_STARTUP_INPUT;

/* A blank icon, made with libgdiplus, the library Mono's System.Drawing uses; GDI+ is started
   here when System.Drawing has not started it yet. NULL when it can't be had. */
static void *blank_icon(void)
{
	void *icon = NULL;
	void *gdiplus;
	uintptr_t token;
	GDIPLUS_STARTUP_INPUT input = { 1, NULL, 0, 0 };
	int32_t (*create)(int32_t, int32_t, int32_t, int32_t, void *, void **);
	int32_t (*startup)(uintptr_t *, const GDIPLUS_STARTUP_INPUT *, void *);
	if ((gdiplus = dlopen("libgdiplus.so.0", RTLD_NOW)) == NULL
		|| (create = (int32_t (*)(int32_t, int32_t, int32_t, int32_t, void *, void **))dlsym(gdiplus, "GdipCreateBitmapFromScan0")) == NULL
		|| (startup = (int32_t (*)(uintptr_t *, const GDIPLUS_STARTUP_INPUT *, void *))dlsym(gdiplus, "GdiplusStartup")) == NULL)
		return NULL;
	if (create(32, 32, 0, PIXEL_FORMAT_32BPP_ARGB, NULL, &icon) == GDIPLUS_NOT_INITIALIZED
		&& startup(&token, &input, NULL) == 0)
		create(32, 32, 0, PIXEL_FORMAT_32BPP_ARGB, NULL, &icon);
	return icon;
}

int32_t SHGetSpecialFolderPath(void *hwndOwner, char *lpszPath, int32_t nFolder, int32_t fCreate)
{
	const char *dir;
	lpszPath[0] = '\0';
	switch (nFolder)
	{
	case CSIDL_COMMON_APPDATA:
		if ((dir = getenv("XDG_DATA_HOME")) != NULL && dir[0] == '/')
			copy_path(lpszPath, dir, NULL);
		else if ((dir = getenv("HOME")) != NULL && dir[0] == '/')
			copy_path(lpszPath, dir, "/.local/share");
		else
			copy_path(lpszPath, "/var/tmp", NULL);
		return 1;
	case CSIDL_PROGRAM_FILES:
		copy_path(lpszPath, "/opt", NULL);
		return 1;
	default:
		return 0;
	}
}

intptr_t ShellExecute(void *handle, const char *operation, const char *file,
	const char *parameters, const char *directory, int32_t cmdShow)
{
	struct stat st;
	pid_t pid;
	if (file == NULL || stat(file, &st) != 0)
		return 2;
	/* The middle child exits at once, so the opener is not left as a child of this process. */
	pid = fork();
	if (pid == 0)
	{
		if (fork() == 0)
		{
			execlp("xdg-open", "xdg-open", file, (char *)NULL);
			_exit(127);
		}
		_exit(0);
	}
	if (pid < 0)
		return 0;
	waitpid(pid, NULL, 0);
	return 42;
}

void *SHGetFileInfo(const char *pszPath, uint32_t dwFileAttributes, SHFILEINFO *psfi,
	uint32_t cbSizeFileInfo, uint32_t uFlags)
{
	struct stat st;
	const char *name;
	if (uFlags & SHGFI_ICON)
		psfi->hIcon = NULL;
	if (pszPath == NULL || stat(pszPath, &st) != 0)
		return NULL;
	if (uFlags & SHGFI_DISPLAYNAME)
	{
		name = strrchr(pszPath, '/');
		copy_path(psfi->szDisplayName, name != NULL ? name + 1 : pszPath, NULL);
	}
	if (uFlags & SHGFI_ICON)
	{
		psfi->hIcon = blank_icon();
		psfi->iIcon = 0;
	}
	return (void *)1;
}
