// Stand-in for the host program's in-memory map (the GIS desktop host behind Xgo32.dll):
// the map model that the exported Xgo* functions of this folder share, and its handle tables.
// Internal to libXgo32.so; other native stand-ins use xgo_host.h or the exported Xgo* functions.
#ifndef XGO_HOST_MODEL_H
#define XGO_HOST_MODEL_H

#include <deque>
#include <map>
#include <mutex>
#include <set>
#include <string>
#include <vector>

#include "xgo_host.h"

#define XGOAPI extern "C" __attribute__((visibility("default")))

// Handle ranges: each kind of handle has its own base, so that a handle of one kind passed where
// another is expected (or an object ID passed as an object handle) finds nothing.
enum
{
	HANDLE_OBJECT = 0x100000,
	HANDLE_GEOMETRY = 0x200000,
	HANDLE_FIELDS = 0x300000,
	HANDLE_APP = 0x400000,
	HANDLE_LIST = 0x500000,
	HANDLE_ITERATOR = 0x600000,
	HANDLE_QUERY = 0x700000,
	HANDLE_FILTER = 0x800000
};

// Built-in field IDs (FIELD_BUILTIN of the SDK); field 2 is the object's name.
enum
{
	FIELD_OBJECTID = -11, FIELD_X = -1, FIELD_Y = -2, FIELD_TYPE = -5, FIELD_SUBTYPE = -6,
	FIELD_SELECTION = -7, FIELD_SURFACE = -8, FIELD_LENGTH = -9, FIELD_NAME = 2
};

// Field kinds (STANDARD_FIELD_KIND) and levels (FIELD_LEVEL_FLAG).
enum { KIND_TEXT = 1, KIND_INTEGER = 2, KIND_REAL = 3, KIND_BOOLEAN = 4, KIND_LIST = 10, KIND_MEMO = 11 };
enum { LEVEL_GLOBAL = 1, LEVEL_COMMON = 2, LEVEL_STANDARD = 4 };
// Geometry kinds (GEOMETRY_KIND, also the subtype kinds).
enum { GEOM_POINT = 1, GEOM_LINE = 2, GEOM_TEXT = 3, GEOM_POLY = 4 };

struct Point
{
	int x, y, z;
};

struct Geometry
{
	int kind;
	std::vector<std::vector<Point> > parts;
};

struct Appearance
{
	int kind;
	unsigned colors[3];
	unsigned short widths[2];
	unsigned pattern;
	int symbol;
	unsigned char textAttributes;
	int visible;
	int hasInline;
	unsigned flags;
	unsigned short icon;
	double xRatio, yRatio;
};

struct Field
{
	int id;
	std::string name;
	int kind;
};

struct SubType
{
	unsigned id;
	std::string name;
	int kind;
	int visible, selectable, protection;
	Appearance app;
	std::vector<Field> fields;
	// A virtual layer (ID from FIRST_LAYER on, kind: VLAYER_KIND): the subtype it draws, whether
	// it has one appearance for all its objects, and its logical scales.
	unsigned assocType = 0, assocSubtype = 0;
	int unique = 0;
	unsigned minLogScale = 0, maxLogScale = 0;
};

enum { FIRST_LAYER = 16000 };

struct Type
{
	unsigned id;
	std::string name;
	std::vector<SubType> subtypes;
	std::vector<Field> fields;
};

struct Object
{
	int handle;
	int map;
	int id;
	unsigned type, subtype;
	Geometry geometry;
	std::map<int, std::string> values;
	bool hasApp;
	Appearance app;
	bool deleted;
	std::string key;
};

struct NamedList
{
	int id;
	std::string name;
	std::vector<int> objectIds;
};

struct StoredQuery
{
	int id;
	std::string name;
	std::string text;
};

struct Position
{
	int id;
	std::string name;
	double scale;
	int x, y;
	int tab;
	int flags;
};

struct Tab
{
	int id;
	std::string name;
	int flags;
	std::set<std::pair<unsigned, unsigned> > hidden;
};

struct Legend
{
	int id;
	int kind;
	std::string name;
	std::string data;
};

struct View
{
	int id;
	std::string name;
	int tab;
	double scale;
	int x, y;
};

