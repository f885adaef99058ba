// Stand-in for the host program's API (Xgo32.dll): what belongs to the application: opening
// maps, version information, units, the errors log, the menu items and widgets that add-ons
// insert, string resources kept in the maps, and messages; plus the XgoHost_* calls of
// xgo_host.h through which the host's start reads them.
#include "host_model.h"
#include "xgo_host.h"

#include <stdlib.h>
#include <stdio.h>
#include <string.h>

XGOAPI int XgoGetVersion();

// ---- Maps ----

// Opens a map file, or gives the map already open from it.
XGOAPI int XgoLoadMap(const char* szFileName)
{
	if (szFileName == 0)
		return 0;
	for (std::map<int, Map>::iterator it = g_maps.begin(); it != g_maps.end(); ++it)
		if (it->second.file == szFileName)
			return it->first;
	return LoadMapFile(szFileName);
}

// Opens a map file and shows the named view in it.
XGOAPI int XgoLoadMapExt(const char* szFileName, const char* szViewName)
{
	int handle = XgoLoadMap(szFileName);
	Map* map = FindMap(handle);
	if (map != 0 && szViewName != 0 && *szViewName != 0)
		for (size_t i = 0; i < map->views.size(); i++)
			if (strcasecmp(map->views[i].name.c_str(), szViewName) == 0)
				map->activeView = map->views[i].id;
	return handle;
}

XGOAPI int XgoGetMapName(int geoMap, char* szMapName)
{
	Map* map = FindMap(geoMap);
	return map != 0 ? CopyOut(map->name, szMapName, OUT_MAX) + 1 : 0;
}

XGOAPI int XgoGetMapFileName(int geoMap, char* szMapFileName)
{
	Map* map = FindMap(geoMap);
	return map != 0 ? CopyOut(map->file, szMapFileName, OUT_MAX) + 1 : 0;
}

XGOAPI int XgoGetMapRect(int geoMap, GEORECT* lpxgoRect)
{
	Map* map = FindMap(geoMap);
	if (map == 0 || lpxgoRect == 0)
		return 0;
	lpxgoRect->X1 = map->x1;
	lpxgoRect->Y1 = map->y1;
	lpxgoRect->X2 = map->x2;
	lpxgoRect->Y2 = map->y2;
	return 1;
}

// Altitudes are in the map's unit and precision.
XGOAPI int XgoGetZInfo(int geoMap, GEOZINFO* lpxgoZInfo)
{
	Map* map = FindMap(geoMap);
	if (map == 0 || lpxgoZInfo == 0)
		return 0;
	lpxgoZInfo->ziUnit = map->unit;
	lpxgoZInfo->ziPrecision = (char)map->precision;
	lpxgoZInfo->ziShift = 0;
	return 1;
}

// The stand-in is a full edition (no Vision or Standard restriction bits).
XGOAPI int XgoGetVersionInfos(GEOVERSIONINFO* versionInfo)
{
	if (versionInfo == 0)
		return 0;
	versionInfo->viVersion = XgoGetVersion();
	versionInfo->viUserName = strdup("");
	versionInfo->viCompanyName = strdup("");
	versionInfo->viSerialNumber = strdup("");
	versionInfo->viVerKind = 0;
	versionInfo->viMaxObjects = 0;
	versionInfo->viMaxMonth = 0;
	versionInfo->viMaxYear = 0;
	versionInfo->viFlags = 0;
	versionInfo->viInternalNumber = 0;
	return 1;
}

// The host program's module handle (its image base), which the add-ons use to find its folder.
XGOAPI int XgoGetValtaVoInstance()
{
	return 0x00400000;
}

// ---- Notifications that each add-on (by instance handle) asked for ----

static std::map<int, int> g_advise;

XGOAPI int XgoAddOn_RegisterAdvise(int hXgoInst, int lFlags)
{
	g_advise[hXgoInst] |= lFlags;
	return 1;
}

XGOAPI int XgoAddOn_UnRegisterAdvise(int hXgoInst, int lFlags)
{
	if (g_advise.count(hXgoInst) == 0)
		return 0;
	g_advise[hXgoInst] &= ~lFlags;
	return 1;
}

// ---- Units: length units (LENGTHUNIT), square units (AREAUNIT), angle units (ANGLEUNIT) ----

struct UnitDefinition
{
	int number;
	const char* name;
	const char* symbol;
	double ratio;
};

