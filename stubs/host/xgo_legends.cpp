// Stand-in for the host program's API (Xgo32.dll): the legends of a map (the "legend" records of
// the map file, host_map.cpp): walked by ID, each with its kind, name and data (a text, e.g. a
// copyright or notes). The host's renderer is not rebuilt: a legend is not drawn.
#include "host_model.h"

#include <string.h>

static Legend* FindLegend(int map, int legendID)
{
	Map* m = FindMap(map);
	for (size_t i = 0; m != 0 && i < m->legends.size(); i++)
		if (m->legends[i].id == legendID)
			return &m->legends[i];
	return 0;
}

XGOAPI int XgoLegend_GetFirst(int xgoMap)
{
	Map* map = FindMap(xgoMap);
	return map != 0 && !map->legends.empty() ? map->legends[0].id : 0;
}

XGOAPI int XgoLegend_GetNext(int xgoMap, int xgoLegendID)
{
	Map* map = FindMap(xgoMap);
	for (size_t i = 0; map != 0 && i + 1 < map->legends.size(); i++)
		if (map->legends[i].id == xgoLegendID)
			return map->legends[i + 1].id;
	return 0;
}

XGOAPI unsigned short XgoLegend_GetKind(int xgoMap, int xgoLegendID)
{
	Legend* legend = FindLegend(xgoMap, xgoLegendID);
	return legend != 0 ? (unsigned short)legend->kind : 0;
}

// The name into the caller's buffer (the bridge's 1024-byte buffer); gives its length, 0 for
// an unknown legend.
XGOAPI int XgoLegend_GetName(int geoMap, int xgoLegendID, char* szName)
{
	Legend* legend = FindLegend(geoMap, xgoLegendID);
	return legend != 0 ? CopyOut(legend->name, szName, OUT_MAX) : 0;
}

// The data as a text value in its native form (the text and its ending zero), copied when
// lpData is not null and lSize holds it; gives its size, 0 when there is none or the legend is
// unknown.
XGOAPI int XgoLegend_GetData(int geoMap, int xgoLegendID, unsigned char* lpData, int lSize)
{
	Legend* legend = FindLegend(geoMap, xgoLegendID);
	if (legend == 0 || legend->data.empty())
		return 0;
	int size = (int)legend->data.size() + 1;
	if (lpData != 0)
	{
		if (size > lSize)
			return 0;
		memcpy(lpData, legend->data.c_str(), size);
	}
	return size;
}

XGOAPI int XgoLegend_SetData(int geoMap, int xgoLegendID, unsigned char* lpParam, int lSize)
{
	Legend* legend = FindLegend(geoMap, xgoLegendID);
	if (legend == 0)
		return 0;
	legend->data = lpParam != 0 && lSize > 0 ? std::string((const char*)lpParam, strnlen((const char*)lpParam, lSize)) : std::string();
	FindMap(geoMap)->modified = true;
	return 1;
}

// The stand-in has no device contexts (as for XgoApp_Draw): the caller's hDC is a GDI+ graphics of
// the runtime, whose pointer does not fit in the 32 bits it is passed in, so nothing is drawn.
XGOAPI int XgoLegend_DrawInDC(int geoMap, int xgoLegendID, int hDC, WINRECT* lprcDraw, double fXRatio, double fYRatio, int crBkColor)
{
	return 0;
}
