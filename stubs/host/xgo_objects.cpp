// Stand-in for the host program's API (Xgo32.dll, with xgengf32.dll's object reading): the
// map's objects, created, read, edited, moved and deleted, and their field records (GEOHFIELD).
#include "host_model.h"

#include <math.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <set>

static std::string Number(double value)
{
	char text[64];
	if (value == floor(value) && fabs(value) < 1e15)
		snprintf(text, sizeof text, "%.0f", value);
	else
		snprintf(text, sizeof text, "%.10g", value);
	return text;
}

static bool IsSelected(Object* object)
{
	Map* map = FindMap(object->map);
	for (size_t i = 0; map != 0 && i < map->selection.size(); i++)
		if (map->selection[i] == object->handle)
			return true;
	return false;
}

// The text of a field of an object; built-in fields (negative IDs) come from the object itself,
// X and Y in map units like the geometry (its stored coordinates are in 10^precision units).
std::string ObjectValue(Object* object, int field)
{
	const Point* origin = !object->geometry.parts.empty() && !object->geometry.parts[0].empty() ? &object->geometry.parts[0][0] : 0;
	Map* map = FindMap(object->map);
	double unit = map != 0 ? pow(10.0, map->precision) : 1;
	switch (field)
	{
	case FIELD_OBJECTID: return Number(object->id);
	case FIELD_X: return Number(origin != 0 ? origin->x * unit : 0);
	case FIELD_Y: return Number(origin != 0 ? origin->y * unit : 0);
	case FIELD_TYPE: return Number(object->type);
	case FIELD_SUBTYPE: return Number(object->subtype);
	case FIELD_SELECTION: return IsSelected(object) ? "65536" : "0";
	case FIELD_SURFACE: return Number(Measure(object->geometry, true));
	case FIELD_LENGTH: return Number(Measure(object->geometry, false));
	}
	std::map<int, std::string>::iterator it = object->values.find(field);
	return it != object->values.end() ? it->second : std::string();
}

// ---- Objects ----

XGOAPI int XgoGetObjectID(int xgoMapID, int xgoObject)
{
	Object* object = FindObject(xgoMapID, xgoObject);
	return object != 0 ? object->id : 0;
}

XGOAPI int XgoGetObjectFromID(int xgoMapID, int xgoObjectID)
{
	Map* map = FindMap(xgoMapID);
	Object* object = map != 0 ? FindObjectById(map, xgoObjectID) : 0;
	return object != 0 ? object->handle : 0;
}

XGOAPI int XgoSetObjectID(int xgoMapID, int xgoObject, int xgoObjectID)
{
	Map* map = FindMap(xgoMapID);
	Object* object = FindObject(xgoMapID, xgoObject);
	if (object == 0 || xgoObjectID <= 0 || (FindObjectById(map, xgoObjectID) != 0 && FindObjectById(map, xgoObjectID) != object))
		return 0;
	object->id = xgoObjectID;
	if (xgoObjectID >= map->nextObjectId)
		map->nextObjectId = xgoObjectID + 1;
	map->modified = true;
	return 1;
}

// The ID the next created object gets.
XGOAPI int XgoGetTempObjectID(int xgoMapID)
{
	Map* map = FindMap(xgoMapID);
	return map != 0 ? map->nextObjectId : 0;
}

XGOAPI unsigned int XgoGetObjectType(int xgoMapID, int xgoObject)
{
	Object* object = FindObject(xgoMapID, xgoObject);
	return object != 0 ? object->type : 0;
}

XGOAPI unsigned int XgoGetObjectSubType(int xgoMapID, int xgoObject)
{
	Object* object = FindObject(xgoMapID, xgoObject);
	return object != 0 ? object->subtype : 0;
}

XGOAPI unsigned short XgoGetObjectKind(int xgoMapID, int xgoObject)
{
	Object* object = FindObject(xgoMapID, xgoObject);
	return object != 0 ? (unsigned short)object->geometry.kind : 0;
}