static const UnitDefinition g_lengthUnits[] = {
	{ 1, "Angstrom", "A", 1e-10 }, { 2, "Nanometer", "nm", 1e-9 }, { 3, "Micron", "um", 1e-6 }, { 4, "Millimeter", "mm", 0.001 },
	{ 5, "Centimeter", "cm", 0.01 }, { 6, "Meter", "m", 1 }, { 7, "Inch", "in", 0.0254 }, { 8, "Decimeter", "dm", 0.1 },
	{ 9, "Foot", "ft", 0.3048 }, { 10, "Yard", "yd", 0.9144 }, { 11, "Decameter", "dam", 10 }, { 12, "Kilometer", "km", 1000 },
	{ 13, "Mile", "mi", 1609.344 }, { 14, "Nautical mile", "nmi", 1852 }, { 15, "Ken", "ken", 20.0 / 11 }, { 16, "Shaku", "shaku", 10.0 / 33 },
	{ 17, "Sun", "sun", 1.0 / 33 }, { 0, 0, 0, 0 } };
static const UnitDefinition g_squareUnits[] = {
	{ 1, "Square millimeter", "mm2", 1e-6 }, { 2, "Square centimeter", "cm2", 1e-4 }, { 3, "Square decimeter", "dm2", 0.01 },
	{ 4, "Square meter", "m2", 1 }, { 5, "Are", "a", 100 }, { 6, "Square decameter", "dam2", 100 }, { 7, "Hectare", "ha", 10000 },
	{ 8, "Square kilometer", "km2", 1e6 }, { 9, "Square inch", "in2", 0.00064516 }, { 10, "Square foot", "ft2", 0.09290304 },
	{ 11, "Square yard", "yd2", 0.83612736 }, { 12, "Acre", "ac", 4046.8564224 }, { 13, "Square mile", "mi2", 2589988.110336 },
	{ 14, "Tsubo", "tsubo", 400.0 / 121 }, { 0, 0, 0, 0 } };
// Angle units: the ratio is to the decimal degree.
static const UnitDefinition g_angleUnits[] = {
	{ 1, "Decimal degree", "deg", 1 }, { 2, "Radian", "rad", 57.29577951308232 }, { 3, "Grade", "gr", 0.9 }, { 0, 0, 0, 0 } };

static const UnitDefinition* FindUnit(const UnitDefinition* table, int number)
{
	for (; table->number != 0; table++)
		if (table->number == number)
			return table;
	return 0;
}

// Fills the record (strings allocated for the caller's marshaller); gives the unit number.
static int UnitInfo(const UnitDefinition* unit, GEOUNITINFO* info)
{
	if (unit == 0 || info == 0)
		return 0;
	info->uiNumber = unit->number;
	info->uiUnit = strdup(unit->name);
	info->uiInUnit = strdup(unit->name);
	info->uiSymbol = strdup(unit->symbol);
	info->uiMeter = unit->ratio;
	return unit->number;
}

static int NextUnit(const UnitDefinition* table, GEOUNITINFO* info, int previous)
{
	for (const UnitDefinition* unit = table; unit->number != 0; unit++)
		if (unit->number == previous)
			return UnitInfo(unit[1].number != 0 ? unit + 1 : 0, info);
	return 0;
}

static unsigned short UnitFromText(const UnitDefinition* table, const char* text)
{
	for (; text != 0 && table->number != 0; table++)
		if (strcasecmp(table->name, text) == 0 || strcmp(table->symbol, text) == 0)
			return (unsigned short)table->number;
	return 0;
}