struct Map
{
	int handle;
	std::string file;
	std::string name;
	int unit;
	int precision;
	double scale;
	int logicalScale;
	int flushMode;
	unsigned background;
	int x1, y1, x2, y2;
	std::vector<Field> fields;
	std::vector<Type> types;
	std::vector<int> objects;
	std::vector<NamedList> lists;
	std::vector<StoredQuery> queries;
	std::vector<Position> positions;
	std::vector<Tab> tabs;
	std::vector<View> views;
	std::vector<Legend> legends;
	std::map<std::pair<std::string, std::string>, std::string> resources;
	std::vector<int> selection;
	std::vector<int> memory;
	int currentTab;
	int currentPosition;
	int activeView;
	int nextObjectId;
	int nextFieldId;
	bool modified;
};

// A GEOLIST: objects of one map, by handle.
struct ObjectList
{
	int map;
	std::vector<int> objects;
};

// A GEOHFIELD: the field values of one object (or of an object to create), edited apart from it
// until they are saved.
struct FieldsRecord
{
	int map;
	int object;
	unsigned type, subtype;
	std::map<int, std::string> values;
	Geometry geometry;
	bool geometrySet;
	bool hasApp;
	Appearance app;
};

// A GEOITERATOR: the objects it walks, taken when it is created.
struct Iterator
{
	std::vector<int> objects;
	size_t position;
	int skipped;
};

// A parsed query: `field op value` terms joined by `and` / `or`, read from left to right.
struct QueryTerm
{
	std::string field;
	std::string op;
	std::string value;
	bool orWithPrevious;
};

struct Query
{
	int map;
	int storedId;
	std::string text;
	unsigned type, subtype;
	std::vector<QueryTerm> terms;
	int error;
	int errorPosition;
};

// A GEOFILTER: which objects pass (kind of FILTER_KIND and its ID).
struct Filter
{
	int map;
	int kind;
	int id;
};

// Records exchanged with the caller, in the layout that the C# declarations marshal them to
// (sequential, natural alignment; strings are char*, allocated with malloc when the host fills
// them, since the marshaller frees them).
struct GEOPOINT { int X, Y; };
struct GEORECT { int X1, Y1, X2, Y2; };
struct WINRECT { int left, top, right, bottom; };
struct GEOREALPOINT { double X, Y; };
struct GEOUNIT { double Value; unsigned short Unit; };
struct GEOVERSIONINFO
{
	unsigned short wVersion;
	int viVersion;
	char* viUserName;
	char* viCompanyName;
	char* viSerialNumber;
	int viVerKind;
	int viMaxObjects;
	unsigned short viMaxMonth;
	unsigned short viMaxYear;
	int viFlags;
	int viInternalNumber;
};
struct GEOUNITINFO
{
	unsigned short wVersion;
	int uiNumber;
	char* uiUnit;
	char* uiInUnit;
	char* uiSymbol;
	double uiMeter;
};
struct GEOBIFIELDS
{
	unsigned short wVersion;
	unsigned short biType;
	unsigned short biSubType;
	int biX, biY, biXP, biYP;
	unsigned short biOrientation;
	int selectX, selectY, selectWidth, selectHeight;
};
struct GEOZINFO
{
	unsigned short wVersion;
	int ziUnit;
	char ziPrecision;
	int ziShift;
};
struct GEOMENUITEMINFOS
{
	unsigned short wVersion;
	char* szName;
	unsigned int dwFlags;
	unsigned int dwItemID;
	int hInstanceAddon;
	int hWnd;
	unsigned int dwIntItemID;
};
struct GEOPOSITION
{
	unsigned short wVersion;
	int posFlags;
	double posScale;
	GEOPOINT posPoint;
	char* posName;
	int posID;
};
struct WINPOINT { int x, y; };
struct GEOTYPESUBTYPE { unsigned Type, SubType; };
struct GEOACCEL { unsigned char fVirt; unsigned short key; unsigned short cmd; };
// The 32-bit host's record of AddTypeSubTypeFields (26 bytes, packed; strings as 32-bit pointers).
#pragma pack(push, 1)
struct XGOADDTSTF
{
	int xatFlags;
	unsigned int xatTypeName, xatSubTypeName, xatFieldName;
	unsigned short xatKind, xatType, xatSubType;
	int xatFieldID;
};
#pragma pack(pop)

