// Stand-in for the host program's API (Xgo32.dll): what a map shows: its views (map windows,
// each with a context: scale, centre, visibility tab), saved positions and visibility tabs.
// A view has no window here: it is a client area of 800 x 600 pixels at 96 dpi.
#include "host_model.h"

#include <math.h>
#include <stdlib.h>
#include <string.h>

enum { VIEW_WIDTH = 800, VIEW_HEIGHT = 600 };

// Window handles of views and context IDs carry the map: map << 16 | view (| 0x8000 for windows).
static View* ViewOf(int map, int id)
{
	Map* m = FindMap(map);
	for (size_t i = 0; m != 0 && i < m->views.size(); i++)
		if (m->views[i].id == id)
			return &m->views[i];
	return 0;
}

static int WindowOf(int map, const View& view)
{
	return (map << 16) | 0x8000 | view.id;
}

static View* ViewOfWindow(int map, int hWnd)
{
	return (hWnd >> 16) == map && (hWnd & 0x8000) ? ViewOf(map, hWnd & 0x7FFF) : 0;
}

static View* ViewOfContext(int contextID)
{
	return (contextID & 0x8000) ? 0 : ViewOf(contextID >> 16, contextID & 0x7FFF);
}

// Map units per pixel at a scale: the map's coordinates are in 10^precision meters.
static double PixelSize(Map* map, double scale)
{
	return scale * 0.0254 / 96 / pow(10.0, map->precision);
}

// ---- Map settings that belong to the active view ----

XGOAPI int XgoGetScale(int geoMap, double* lpfScaleValue)
{
	Map* map = FindMap(geoMap);
	View* view = map != 0 ? ActiveView(map) : 0;
	if (view == 0 || lpfScaleValue == 0)
		return 0;
	*lpfScaleValue = view->scale;
	return 1;
}

XGOAPI int XgoGetMapCenterPoint(int geoMap, GEOPOINT* lpxgoPoint)
{
	Map* map = FindMap(geoMap);
	View* view = map != 0 ? ActiveView(map) : 0;
	if (view == 0 || lpxgoPoint == 0)
		return 0;
	lpxgoPoint->X = view->x;
	lpxgoPoint->Y = view->y;
	return 1;
}

XGOAPI int XgoMapToScreen(int geoMap, GEOPOINT* lpXgoPoint, WINPOINT* lpPoint)
{
	Map* map = FindMap(geoMap);
	View* view = map != 0 ? ActiveView(map) : 0;
	if (view == 0 || lpXgoPoint == 0 || lpPoint == 0)
		return 0;
	double pixel = PixelSize(map, view->scale);
	lpPoint->x = VIEW_WIDTH / 2 + (int)lround((lpXgoPoint->X - view->x) / pixel);
	lpPoint->y = VIEW_HEIGHT / 2 - (int)lround((lpXgoPoint->Y - view->y) / pixel);
	return 1;
}

XGOAPI int XgoScreenToMap(int geoMap, WINPOINT Point, GEOPOINT* lpXgoPoint)
{
	Map* map = FindMap(geoMap);
	View* view = map != 0 ? ActiveView(map) : 0;
	if (view == 0 || lpXgoPoint == 0)
		return 0;
	double pixel = PixelSize(map, view->scale);
	lpXgoPoint->X = view->x + (int)lround((Point.x - VIEW_WIDTH / 2) * pixel);
	lpXgoPoint->Y = view->y - (int)lround((Point.y - VIEW_HEIGHT / 2) * pixel);
	return 1;
}

// ---- Views (map windows) ----

XGOAPI int XgoMapView_GetFirst(int xgoMap)
{
	Map* map = FindMap(xgoMap);
	return map != 0 && !map->views.empty() ? WindowOf(xgoMap, map->views[0]) : 0;
}

XGOAPI int XgoMapView_GetNext(int xgoMap, int hWndPrevious)
{
	Map* map = FindMap(xgoMap);
	View* previous = ViewOfWindow(xgoMap, hWndPrevious);
	if (previous == 0)
		return 0;
	size_t index = previous - &map->views[0];
	return index + 1 < map->views.size() ? WindowOf(xgoMap, map->views[index + 1]) : 0;
}

XGOAPI int XgoMapView_GetActive(int xgoMap)
{
	Map* map = FindMap(xgoMap);
	View* view = map != 0 ? ActiveView(map) : 0;
	return view != 0 ? WindowOf(xgoMap, *view) : 0;
}