// 1 when a point of the object has an altitude (z), else 0.
XGOAPI unsigned short XgoIs3DObject(int xgoMapID, int xgoObject)
{
	Object* object = FindObject(xgoMapID, xgoObject);
	if (object != 0)
		for (size_t p = 0; p < object->geometry.parts.size(); p++)
			for (size_t i = 0; i < object->geometry.parts[p].size(); i++)
				if (object->geometry.parts[p][i].z != 0)
					return 1;
	return 0;
}

// The altitude of the object's first point.
XGOAPI unsigned short XgoGetObjectAltitude(int xgoMapID, int xgoObject)
{
	Object* object = FindObject(xgoMapID, xgoObject);
	if (object == 0 || object->geometry.parts.empty() || object->geometry.parts[0].empty())
		return 0;
	return (unsigned short)object->geometry.parts[0][0].z;
}

// Sets the altitude of all points of the object; gives the former altitude.
XGOAPI unsigned short XgoSetObjectAltitude(int xgoMapID, int xgoObject, unsigned short wAltitude)
{
	unsigned short former = XgoGetObjectAltitude(xgoMapID, xgoObject);
	Object* object = FindObject(xgoMapID, xgoObject);
	if (object == 0)
		return 0;
	for (size_t p = 0; p < object->geometry.parts.size(); p++)
		for (size_t i = 0; i < object->geometry.parts[p].size(); i++)
			object->geometry.parts[p][i].z = wAltitude;
	FindMap(xgoMapID)->modified = true;
	return former;
}

static void RemoveHandle(std::vector<int>& handles, int handle)
{
	for (size_t i = handles.size(); i-- > 0;)
		if (handles[i] == handle)
			handles.erase(handles.begin() + i);
}

XGOAPI int XgoDeleteObject(int xgoMapID, int xgoObject)
{
	Map* map = FindMap(xgoMapID);
	Object* object = FindObject(xgoMapID, xgoObject);
	if (object == 0)
		return 0;
	object->deleted = true;
	RemoveHandle(map->objects, xgoObject);
	RemoveHandle(map->selection, xgoObject);
	RemoveHandle(map->memory, xgoObject);
	for (std::map<int, ObjectList>::iterator it = g_lists.Items().begin(); it != g_lists.Items().end(); ++it)
		RemoveHandle(it->second.objects, xgoObject);
	for (size_t i = 0; i < map->lists.size(); i++)
		for (size_t j = map->lists[i].objectIds.size(); j-- > 0;)
			if (map->lists[i].objectIds[j] == object->id)
				map->lists[i].objectIds.erase(map->lists[i].objectIds.begin() + j);
	map->modified = true;
	return 1;
}

XGOAPI int XgoDuplicateObject(int xgoMapID, int xgoObject)
{
	Map* map = FindMap(xgoMapID);
	Object* source = FindObject(xgoMapID, xgoObject);
	if (source == 0)
		return 0;
	Object copy = *source;
	Object* created = FindObject(AddObject(map, 0, copy.type, copy.subtype));
	created->geometry = copy.geometry;
	created->values = copy.values;
	created->hasApp = copy.hasApp;
	created->app = copy.app;
	return created->handle;
}

static int CreateObject(int xgoMapID, unsigned wType, unsigned wSubType, const Geometry* geometry, int lX, int lY)
{
	Map* map = FindMap(xgoMapID);
	SubType* sub = map != 0 ? FindSubType(map, wType, wSubType) : 0;
	if (sub == 0)
		return 0;
	Object* object = FindObject(AddObject(map, 0, wType, wSubType));
	if (geometry != 0)
		object->geometry = *geometry;
	else
	{
		Point pt = { lX, lY, 0 };
		object->geometry.parts.assign(1, std::vector<Point>(1, pt));
	}
	object->geometry.kind = sub->kind;
	return object->handle;
}

