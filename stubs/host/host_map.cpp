// Stand-in for the host program's map storage (the GIS desktop host behind Xgo32.dll): the
// in-memory maps, their handles, and the plain text map file they are read from and written to.
//
// Map file: one record per line, columns separated by TAB. In a text column a backslash escapes
// TAB (\t), newline (\n) and itself (\\). Empty lines and lines starting with '#' are skipped.
//   map       <name> <unit> <precision> <scale> <logicalScale> <flushMode> <background> <x1> <y1> <x2> <y2>
//               unit: LENGTHUNIT (6 = meter); precision: coordinates are in 10^precision units
//   type      <typeID> <name>
//   subtype   <typeID> <subtypeID> <kind> <name> [<visible> <selectable> <protected>]
//               [<assocTypeID> <assocSubtypeID> <unique> <minLogScale> <maxLogScale>]
//               kind: 1 point, 2 line, 3 text, 4 polygon; a subtypeID from 16000 on is a virtual
//               layer of that kind (VLAYER_KIND), drawing the associated subtype's objects
//   field     <typeID> <subtypeID> <fieldID> <kind> <name>
//               typeID 0: global (every type); subtypeID 0: common to the subtypes of the type;
//               kind: 1 text, 2 integer, 3 real, 4 boolean, 5 date, 10 list, 11 memo ...
//               field 2 is the object's name (a global text field, added when missing)
//   app       <typeID> <subtypeID> <appearance>
//   object    <objectID> <typeID> <subtypeID> <geometry> [<fieldID>=<value> ...] [app=<appearance>]
//               [key=<key>]
//               geometry: parts separated by ';', points by ' ', coordinates by ',' (x,y or x,y,z);
//               key: the object's key (XgoGetObjectKey), e.g. its record in an outer database
//   list      <listID> <name> <objectID>,<objectID>,...
//   query     <queryID> <name> <text>          text: <field> <op> <value> [and|or ...]
//   position  <positionID> <name> <scale> <x> <y> <tabID> [<flags>]   flags: 1 invisible
//   tab       <tabID> <name> <flags> <typeID>.<subtypeID>,...   (the hidden subtypes)
//   view      <viewID> <tabID> <scale> <x> <y> [<name>]   (the first one is the active view)
//   resource  <resource> <name> <data>          (string resources, e.g. widget configurations)
//   legend    <legendID> <kind> <name> <data>   (the map's legends, walked in this order; kind: the
//               number of the legend's kind, kept as given; data: a text, e.g. a copyright or notes)
// appearance: kind,color1,color2,color3,width1,width2,pattern,symbol,textAttributes,visible
#include "host_model.h"

#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/mman.h>

std::map<int, Map> g_maps;
int g_currentMap = 0;
std::deque<Object> g_objects;
HandleTable<Geometry> g_geometries(HANDLE_GEOMETRY);
HandleTable<FieldsRecord> g_fields(HANDLE_FIELDS);
HandleTable<Appearance> g_apps(HANDLE_APP);
HandleTable<ObjectList> g_lists(HANDLE_LIST);
HandleTable<Iterator> g_iterators(HANDLE_ITERATOR);
HandleTable<Query> g_queries(HANDLE_QUERY);
HandleTable<Filter> g_filters(HANDLE_FILTER);
static int g_nextMap = 1;

Map* FindMap(int map)
{
	std::map<int, Map>::iterator it = g_maps.find(map);
	return it == g_maps.end() ? 0 : &it->second;
}

Object* FindObject(int handle)
{
	size_t index = (size_t)(handle - HANDLE_OBJECT - 1);
	if (handle <= HANDLE_OBJECT || index >= g_objects.size() || g_objects[index].deleted)
		return 0;
	return &g_objects[index];
}

Object* FindObject(int map, int handle)
{
	Object* object = FindObject(handle);
	return object != 0 && object->map == map ? object : 0;
}

Object* FindObjectById(Map* map, int id)
{
	for (size_t i = 0; i < map->objects.size(); i++)
	{
		Object* object = FindObject(map->objects[i]);
		if (object != 0 && object->id == id)
			return object;
	}
	return 0;
}

