// Stand-in for the host program's API (Xgo32.dll, also reached as xgo.dll): what the export of a
// map to another format calls besides the map itself: the map's projection (map coordinates back
// to longitude and latitude), the progress window of a long work, the order of a list of objects,
// the fields shown in the info box, a rectangle of the map's window on the map, the drawing of an
// appearance, the colour picker, and the export filters that add-ons register for the host's
// export dialog.
//
// Projection: the stand-in's maps are in the Plate Carree projection (projection ID 12) on the
// WGS84 sphere: x = R * longitude, y = R * latitude, in meters (the map's unit converted), with
// R = 6378137 m; longitude and latitude are in radians.
#include "host_model.h"

#include <math.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <algorithm>

// Exported by the other parts of the host (xgo_app.cpp, xgo_views.cpp).
XGOAPI int XgoGetUnitInfo(int lUnit, GEOUNITINFO* lpxgoUnitInfo);
XGOAPI int XgoScreenToMap(int geoMap, WINPOINT Point, GEOPOINT* lpXgoPoint);

// Records exchanged with the caller (see host_model.h for the layout rules).
struct GEOPROJECTION
{
	double prLongitude;
	double prLatitude;
	double prAltitude;
	double prX;
	double prY;
	double prNewAltitude;
};

struct GEOSORTFIELD
{
	unsigned short wVersion;
	unsigned short sfType;
	unsigned short sfSubType;
	int sfFieldID;
	int sfDescending;
};

struct GEOEXPORTFILTER
{
	unsigned short wVersion;
	char* efFilterName;
	char* efFileSpecs;
	int efManagesIterator;
};

// ---- Projections ----

enum { PROJECTION_PLATECARREE = 12, HANDLE_PROJECTION = 0x900000 };
static const double EARTH_RADIUS = 6378137.0;

// A projection started for a map: its handle gives the map.
static std::map<int, int> g_projections;
static int g_nextProjection = HANDLE_PROJECTION + 1;

XGOAPI int XgoStartMapProjection(int xgoMapID)
{
	if (FindMap(xgoMapID) == 0)
		return 0;
	g_projections[g_nextProjection] = xgoMapID;
	return g_nextProjection++;
}

XGOAPI int XgoProjection_Destroy(int xgoProjectionInfo)
{
	return g_projections.erase(xgoProjectionInfo) != 0;
}

XGOAPI int XgoProjection_GetIDFromMap(int geoMap, int* lpwProjID)
{
	if (FindMap(geoMap) == 0 || lpwProjID == 0)
		return 0;
	*lpwProjID = PROJECTION_PLATECARREE;
	return 1;
}

// prX, prY (in the map's unit) to prLongitude, prLatitude; the altitude is kept.
XGOAPI int XgoProjection_Reverse(int xgoProjectionInfo, GEOPROJECTION* lpxgoProjection)
{
	std::map<int, int>::iterator it = g_projections.find(xgoProjectionInfo);
	Map* map = it != g_projections.end() ? FindMap(it->second) : 0;
	if (map == 0 || lpxgoProjection == 0)
		return 0;
	GEOUNITINFO unit;
	memset(&unit, 0, sizeof unit);
	if (!XgoGetUnitInfo(map->unit, &unit))
		return 0;
	free(unit.uiUnit);
	free(unit.uiInUnit);
	free(unit.uiSymbol);
	lpxgoProjection->prLongitude = lpxgoProjection->prX * unit.uiMeter / EARTH_RADIUS;
	lpxgoProjection->prLatitude = lpxgoProjection->prY * unit.uiMeter / EARTH_RADIUS;
	lpxgoProjection->prAltitude = lpxgoProjection->prNewAltitude;
	return 1;
}

// ---- Progress of a long work ----
// The host's progress window: one work at a time per map, advanced by ProcessWork. Its Cancel
// button is pressed by the host's start (XgoHost_CancelWorkAt): a cancelable work then stops when
// its progress reaches that value.

struct Work
{
	int max;
	int value;
	std::string text;
	bool cancelable;
};

static std::map<int, Work> g_works;
static int g_cancelAt = 0;

XGOAPI int XgoOpenWork(int geoMap, int lMaxValue, const char* szProcess, int bCancelable)
{
	if (FindMap(geoMap) == 0)
		return 0;
	Work work;
	work.max = lMaxValue;
	work.value = 0;
	work.text = szProcess != 0 ? szProcess : "";
	work.cancelable = bCancelable != 0;
	g_works[geoMap] = work;
	return 1;
}

// Gives 0 when the user cancelled the work.
XGOAPI int XgoProcessWork(int xgoMapID, int lAddValue, int lExtraValue)
{
	std::map<int, Work>::iterator it = g_works.find(xgoMapID);
	if (it == g_works.end())
		return 1;
	it->second.value += lAddValue;
	return !(it->second.cancelable && g_cancelAt > 0 && it->second.value >= g_cancelAt);
}

XGOAPI int XgoCloseWork(int xgoMapID)
{
	return g_works.erase(xgoMapID) != 0;
}

// The user presses Cancel in the progress window when a work reaches lValue (0: never).
XGOAPI int XgoHost_CancelWorkAt(int lValue)
{
	g_cancelAt = lValue;
	return 1;
}

// ---- Lists and the info box ----

// Numbers compare as numbers, other values as text.
static int CompareValues(const std::string& a, const std::string& b)
{
	char* endA = 0;
	char* endB = 0;
	double x = strtod(a.c_str(), &endA);
	double y = strtod(b.c_str(), &endB);
	if (!a.empty() && !b.empty() && *endA == 0 && *endB == 0)
		return x < y ? -1 : x > y ? 1 : 0;
	return strcmp(a.c_str(), b.c_str());
}