XGOAPI int XgoCreateObject(int xgoMapID, unsigned int wType, unsigned int wSubType, int lX, int lY)
{
	return CreateObject(xgoMapID, wType, wSubType, 0, lX, lY);
}

// An animated object is, for the stand-in, an object like the others.
XGOAPI int XgoCreateAnimatedObject(int xgoMapID, unsigned int wType, unsigned int wSubType, int lX, int lY)
{
	return CreateObject(xgoMapID, wType, wSubType, 0, lX, lY);
}

static void ApplyRecord(Object* object, FieldsRecord* record)
{
	for (std::map<int, std::string>::iterator it = record->values.begin(); it != record->values.end(); ++it)
		object->values[it->first] = it->second;
	if (record->hasApp)
	{
		object->hasApp = true;
		object->app = record->app;
	}
}

XGOAPI int XgoCreateObjectWithFields(int xgoMapID, unsigned int wType, unsigned int wSubType, int lX, int lY, int xgoHF)
{
	FieldsRecord* record = g_fields.Get(xgoHF);
	int handle = CreateObject(xgoMapID, wType, wSubType, 0, lX, lY);
	if (handle != 0 && record != 0)
		ApplyRecord(FindObject(handle), record);
	return handle;
}

// Creates an object with a geometry (GEOGEOMETRY) and, when given, the values of a field record.
XGOAPI int XgoCreateObjectExtWithFields(int xgoMapID, unsigned int wType, unsigned int wSubType, int xgoObjectGeometry, int xgoHF)
{
	Geometry* geometry = g_geometries.Get(xgoObjectGeometry);
	FieldsRecord* record = g_fields.Get(xgoHF);
	if (geometry == 0)
		return 0;
	int handle = CreateObject(xgoMapID, wType, wSubType, geometry, 0, 0);
	if (handle != 0 && record != 0)
		ApplyRecord(FindObject(handle), record);
	return handle;
}

// Moves the object so that its first point comes to (lX, lY).
XGOAPI int XgoMoveObject(int xgoMapID, int xgoObject, int lX, int lY, int bSaveToDisk, int bRefresh)
{
	Object* object = FindObject(xgoMapID, xgoObject);
	if (object == 0 || object->geometry.parts.empty() || object->geometry.parts[0].empty())
		return 0;
	int dx = lX - object->geometry.parts[0][0].x, dy = lY - object->geometry.parts[0][0].y;
	for (size_t p = 0; p < object->geometry.parts.size(); p++)
		for (size_t i = 0; i < object->geometry.parts[p].size(); i++)
		{
			object->geometry.parts[p][i].x += dx;
			object->geometry.parts[p][i].y += dy;
		}
	Map* map = FindMap(xgoMapID);
	map->modified = true;
	if (bSaveToDisk)
		SaveMapFile(map, map->file.c_str());
	return 1;
}

// ---- Object state ----

XGOAPI int XgoIsObjectSelected(int xgoMapID, int xgoObject)
{
	Object* object = FindObject(xgoMapID, xgoObject);
	return object != 0 && IsSelected(object);
}

static int SubTypeFlag(int xgoMapID, int xgoObject, int SubType::*flag)
{
	Object* object = FindObject(xgoMapID, xgoObject);
	SubType* sub = object != 0 ? FindSubType(FindMap(xgoMapID), object->type, object->subtype) : 0;
	return sub != 0 ? sub->*flag : 0;
}

XGOAPI int XgoIsObjectVisible(int xgoMapID, int xgoObject)
{
	return SubTypeFlag(xgoMapID, xgoObject, &SubType::visible);
}

XGOAPI int XgoIsObjectProtected(int xgoMapID, int xgoObject)
{
	return SubTypeFlag(xgoMapID, xgoObject, &SubType::protection);
}