int AddObject(Map* map, int id, unsigned type, unsigned subtype)
{
	Object object;
	object.handle = HANDLE_OBJECT + 1 + (int)g_objects.size();
	object.map = map->handle;
	object.id = id != 0 ? id : map->nextObjectId;
	if (object.id >= map->nextObjectId)
		map->nextObjectId = object.id + 1;
	object.type = type;
	object.subtype = subtype;
	SubType* sub = FindSubType(map, type, subtype);
	object.geometry.kind = sub != 0 ? sub->kind : GEOM_POINT;
	object.hasApp = false;
	object.app = DefaultAppearance(object.geometry.kind);
	object.deleted = false;
	g_objects.push_back(object);
	map->objects.push_back(object.handle);
	map->modified = true;
	return object.handle;
}

Type* FindType(Map* map, unsigned type)
{
	for (size_t i = 0; i < map->types.size(); i++)
		if (map->types[i].id == type)
			return &map->types[i];
	return 0;
}

SubType* FindSubType(Map* map, unsigned type, unsigned subtype)
{
	Type* t = FindType(map, type);
	if (t != 0)
		for (size_t i = 0; i < t->subtypes.size(); i++)
			if (t->subtypes[i].id == subtype)
				return &t->subtypes[i];
	return 0;
}

// The fields that objects of type/subtype carry at the levels asked: global, then common to the
// type, then those of the subtype. A type or subtype of 0 leaves its level out.
std::vector<Field*> FieldsOf(Map* map, unsigned type, unsigned subtype, int levels)
{
	std::vector<Field*> fields;
	if (levels & LEVEL_GLOBAL)
		for (size_t i = 0; i < map->fields.size(); i++)
			fields.push_back(&map->fields[i]);
	Type* t = FindType(map, type);
	if (t != 0 && (levels & LEVEL_COMMON))
		for (size_t i = 0; i < t->fields.size(); i++)
			fields.push_back(&t->fields[i]);
	SubType* s = FindSubType(map, type, subtype);
	if (s != 0 && (levels & LEVEL_STANDARD))
		for (size_t i = 0; i < s->fields.size(); i++)
			fields.push_back(&s->fields[i]);
	return fields;
}

static Field* FindIn(std::vector<Field>& fields, int id, const char* name)
{
	for (size_t i = 0; i < fields.size(); i++)
		if (name != 0 ? strcasecmp(fields[i].name.c_str(), name) == 0 : fields[i].id == id)
			return &fields[i];
	return 0;
}

static Field* FindFieldAny(Map* map, unsigned type, unsigned subtype, int id, const char* name, int* level)
{
	Field* field = FindIn(map->fields, id, name);
	int found = LEVEL_GLOBAL;
	Type* t = FindType(map, type);
	if (field == 0 && t != 0)
	{
		field = FindIn(t->fields, id, name);
		found = LEVEL_COMMON;
	}
	SubType* s = FindSubType(map, type, subtype);
	if (field == 0 && s != 0)
	{
		field = FindIn(s->fields, id, name);
		found = LEVEL_STANDARD;
	}
	if (level != 0)
		*level = field != 0 ? found : 0;
	return field;
}

Field* FindField(Map* map, unsigned type, unsigned subtype, int field, int* level)
{
	return FindFieldAny(map, type, subtype, field, 0, level);
}

Field* FindFieldByName(Map* map, unsigned type, unsigned subtype, const char* name, int* level)
{
	return name != 0 ? FindFieldAny(map, type, subtype, 0, name, level) : 0;
}

Appearance DefaultAppearance(int kind)
{
	Appearance app;
	memset(&app, 0, sizeof app);
	app.kind = kind;
	app.widths[0] = 1;
	app.pattern = 0x80000000u;
	app.visible = 1;
	app.xRatio = app.yRatio = 1.0;
	return app;
}

std::vector<int>* ListObjects(int map, int list)
{
	Map* m = FindMap(map);
	if (m == 0)
		return 0;
	if (list == -1)
		return &m->selection;
	if (list == -2)
		return &m->memory;
	ObjectList* l = g_lists.Get(list);
	return l != 0 && l->map == map ? &l->objects : 0;
}

// ---- Strings handed back and memory below 4 GB ----