XGOAPI int XgoMapView_SetActive(int xgoMap, int hWndView)
{
	View* view = ViewOfWindow(xgoMap, hWndView);
	if (view == 0)
		return 0;
	FindMap(xgoMap)->activeView = view->id;
	return 1;
}

// Opens a new view on the map, like the active one.
XGOAPI int XgoMapView_Open(int xgoMap)
{
	Map* map = FindMap(xgoMap);
	View* active = map != 0 ? ActiveView(map) : 0;
	if (map == 0)
		return 0;
	View view = { 1, "", active != 0 ? active->tab : 0, active != 0 ? active->scale : map->scale, active != 0 ? active->x : 0, active != 0 ? active->y : 0 };
	for (size_t i = 0; i < map->views.size(); i++)
		if (map->views[i].id >= view.id)
			view.id = map->views[i].id + 1;
	map->views.push_back(view);
	return WindowOf(xgoMap, view);
}

// Closes a view; the last view of a map stays.
XGOAPI int XgoMapView_Close(int xgoMap, int hWndView)
{
	Map* map = FindMap(xgoMap);
	View* view = ViewOfWindow(xgoMap, hWndView);
	if (view == 0 || map->views.size() < 2)
		return 0;
	int id = view->id;
	map->views.erase(map->views.begin() + (view - &map->views[0]));
	if (map->activeView == id)
		map->activeView = map->views[0].id;
	return 1;
}

XGOAPI int XgoMapView_GetTab(int xgoMap, int hWndView)
{
	View* view = ViewOfWindow(xgoMap, hWndView);
	return view != 0 ? view->tab : 0;
}

// Named views of the map.
XGOAPI int XgoGetFirstView(int xgoMapID)
{
	Map* map = FindMap(xgoMapID);
	for (size_t i = 0; map != 0 && i < map->views.size(); i++)
		if (!map->views[i].name.empty())
			return map->views[i].id;
	return 0;
}

XGOAPI int XgoGetNextView(int xgoMapID, int lPreviousViewID)
{
	Map* map = FindMap(xgoMapID);
	View* previous = ViewOf(xgoMapID, lPreviousViewID);
	for (size_t i = previous != 0 ? previous - &map->views[0] + 1 : map != 0 ? map->views.size() : 0; map != 0 && i < map->views.size(); i++)
		if (!map->views[i].name.empty())
			return map->views[i].id;
	return 0;
}

XGOAPI int XgoGetViewID(int geoMap, const char* szViewName)
{
	Map* map = FindMap(geoMap);
	for (size_t i = 0; map != 0 && szViewName != 0 && i < map->views.size(); i++)
		if (!map->views[i].name.empty() && strcasecmp(map->views[i].name.c_str(), szViewName) == 0)
			return map->views[i].id;
	return 0;
}

XGOAPI int XgoGetViewName(int geoMap, int lViewID, char* szViewName)
{
	View* view = ViewOf(geoMap, lViewID);
	return view != 0 ? CopyOut(view->name, szViewName, OUT_MAX) : 0;
}

// ---- Contexts: the scale, centre and selection of a view (the selection is the map's) ----

XGOAPI int XgoContext_GetFirst(int xgoMapID)
{
	Map* map = FindMap(xgoMapID);
	return map != 0 && !map->views.empty() ? (xgoMapID << 16) | map->views[0].id : 0;
}

XGOAPI int XgoContext_GetNext(int xgoMapID, int contextID)
{
	Map* map = FindMap(xgoMapID);
	View* previous = ViewOfContext(contextID);
	if (map == 0 || previous == 0 || (contextID >> 16) != xgoMapID)
		return 0;
	size_t index = previous - &map->views[0];
	return index + 1 < map->views.size() ? (xgoMapID << 16) | map->views[index + 1].id : 0;
}

XGOAPI int XgoContext_GetID(int xgoMapID, int hWndView)
{
	View* view = ViewOfWindow(xgoMapID, hWndView);
	return view != 0 ? (xgoMapID << 16) | view->id : 0;
}

XGOAPI double XgoContext_GetScale(int contextID)
{
	View* view = ViewOfContext(contextID);
	return view != 0 ? view->scale : 0;
}

XGOAPI int XgoContext_SetScale(int contextID, double dScale)
{
	View* view = ViewOfContext(contextID);
	if (view == 0 || dScale <= 0)
		return 0;
	view->scale = dScale;
	return 1;
}