XGOAPI int XgoIsObjectDataProtected(int xgoMapID, int xgoObject)
{
	return SubTypeFlag(xgoMapID, xgoObject, &SubType::protection);
}

XGOAPI int XgoIsObjectGraphicsProtected(int xgoMapID, int xgoObject)
{
	return SubTypeFlag(xgoMapID, xgoObject, &SubType::protection);
}

XGOAPI int XgoIsObjectCompound(int xgoMapID, int xgoObject)
{
	Object* object = FindObject(xgoMapID, xgoObject);
	return object != 0 && object->geometry.parts.size() > 1;
}

// Flashing, zooming and showing need a window: for an object of the map they do nothing more.
XGOAPI int XgoFlashObject(int xgoMapID, int xgoObject, unsigned int wNrTime)
{
	return FindObject(xgoMapID, xgoObject) != 0;
}

XGOAPI int XgoZoomOnObject(int xgoMapID, int xgoObject)
{
	return FindObject(xgoMapID, xgoObject) != 0 && ZoomOnObjects(xgoMapID, std::vector<int>(1, xgoObject));
}

XGOAPI int XgoBringObjectInWindow(int xgoMapID, int xgoObject)
{
	return FindObject(xgoMapID, xgoObject) != 0;
}

XGOAPI int XgoShowObject(int xgoMapID, int xgoObject, int bShow)
{
	return FindObject(xgoMapID, xgoObject) != 0;
}

// ---- Field records (GEOHFIELD) ----

XGOAPI int XgoGetFields(int xgoMapID, int xgoObject)
{
	Object* object = FindObject(xgoMapID, xgoObject);
	if (object == 0)
		return 0;
	FieldsRecord record;
	record.map = xgoMapID;
	record.object = xgoObject;
	record.type = object->type;
	record.subtype = object->subtype;
	record.values = object->values;
	record.geometry = object->geometry;
	record.geometrySet = false;
	record.hasApp = object->hasApp;
	record.app = object->app;
	return g_fields.Add(record);
}

// A record for an object still to create, with no values.
XGOAPI int XgoFields_Create(int xgoMapID, unsigned short wType, unsigned short wSubType)
{
	Map* map = FindMap(xgoMapID);
	SubType* sub = map != 0 ? FindSubType(map, wType, wSubType) : 0;
	if (sub == 0)
		return 0;
	FieldsRecord record;
	record.map = xgoMapID;
	record.object = 0;
	record.type = wType;
	record.subtype = wSubType;
	record.geometry.kind = sub->kind;
	record.geometrySet = false;
	record.hasApp = false;
	record.app = sub->app;
	return g_fields.Add(record);
}

static FieldsRecord* Record(int xgoMapID, int xgohField)
{
	FieldsRecord* record = g_fields.Get(xgohField);
	return record != 0 && record->map == xgoMapID ? record : 0;
}

// Writes the record's values, geometry and appearance back to its object.
XGOAPI int XgoSaveFields(int xgoMapID, int xgohField)
{
	FieldsRecord* record = Record(xgoMapID, xgohField);
	Object* object = record != 0 ? FindObject(xgoMapID, record->object) : 0;
	if (object == 0)
		return 0;
	ApplyRecord(object, record);
	if (record->geometrySet)
		object->geometry.parts = record->geometry.parts;
	FindMap(xgoMapID)->modified = true;
	return 1;
}

XGOAPI int XgoFreeFields(int xgoMapID, int xgohField)
{
	return Record(xgoMapID, xgohField) != 0 && g_fields.Remove(xgohField);
}

XGOAPI int XgoFields_GetObject(int geoMapID, int hField)
{
	FieldsRecord* record = Record(geoMapID, hField);
	return record != 0 ? record->object : 0;
}

XGOAPI int XgoSetFieldNumericValue(int xgoMapID, int xgohField, int lFieldID, double fValue)
{
	FieldsRecord* record = Record(xgoMapID, xgohField);
	if (record == 0 || FindField(FindMap(xgoMapID), record->type, record->subtype, lFieldID, 0) == 0)
		return 0;
	record->values[lFieldID] = Number(fValue);
	return 1;
}