int CopyOut(const std::string& text, char* buffer, int size)
{
	if (buffer == 0 || size <= 0)
		return (int)text.size();
	int length = (int)text.size() < size - 1 ? (int)text.size() : size - 1;
	memcpy(buffer, text.data(), length);
	buffer[length] = 0;
	return length;
}

// Blocks the caller keeps in a 32-bit int: taken from arenas mapped below 4 GB, never given back
// (the host hands out few and small ones).
void* LowAlloc(size_t size)
{
	static char* arena = 0;
	static size_t left = 0;
	size = (size + 15) & ~(size_t)15;
	if (size > left)
	{
		size_t chunk = size > 0x100000 ? size : 0x100000;
		char* hint = (char*)0x20000000;
		void* block = MAP_FAILED;
		for (int tries = 0; tries < 64 && block == MAP_FAILED; tries++, hint += 0x1000000)
		{
			void* p = mmap(hint, chunk, PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS, -1, 0);
			if (p != MAP_FAILED && (unsigned long)p + chunk > 0xFFFFFFFFul)
			{
				munmap(p, chunk);
				p = MAP_FAILED;
			}
			block = p;
		}
		if (block == MAP_FAILED)
			return 0;
		arena = (char*)block;
		left = chunk;
	}
	void* result = arena;
	arena += size;
	left -= size;
	return result;
}

const char* LowString(const std::string& text)
{
	static char* buffer = 0;
	static size_t capacity = 0;
	if (text.size() + 1 > capacity)
	{
		capacity = text.size() + 1 > 4096 ? text.size() + 1 : 4096;
		buffer = (char*)LowAlloc(capacity);
	}
	CopyOut(text, buffer, (int)capacity);
	return buffer;
}

// ---- Text forms ----

static std::vector<std::string> Split(const std::string& text, char separator)
{
	std::vector<std::string> parts;
	size_t start = 0;
	for (;;)
	{
		size_t end = text.find(separator, start);
		parts.push_back(text.substr(start, end == std::string::npos ? std::string::npos : end - start));
		if (end == std::string::npos)
			return parts;
		start = end + 1;
	}
}

static std::string Escape(const std::string& text)
{
	std::string out;
	for (size_t i = 0; i < text.size(); i++)
	{
		char c = text[i];
		if (c == '\t')
			out += "\\t";
		else if (c == '\n')
			out += "\\n";
		else if (c == '\\')
			out += "\\\\";
		else if (c != '\r')
			out += c;
	}
	return out;
}

static std::string Unescape(const std::string& text)
{
	std::string out;
	for (size_t i = 0; i < text.size(); i++)
	{
		if (text[i] == '\\' && i + 1 < text.size())
		{
			char c = text[++i];
			out += c == 't' ? '\t' : c == 'n' ? '\n' : c;
		}
		else
			out += text[i];
	}
	return out;
}

std::string AppearanceToText(const Appearance& app)
{
	char text[160];
	snprintf(text, sizeof text, "%d,%u,%u,%u,%u,%u,%u,%d,%u,%d", app.kind, app.colors[0], app.colors[1],
		app.colors[2], app.widths[0], app.widths[1], app.pattern, app.symbol, app.textAttributes, app.visible);
	return text;
}

bool AppearanceFromText(const std::string& text, Appearance& app)
{
	unsigned width0, width1, textAttributes;
	app = DefaultAppearance(GEOM_POINT);
	if (sscanf(text.c_str(), "%d,%u,%u,%u,%u,%u,%u,%d,%u,%d", &app.kind, &app.colors[0], &app.colors[1],
		&app.colors[2], &width0, &width1, &app.pattern, &app.symbol, &textAttributes, &app.visible) != 10)
		return false;
	app.widths[0] = (unsigned short)width0;
	app.widths[1] = (unsigned short)width1;
	app.textAttributes = (unsigned char)textAttributes;
	return true;
}

std::string GeometryToText(const Geometry& geometry)
{
	std::string text;
	char point[48];
	for (size_t p = 0; p < geometry.parts.size(); p++)
	{
		if (p != 0)
			text += ';';
		for (size_t i = 0; i < geometry.parts[p].size(); i++)
		{
			const Point& pt = geometry.parts[p][i];
			if (pt.z != 0)
				snprintf(point, sizeof point, "%s%d,%d,%d", i != 0 ? " " : "", pt.x, pt.y, pt.z);
			else
				snprintf(point, sizeof point, "%s%d,%d", i != 0 ? " " : "", pt.x, pt.y);
			text += point;
		}
	}
	return text;
}

