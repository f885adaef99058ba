// Stand-in for the Win32 functions that the bridge and the add-ons call (kernel32.dll,
// user32.dll): GetModuleFileNameA (the host's folder for Widget_Todo's GCAddon), SetCursor (the
// cursor of a mouse mode), IsWindow (a parent window handed to a menu call) and GetLongPathName
// (GEExporter's temporary folder). The dllmaps of TalteVel.dll.config, Widget_Todo.dll.config and
// GEExporter.dll.config route them here.
#include "low_memory.h"

#include <dlfcn.h>
#include <limits.h>
#include <pthread.h>
#include <stdio.h>
#include <string.h>
#include <unistd.h>

#include <string>

namespace
{
	// The instance handle of the host program: the address where 32-bit Windows loads an .exe.
	// The host's XgoGetValtaVoInstance gives the same value.
	const uint32_t HOST_INSTANCE = 0x00400000u;

	// The file of the program that runs this process: for a .NET program under Mono, its main
	// assembly (the .exe that mono was started with), else the executable itself.
	std::string MainProgramFile()
	{
		typedef void* (*GetMainFunction)();
		typedef void* (*GetImageFunction)(void*);
		typedef const char* (*GetFileNameFunction)(void*);
		GetMainFunction getMain = (GetMainFunction)dlsym(RTLD_DEFAULT, "mono_assembly_get_main");
		GetImageFunction getImage = (GetImageFunction)dlsym(RTLD_DEFAULT, "mono_assembly_get_image");
		GetFileNameFunction getFileName = (GetFileNameFunction)dlsym(RTLD_DEFAULT, "mono_image_get_filename");
		if (getMain != 0 && getImage != 0 && getFileName != 0)
		{
			void* assembly = getMain();
			if (assembly != 0)
			{
				const char* fileName = getFileName(getImage(assembly));
				if (fileName != 0 && fileName[0] != 0)
					return fileName;
			}
		}
		char path[PATH_MAX];
		ssize_t length = readlink("/proc/self/exe", path, sizeof(path) - 1);
		if (length <= 0)
			return "";
		path[length] = 0;
		return path;
	}

	uint32_t g_cursor = 0;
	pthread_mutex_t g_cursorLock = PTHREAD_MUTEX_INITIALIZER;

	// The X server that Mono's Windows Forms draws on, opened on first use (libX11 is loaded when
	// needed, since the bridge runs without a screen too).
	struct XWindowAttributesSpace
	{
		char bytes[256];
	};
	typedef void* (*XOpenDisplayFunction)(const char*);
	typedef int (*XErrorHandlerFunction)(void*, void*);
	typedef XErrorHandlerFunction (*XSetErrorHandlerFunction)(XErrorHandlerFunction);
	typedef int (*XGetWindowAttributesFunction)(void*, unsigned long, XWindowAttributesSpace*);
	typedef int (*XSyncFunction)(void*, int);

	pthread_mutex_t g_displayLock = PTHREAD_MUTEX_INITIALIZER;
	void* g_display = 0;
	XSetErrorHandlerFunction g_setErrorHandler = 0;
	XGetWindowAttributesFunction g_getWindowAttributes = 0;
	XSyncFunction g_sync = 0;
	bool g_windowError = false;

	int RecordWindowError(void*, void*)
	{
		g_windowError = true;
		return 0;
	}

	bool OpenDisplay()
	{
		if (g_display != 0)
			return true;
		void* x11 = dlopen("libX11.so.6", RTLD_NOW | RTLD_GLOBAL);
		if (x11 == 0)
			return false;
		XOpenDisplayFunction openDisplay = (XOpenDisplayFunction)dlsym(x11, "XOpenDisplay");
		g_setErrorHandler = (XSetErrorHandlerFunction)dlsym(x11, "XSetErrorHandler");
		g_getWindowAttributes = (XGetWindowAttributesFunction)dlsym(x11, "XGetWindowAttributes");
		g_sync = (XSyncFunction)dlsym(x11, "XSync");
		if (openDisplay == 0 || g_setErrorHandler == 0 || g_getWindowAttributes == 0 || g_sync == 0)
			return false;
		g_display = openDisplay(0);
		return g_display != 0;
	}
}

// GetModuleFileNameA(HMODULE, LPSTR, DWORD): the file of the module; a null handle or the host's
// instance handle stand for the program. The name is cut to size - 1 characters; the result is
// the number of characters copied, 0 for a module that is not known.
WIN32API uint32_t win32_GetModuleFileNameA(void* module, char* fileName, uint32_t size)
{
	uint32_t handle = ToLow(module);
	if (fileName == 0 || size == 0 || (handle != 0 && handle != HOST_INSTANCE))
		return 0;
	std::string path = MainProgramFile();
	uint32_t length = (uint32_t)path.size() < size - 1 ? (uint32_t)path.size() : size - 1;
	memcpy(fileName, path.c_str(), length);
	fileName[length] = 0;
	return length;
}

// SetCursor(HCURSOR): makes the cursor current and gives back the one it replaces.
WIN32API void* win32_SetCursor(void* cursor)
{
	pthread_mutex_lock(&g_cursorLock);
	uint32_t previous = g_cursor;
	g_cursor = ToLow(cursor);
	pthread_mutex_unlock(&g_cursorLock);
	return FromLow(previous);
}

// IsWindow(HWND): nonzero when the window exists on the screen (the X server knows it).
WIN32API int win32_IsWindow(int window)
{
	if (window == 0)
		return 0;
	pthread_mutex_lock(&g_displayLock);
	int exists = 0;
	if (OpenDisplay())
	{
		XWindowAttributesSpace attributes;
		g_windowError = false;
		XErrorHandlerFunction previous = g_setErrorHandler(RecordWindowError);
		int status = g_getWindowAttributes(g_display, (unsigned long)(uint32_t)window, &attributes);
		g_sync(g_display, 0);
		g_setErrorHandler(previous);
		exists = status != 0 && !g_windowError;
	}
	pthread_mutex_unlock(&g_displayLock);
	return exists;
}

// GetLongPathName(short, long, size): paths here have no short 8.3 form, so the long form of an
// existing path is the path itself. Returns its length, the size needed when the buffer is too
// small, or 0 when the path does not exist.
WIN32API uint32_t win32_GetLongPathName(const char* shortPath, char* longPath, uint32_t size)
{
	if (shortPath == NULL || access(shortPath, F_OK) != 0)
		return 0;
	uint32_t length = (uint32_t)strlen(shortPath);
	if (longPath == NULL || length >= size)
		return length + 1;
	memcpy(longPath, shortPath, length + 1);
	return length;
}