XGOAPI int XgoGetFirstUnit(GEOUNITINFO* lpxgoUnitInfo) { return UnitInfo(&g_lengthUnits[0], lpxgoUnitInfo); }
XGOAPI int XgoGetNextUnit(GEOUNITINFO* lpxgoUnitInfo, int lPrevUnit) { return NextUnit(g_lengthUnits, lpxgoUnitInfo, lPrevUnit); }
XGOAPI int XgoGetUnitInfo(int lUnit, GEOUNITINFO* lpxgoUnitInfo) { return UnitInfo(FindUnit(g_lengthUnits, lUnit), lpxgoUnitInfo) != 0; }
XGOAPI unsigned short XgoGetUnitFromText(const char* szUnit) { return UnitFromText(g_lengthUnits, szUnit); }
XGOAPI int XgoGetFirstSquareUnit(GEOUNITINFO* lpxgoUnitInfo) { return UnitInfo(&g_squareUnits[0], lpxgoUnitInfo); }
XGOAPI int XgoGetNextSquareUnit(GEOUNITINFO* lpxgoUnitInfo, int lPrevUnit) { return NextUnit(g_squareUnits, lpxgoUnitInfo, lPrevUnit); }
XGOAPI int XgoGetSquareUnitInfo(int lUnit, GEOUNITINFO* lpxgoUnitInfo) { return UnitInfo(FindUnit(g_squareUnits, lUnit), lpxgoUnitInfo) != 0; }
XGOAPI unsigned short XgoGetSquareUnitFromText(const char* szUnit) { return UnitFromText(g_squareUnits, szUnit); }
XGOAPI int XgoGetFirstAngleUnit(GEOUNITINFO* lpxgoUnitInfo) { return UnitInfo(&g_angleUnits[0], lpxgoUnitInfo); }
XGOAPI int XgoGetNextAngleUnit(GEOUNITINFO* lpxgoUnitInfo, int lPrevUnit) { return NextUnit(g_angleUnits, lpxgoUnitInfo, lPrevUnit); }
XGOAPI int XgoGetAngleUnitInfo(int lUnit, GEOUNITINFO* lpxgoUnit) { return UnitInfo(FindUnit(g_angleUnits, lUnit), lpxgoUnit) != 0; }
XGOAPI unsigned short XgoGetAngleUnitFromText(const char* szUnit) { return UnitFromText(g_angleUnits, szUnit); }

// ---- Errors log: named logs of entries (source, text, flags); "Default" at the start ----

struct LogEntry
{
	std::string source;
	std::string text;
	int flags;
};

static std::map<std::string, std::vector<LogEntry> > g_logs;
static std::string g_currentLog = "Default";
static unsigned g_logMaxEntries = 1000;

XGOAPI int XgoErrorsLog_Add(const char* strErrorSource, const char* strErrorString, int errFlags)
{
	if (strErrorString == 0)
		return 0;
	std::vector<LogEntry>& log = g_logs[g_currentLog];
	LogEntry entry = { strErrorSource != 0 ? strErrorSource : "", strErrorString, errFlags };
	log.push_back(entry);
	if (log.size() > g_logMaxEntries)
		log.erase(log.begin(), log.end() - g_logMaxEntries);
	return 1;
}

XGOAPI int XgoErrorsLog_Clear()
{
	g_logs[g_currentLog].clear();
	return 1;
}

XGOAPI unsigned int XgoErrorsLog_GetCount()
{
	return (unsigned)g_logs[g_currentLog].size();
}

XGOAPI int XgoErrorsLog_SetMaxEntries(unsigned int uiMaxEntries)
{
	g_logMaxEntries = uiMaxEntries;
	std::vector<LogEntry>& log = g_logs[g_currentLog];
	if (log.size() > g_logMaxEntries)
		log.erase(log.begin(), log.end() - g_logMaxEntries);
	return 1;
}

// Copies an entry counted from the last one (0); each text goes to half of the caller's buffer.
XGOAPI int XgoErrorsLog_GetItemAt(unsigned int uiIndexFromLast0, char* strSourceString, char* strErrorString, int* errFlags)
{
	std::vector<LogEntry>& log = g_logs[g_currentLog];
	if (uiIndexFromLast0 >= log.size())
		return 0;
	const LogEntry& entry = log[log.size() - 1 - uiIndexFromLast0];
	CopyOut(entry.source, strSourceString, OUT_MAX / 2);
	CopyOut(entry.text, strErrorString, OUT_MAX / 2);
	if (errFlags != 0)
		*errFlags = entry.flags;
	return 1;
}

XGOAPI int XgoErrorsLog_GetLast(char* strSourceString, char* strErrorString)
{
	return XgoErrorsLog_GetItemAt(0, strSourceString, strErrorString, 0);
}

XGOAPI int XgoErrorsLog_SetCurrentLog(const char* strLogName)
{
	if (strLogName == 0 || *strLogName == 0)
		return 0;
	g_currentLog = strLogName;
	g_logs[g_currentLog];
	return 1;
}

XGOAPI int XgoErrorsLog_GetCurrentLog(char* szLogName)
{
	return CopyOut(g_currentLog, szLogName, OUT_MAX);
}