XGOAPI int XgoContext_GetCenterPoint(int contextID, GEOPOINT* lpxgoPoint)
{
	View* view = ViewOfContext(contextID);
	if (view == 0 || lpxgoPoint == 0)
		return 0;
	lpxgoPoint->X = view->x;
	lpxgoPoint->Y = view->y;
	return 1;
}

XGOAPI int XgoContext_SetCenterPoint(int contextID, int lX, int lY)
{
	View* view = ViewOfContext(contextID);
	if (view == 0)
		return 0;
	view->x = lX;
	view->y = lY;
	return 1;
}

XGOAPI int XgoContext_ClearSelection(int contextID)
{
	if (ViewOfContext(contextID) == 0)
		return 0;
	FindMap(contextID >> 16)->selection.clear();
	return 1;
}

XGOAPI int XgoContext_NumberOfSelectedObjects(int contextID)
{
	return ViewOfContext(contextID) != 0 ? (int)FindMap(contextID >> 16)->selection.size() : 0;
}

XGOAPI int XgoContext_TransfertListToSelection(int contextID, int xgoList)
{
	std::vector<int>* objects = ViewOfContext(contextID) != 0 ? ListObjects(contextID >> 16, xgoList) : 0;
	if (objects == 0)
		return 0;
	FindMap(contextID >> 16)->selection = *objects;
	return 1;
}

// A new GEOLIST holding the selection.
XGOAPI int XgoContext_TransfertSelectionToList(int contextID)
{
	if (ViewOfContext(contextID) == 0)
		return 0;
	ObjectList list;
	list.map = contextID >> 16;
	list.objects = FindMap(list.map)->selection;
	return g_lists.Add(list);
}

// ---- Positions ----

static Position* FindPosition(Map* map, int id)
{
	for (size_t i = 0; map != 0 && i < map->positions.size(); i++)
		if (map->positions[i].id == id)
			return &map->positions[i];
	return 0;
}

static Position* PositionByName(Map* map, const char* name)
{
	for (size_t i = 0; map != 0 && name != 0 && i < map->positions.size(); i++)
		if (strcasecmp(map->positions[i].name.c_str(), name) == 0)
			return &map->positions[i];
	return 0;
}

XGOAPI int XgoPos_Create(int geoMap, const char* szName, double dScale, GEOPOINT* lpOrgPoint, int lFlags)
{
	Map* map = FindMap(geoMap);
	if (map == 0 || szName == 0 || *szName == 0 || lpOrgPoint == 0 || dScale <= 0 || PositionByName(map, szName) != 0)
		return 0;
	Position position;
	position.id = 1;
	for (size_t i = 0; i < map->positions.size(); i++)
		if (map->positions[i].id >= position.id)
			position.id = map->positions[i].id + 1;
	position.name = szName;
	position.scale = dScale;
	position.x = lpOrgPoint->X;
	position.y = lpOrgPoint->Y;
	position.tab = ActiveView(map) != 0 ? ActiveView(map)->tab : 0;
	position.flags = lFlags;
	map->positions.push_back(position);
	map->modified = true;
	return position.id;
}

XGOAPI int XgoPos_Delete(int xgoMapID, int posID)
{
	Map* map = FindMap(xgoMapID);
	Position* position = FindPosition(map, posID);
	if (position == 0)
		return 0;
	map->positions.erase(map->positions.begin() + (position - &map->positions[0]));
	if (map->currentPosition == posID)
		map->currentPosition = 0;
	map->modified = true;
	return 1;
}

XGOAPI int XgoPos_GetID(int geoMap, const char* szName)
{
	Position* position = PositionByName(FindMap(geoMap), szName);
	return position != 0 ? position->id : 0;
}

// The positions from index on; with lFlags 1 (POS_SEEKING_FLAGS ONLYVISIBLE), the visible ones.
static int PositionFrom(Map* map, size_t index, int lFlags)
{
	for (; map != 0 && index < map->positions.size(); index++)
		if (!(lFlags & 1) || !(map->positions[index].flags & 1))
			return map->positions[index].id;
	return 0;
}

XGOAPI int XgoPos_GetFirst(int xgoMapID, int lFlags)
{
	return PositionFrom(FindMap(xgoMapID), 0, lFlags);
}

XGOAPI int XgoPos_GetNext(int xgoMapID, int posPreviousID, int lFlags)
{
	Map* map = FindMap(xgoMapID);
	Position* previous = FindPosition(map, posPreviousID);
	if (previous == 0)
		return 0;
	return PositionFrom(map, previous - &map->positions[0] + 1, lFlags);
}