bool GeometryFromText(const std::string& text, Geometry& geometry)
{
	geometry.parts.clear();
	if (text.empty())
		return true;
	std::vector<std::string> parts = Split(text, ';');
	for (size_t p = 0; p < parts.size(); p++)
	{
		std::vector<Point> points;
		std::vector<std::string> words = Split(parts[p], ' ');
		for (size_t i = 0; i < words.size(); i++)
		{
			if (words[i].empty())
				continue;
			Point pt = { 0, 0, 0 };
			if (sscanf(words[i].c_str(), "%d,%d,%d", &pt.x, &pt.y, &pt.z) < 2)
				return false;
			points.push_back(pt);
		}
		geometry.parts.push_back(points);
	}
	return true;
}

// ---- Load and save ----

static int ToInt(const std::vector<std::string>& cols, size_t i, int fallback)
{
	return i < cols.size() && !cols[i].empty() ? (int)strtol(cols[i].c_str(), 0, 0) : fallback;
}

static double ToDouble(const std::vector<std::string>& cols, size_t i, double fallback)
{
	return i < cols.size() && !cols[i].empty() ? strtod(cols[i].c_str(), 0) : fallback;
}

static std::string Column(const std::vector<std::string>& cols, size_t i)
{
	return i < cols.size() ? Unescape(cols[i]) : std::string();
}