// The SDK's finalizers release handles (iterators, lists, appearances, queries) from the
// runtime's finalizer thread: each operation on a table holds the table's lock.
template <class T> class HandleTable
{
public:
	explicit HandleTable(int base) : m_base(base), m_next(base + 1) {}
	int Add(const T& item) { std::lock_guard<std::mutex> lock(m_lock); m_items[m_next] = item; return m_next++; }
	T* Get(int handle)
	{
		std::lock_guard<std::mutex> lock(m_lock);
		typename std::map<int, T>::iterator it = m_items.find(handle);
		return it == m_items.end() ? 0 : &it->second;
	}
	bool Remove(int handle) { std::lock_guard<std::mutex> lock(m_lock); return m_items.erase(handle) != 0; }
	std::map<int, T>& Items() { return m_items; }
private:
	int m_base;
	int m_next;
	std::map<int, T> m_items;
	std::mutex m_lock;
};

// State of the host: open maps, objects of all maps and the handle tables.
extern std::map<int, Map> g_maps;
extern int g_currentMap;
extern std::deque<Object> g_objects;
extern HandleTable<Geometry> g_geometries;
extern HandleTable<FieldsRecord> g_fields;
extern HandleTable<Appearance> g_apps;
extern HandleTable<ObjectList> g_lists;
extern HandleTable<Iterator> g_iterators;
extern HandleTable<Query> g_queries;
extern HandleTable<Filter> g_filters;

// Model helpers (host_map.cpp).
Map* FindMap(int map);
Object* FindObject(int handle);
Object* FindObject(int map, int handle);
Object* FindObjectById(Map* map, int id);
int AddObject(Map* map, int id, unsigned type, unsigned subtype);
Type* FindType(Map* map, unsigned type);
SubType* FindSubType(Map* map, unsigned type, unsigned subtype);
Field* FindField(Map* map, unsigned type, unsigned subtype, int field, int* level);
Field* FindFieldByName(Map* map, unsigned type, unsigned subtype, const char* name, int* level);
std::vector<Field*> FieldsOf(Map* map, unsigned type, unsigned subtype, int levels);
Appearance DefaultAppearance(int kind);
int LoadMapFile(const char* path);
bool SaveMapFile(Map* map, const char* path);
void CloseMapHandle(int map);
View* ActiveView(Map* map);

// Object lists: a GEOLIST handle, or LIST_SELECTION (-1) / LIST_MEMORY (-2) of the map.
std::vector<int>* ListObjects(int map, int list);

// Exports that other parts of the host use.
XGOAPI int XgoGeom_IsIncluded(int xgoGeometry1, int xgoGeometry2, int lFlags);
XGOAPI unsigned int XgoGeom_Distance(int xgoGeometry1, int xgoGeometry2);
XGOAPI int XgoIsObjectOnScreen(int xgoMapID, int xgoObject);
XGOAPI int XgoSetScale(int xgoMapID, double fScaleValue);
XGOAPI int XgoSetMapCenterPoint(int xgoMapID, int lX, int lY);
bool ZoomOnObjects(int map, const std::vector<int>& objects);

// Values and queries (xgo_objects.cpp, xgo_lists.cpp).
std::string ObjectValue(Object* object, int field);
double Measure(const Geometry& geometry, bool area);
bool ObjectMatches(Map* map, Object* object, const std::vector<QueryTerm>& terms);
int ParseQuery(const char* text, std::vector<QueryTerm>& terms, int* errorPosition);
bool GeometryBounds(const Geometry& geometry, int* x1, int* y1, int* x2, int* y2);
bool ObjectsBounds(const std::vector<int>& objects, int* x1, int* y1, int* x2, int* y2);

// Size of the caller's buffer where a function takes none (the bridge's 1024-byte out buffer).
#define OUT_MAX 1024

// Strings given back to the caller: copied to its buffer (size with the ending zero) or to a
// buffer of the host below 4 GB that stays valid until the next such call.
int CopyOut(const std::string& text, char* buffer, int size);
void* LowAlloc(size_t size);
const char* LowString(const std::string& text);

// Text form of appearances and geometries used by the map file.
std::string AppearanceToText(const Appearance& app);
bool AppearanceFromText(const std::string& text, Appearance& app);
std::string GeometryToText(const Geometry& geometry);
bool GeometryFromText(const std::string& text, Geometry& geometry);

#endif
