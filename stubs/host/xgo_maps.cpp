// Stand-in for the host program's API (Xgo32.dll, also reached as xgo.dll): the application and
// its open maps: version, maps and map settings, colours with transparency.
#include "host_model.h"

#include <math.h>
#include <string.h>

// ---- Version and application ----

// The version as the host reports it: major in the high byte, minor in the next, build in the
// low word (7.5.100).
XGOAPI int XgoGetVersion()
{
	return (7 << 24) | (5 << 16) | 100;
}

XGOAPI int XgoGetApplicationContext()
{
	return 1;
}

// ---- Maps ----

XGOAPI int XgoGetFirstMap()
{
	return g_maps.empty() ? 0 : g_maps.begin()->first;
}

XGOAPI int XgoGetNextMap(int xgoMap)
{
	std::map<int, Map>::iterator it = g_maps.upper_bound(xgoMap);
	return it == g_maps.end() ? 0 : it->first;
}

XGOAPI int XgoGetCurrentMapID()
{
	return g_currentMap;
}

XGOAPI int XgoActivateMap(int xgoMapID)
{
	if (FindMap(xgoMapID) == 0)
		return 0;
	g_currentMap = xgoMapID;
	return 1;
}

// Closes the map, writing it back to its file first when it was changed.
XGOAPI int XgoCloseMap(int xgoMap)
{
	Map* map = FindMap(xgoMap);
	if (map == 0)
		return 0;
	if (map->modified && !SaveMapFile(map, map->file.c_str()))
		return 0;
	CloseMapHandle(xgoMap);
	return 1;
}

// Drops the changes made since the map was read, reading its file again under the same handle.
XGOAPI int XgoReLoadMap(int xgoMapID)
{
	Map* map = FindMap(xgoMapID);
	if (map == 0)
		return 0;
	std::string file = map->file;
	int current = g_currentMap;
	int loaded = LoadMapFile(file.c_str());
	if (loaded == 0)
		return 0;
	CloseMapHandle(xgoMapID);
	Map reloaded = g_maps[loaded];
	g_maps.erase(loaded);
	reloaded.handle = xgoMapID;
	for (size_t i = 0; i < reloaded.objects.size(); i++)
		FindObject(reloaded.objects[i])->map = xgoMapID;
	g_maps[xgoMapID] = reloaded;
	g_currentMap = current != 0 ? current : xgoMapID;
	return 1;
}

XGOAPI int XgoFlushMap(int xgoMapID)
{
	Map* map = FindMap(xgoMapID);
	return map != 0 && SaveMapFile(map, map->file.c_str()) ? 1 : 0;
}

XGOAPI int XgoSetFlushMode(int xgoMapID, int bEnable)
{
	Map* map = FindMap(xgoMapID);
	if (map == 0)
		return 0;
	map->flushMode = bEnable != 0;
	return 1;
}

XGOAPI int XgoGetFlushMode(int xgoMap)
{
	Map* map = FindMap(xgoMap);
	return map != 0 ? map->flushMode : 0;
}

XGOAPI int XgoGetPrecision(int xgoMapID)
{
	Map* map = FindMap(xgoMapID);
	return map != 0 ? map->precision : 0;
}

XGOAPI int XgoGetUnit(int xgoMapID)
{
	Map* map = FindMap(xgoMapID);
	return map != 0 ? map->unit : 0;
}

XGOAPI int XgoSetScale(int xgoMapID, double fScaleValue)
{
	Map* map = FindMap(xgoMapID);
	if (map == 0 || fScaleValue <= 0)
		return 0;
	map->scale = fScaleValue;
	for (size_t i = 0; i < map->views.size(); i++)
		if (map->views[i].id == map->activeView)
			map->views[i].scale = fScaleValue;
	return 1;
}

XGOAPI int XgoGetLogicalScale(int xgoMapID)
{
	Map* map = FindMap(xgoMapID);
	return map != 0 ? map->logicalScale : 0;
}

XGOAPI int XgoChangeLogicalScale(int xgoMapID, unsigned int wLogScale, unsigned int bRedraw)
{
	Map* map = FindMap(xgoMapID);
	if (map == 0)
		return 0;
	map->logicalScale = (int)wLogScale;
	return 1;
}

// The scale at which a logical scale begins: logical scale n covers scales from 1:10^(n+2).
XGOAPI double XgoGetLogicalScaleValue(int xgoMapID, unsigned int wLogScale)
{
	return FindMap(xgoMapID) != 0 ? pow(10.0, (double)wLogScale + 2.0) : 0.0;
}

XGOAPI int XgoSetMapCenterPoint(int xgoMapID, int lX, int lY)
{
	Map* map = FindMap(xgoMapID);
	if (map == 0)
		return 0;
	for (size_t i = 0; i < map->views.size(); i++)
		if (map->views[i].id == map->activeView)
		{
			map->views[i].x = lX;
			map->views[i].y = lY;
		}
	return 1;
}

XGOAPI int XgoGetMapBackGroundColor(int xgoMapID)
{
	Map* map = FindMap(xgoMapID);
	return map != 0 ? (int)map->background : 0;
}

// Sets the map's bounds to the rectangle that holds all its objects.
XGOAPI int XgoComputeMapLimits(int xgoMapID)
{
	Map* map = FindMap(xgoMapID);
	if (map == 0)
		return 0;
	ObjectsBounds(map->objects, &map->x1, &map->y1, &map->x2, &map->y2);
	map->modified = true;
	return 1;
}

// Drawing: the stand-in has no window, so a redraw or screen lock of an open map does nothing.
XGOAPI int XgoRedrawMap(int xgoMapID)
{
	return FindMap(xgoMapID) != 0;
}

XGOAPI int XgoUpdateMap(int xgoMapID)
{
	return FindMap(xgoMapID) != 0;
}

XGOAPI int XgoLockScreen(int xgoMapID)
{
	return FindMap(xgoMapID) != 0;
}

XGOAPI int XgoUnlockScreen(int xgoMapID)
{
	return FindMap(xgoMapID) != 0;
}

// ---- Colours with transparency (xgo.dll) ----
// A colour is 0x00BBGGRR; bit 0x04000000 marks it opaque. A transparent colour keeps its opacity
// (0..99 percent) plus one in the other bits of the high byte: bits 24-25 and 27-31.

XGOAPI unsigned int XgoApp_MakeTransparentColor(unsigned int crColor, unsigned int dwOpacityPercent, unsigned int* pcrTransparentColor)
{
	if (pcrTransparentColor == 0 || dwOpacityPercent > 100)
		return 0;
	unsigned rgb = crColor & 0xFFFFFF;
	if (dwOpacityPercent == 100)
		*pcrTransparentColor = rgb | 0x04000000;
	else
	{
		unsigned code = dwOpacityPercent + 1;
		*pcrTransparentColor = rgb | ((code & 3) << 24) | ((code >> 2) << 27);
	}
	return 1;
}

XGOAPI unsigned int XgoApp_GetTransparencyInfo(unsigned int crTransparentColor, unsigned int* pcrColor, unsigned int* pdwOpacityPercent)
{
	if (pcrColor == 0 || pdwOpacityPercent == 0)
		return 0;
	unsigned code = ((crTransparentColor >> 24) & 3) | (((crTransparentColor >> 27) & 31) << 2);
	if (crTransparentColor & 0x04000000)
		*pdwOpacityPercent = 100;
	else if (code != 0)
		*pdwOpacityPercent = code - 1;
	else
		return 0;
	*pcrColor = crTransparentColor & 0xFFFFFF;
	return 1;
}