// Copies the values (lCopyFlags bit 1), geometry (bit 2) and appearance (bit 4) of one record to
// another; values are copied for the fields that the destination's subtype has.
XGOAPI int XgoFields_Copy(int xgoMapID, int hFieldsOrg, int hFieldDest, int lCopyFlags)
{
	FieldsRecord* source = Record(xgoMapID, hFieldsOrg);
	FieldsRecord* dest = Record(xgoMapID, hFieldDest);
	if (source == 0 || dest == 0)
		return 0;
	Map* map = FindMap(xgoMapID);
	if (lCopyFlags == 0 || (lCopyFlags & 1))
		for (std::map<int, std::string>::iterator it = source->values.begin(); it != source->values.end(); ++it)
			if (FindField(map, dest->type, dest->subtype, it->first, 0) != 0)
				dest->values[it->first] = it->second;
	if (lCopyFlags & 2)
	{
		dest->geometry.parts = source->geometry.parts;
		dest->geometrySet = true;
	}
	if (lCopyFlags & 4)
	{
		dest->hasApp = true;
		dest->app = source->app;
	}
	return 1;
}

XGOAPI int XgoFields_GetGeometry(int xgoMapID, int xgohField)
{
	FieldsRecord* record = Record(xgoMapID, xgohField);
	return record != 0 ? g_geometries.Add(record->geometry) : 0;
}

XGOAPI int XgoFields_SetGeometry(int xgoMapID, int xgohField, int xgoNewGeometry)
{
	FieldsRecord* record = Record(xgoMapID, xgohField);
	Geometry* geometry = g_geometries.Get(xgoNewGeometry);
	if (record == 0 || geometry == 0)
		return 0;
	record->geometry.parts = geometry->parts;
	record->geometrySet = true;
	return 1;
}

XGOAPI int XgoFields_GetAppearance(int xgoMap, int xgohField)
{
	FieldsRecord* record = Record(xgoMap, xgohField);
	return record != 0 ? g_apps.Add(record->app) : 0;
}

XGOAPI int XgoFields_SetAppearance(int xgoMapID, int xgohField, int xgoApp)
{
	FieldsRecord* record = Record(xgoMapID, xgohField);
	Appearance* app = g_apps.Get(xgoApp);
	if (record == 0 || app == 0)
		return 0;
	record->hasApp = true;
	record->app = *app;
	return 1;
}

// ---- Field values ----
// A value is read from a field record (GEOHFIELD) or from an object's data given by
// XgoLoadObject (an address below 4 GB that the caller may keep in an int).

struct LoadedObject
{
	int handle;
};

static std::map<int, LoadedObject*> g_loaded;
static std::set<unsigned long> g_loadedAddresses;

// The loaded object's data: a small block naming the object, one per object.
XGOAPI char* XgoLoadObject(int map, int objectId)
{
	Object* object = FindObject(map, objectId);
	if (object == 0)
		return 0;
	LoadedObject*& loaded = g_loaded[object->handle];
	if (loaded == 0)
	{
		loaded = (LoadedObject*)LowAlloc(sizeof(LoadedObject));
		loaded->handle = object->handle;
		g_loadedAddresses.insert((unsigned long)loaded);
	}
	return (char*)loaded;
}

struct ValueSource
{
	Object* object;
	FieldsRecord* record;
	unsigned type, subtype;
};

static bool Source(int map, unsigned long handleOrData, ValueSource& source)
{
	source.object = 0;
	source.record = Record(map, (int)handleOrData);
	if (source.record != 0)
	{
		source.object = FindObject(map, source.record->object);
		source.type = source.record->type;
		source.subtype = source.record->subtype;
		return true;
	}
	if (g_loadedAddresses.count(handleOrData) == 0)
		return false;
	source.object = FindObject(map, ((LoadedObject*)handleOrData)->handle);
	if (source.object == 0)
		return false;
	source.type = source.object->type;
	source.subtype = source.object->subtype;
	return true;
}