XGOAPI int XgoPos_GetName(int geoMap, int posID, char* szName)
{
	Position* position = FindPosition(FindMap(geoMap), posID);
	return position != 0 ? CopyOut(position->name, szName, OUT_MAX) : 0;
}

XGOAPI int XgoPos_SetName(int geoMap, int posID, const char* szName)
{
	Map* map = FindMap(geoMap);
	Position* position = FindPosition(map, posID);
	if (position == 0 || szName == 0 || *szName == 0 || (PositionByName(map, szName) != 0 && PositionByName(map, szName) != position))
		return 0;
	position->name = szName;
	map->modified = true;
	return 1;
}

static void FillPosition(const Position& position, GEOPOSITION* out)
{
	out->posFlags = position.flags;
	out->posScale = position.scale;
	out->posPoint.X = position.x;
	out->posPoint.Y = position.y;
	out->posName = strdup(position.name.c_str());
	out->posID = position.id;
}

XGOAPI int XgoPos_GetPosition(int geoMap, int posID, GEOPOSITION* lpPosition)
{
	Position* position = FindPosition(FindMap(geoMap), posID);
	if (position == 0 || lpPosition == 0)
		return 0;
	FillPosition(*position, lpPosition);
	return 1;
}

XGOAPI int XgoPos_Change(int geoMap, int posID, double dScale, GEOPOINT* lpOrgPoint, int lFlags)
{
	Map* map = FindMap(geoMap);
	Position* position = FindPosition(map, posID);
	if (position == 0 || lpOrgPoint == 0 || dScale <= 0)
		return 0;
	position->scale = dScale;
	position->x = lpOrgPoint->X;
	position->y = lpOrgPoint->Y;
	position->flags = lFlags;
	map->modified = true;
	return 1;
}

// Shows a position in the active view: its scale, centre and visibility tab.
XGOAPI int XgoPos_SetCurrent(int xgoMapID, int posID)
{
	Map* map = FindMap(xgoMapID);
	Position* position = FindPosition(map, posID);
	View* view = map != 0 ? ActiveView(map) : 0;
	if (position == 0 || view == 0)
		return 0;
	view->scale = position->scale;
	view->x = position->x;
	view->y = position->y;
	if (position->tab != 0)
		view->tab = position->tab;
	map->currentPosition = posID;
	return 1;
}

// The active view as a position (with the ID of the position last shown, if it still holds).
XGOAPI int XgoPos_GetCurrent(int geoMap, GEOPOSITION* lpPosition)
{
	Map* map = FindMap(geoMap);
	View* view = map != 0 ? ActiveView(map) : 0;
	if (view == 0 || lpPosition == 0)
		return 0;
	Position position = { 0, "", view->scale, view->x, view->y, view->tab, 0 };
	Position* current = FindPosition(map, map->currentPosition);
	if (current != 0 && current->scale == view->scale && current->x == view->x && current->y == view->y)
		position = *current;
	FillPosition(position, lpPosition);
	return 1;
}

// ---- Visibility tabs: each keeps the subtypes it hides ----
// Flags (TAB_FLAGS): 1 normal, 2 hidden. Showing a tab sets the subtypes' visibility from it.

static Tab* FindTab(Map* map, int id)
{
	for (size_t i = 0; map != 0 && i < map->tabs.size(); i++)
		if (map->tabs[i].id == id)
			return &map->tabs[i];
	return 0;
}

static Tab* TabByName(Map* map, const char* name)
{
	for (size_t i = 0; map != 0 && name != 0 && i < map->tabs.size(); i++)
		if (strcasecmp(map->tabs[i].name.c_str(), name) == 0)
			return &map->tabs[i];
	return 0;
}

static void RecordTab(Map* map, Tab* tab)
{
	tab->hidden.clear();
	for (size_t t = 0; t < map->types.size(); t++)
		for (size_t s = 0; s < map->types[t].subtypes.size(); s++)
			if (!map->types[t].subtypes[s].visible)
				tab->hidden.insert(std::make_pair(map->types[t].id, map->types[t].subtypes[s].id));
}

static void ApplyTab(Map* map, Tab* tab)
{
	for (size_t t = 0; t < map->types.size(); t++)
		for (size_t s = 0; s < map->types[t].subtypes.size(); s++)
			map->types[t].subtypes[s].visible = tab->hidden.count(std::make_pair(map->types[t].id, map->types[t].subtypes[s].id)) == 0;
}