// Reads a map file into a new open map; returns its handle, or 0 when the file cannot be read
// or a record is malformed (reported on stderr with its line number).
int LoadMapFile(const char* path)
{
	FILE* file = fopen(path, "r");
	if (file == 0)
		return 0;
	Map map;
	map.handle = g_nextMap;
	map.file = path;
	const char* slash = strrchr(path, '/');
	map.name = slash != 0 ? slash + 1 : path;
	map.unit = 6;
	map.precision = 0;
	map.scale = 10000;
	map.logicalScale = 0;
	map.flushMode = 0;
	map.background = 0xFFFFFF;
	map.x1 = map.y1 = map.x2 = map.y2 = 0;
	map.currentTab = map.currentPosition = map.activeView = 0;
	map.nextObjectId = 1;
	map.nextFieldId = 100;
	map.modified = false;
	std::vector<std::vector<std::string> > objectLines;
	char buffer[65536];
	int lineNumber = 0;
	bool ok = true;
	while (ok && fgets(buffer, sizeof buffer, file) != 0)
	{
		lineNumber++;
		std::string line(buffer);
		while (!line.empty() && (line[line.size() - 1] == '\n' || line[line.size() - 1] == '\r'))
			line.erase(line.size() - 1);
		if (line.empty() || line[0] == '#')
			continue;
		std::vector<std::string> cols = Split(line, '\t');
		const std::string& record = cols[0];
		if (record == "map")
		{
			map.name = Column(cols, 1);
			map.unit = ToInt(cols, 2, 6);
			map.precision = ToInt(cols, 3, 0);
			map.scale = ToDouble(cols, 4, 10000);
			map.logicalScale = ToInt(cols, 5, 0);
			map.flushMode = ToInt(cols, 6, 0);
			map.background = (unsigned)ToInt(cols, 7, 0xFFFFFF);
			map.x1 = ToInt(cols, 8, 0);
			map.y1 = ToInt(cols, 9, 0);
			map.x2 = ToInt(cols, 10, 0);
			map.y2 = ToInt(cols, 11, 0);
		}
		else if (record == "type" && cols.size() >= 3)
		{
			Type type;
			type.id = (unsigned)ToInt(cols, 1, 0);
			type.name = Column(cols, 2);
			map.types.push_back(type);
		}
		else if (record == "subtype" && cols.size() >= 5 && FindType(&map, (unsigned)ToInt(cols, 1, 0)) != 0)
		{
			SubType sub;
			sub.id = (unsigned)ToInt(cols, 2, 0);
			sub.kind = ToInt(cols, 3, GEOM_POINT);
			sub.name = Column(cols, 4);
			sub.visible = ToInt(cols, 5, 1);
			sub.selectable = ToInt(cols, 6, 1);
			sub.protection = ToInt(cols, 7, 0);
			sub.assocType = (unsigned)ToInt(cols, 8, 0);
			sub.assocSubtype = (unsigned)ToInt(cols, 9, 0);
			sub.unique = ToInt(cols, 10, 0);
			sub.minLogScale = (unsigned)ToInt(cols, 11, 0);
			sub.maxLogScale = (unsigned)ToInt(cols, 12, 0);
			sub.app = DefaultAppearance(sub.kind);
			FindType(&map, (unsigned)ToInt(cols, 1, 0))->subtypes.push_back(sub);
		}
		else if (record == "field" && cols.size() >= 6)
		{
			Field field;
			unsigned type = (unsigned)ToInt(cols, 1, 0), subtype = (unsigned)ToInt(cols, 2, 0);
			field.id = ToInt(cols, 3, 0);
			field.kind = ToInt(cols, 4, KIND_TEXT);
			field.name = Column(cols, 5);
			if (field.id >= map.nextFieldId)
				map.nextFieldId = field.id + 1;
			if (type == 0)
				map.fields.push_back(field);
			else if (subtype == 0 && FindType(&map, type) != 0)
				FindType(&map, type)->fields.push_back(field);
			else if (FindSubType(&map, type, subtype) != 0)
				FindSubType(&map, type, subtype)->fields.push_back(field);
			else
				ok = false;
		}
		else if (record == "app" && cols.size() >= 4)
		{
			SubType* sub = FindSubType(&map, (unsigned)ToInt(cols, 1, 0), (unsigned)ToInt(cols, 2, 0));
			ok = sub != 0 && AppearanceFromText(cols[3], sub->app);
		}
		else if (record == "object" && cols.size() >= 5)
			objectLines.push_back(cols);
		else if (record == "list" && cols.size() >= 3)
		{
			NamedList list;
			list.id = ToInt(cols, 1, 0);
			list.name = Column(cols, 2);
			std::vector<std::string> ids = Split(Column(cols, 3), ',');
			for (size_t i = 0; i < ids.size(); i++)
				if (!ids[i].empty())
					list.objectIds.push_back(atoi(ids[i].c_str()));
			map.lists.push_back(list);
		}
		else if (record == "query" && cols.size() >= 4)
		{
			StoredQuery query;
			query.id = ToInt(cols, 1, 0);
			query.name = Column(cols, 2);
			query.text = Column(cols, 3);
			map.queries.push_back(query);
		}
		else if (record == "position" && cols.size() >= 6)
		{
			Position position;
			position.id = ToInt(cols, 1, 0);
			position.name = Column(cols, 2);
			position.scale = ToDouble(cols, 3, 10000);
			position.x = ToInt(cols, 4, 0);
			position.y = ToInt(cols, 5, 0);
			position.tab = ToInt(cols, 6, 0);
			position.flags = ToInt(cols, 7, 0);
			map.positions.push_back(position);
		}
		else if (record == "tab" && cols.size() >= 4)
		{
			Tab tab;
			tab.id = ToInt(cols, 1, 0);
			tab.name = Column(cols, 2);
			tab.flags = ToInt(cols, 3, 1);
			std::vector<std::string> hidden = Split(Column(cols, 4), ',');
			for (size_t i = 0; i < hidden.size(); i++)
			{
				unsigned type = 0, subtype = 0;
				if (sscanf(hidden[i].c_str(), "%u.%u", &type, &subtype) == 2)
					tab.hidden.insert(std::make_pair(type, subtype));
			}
			map.tabs.push_back(tab);
		}
		else if (record == "view" && cols.size() >= 6)
		{
			View view;
			view.id = ToInt(cols, 1, 0);
			view.tab = ToInt(cols, 2, 0);
			view.scale = ToDouble(cols, 3, 10000);
			view.x = ToInt(cols, 4, 0);
			view.y = ToInt(cols, 5, 0);
			view.name = Column(cols, 6);
			map.views.push_back(view);
		}
		else if (record == "resource" && cols.size() >= 4)
			map.resources[std::make_pair(Column(cols, 1), Column(cols, 2))] = Column(cols, 3);
		else if (record == "legend" && cols.size() >= 4)
		{
			Legend legend = { ToInt(cols, 1, 0), ToInt(cols, 2, 0), Column(cols, 3), Column(cols, 4) };
			map.legends.push_back(legend);
		}
		else
			ok = false;
	}
	fclose(file);
	if (!ok)
	{
		fprintf(stderr, "xgo host: %s:%d: bad record\n", path, lineNumber);
		return 0;
	}
	if (FindIn(map.fields, FIELD_NAME, 0) == 0)
	{
		Field name = { FIELD_NAME, "Name", KIND_TEXT };
		map.fields.insert(map.fields.begin(), name);
	}
	if (map.views.empty())
	{
		View view = { 1, "", 0, map.scale, (map.x1 + map.x2) / 2, (map.y1 + map.y2) / 2 };
		map.views.push_back(view);
	}
	map.activeView = map.views[0].id;
	int handle = g_nextMap++;
	Map& stored = g_maps[handle] = map;
	for (size_t i = 0; i < objectLines.size(); i++)
	{
		const std::vector<std::string>& cols = objectLines[i];
		Object* object = FindObject(AddObject(&stored, ToInt(cols, 1, 0), (unsigned)ToInt(cols, 2, 0), (unsigned)ToInt(cols, 3, 0)));
		GeometryFromText(cols[4], object->geometry);
		for (size_t c = 5; c < cols.size(); c++)
		{
			size_t equal = cols[c].find('=');
			if (equal == std::string::npos)
				continue;
			std::string key = cols[c].substr(0, equal);
			if (key == "app")
				object->hasApp = AppearanceFromText(cols[c].substr(equal + 1), object->app);
			else if (key == "key")
				object->key = Unescape(cols[c].substr(equal + 1));
			else
				object->values[atoi(key.c_str())] = Unescape(cols[c].substr(equal + 1));
		}
	}
	stored.modified = false;
	if (g_currentMap == 0)
		g_currentMap = handle;
	return handle;
}