// The text of a field from a source; false when the field does not exist for it.
static bool SourceValue(int map, const ValueSource& source, int field, std::string& value, int* kind)
{
	if (field < 0 || field == -100)
	{
		if (source.object == 0)
			return false;
		value = ObjectValue(source.object, field);
		if (kind != 0)
			*kind = field == FIELD_SURFACE || field == FIELD_LENGTH ? KIND_REAL : KIND_INTEGER;
		return true;
	}
	Field* definition = FindField(FindMap(map), source.type, source.subtype, field, 0);
	if (definition == 0)
		return false;
	if (kind != 0)
		*kind = definition->kind;
	const std::map<int, std::string>& values = source.record != 0 ? source.record->values : source.object->values;
	std::map<int, std::string>::const_iterator it = values.find(field);
	value = it != values.end() ? it->second : std::string();
	return true;
}

static std::string Formatted(const std::string& value, int kind)
{
	if (kind == KIND_BOOLEAN)
		return atof(value.c_str()) != 0 ? "Yes" : "No";
	if ((kind == KIND_REAL || kind == 12 || kind == 13 || kind == 20) && !value.empty())
	{
		char text[64];
		snprintf(text, sizeof text, "%.2f", atof(value.c_str()));
		return text;
	}
	return value;
}

// Copies a field's text (formatted when lFlags is FORMATTED, 2) when lpValue is not null; gives
// its length, or -1 when the field does not exist.
XGOAPI int XgoGetFieldTextValueExt(int geoMap, int xgohField, int lFieldID, char* lpValue, int lFlags)
{
	ValueSource source;
	std::string value;
	int kind;
	if (!Source(geoMap, (unsigned)xgohField, source) || !SourceValue(geoMap, source, lFieldID, value, &kind))
		return -1;
	if (lFlags == 2)
		value = Formatted(value, kind);
	if (lpValue != 0)
		CopyOut(value, lpValue, (int)value.size() + 1);
	return (int)value.size();
}

// Copies a field's text from loaded object data (when text is not null); gives the size the
// text needs, with its ending zero, or 0 when the field is not there.
XGOAPI int XgoGetFieldTextValue(int map, char* objectData, int field, char* text)
{
	ValueSource source;
	std::string value;
	if (!Source(map, (unsigned long)objectData, source) || !SourceValue(map, source, field, value, 0))
		return 0;
	if (text != 0)
		CopyOut(value, text, (int)value.size() + 1);
	return (int)value.size() + 1;
}

XGOAPI int XgoGetFieldNumericValue(int geoMap, int xgohField, int lFieldID, double* lpfValue)
{
	ValueSource source;
	std::string value;
	int kind;
	if (lpfValue == 0 || !Source(geoMap, (unsigned)xgohField, source) || !SourceValue(geoMap, source, lFieldID, value, &kind))
		return 0;
	char* end;
	double number = strtod(value.c_str(), &end);
	if (value.empty() || *end != 0)
		return 0;
	*lpfValue = number;
	return 1;
}

XGOAPI int XgoSetFieldTextValue(int geoMap, int xgohField, int lFieldID, const char* szValue)
{
	FieldsRecord* record = Record(geoMap, xgohField);
	Field* field = record != 0 ? FindField(FindMap(geoMap), record->type, record->subtype, lFieldID, 0) : 0;
	if (field == 0 || szValue == 0)
		return 0;
	if (field->kind == KIND_INTEGER || field->kind == KIND_REAL || field->kind == KIND_BOOLEAN)
	{
		char* end;
		double number = strtod(szValue, &end);
		if (*szValue != 0 && *end != 0)
			return 0;
		record->values[lFieldID] = *szValue != 0 ? Number(number) : std::string();
	}
	else
		record->values[lFieldID] = szValue;
	return 1;
}

