// Stand-in for the host program's API (Xgo32.dll): the calls that the routing add-on (SmartIso)
// needs beside the others: binary resources of a map (its dialogs' parameter blocks), a copy of
// the selection, and the host's main window.
//
// Binary resources: the caller hands and takes the data as a Win32 global memory handle; the
// blocks are those of the Win32 stand-in (libWin32.so, beside this library: its exported
// win32_Global* functions). The map keeps the data among its string resources, in hexadecimal,
// under the kind "WRD:<resource>" and the number as the name, so that it is saved with the map.
#include "host_model.h"

#include <dlfcn.h>
#include <stdio.h>
#include <string.h>

// Object lists (xgo_lists.cpp).
XGOAPI int XgoCreateNewList(int xgoMapID);
XGOAPI int XgoAddListToList(int xgoMapID, int xgoList, int xgoListToAdd);

namespace
{
	typedef void* (*GlobalAllocFunction)(unsigned int, size_t);
	typedef void* (*GlobalHandleFunction)(void*);
	typedef int (*GlobalUnlockFunction)(void*);
	typedef size_t (*GlobalSizeFunction)(void*);

	// The main window of the host: the stand-in has no windows, so a handle that no window of
	// the add-ons has (Control.FromHandle finds none, and a dialog shown over it has no owner).
	const int HOST_MAIN_WINDOW = 0x00010000;

	// The Win32 stand-in: already loaded by the bridge's dllmaps, else from this library's folder.
	void* Win32Library()
	{
		static void* library = 0;
		if (library == 0)
			library = dlopen("libWin32.so", RTLD_NOW | RTLD_NOLOAD);
		if (library == 0)
		{
			Dl_info info;
			if (dladdr((void*)&Win32Library, &info) != 0 && info.dli_fname != 0)
			{
				std::string path = info.dli_fname;
				size_t slash = path.rfind('/');
				path = (slash == std::string::npos ? std::string() : path.substr(0, slash + 1)) + "libWin32.so";
				library = dlopen(path.c_str(), RTLD_NOW);
			}
		}
		return library;
	}

	void* Win32Function(const char* name)
	{
		void* library = Win32Library();
		return library != 0 ? dlsym(library, name) : 0;
	}

	std::pair<std::string, std::string> WrdKey(const char* szResource, unsigned short wResNumber)
	{
		return std::make_pair(std::string("WRD:") + szResource, std::to_string(wResNumber));
	}
}

// Keeps a copy of the block hData (a global memory handle) as the resource wResNumber of the
// kind szResource of the map; the host owns the handle afterwards and frees it.
XGOAPI int XgoCreateWrdResource(int geoMap, const char* szResource, unsigned short wResNumber, int hData)
{
	Map* map = FindMap(geoMap);
	GlobalHandleFunction globalLock = (GlobalHandleFunction)Win32Function("win32_GlobalLock");
	GlobalUnlockFunction globalUnlock = (GlobalUnlockFunction)Win32Function("win32_GlobalUnlock");
	GlobalSizeFunction globalSize = (GlobalSizeFunction)Win32Function("win32_GlobalSize");
	GlobalHandleFunction globalFree = (GlobalHandleFunction)Win32Function("win32_GlobalFree");
	if (map == 0 || szResource == 0 || hData == 0 || globalLock == 0 || globalUnlock == 0 || globalSize == 0 || globalFree == 0)
		return 0;
	void* handle = (void*)(uintptr_t)(unsigned int)hData;
	const unsigned char* data = (const unsigned char*)globalLock(handle);
	if (data == 0)
		return 0;
	size_t size = globalSize(handle);
	std::string hex;
	char digits[3];
	for (size_t i = 0; i < size; i++)
	{
		snprintf(digits, sizeof digits, "%02x", data[i]);
		hex += digits;
	}
	globalUnlock(handle);
	globalFree(handle);
	map->resources[WrdKey(szResource, wResNumber)] = hex;
	map->modified = true;
	return 1;
}

// A new global memory handle holding a copy of the resource wResNumber of the kind szResource
// (the caller frees it), or 0 when the map has no such resource.
XGOAPI int XgoGetWrdResource(int geoMap, const char* szResource, unsigned short wResNumber)
{
	Map* map = FindMap(geoMap);
	GlobalAllocFunction globalAlloc = (GlobalAllocFunction)Win32Function("win32_GlobalAlloc");
	GlobalHandleFunction globalLock = (GlobalHandleFunction)Win32Function("win32_GlobalLock");
	GlobalUnlockFunction globalUnlock = (GlobalUnlockFunction)Win32Function("win32_GlobalUnlock");
	if (map == 0 || szResource == 0 || globalAlloc == 0 || globalLock == 0 || globalUnlock == 0)
		return 0;
	std::map<std::pair<std::string, std::string>, std::string>::iterator it = map->resources.find(WrdKey(szResource, wResNumber));
	if (it == map->resources.end())
		return 0;
	size_t size = it->second.size() / 2;
	void* handle = globalAlloc(0x0002u, size);
	unsigned char* data = handle != 0 ? (unsigned char*)globalLock(handle) : 0;
	if (data == 0)
		return 0;
	for (size_t i = 0; i < size; i++)
	{
		unsigned int byte = 0;
		sscanf(it->second.c_str() + 2 * i, "%2x", &byte);
		data[i] = (unsigned char)byte;
	}
	globalUnlock(handle);
	return (int)(uintptr_t)handle;
}

// A new object list (GEOLIST) holding the objects of the map's selection.
XGOAPI int XgoDuplicateSelection(int xgoMapID)
{
	int list = XgoCreateNewList(xgoMapID);
	if (list != 0)
		XgoAddListToList(xgoMapID, list, -1);
	return list;
}

// The host's main window, the owner of the add-ons' modeless windows.
XGOAPI int XgoGetValtaVoWindow()
{
	return HOST_MAIN_WINDOW;
}