// ---- Menu items inserted by the add-ons ----
// The host numbers them from 0x8000. An item goes after the item wInsertPos (a host menu ID or
// an inserted item); with the BREAK style (0x40) after a POPUP item (0x10) it opens that popup.

struct MenuItem
{
	unsigned id;
	unsigned command;
	unsigned parent;
	int instance;
	int flags;
	int visible;
	std::string text;
};

static std::vector<MenuItem> g_menus;
static int g_currentMenu = 0;

static MenuItem* FindMenu(unsigned id)
{
	for (size_t i = 0; i < g_menus.size(); i++)
		if (g_menus[i].id == id)
			return &g_menus[i];
	return 0;
}

static unsigned InsertMenu(int hXgoInst, const char* szMenuText, unsigned wInsertPos, unsigned wMenuItem, int lFlags)
{
	MenuItem item;
	item.id = 0x8000 + (unsigned)g_menus.size();
	item.command = wMenuItem;
	item.instance = hXgoInst;
	item.flags = lFlags;
	item.visible = 1;
	item.text = szMenuText != 0 ? szMenuText : "";
	MenuItem* anchor = FindMenu(wInsertPos);
	size_t at = g_menus.size();
	if (anchor != 0)
	{
		bool opens = (lFlags & 0x40) && (anchor->flags & 0x10);
		item.parent = opens ? anchor->id : anchor->parent;
		at = anchor - &g_menus[0] + 1;
		if (!opens)
			while (at < g_menus.size() && g_menus[at].parent != item.parent)
				at++;
	}
	else
		item.parent = wInsertPos;
	g_menus.insert(g_menus.begin() + at, item);
	return item.id;
}

XGOAPI unsigned int XgoInsertAddonMenu(int hXgoInst, const char* szMenuText, unsigned int wInsertPos, unsigned int wMenuItem, int lFlags)
{
	return InsertMenu(hXgoInst, szMenuText, wInsertPos, wMenuItem, lFlags);
}

XGOAPI unsigned int XgoMenu_InsertItemExt(int hXgoInst, int hWnd, const char* szMenuText, unsigned int dwReserved, unsigned int wInsertPos, unsigned int wMenuItem, int lFlags, GEOACCEL* lpAccel)
{
	return InsertMenu(hXgoInst, szMenuText, wInsertPos, wMenuItem, lFlags);
}

XGOAPI int XgoDeleteMenu(unsigned int wMenuItem)
{
	MenuItem* item = FindMenu(wMenuItem);
	if (item == 0)
		return 0;
	g_menus.erase(g_menus.begin() + (item - &g_menus[0]));
	return 1;
}

XGOAPI int XgoMenu_ShowItem(unsigned int dwReserved, unsigned int wMenuItem, int bShow)
{
	MenuItem* item = FindMenu(wMenuItem);
	if (item == 0)
		return 0;
	item->visible = bShow != 0;
	return 1;
}

// The host's own commands are not run by the stand-in; an inserted item reports whether it
// can be chosen (shown).
XGOAPI int XgoCallMenu(unsigned int wMenuItem)
{
	MenuItem* item = FindMenu(wMenuItem);
	return item != 0 && item->visible;
}

XGOAPI unsigned int XgoMenu_GetItemID(unsigned int dwReserved, const char* szText)
{
	for (size_t i = 0; szText != 0 && i < g_menus.size(); i++)
		if (g_menus[i].text == szText)
			return g_menus[i].id;
	return 0;
}

XGOAPI int XgoMenu_Refresh()
{
	return 1;
}

XGOAPI int XgoMenu_SetCurrent(int lMenu)
{
	g_currentMenu = lMenu;
	return 1;
}

XGOAPI int XgoMenu_GetCurrent()
{
	return g_currentMenu;
}

// Walking the inserted items: top-level items (whose parent is not an inserted item), then the
// siblings and children of an item, in menu order.
static int NextMenu(size_t from, unsigned parent, bool topLevel)
{
	for (size_t i = from; i < g_menus.size(); i++)
		if (topLevel ? FindMenu(g_menus[i].parent) == 0 : g_menus[i].parent == parent)
			return (int)g_menus[i].id;
	return 0;
}

XGOAPI int XgoMenuItem_GetFirst(unsigned int dwFlags)
{
	return NextMenu(0, 0, true);
}