struct SortOrder
{
	const GEOSORTFIELD* fields;
	int count;
	bool operator()(int a, int b) const
	{
		Object* first = FindObject(a);
		Object* second = FindObject(b);
		for (int i = 0; first != 0 && second != 0 && i < count; i++)
		{
			int order = CompareValues(ObjectValue(first, fields[i].sfFieldID), ObjectValue(second, fields[i].sfFieldID));
			if (order != 0)
				return fields[i].sfDescending ? order > 0 : order < 0;
		}
		return false;
	}
};

// Sorts the objects of a list (a GEOLIST, or -1 the selection, -2 the memory) by the fields given,
// the first one first; objects with the same values keep their order.
XGOAPI int XgoSortList(int geoMap, int xgoList, int lNrFields, const GEOSORTFIELD* lpxgoSortFields)
{
	std::vector<int>* objects = ListObjects(geoMap, xgoList);
	if (objects == 0 || lNrFields < 0 || (lNrFields > 0 && lpxgoSortFields == 0))
		return 0;
	SortOrder order = { lpxgoSortFields, lNrFields };
	std::stable_sort(objects->begin(), objects->end(), order);
	return 1;
}

// The stand-in keeps no object masked by the host's Hide commands (they are not run here).
XGOAPI int XgoIsObjectMasked(int xgoMapID, int xgoObject)
{
	return 0;
}

// The info box shows every field that objects of the type/subtype carry.
XGOAPI int XgoInfoBox_IsFieldVisible(int xgoMapID, unsigned short wType, unsigned short wSubType, int lFieldID)
{
	Map* map = FindMap(xgoMapID);
	return map != 0 && FindField(map, wType, wSubType, lFieldID, 0) != 0;
}

// ---- The map's window (XgoGetMapClientWindow: xgo_views.cpp) ----

// A rectangle of the active view's client area on the map: X1, Y1 the lower left corner.
XGOAPI int XgoScreenToMapRect(int geoMap, WINRECT* lpRect, GEORECT* lpXgoRect)
{
	if (lpRect == 0 || lpXgoRect == 0)
		return 0;
	WINPOINT topLeft = { lpRect->left, lpRect->top };
	WINPOINT bottomRight = { lpRect->right, lpRect->bottom };
	GEOPOINT first, second;
	if (!XgoScreenToMap(geoMap, topLeft, &first) || !XgoScreenToMap(geoMap, bottomRight, &second))
		return 0;
	lpXgoRect->X1 = std::min(first.X, second.X);
	lpXgoRect->Y1 = std::min(first.Y, second.Y);
	lpXgoRect->X2 = std::max(first.X, second.X);
	lpXgoRect->Y2 = std::max(first.Y, second.Y);
	return 1;
}

// ---- Drawing ----

// The stand-in has no device contexts: an appearance cannot be drawn into the caller's hDC (a
// GDI+ graphics of the runtime, whose pointer does not fit in 32 bits), so nothing is drawn.
XGOAPI int XgoApp_Draw(int xgoApp, int hWnd, int hDC, WINRECT* lprcClip)
{
	return 0;
}

// The host's colour picker is a window of its own, which the stand-in does not show: the user's
// answer, given beforehand to the host's start (XgoHost_SetAnswer: "#RRGGBB"), is the colour
// picked (0x00BBGGRR). The control takes any answer; without one, or with one that is no colour, the
// colour stays as it was, as when the user closes the picker without choosing.
static std::string g_answer;

XGOAPI int XgoHost_SetAnswer(const char* szAnswer)
{
	g_answer = szAnswer != 0 ? szAnswer : "";
	return 1;
}

// For the host's start: the answer not yet taken (its length), then none.
XGOAPI int XgoHost_TakeAnswer(char* buffer, int size)
{
	int length = CopyOut(g_answer, buffer, size);
	g_answer.clear();
	return length;
}

XGOAPI int XgoCtl_Color(int hWndParent, WINPOINT* lpColorsCoords, unsigned int* lpdwColor, int bEnableTransparency)
{
	unsigned int red, green, blue;
	bool colour = lpdwColor != 0 && sscanf(g_answer.c_str(), "#%2x%2x%2x", &red, &green, &blue) == 3;
	g_answer.clear();
	if (!colour)
		return 0;
	*lpdwColor = red | (green << 8) | (blue << 16);
	return 1;
}

// ---- Export filters ----
// The filters that the add-ons registered, as the host's export dialog offers them.

struct ExportFilter
{
	std::string name;
	std::string specs;
	int managesIterator;
};

static std::vector<ExportFilter> g_exportFilters;

XGOAPI int XgoExport_RegisterFilter(const GEOEXPORTFILTER* lpxgoExportFilter)
{
	if (lpxgoExportFilter == 0 || lpxgoExportFilter->efFilterName == 0 || *lpxgoExportFilter->efFilterName == 0)
		return 0;
	ExportFilter filter;
	filter.name = lpxgoExportFilter->efFilterName;
	filter.specs = lpxgoExportFilter->efFileSpecs != 0 ? lpxgoExportFilter->efFileSpecs : "";
	filter.managesIterator = lpxgoExportFilter->efManagesIterator != 0;
	g_exportFilters.push_back(filter);
	return 1;
}

// For the host's start: one line per registered filter: name, file specs, manages iterator.
XGOAPI int XgoHost_GetExportFilters(char* buffer, int size)
{
	std::string text;
	for (size_t i = 0; i < g_exportFilters.size(); i++)
		text += g_exportFilters[i].name + "\t" + g_exportFilters[i].specs + "\t" + (g_exportFilters[i].managesIterator ? "1" : "0") + "\n";
	if (buffer != 0)
		CopyOut(text, buffer, size);
	return (int)text.size() + 1;
}