// The native form of a value follows the field's kind: an int for integer, boolean and list
// kinds, a double for real kinds and dates (OLE date), a double and a ushort unit for lengths and
// areas, the text with its ending zero for the others. No bytes for an empty value.
static std::string Encode(const std::string& value, int kind, int unit)
{
	std::string data;
	if (value.empty())
		return data;
	if (kind == KIND_INTEGER || kind == KIND_BOOLEAN || kind == KIND_LIST)
	{
		int number = (int)strtol(value.c_str(), 0, 10);
		data.assign((const char*)&number, sizeof number);
	}
	else if (kind == KIND_REAL || kind == 20 || kind == 5 || kind == 6 || kind == 18)
	{
		double number = atof(value.c_str());
		data.assign((const char*)&number, sizeof number);
	}
	else if (kind == 12 || kind == 13)
	{
		double number = atof(value.c_str());
		unsigned short u = (unsigned short)unit;
		data.assign((const char*)&number, sizeof number);
		data.append((const char*)&u, sizeof u);
	}
	else
		data = value + '\0';
	return data;
}

static std::string Decode(const unsigned char* data, int size, int kind)
{
	if (size <= 0)
		return std::string();
	if ((kind == KIND_INTEGER || kind == KIND_BOOLEAN || kind == KIND_LIST) && size >= 4)
		return Number(*(const int*)data);
	if ((kind == KIND_REAL || kind == 20 || kind == 5 || kind == 6 || kind == 18 || kind == 12 || kind == 13) && size >= 8)
	{
		double number;
		memcpy(&number, data, sizeof number);
		return Number(number);
	}
	return std::string((const char*)data, strnlen((const char*)data, size));
}

// Copies a field's value in its native form (when lpValue is not null and lSize holds it);
// gives its size, 0 when the value is empty or the field does not exist.
XGOAPI int XgoGetFieldValue(int geoMap, int xgohField, int lFieldID, unsigned char* lpValue, int lSize)
{
	ValueSource source;
	std::string value;
	int kind;
	if (!Source(geoMap, (unsigned)xgohField, source) || !SourceValue(geoMap, source, lFieldID, value, &kind))
		return 0;
	std::string data = Encode(value, kind, FindMap(geoMap)->unit);
	if (lpValue != 0)
	{
		if ((int)data.size() > lSize)
			return 0;
		memcpy(lpValue, data.data(), data.size());
	}
	return (int)data.size();
}

XGOAPI int XgoSetFieldValue(int geoMap, int xgohField, int lFieldID, unsigned char* lpValue, int lSize)
{
	FieldsRecord* record = Record(geoMap, xgohField);
	Field* field = record != 0 ? FindField(FindMap(geoMap), record->type, record->subtype, lFieldID, 0) : 0;
	if (field == 0)
		return 0;
	record->values[lFieldID] = Decode(lpValue, lpValue != 0 ? lSize : 0, field->kind);
	return 1;
}

// The size of a field's value in its native form (see XgoGetFieldValue): 0 when it is empty
// (null) or the field does not exist.
XGOAPI unsigned int XgoFields_GetSize(int xgoMapID, int xgohField, int lFieldID)
{
	return (unsigned)XgoGetFieldValue(xgoMapID, xgohField, lFieldID, 0, 0);
}

XGOAPI int XgoGetFieldSize(int xgoMapID, int geoObject, int lFieldID)
{
	char* data = XgoLoadObject(xgoMapID, geoObject);
	return data != 0 ? XgoGetFieldValue(xgoMapID, (int)(unsigned long)data, lFieldID, 0, 0) : 0;
}