XGOAPI int XgoMenuItem_GetNextSibling(unsigned int xgoPrevMenuItem, unsigned int dwFlags)
{
	MenuItem* previous = FindMenu(xgoPrevMenuItem);
	if (previous == 0)
		return 0;
	return NextMenu(previous - &g_menus[0] + 1, previous->parent, FindMenu(previous->parent) == 0);
}

XGOAPI int XgoMenuItem_GetFirstChild(unsigned int xgoParentMenuItem, unsigned int dwFlags)
{
	return FindMenu(xgoParentMenuItem) != 0 ? NextMenu(0, xgoParentMenuItem, false) : 0;
}

XGOAPI int XgoMenuItem_GetInfos(int xgoParentMenuItem, GEOMENUITEMINFOS* pMenuItemInfos, unsigned int dwFlags)
{
	MenuItem* item = FindMenu((unsigned)xgoParentMenuItem);
	if (item == 0 || pMenuItemInfos == 0)
		return 0;
	pMenuItemInfos->szName = strdup(item->text.c_str());
	pMenuItemInfos->dwFlags = (unsigned)item->flags;
	pMenuItemInfos->dwItemID = item->command;
	pMenuItemInfos->hInstanceAddon = item->instance;
	pMenuItemInfos->hWnd = 0;
	pMenuItemInfos->dwIntItemID = item->id;
	return 1;
}

// The first item after xgoFromMenu (0: from the start) with the name, or the add-on's command ID
// (with its instance), that the record gives.
XGOAPI int XgoMenuItem_Find(GEOMENUITEMINFOS* pxgoMenuInfos, int xgoFromMenu)
{
	if (pxgoMenuInfos == 0)
		return 0;
	MenuItem* from = FindMenu((unsigned)xgoFromMenu);
	for (size_t i = from != 0 ? from - &g_menus[0] + 1 : 0; i < g_menus.size(); i++)
	{
		const char* name = pxgoMenuInfos->szName;
		if ((name != 0 && *name != 0) ? g_menus[i].text == name
			: pxgoMenuInfos->dwItemID != 0 && g_menus[i].command == pxgoMenuInfos->dwItemID
			&& (pxgoMenuInfos->hInstanceAddon == 0 || g_menus[i].instance == pxgoMenuInfos->hInstanceAddon))
			return (int)g_menus[i].id;
	}
	return 0;
}

// ---- Widgets registered by the add-ons ----

struct Widget
{
	int instance;
	std::string name;
	std::string description;
	std::vector<int> refreshed;
};

static std::vector<Widget> g_widgets;

XGOAPI int XgoWidget_Register(int hXgoInst, const char* szName, const char* szDescription)
{
	if (szName == 0 || *szName == 0)
		return 0;
	for (size_t i = 0; i < g_widgets.size(); i++)
		if (g_widgets[i].name == szName)
			return 0;
	Widget widget;
	widget.instance = hXgoInst;
	widget.name = szName;
	widget.description = szDescription != 0 ? szDescription : "";
	g_widgets.push_back(widget);
	return 1;
}

// Notes that the add-on's widget of the map is to be shown again (XgoHost_GetWidgets lists it).
XGOAPI int XgoWidget_Refresh(int hXgoInst, int xgoMap)
{
	for (size_t i = 0; i < g_widgets.size(); i++)
		if (g_widgets[i].instance == hXgoInst && FindMap(xgoMap) != 0)
		{
			g_widgets[i].refreshed.push_back(xgoMap);
			return 1;
		}
	return 0;
}

// ---- Messages shown to the user ----

static std::vector<std::string> g_messages;

XGOAPI int XgoDisplayMessage(int geoMap, const char* szMessage)
{
	if (szMessage == 0)
		return 0;
	g_messages.push_back(szMessage);
	return 1;
}

XGOAPI int XgoDisplayMessageInBox(int geoMap, const char* szMessage)
{
	return XgoDisplayMessage(geoMap, szMessage);
}

// ---- String resources of a map: (resource, name) -> data, saved with the map ----

static std::pair<std::string, std::string> g_resourceCursor;
static std::string g_resourcePrefix;

XGOAPI int XgoCreateStrResource(int geoMap, const char* szResource, const char* szResName, const char* szResData)
{
	Map* map = FindMap(geoMap);
	if (map == 0 || szResource == 0 || szResName == 0 || szResData == 0)
		return 0;
	map->resources[std::make_pair(std::string(szResource), std::string(szResName))] = szResData;
	map->modified = true;
	return 1;
}