// A new tab holding the subtypes' visibility as it is now.
XGOAPI int XgoTabs_Create(int geoMap, const char* szName, int lFlags)
{
	Map* map = FindMap(geoMap);
	if (map == 0 || szName == 0 || *szName == 0 || TabByName(map, szName) != 0)
		return 0;
	Tab tab;
	tab.id = 1;
	for (size_t i = 0; i < map->tabs.size(); i++)
		if (map->tabs[i].id >= tab.id)
			tab.id = map->tabs[i].id + 1;
	tab.name = szName;
	tab.flags = lFlags != 0 ? lFlags : 1;
	RecordTab(map, &tab);
	map->tabs.push_back(tab);
	map->modified = true;
	return tab.id;
}

XGOAPI int XgoTabs_Delete(int xgoMapID, int xgoTabID)
{
	Map* map = FindMap(xgoMapID);
	Tab* tab = FindTab(map, xgoTabID);
	if (tab == 0)
		return 0;
	map->tabs.erase(map->tabs.begin() + (tab - &map->tabs[0]));
	if (map->currentTab == xgoTabID)
		map->currentTab = 0;
	for (size_t i = 0; i < map->views.size(); i++)
		if (map->views[i].tab == xgoTabID)
			map->views[i].tab = 0;
	map->modified = true;
	return 1;
}

XGOAPI int XgoTabs_GetID(int geoMap, const char* szName)
{
	Tab* tab = TabByName(FindMap(geoMap), szName);
	return tab != 0 ? tab->id : 0;
}

XGOAPI int XgoTabs_GetName(int geoMap, int xgoTabID, char* szName)
{
	Tab* tab = FindTab(FindMap(geoMap), xgoTabID);
	return tab != 0 ? CopyOut(tab->name, szName, OUT_MAX) : 0;
}

XGOAPI int XgoTabs_SetName(int geoMap, int xgoTabID, const char* szName)
{
	Map* map = FindMap(geoMap);
	Tab* tab = FindTab(map, xgoTabID);
	if (tab == 0 || szName == 0 || *szName == 0 || (TabByName(map, szName) != 0 && TabByName(map, szName) != tab))
		return 0;
	tab->name = szName;
	map->modified = true;
	return 1;
}

// The tabs whose flags share a bit with lFlags (all tabs for 0).
XGOAPI int XgoTabs_GetFirst(int xgoMapID, int lFlags)
{
	Map* map = FindMap(xgoMapID);
	for (size_t i = 0; map != 0 && i < map->tabs.size(); i++)
		if (lFlags == 0 || (map->tabs[i].flags & lFlags))
			return map->tabs[i].id;
	return 0;
}

XGOAPI int XgoTabs_GetNext(int xgoMapID, int xgoTabID, int lFlags)
{
	Map* map = FindMap(xgoMapID);
	Tab* previous = FindTab(map, xgoTabID);
	if (previous == 0)
		return 0;
	for (size_t i = previous - &map->tabs[0] + 1; i < map->tabs.size(); i++)
		if (lFlags == 0 || (map->tabs[i].flags & lFlags))
			return map->tabs[i].id;
	return 0;
}

XGOAPI int XgoTabs_GetCurrent(int xgoMapID)
{
	Map* map = FindMap(xgoMapID);
	return map != 0 ? map->currentTab : 0;
}

XGOAPI int XgoTabs_SetCurrent(int xgoMapID, int xgoTabID)
{
	Map* map = FindMap(xgoMapID);
	Tab* tab = FindTab(map, xgoTabID);
	if (tab == 0)
		return 0;
	ApplyTab(map, tab);
	map->currentTab = xgoTabID;
	if (ActiveView(map) != 0)
		ActiveView(map)->tab = xgoTabID;
	return 1;
}

// Stores the subtypes' visibility as it is now in the tab.
XGOAPI int XgoTabs_Record(int xgoMapID, int xgoTabID)
{
	Map* map = FindMap(xgoMapID);
	Tab* tab = FindTab(map, xgoTabID);
	if (tab == 0)
		return 0;
	RecordTab(map, tab);
	map->modified = true;
	return 1;
}

XGOAPI int XgoTabs_Refresh(int xgoMapID)
{
	Map* map = FindMap(xgoMapID);
	Tab* tab = FindTab(map, map != 0 ? map->currentTab : 0);
	if (map == 0)
		return 0;
	if (tab != 0)
		ApplyTab(map, tab);
	return 1;
}

XGOAPI int XgoTabs_UpdateInterface(int xgoMapID)
{
	return FindMap(xgoMapID) != 0;
}