static void WriteFields(FILE* file, unsigned type, unsigned subtype, const std::vector<Field>& fields)
{
	for (size_t i = 0; i < fields.size(); i++)
		fprintf(file, "field\t%u\t%u\t%d\t%d\t%s\n", type, subtype, fields[i].id, fields[i].kind, Escape(fields[i].name).c_str());
}

// Writes the map back in the form LoadMapFile reads.
bool SaveMapFile(Map* map, const char* path)
{
	FILE* file = fopen(path, "w");
	if (file == 0)
		return false;
	fprintf(file, "# Map file of the host's stand-in (format: stubs/host/host_map.cpp)\n");
	fprintf(file, "map\t%s\t%d\t%d\t%g\t%d\t%d\t%u\t%d\t%d\t%d\t%d\n", Escape(map->name).c_str(), map->unit,
		map->precision, map->scale, map->logicalScale, map->flushMode, map->background, map->x1, map->y1, map->x2, map->y2);
	WriteFields(file, 0, 0, map->fields);
	for (size_t t = 0; t < map->types.size(); t++)
	{
		Type& type = map->types[t];
		fprintf(file, "type\t%u\t%s\n", type.id, Escape(type.name).c_str());
		WriteFields(file, type.id, 0, type.fields);
		for (size_t s = 0; s < type.subtypes.size(); s++)
		{
			SubType& sub = type.subtypes[s];
			fprintf(file, "subtype\t%u\t%u\t%d\t%s\t%d\t%d\t%d", type.id, sub.id, sub.kind, Escape(sub.name).c_str(),
				sub.visible, sub.selectable, sub.protection);
			if (sub.id >= FIRST_LAYER)
				fprintf(file, "\t%u\t%u\t%d\t%u\t%u", sub.assocType, sub.assocSubtype, sub.unique, sub.minLogScale, sub.maxLogScale);
			fprintf(file, "\n");
			fprintf(file, "app\t%u\t%u\t%s\n", type.id, sub.id, AppearanceToText(sub.app).c_str());
			WriteFields(file, type.id, sub.id, sub.fields);
		}
	}
	for (size_t i = 0; i < map->objects.size(); i++)
	{
		Object* object = FindObject(map->objects[i]);
		if (object == 0)
			continue;
		fprintf(file, "object\t%d\t%u\t%u\t%s", object->id, object->type, object->subtype, GeometryToText(object->geometry).c_str());
		for (std::map<int, std::string>::iterator it = object->values.begin(); it != object->values.end(); ++it)
			fprintf(file, "\t%d=%s", it->first, Escape(it->second).c_str());
		if (object->hasApp)
			fprintf(file, "\tapp=%s", AppearanceToText(object->app).c_str());
		if (!object->key.empty())
			fprintf(file, "\tkey=%s", Escape(object->key).c_str());
		fprintf(file, "\n");
	}
	for (size_t i = 0; i < map->lists.size(); i++)
	{
		std::string ids;
		for (size_t j = 0; j < map->lists[i].objectIds.size(); j++)
			ids += (j != 0 ? "," : "") + std::to_string(map->lists[i].objectIds[j]);
		fprintf(file, "list\t%d\t%s\t%s\n", map->lists[i].id, Escape(map->lists[i].name).c_str(), ids.c_str());
	}
	for (size_t i = 0; i < map->queries.size(); i++)
		fprintf(file, "query\t%d\t%s\t%s\n", map->queries[i].id, Escape(map->queries[i].name).c_str(), Escape(map->queries[i].text).c_str());
	for (size_t i = 0; i < map->positions.size(); i++)
	{
		Position& p = map->positions[i];
		fprintf(file, "position\t%d\t%s\t%g\t%d\t%d\t%d\t%d\n", p.id, Escape(p.name).c_str(), p.scale, p.x, p.y, p.tab, p.flags);
	}
	for (size_t i = 0; i < map->tabs.size(); i++)
	{
		std::string hidden;
		for (std::set<std::pair<unsigned, unsigned> >::iterator it = map->tabs[i].hidden.begin(); it != map->tabs[i].hidden.end(); ++it)
			hidden += (hidden.empty() ? "" : ",") + std::to_string(it->first) + "." + std::to_string(it->second);
		fprintf(file, "tab\t%d\t%s\t%d\t%s\n", map->tabs[i].id, Escape(map->tabs[i].name).c_str(), map->tabs[i].flags, hidden.c_str());
	}
	for (size_t n = 0; n < map->views.size(); n++)
	{
		// The active view first: the one a map opens with.
		size_t active = ActiveView(map) - &map->views[0];
		View& v = map->views[n == 0 ? active : n <= active ? n - 1 : n];
		fprintf(file, "view\t%d\t%d\t%g\t%d\t%d\t%s\n", v.id, v.tab, v.scale, v.x, v.y, Escape(v.name).c_str());
	}
	for (std::map<std::pair<std::string, std::string>, std::string>::iterator it = map->resources.begin(); it != map->resources.end(); ++it)
		fprintf(file, "resource\t%s\t%s\t%s\n", Escape(it->first.first).c_str(), Escape(it->first.second).c_str(), Escape(it->second).c_str());
	for (size_t i = 0; i < map->legends.size(); i++)
		fprintf(file, "legend\t%d\t%d\t%s\t%s\n", map->legends[i].id, map->legends[i].kind, Escape(map->legends[i].name).c_str(), Escape(map->legends[i].data).c_str());
	bool ok = ferror(file) == 0;
	fclose(file);
	if (ok)
		map->modified = false;
	return ok;
}

View* ActiveView(Map* map)
{
	for (size_t i = 0; i < map->views.size(); i++)
		if (map->views[i].id == map->activeView)
			return &map->views[i];
	return map->views.empty() ? 0 : &map->views[0];
}

// Drops an open map and everything that refers to it.
void CloseMapHandle(int map)
{
	Map* m = FindMap(map);
	if (m == 0)
		return;
	for (size_t i = 0; i < m->objects.size(); i++)
		if (FindObject(m->objects[i]) != 0)
			FindObject(m->objects[i])->deleted = true;
	g_maps.erase(map);
	if (g_currentMap == map)
		g_currentMap = g_maps.empty() ? 0 : g_maps.begin()->first;
}