// Copies the data when szResData is not null; gives its length, 0 when there is none.
XGOAPI int XgoGetStrResource(int geoMap, const char* szResource, const char* szResName, char* szResData)
{
	Map* map = FindMap(geoMap);
	if (map == 0 || szResource == 0 || szResName == 0)
		return 0;
	std::map<std::pair<std::string, std::string>, std::string>::iterator it = map->resources.find(std::make_pair(std::string(szResource), std::string(szResName)));
	if (it == map->resources.end())
		return 0;
	if (szResData != 0)
		CopyOut(it->second, szResData, (int)it->second.size() + 1);
	return (int)it->second.size();
}

XGOAPI int XgoDeleteStrResource(int geoMap, const char* szResource, const char* szResName)
{
	Map* map = FindMap(geoMap);
	if (map == 0 || szResource == 0 || szResName == 0 || map->resources.erase(std::make_pair(std::string(szResource), std::string(szResName))) == 0)
		return 0;
	map->modified = true;
	return 1;
}

// Finds the resources of a kind whose name starts with the first call's szResName ("" for all):
// the first, then the next ones. The name found is written back into szResName.
static int FindResource(int geoMap, const char* szResource, char* szResName, bool next)
{
	Map* map = FindMap(geoMap);
	if (map == 0 || szResource == 0)
		return 0;
	if (!next)
		g_resourcePrefix = szResName != 0 ? szResName : "";
	const std::string& prefix = g_resourcePrefix;
	std::map<std::pair<std::string, std::string>, std::string>::iterator it = next
		? map->resources.upper_bound(g_resourceCursor) : map->resources.lower_bound(std::make_pair(std::string(szResource), prefix));
	if (it == map->resources.end() || it->first.first != szResource || it->first.second.compare(0, prefix.size(), prefix) != 0)
		return 0;
	g_resourceCursor = it->first;
	if (szResName != 0)
		strcpy(szResName, it->first.second.c_str());
	return 1;
}

XGOAPI int XgoFindFirstStrResource(int geoMap, const char* szResource, char* szResName)
{
	return FindResource(geoMap, szResource, szResName, false);
}

XGOAPI int XgoFindNextStrResource(int geoMap, const char* szResource, char* szResName)
{
	return FindResource(geoMap, szResource, szResName, true);
}

// ---- The host's start (xgo_host.h) ----

static int Listing(const std::string& text, char* buffer, int size)
{
	if (buffer != 0)
		CopyOut(text, buffer, size);
	return (int)text.size() + 1;
}

int XgoHost_OpenMap(const char* path)
{
	return XgoLoadMap(path);
}

int XgoHost_SaveMap(int map, const char* path)
{
	Map* m = FindMap(map);
	return m != 0 && SaveMapFile(m, path != 0 ? path : m->file.c_str());
}

int XgoHost_GetMenus(char* buffer, int size)
{
	std::string text;
	char line[64];
	for (size_t i = 0; i < g_menus.size(); i++)
	{
		snprintf(line, sizeof line, "%u\t%u\t%u\t%d\t%d\t%d\t", g_menus[i].id, g_menus[i].command, g_menus[i].parent,
			g_menus[i].instance, g_menus[i].flags, g_menus[i].visible);
		text += line + g_menus[i].text + "\n";
	}
	return Listing(text, buffer, size);
}

int XgoHost_GetWidgets(char* buffer, int size)
{
	std::string text;
	char line[32];
	for (size_t i = 0; i < g_widgets.size(); i++)
	{
		snprintf(line, sizeof line, "%d\t", g_widgets[i].instance);
		text += line + g_widgets[i].name + "\t" + g_widgets[i].description + "\t";
		for (size_t j = 0; j < g_widgets[i].refreshed.size(); j++)
			text += (j != 0 ? "," : "") + std::to_string(g_widgets[i].refreshed[j]);
		text += "\n";
	}
	return Listing(text, buffer, size);
}

int XgoHost_GetAdvise(int instance)
{
	return g_advise.count(instance) != 0 ? g_advise[instance] : 0;
}

int XgoHost_GetMessages(char* buffer, int size)
{
	std::string text;
	for (size_t i = 0; i < g_messages.size(); i++)
		text += g_messages[i] + "\n";
	return Listing(text, buffer, size);
}