XGOAPI int XgoTabs_None(int xgoMapID)
{
	Map* map = FindMap(xgoMapID);
	if (map == 0)
		return 0;
	map->currentTab = 0;
	if (ActiveView(map) != 0)
		ActiveView(map)->tab = 0;
	return 1;
}

XGOAPI int XgoTabs_IsVisible(int xgoMapID, int xgoTabID)
{
	Tab* tab = FindTab(FindMap(xgoMapID), xgoTabID);
	return tab != 0 && !(tab->flags & 2);
}

XGOAPI int XgoTabs_GetVisibility(int xgoMapID, int xgoTabID, unsigned short wType, unsigned short wSubType)
{
	Tab* tab = FindTab(FindMap(xgoMapID), xgoTabID);
	return tab != 0 && tab->hidden.count(std::make_pair((unsigned)wType, (unsigned)wSubType)) == 0;
}

// Sets whether a tab (0: every tab) shows a subtype.
XGOAPI int XgoTabs_SetVisibility(int xgoMapID, int xgoTabID, unsigned short wType, unsigned short wSubType, int bVisible)
{
	Map* map = FindMap(xgoMapID);
	if (map == 0 || FindSubType(map, wType, wSubType) == 0 || (xgoTabID != 0 && FindTab(map, xgoTabID) == 0))
		return 0;
	for (size_t i = 0; i < map->tabs.size(); i++)
		if (xgoTabID == 0 || map->tabs[i].id == xgoTabID)
		{
			if (bVisible)
				map->tabs[i].hidden.erase(std::make_pair((unsigned)wType, (unsigned)wSubType));
			else
				map->tabs[i].hidden.insert(std::make_pair((unsigned)wType, (unsigned)wSubType));
		}
	map->modified = true;
	return 1;
}

// ---- Windows of the maps ----

XGOAPI int XgoGetMapWindow(int xgoMap)
{
	return XgoMapView_GetActive(xgoMap);
}

XGOAPI int XgoGetMapClientWindow(int xgoMap)
{
	return XgoMapView_GetActive(xgoMap);
}

XGOAPI int XgoGetMapFromWindow(int hWndMap)
{
	return ViewOfWindow(hWndMap >> 16, hWndMap) != 0 ? hWndMap >> 16 : 0;
}

// Whether the object shows in the active view's client area.
XGOAPI int XgoIsObjectOnScreen(int xgoMapID, int xgoObject)
{
	Map* map = FindMap(xgoMapID);
	Object* object = FindObject(xgoMapID, xgoObject);
	View* view = map != 0 ? ActiveView(map) : 0;
	int x1, y1, x2, y2;
	if (object == 0 || view == 0 || !GeometryBounds(object->geometry, &x1, &y1, &x2, &y2))
		return 0;
	double halfWidth = VIEW_WIDTH / 2 * PixelSize(map, view->scale), halfHeight = VIEW_HEIGHT / 2 * PixelSize(map, view->scale);
	return x2 >= view->x - halfWidth && x1 <= view->x + halfWidth && y2 >= view->y - halfHeight && y1 <= view->y + halfHeight;
}

// Zooms the active view on the bounds of the objects: their centre in the middle, at the scale
// at which they fill the client area (a lone point keeps the scale).
bool ZoomOnObjects(int map, const std::vector<int>& objects)
{
	Map* m = FindMap(map);
	int x1, y1, x2, y2;
	if (m == 0 || ActiveView(m) == 0 || !ObjectsBounds(objects, &x1, &y1, &x2, &y2))
		return false;
	XgoSetMapCenterPoint(map, (int)(((long long)x1 + x2) / 2), (int)(((long long)y1 + y2) / 2));
	double pixel = fmax((x2 - x1) / (double)VIEW_WIDTH, (y2 - y1) / (double)VIEW_HEIGHT);
	return pixel <= 0 || XgoSetScale(map, pixel / PixelSize(m, 1));
}

// user32's GetClientRect for the host's view windows (those of XgoGetMapClientWindow): the
// client area of the view, 800 x 600 pixels; 0 for any other window.
XGOAPI int host_GetClientRect(long hWnd, WINRECT* rect)
{
	if (rect == 0 || ViewOfWindow((int)hWnd >> 16, (int)hWnd) == 0)
		return 0;
	rect->left = rect->top = 0;
	rect->right = VIEW_WIDTH;
	rect->bottom = VIEW_HEIGHT;
	return 1;
}