XGOAPI int XgoFields_GetTypeSubType(int geoMapID, int hFields, unsigned int* uiType, unsigned int* uiSubType)
{
	FieldsRecord* record = Record(geoMapID, hFields);
	if (record == 0 || uiType == 0 || uiSubType == 0)
		return 0;
	*uiType = record->type;
	*uiSubType = record->subtype;
	return 1;
}

// ---- Object names, keys and measures ----

XGOAPI int XgoGetObjectName(int geoMap, int xgoObject, char* szObjectName)
{
	Object* object = FindObject(geoMap, xgoObject);
	if (object == 0)
		return 0;
	return CopyOut(ObjectValue(object, FIELD_NAME), szObjectName, OUT_MAX);
}

// An object's key (key= in the map file): its length, 0 for an object without one.
XGOAPI unsigned int XgoGetObjectKey(int geoMap, int xgoObject, char* szKey)
{
	Object* object = FindObject(geoMap, xgoObject);
	if (object == 0)
		return 0;
	return (unsigned)CopyOut(object->key, szKey, OUT_MAX);
}

XGOAPI int XgoGetObjectFromKey(int geoMap, const char* szKey)
{
	Map* map = FindMap(geoMap);
	for (size_t i = 0; map != 0 && szKey != 0 && *szKey != 0 && i < map->objects.size(); i++)
		if (FindObject(map->objects[i]) != 0 && FindObject(map->objects[i])->key == szKey)
			return map->objects[i];
	return 0;
}

XGOAPI unsigned int XgoGetBuiltInFields(int geoMap, int xgoObject, GEOBIFIELDS* lpxgoBIFields)
{
	Object* object = FindObject(geoMap, xgoObject);
	if (object == 0 || lpxgoBIFields == 0)
		return 0;
	int x1 = 0, y1 = 0, x2 = 0, y2 = 0;
	GeometryBounds(object->geometry, &x1, &y1, &x2, &y2);
	lpxgoBIFields->biType = (unsigned short)object->type;
	lpxgoBIFields->biSubType = (unsigned short)object->subtype;
	// The origin in stored coordinates, like the select rectangle.
	bool origin = !object->geometry.parts.empty() && !object->geometry.parts[0].empty();
	lpxgoBIFields->biX = lpxgoBIFields->biXP = origin ? object->geometry.parts[0][0].x : 0;
	lpxgoBIFields->biY = lpxgoBIFields->biYP = origin ? object->geometry.parts[0][0].y : 0;
	lpxgoBIFields->biOrientation = 0;
	lpxgoBIFields->selectX = x1;
	lpxgoBIFields->selectY = y1;
	lpxgoBIFields->selectWidth = x2 - x1;
	lpxgoBIFields->selectHeight = y2 - y1;
	return 1;
}

XGOAPI int XgoGetSelectRectExt(int geoMap, int xgoObject, GEORECT* lpxgoRect)
{
	Object* object = FindObject(geoMap, xgoObject);
	if (object == 0 || lpxgoRect == 0)
		return 0;
	return GeometryBounds(object->geometry, &lpxgoRect->X1, &lpxgoRect->Y1, &lpxgoRect->X2, &lpxgoRect->Y2);
}

XGOAPI int XgoGetSelectRect(int geoMap, int xgoObject, GEORECT* lpxgoRect)
{
	return XgoGetSelectRectExt(geoMap, xgoObject, lpxgoRect);
}

XGOAPI int XgoGetObjectArea(int geoMap, int xgoObject, double* lpfArea)
{
	Object* object = FindObject(geoMap, xgoObject);
	if (object == 0 || lpfArea == 0)
		return 0;
	*lpfArea = Measure(object->geometry, true);
	return 1;
}

XGOAPI int XgoGetObjectLength(int geoMap, int xgoObject, double* lpfLength)
{
	Object* object = FindObject(geoMap, xgoObject);
	if (object == 0 || lpfLength == 0)
		return 0;
	*lpfLength = Measure(object->geometry, false);
	return 1;
}
