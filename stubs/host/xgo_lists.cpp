// Stand-in for the host program's API (Xgo32.dll): sets of objects: object lists (GEOLIST), the
// selection, named lists, iterators, filters, spatial searches, and free and stored queries.
#include "host_model.h"

#include <ctype.h>
#include <math.h>
#include <stdlib.h>
#include <string.h>

// ---- Object lists (GEOLIST) and the selection (list -1) ----

static int AddUnique(std::vector<int>& objects, int handle)
{
	for (size_t i = 0; i < objects.size(); i++)
		if (objects[i] == handle)
			return 0;
	objects.push_back(handle);
	return 1;
}

static int RemoveFrom(std::vector<int>& objects, int handle)
{
	for (size_t i = 0; i < objects.size(); i++)
		if (objects[i] == handle)
		{
			objects.erase(objects.begin() + i);
			return 1;
		}
	return 0;
}

static int NewList(int map, const std::vector<int>& objects)
{
	ObjectList list;
	list.map = map;
	list.objects = objects;
	return g_lists.Add(list);
}

XGOAPI int XgoCreateNewList(int xgoMapID)
{
	return FindMap(xgoMapID) != 0 ? NewList(xgoMapID, std::vector<int>()) : 0;
}

XGOAPI int XgoDeleteList(int xgoMapID, int xgoList)
{
	ObjectList* list = g_lists.Get(xgoList);
	return list != 0 && list->map == xgoMapID && g_lists.Remove(xgoList);
}

XGOAPI int XgoClearList(int xgoMapID, int xgoList)
{
	std::vector<int>* objects = ListObjects(xgoMapID, xgoList);
	if (objects == 0)
		return 0;
	objects->clear();
	return 1;
}

XGOAPI int XgoAddObjectToList(int xgoMapID, int xgoList, int xgoObject)
{
	std::vector<int>* objects = ListObjects(xgoMapID, xgoList);
	return objects != 0 && FindObject(xgoMapID, xgoObject) != 0 ? AddUnique(*objects, xgoObject) : 0;
}

XGOAPI int XgoRemoveObjectFromList(int xgoMapID, int xgoList, int xgoObject)
{
	std::vector<int>* objects = ListObjects(xgoMapID, xgoList);
	return objects != 0 ? RemoveFrom(*objects, xgoObject) : 0;
}

XGOAPI int XgoAddListToList(int xgoMapID, int xgoList, int xgoListToAdd)
{
	std::vector<int>* objects = ListObjects(xgoMapID, xgoList);
	std::vector<int>* add = ListObjects(xgoMapID, xgoListToAdd);
	if (objects == 0 || add == 0)
		return 0;
	std::vector<int> copy = *add;
	for (size_t i = 0; i < copy.size(); i++)
		AddUnique(*objects, copy[i]);
	return 1;
}

XGOAPI int XgoRemoveListFromList(int xgoMapID, int xgoList, int xgoListToRemove)
{
	std::vector<int>* objects = ListObjects(xgoMapID, xgoList);
	std::vector<int>* remove = ListObjects(xgoMapID, xgoListToRemove);
	if (objects == 0 || remove == 0)
		return 0;
	std::vector<int> copy = *remove;
	for (size_t i = 0; i < copy.size(); i++)
		RemoveFrom(*objects, copy[i]);
	return 1;
}

XGOAPI unsigned int XgoNumberOfObjectsInList(int xgoMapID, int xgoList)
{
	std::vector<int>* objects = ListObjects(xgoMapID, xgoList);
	return objects != 0 ? (unsigned)objects->size() : 0;
}

// The position (from 1) of the object in the list, 0 when it is not there.
XGOAPI unsigned int XgoIsObjectInList(int xgoMapID, int xgoList, int xgoObject)
{
	std::vector<int>* objects = ListObjects(xgoMapID, xgoList);
	for (size_t i = 0; objects != 0 && i < objects->size(); i++)
		if ((*objects)[i] == xgoObject)
			return (unsigned)i + 1;
	return 0;
}

// The object at a position counted from 1.
XGOAPI int XgoGetObjectFromList(int xgoMapID, int xgoList, unsigned int wIndex)
{
	std::vector<int>* objects = ListObjects(xgoMapID, xgoList);
	return objects != 0 && wIndex >= 1 && wIndex <= objects->size() ? (*objects)[wIndex - 1] : 0;
}

XGOAPI int XgoTransferListToSelection(int xgoMapID, int xgoList)
{
	std::vector<int>* objects = ListObjects(xgoMapID, xgoList);
	if (objects == 0)
		return 0;
	FindMap(xgoMapID)->selection = *objects;
	return 1;
}

// Flashing needs a window: for a list of the map it does nothing more.
XGOAPI int XgoFlashList(int xgoMapID, int xgoList, unsigned int wNrTime)
{
	return ListObjects(xgoMapID, xgoList) != 0;
}

XGOAPI int XgoFlashListInWindow(int xgoMapID, int xgoList, unsigned int wNrTime, int hWnd)
{
	return ListObjects(xgoMapID, xgoList) != 0;
}

XGOAPI int XgoZoomOnList(int xgoMapID, int xgoList)
{
	std::vector<int>* objects = ListObjects(xgoMapID, xgoList);
	return objects != 0 && ZoomOnObjects(xgoMapID, *objects);
}

XGOAPI int XgoFlashSelection(int xgoMapID, unsigned int wNrTime)
{
	return FindMap(xgoMapID) != 0;
}

XGOAPI int XgoRedrawSelection(int xgoMapID)
{
	return FindMap(xgoMapID) != 0;
}

XGOAPI int XgoAddObjectToSelection(int xgoMapID, int xgoObject)
{
	return XgoAddObjectToList(xgoMapID, -1, xgoObject);
}

XGOAPI int XgoRemoveObjectFromSelection(int xgoMapID, int xgoObject)
{
	return XgoRemoveObjectFromList(xgoMapID, -1, xgoObject);
}

XGOAPI int XgoClearSelection(int xgoMapID)
{
	return XgoClearList(xgoMapID, -1);
}

XGOAPI int XgoNumberOfSelectedObjects(int xgoMapID)
{
	return (int)XgoNumberOfObjectsInList(xgoMapID, -1);
}

// The selected object at a position counted from 1.
XGOAPI int XgoGetSelectedObject(int xgoMapID, int lObjectNr)
{
	return lObjectNr > 0 ? XgoGetObjectFromList(xgoMapID, -1, (unsigned)lObjectNr) : 0;
}

XGOAPI int XgoIsObjectIncludeInSelection(int xgoMapID, int xgoObject)
{
	return XgoIsObjectInList(xgoMapID, -1, xgoObject) != 0;
}

// ---- Named lists: kept in the map, by object ID ----

static NamedList* FindNamedList(Map* map, int id)
{
	for (size_t i = 0; map != 0 && i < map->lists.size(); i++)
		if (map->lists[i].id == id)
			return &map->lists[i];
	return 0;
}

static NamedList* NamedListByName(Map* map, const char* name)
{
	for (size_t i = 0; map != 0 && name != 0 && i < map->lists.size(); i++)
		if (strcasecmp(map->lists[i].name.c_str(), name) == 0)
			return &map->lists[i];
	return 0;
}

XGOAPI int XgoList_Create(int geoMap, const char* szName)
{
	Map* map = FindMap(geoMap);
	if (map == 0 || szName == 0 || *szName == 0 || NamedListByName(map, szName) != 0)
		return 0;
	NamedList list;
	list.id = 1;
	for (size_t i = 0; i < map->lists.size(); i++)
		if (map->lists[i].id >= list.id)
			list.id = map->lists[i].id + 1;
	list.name = szName;
	map->lists.push_back(list);
	map->modified = true;
	return list.id;
}

XGOAPI int XgoList_Destroy(int xgoMapID, int lListID)
{
	Map* map = FindMap(xgoMapID);
	for (size_t i = 0; map != 0 && i < map->lists.size(); i++)
		if (map->lists[i].id == lListID)
		{
			map->lists.erase(map->lists.begin() + i);
			map->modified = true;
			return 1;
		}
	return 0;
}

XGOAPI int XgoList_GetID(int geoMap, const char* szName)
{
	NamedList* list = NamedListByName(FindMap(geoMap), szName);
	return list != 0 ? list->id : 0;
}

XGOAPI int XgoList_GetName(int geoMap, int lListID, char* szName)
{
	NamedList* list = FindNamedList(FindMap(geoMap), lListID);
	return list != 0 ? CopyOut(list->name, szName, OUT_MAX) : 0;
}

XGOAPI int XgoList_Rename(int geoMap, int lListID, const char* szNewName)
{
	Map* map = FindMap(geoMap);
	NamedList* list = FindNamedList(map, lListID);
	if (list == 0 || szNewName == 0 || *szNewName == 0 || (NamedListByName(map, szNewName) != 0 && NamedListByName(map, szNewName) != list))
		return 0;
	list->name = szNewName;
	map->modified = true;
	return 1;
}

XGOAPI int XgoList_GetFirst(int xgoMapID)
{
	Map* map = FindMap(xgoMapID);
	return map != 0 && !map->lists.empty() ? map->lists[0].id : 0;
}

XGOAPI int XgoList_GetNext(int xgoMapID, int lPreviousListID)
{
	Map* map = FindMap(xgoMapID);
	for (size_t i = 0; map != 0 && i + 1 < map->lists.size(); i++)
		if (map->lists[i].id == lPreviousListID)
			return map->lists[i + 1].id;
	return 0;
}

XGOAPI int XgoList_AddObject(int xgoMapID, int lListID, int xgoObject)
{
	Map* map = FindMap(xgoMapID);
	NamedList* list = FindNamedList(map, lListID);
	Object* object = FindObject(xgoMapID, xgoObject);
	if (list == 0 || object == 0)
		return 0;
	for (size_t i = 0; i < list->objectIds.size(); i++)
		if (list->objectIds[i] == object->id)
			return 1;
	list->objectIds.push_back(object->id);
	map->modified = true;
	return 1;
}

XGOAPI int XgoList_RemoveObject(int xgoMapID, int lListID, int xgoObject)
{
	Map* map = FindMap(xgoMapID);
	NamedList* list = FindNamedList(map, lListID);
	Object* object = FindObject(xgoMapID, xgoObject);
	if (list == 0 || object == 0)
		return 0;
	for (size_t i = 0; i < list->objectIds.size(); i++)
		if (list->objectIds[i] == object->id)
		{
			list->objectIds.erase(list->objectIds.begin() + i);
			map->modified = true;
			return 1;
		}
	return 0;
}

XGOAPI int XgoList_AddList(int xgoMapID, int lListID, int xgoList)
{
	std::vector<int>* objects = ListObjects(xgoMapID, xgoList);
	if (objects == 0 || FindNamedList(FindMap(xgoMapID), lListID) == 0)
		return 0;
	for (size_t i = 0; i < objects->size(); i++)
		XgoList_AddObject(xgoMapID, lListID, (*objects)[i]);
	return 1;
}

XGOAPI int XgoList_RemoveList(int xgoMapID, int lListID, int xgoList)
{
	std::vector<int>* objects = ListObjects(xgoMapID, xgoList);
	if (objects == 0 || FindNamedList(FindMap(xgoMapID), lListID) == 0)
		return 0;
	for (size_t i = 0; i < objects->size(); i++)
		XgoList_RemoveObject(xgoMapID, lListID, (*objects)[i]);
	return 1;
}

static std::vector<int> NamedListObjects(Map* map, NamedList* list)
{
	std::vector<int> objects;
	for (size_t i = 0; i < list->objectIds.size(); i++)
	{
		Object* object = FindObjectById(map, list->objectIds[i]);
		if (object != 0)
			objects.push_back(object->handle);
	}
	return objects;
}

// A new GEOLIST holding the objects of the named list; for the selection (-1) and the memory list
// (-2), the GEOLIST that stands for them (-1, -2).
XGOAPI int XgoList_GetList(int xgoMapID, int lListID)
{
	Map* map = FindMap(xgoMapID);
	if (lListID == -1 || lListID == -2)
		return map != 0 ? lListID : 0;
	NamedList* list = FindNamedList(map, lListID);
	return list != 0 ? NewList(xgoMapID, NamedListObjects(map, list)) : 0;
}

// Opening (1) or closing (2) a list shows it in the host's list window: nothing to do here.
XGOAPI int XgoList_Open(int xgoMapID, int lListID, unsigned short wMode)
{
	return FindNamedList(FindMap(xgoMapID), lListID) != 0 && (wMode == 1 || wMode == 2);
}

XGOAPI int XgoList_Save(int xgoMapID, int lListID)
{
	Map* map = FindMap(xgoMapID);
	return FindNamedList(map, lListID) != 0 && SaveMapFile(map, map->file.c_str());
}

// ---- Queries: `field op value` terms joined by and / or ----
// Parse errors (GEOQUERYPARSER_ERROR): 1 empty text, 2 field name expected, 3 operator
// expected, 4 value expected, 5 `and` or `or` expected, 6 unknown field.

static const char* g_queryErrors[] = { "", "The query is empty", "A field name is expected", "An operator (= <> < > <= >= contains) is expected",
	"A value is expected", "`and` or `or` is expected", "Unknown field" };

static bool IsBuiltInName(const std::string& name)
{
	static const char* names[] = { "ID", "ObjectID", "Class", "Type", "Subclass", "SubType", "X", "Y", "Length", "Surface", "Area" };
	for (size_t i = 0; i < sizeof names / sizeof *names; i++)
		if (strcasecmp(names[i], name.c_str()) == 0)
			return true;
	return false;
}

static int BuiltInField(const std::string& name)
{
	if (strcasecmp(name.c_str(), "ID") == 0 || strcasecmp(name.c_str(), "ObjectID") == 0) return FIELD_OBJECTID;
	if (strcasecmp(name.c_str(), "Class") == 0 || strcasecmp(name.c_str(), "Type") == 0) return FIELD_TYPE;
	if (strcasecmp(name.c_str(), "Subclass") == 0 || strcasecmp(name.c_str(), "SubType") == 0) return FIELD_SUBTYPE;
	if (strcasecmp(name.c_str(), "X") == 0) return FIELD_X;
	if (strcasecmp(name.c_str(), "Y") == 0) return FIELD_Y;
	if (strcasecmp(name.c_str(), "Length") == 0) return FIELD_LENGTH;
	return FIELD_SURFACE;
}

// Reads a word, a "quoted" / 'quoted' text or a [bracketed] name; false at the end of the text.
static bool Token(const char* text, size_t& pos, std::string& token, bool& quoted)
{
	while (text[pos] != 0 && isspace((unsigned char)text[pos]))
		pos++;
	token.clear();
	quoted = false;
	if (text[pos] == 0)
		return false;
	char c = text[pos];
	if (c == '"' || c == '\'' || c == '[')
	{
		char end = c == '[' ? ']' : c;
		quoted = true;
		for (pos++; text[pos] != 0 && text[pos] != end; pos++)
			token += text[pos];
		if (text[pos] == end)
			pos++;
		return true;
	}
	if (strchr("<>=!", c) != 0)
	{
		while (text[pos] != 0 && strchr("<>=!", text[pos]) != 0)
			token += text[pos++];
		return true;
	}
	while (text[pos] != 0 && !isspace((unsigned char)text[pos]) && strchr("<>=!\"'", text[pos]) == 0)
		token += text[pos++];
	return true;
}

int ParseQuery(const char* text, std::vector<QueryTerm>& terms, int* errorPosition)
{
	terms.clear();
	size_t pos = 0;
	std::string token;
	bool quoted;
	*errorPosition = 0;
	if (text == 0 || !Token(text, pos, token, quoted))
		return 1;
	bool orWithPrevious = false;
	for (;;)
	{
		QueryTerm term;
		term.orWithPrevious = orWithPrevious;
		term.field = token;
		size_t start = pos;
		if (!Token(text, pos, token, quoted) || quoted)
		{
			*errorPosition = (int)start;
			return 3;
		}
		if (token != "=" && token != "<>" && token != "!=" && token != "<" && token != ">" && token != "<=" && token != ">="
			&& strcasecmp(token.c_str(), "contains") != 0)
		{
			*errorPosition = (int)start;
			return 3;
		}
		term.op = token;
		start = pos;
		if (!Token(text, pos, token, quoted))
		{
			*errorPosition = (int)start;
			return 4;
		}
		term.value = token;
		terms.push_back(term);
		start = pos;
		if (!Token(text, pos, token, quoted))
			return 0;
		if (strcasecmp(token.c_str(), "and") != 0 && strcasecmp(token.c_str(), "or") != 0)
		{
			*errorPosition = (int)start;
			return 5;
		}
		orWithPrevious = strcasecmp(token.c_str(), "or") == 0;
		start = pos;
		if (!Token(text, pos, token, quoted))
		{
			*errorPosition = (int)start;
			return 2;
		}
	}
}

// Checks that each term names a field of the map (of the type/subtype when given).
static int CheckFields(Map* map, const std::vector<QueryTerm>& terms, unsigned type, unsigned subtype, const char* text, int* errorPosition)
{
	for (size_t i = 0; i < terms.size(); i++)
	{
		if (IsBuiltInName(terms[i].field))
			continue;
		bool found = false;
		if (type != 0)
			found = FindFieldByName(map, type, subtype, terms[i].field.c_str(), 0) != 0;
		for (size_t t = 0; !found && type == 0 && t < map->types.size(); t++)
			for (size_t s = 0; !found && s < map->types[t].subtypes.size(); s++)
				found = FindFieldByName(map, map->types[t].id, map->types[t].subtypes[s].id, terms[i].field.c_str(), 0) != 0;
		if (!found)
		{
			const char* at = strstr(text, terms[i].field.c_str());
			*errorPosition = at != 0 ? (int)(at - text) : 0;
			return 6;
		}
	}
	return 0;
}

static bool Compare(const std::string& value, const std::string& op, const std::string& operand)
{
	if (strcasecmp(op.c_str(), "contains") == 0)
	{
		std::string a = value, b = operand;
		for (size_t i = 0; i < a.size(); i++) a[i] = (char)tolower((unsigned char)a[i]);
		for (size_t i = 0; i < b.size(); i++) b[i] = (char)tolower((unsigned char)b[i]);
		return a.find(b) != std::string::npos;
	}
	char* endA;
	char* endB;
	double a = strtod(value.c_str(), &endA), b = strtod(operand.c_str(), &endB);
	int order;
	if (!value.empty() && !operand.empty() && *endA == 0 && *endB == 0)
		order = a < b ? -1 : a > b ? 1 : 0;
	else
		order = strcasecmp(value.c_str(), operand.c_str());
	if (op == "=") return order == 0;
	if (op == "<>" || op == "!=") return order != 0;
	if (op == "<") return order < 0;
	if (op == ">") return order > 0;
	if (op == "<=") return order <= 0;
	return order >= 0;
}

// Terms are read from left to right: each `and` / `or` joins the next term to the result so far.
bool ObjectMatches(Map* map, Object* object, const std::vector<QueryTerm>& terms)
{
	bool result = false;
	for (size_t i = 0; i < terms.size(); i++)
	{
		bool match = false;
		int field = 0;
		if (IsBuiltInName(terms[i].field))
			field = BuiltInField(terms[i].field);
		else
		{
			Field* definition = FindFieldByName(map, object->type, object->subtype, terms[i].field.c_str(), 0);
			field = definition != 0 ? definition->id : 0;
		}
		if (field != 0)
			match = Compare(ObjectValue(object, field), terms[i].op, terms[i].value);
		result = i == 0 ? match : terms[i].orWithPrevious ? (result || match) : (result && match);
	}
	return result;
}

static StoredQuery* FindStoredQuery(Map* map, int id)
{
	for (size_t i = 0; map != 0 && i < map->queries.size(); i++)
		if (map->queries[i].id == id)
			return &map->queries[i];
	return 0;
}

static StoredQuery* StoredQueryByName(Map* map, const char* name)
{
	for (size_t i = 0; map != 0 && name != 0 && i < map->queries.size(); i++)
		if (strcasecmp(map->queries[i].name.c_str(), name) == 0)
			return &map->queries[i];
	return 0;
}

// The objects of a map that a query text selects (of the type/subtype when given).
static bool QueryObjects(Map* map, const std::string& text, unsigned type, unsigned subtype, std::vector<int>& objects)
{
	std::vector<QueryTerm> terms;
	int position;
	if (ParseQuery(text.c_str(), terms, &position) != 0)
		return false;
	for (size_t i = 0; i < map->objects.size(); i++)
	{
		Object* object = FindObject(map->objects[i]);
		if (object != 0 && (type == 0 || (object->type == type && (subtype == 0 || object->subtype == subtype)))
			&& ObjectMatches(map, object, terms))
			objects.push_back(object->handle);
	}
	return true;
}

static int CreateQuery(int geoMap, unsigned type, unsigned subtype, const char* text, int* error, unsigned int* errorPosition)
{
	Map* map = FindMap(geoMap);
	Query query;
	query.map = geoMap;
	query.storedId = 0;
	query.text = text != 0 ? text : "";
	query.type = type;
	query.subtype = subtype;
	query.errorPosition = 0;
	query.error = map == 0 ? 1 : ParseQuery(text, query.terms, &query.errorPosition);
	if (query.error == 0)
		query.error = CheckFields(map, query.terms, type, subtype, text, &query.errorPosition);
	if (error != 0)
		*error = query.error;
	if (errorPosition != 0)
		*errorPosition = (unsigned)query.errorPosition;
	return query.error == 0 ? g_queries.Add(query) : 0;
}

XGOAPI int XgoQuery_CreateFromText(int geoMap, const char* szQueryText, int* lprqstParserError, unsigned int* lprqstErrorPos)
{
	return CreateQuery(geoMap, 0, 0, szQueryText, lprqstParserError, lprqstErrorPos);
}

XGOAPI int XgoSubQuery_CreateFromText(int geoMap, unsigned int wType, unsigned int wSubType, const char* szSubQueryText, int* lprqstParserError, unsigned int* lprqstErrorPos)
{
	Map* map = FindMap(geoMap);
	if (map == 0 || FindType(map, wType) == 0)
		return 0;
	return CreateQuery(geoMap, wType, wSubType, szSubQueryText, lprqstParserError, lprqstErrorPos);
}

XGOAPI int XgoQuery_IsOK(int geoMap, const char* szQueryText, int* lprqstParserError, unsigned int* lprqstErrorPos)
{
	int query = XgoQuery_CreateFromText(geoMap, szQueryText, lprqstParserError, lprqstErrorPos);
	g_queries.Remove(query);
	return query != 0;
}

XGOAPI int XgoSubQuery_IsOK(int geoMap, unsigned int wType, unsigned int wSubType, const char* szSubQueryText, int* lprqstParserError, unsigned int* lprqstErrorPos)
{
	int query = XgoSubQuery_CreateFromText(geoMap, wType, wSubType, szSubQueryText, lprqstParserError, lprqstErrorPos);
	g_queries.Remove(query);
	return query != 0;
}

// The message of a parse error; gives its length, 0 for an unknown error.
XGOAPI int XgoQuery_GetErrorString(int geoMap, int rqstParserError, int lErrorPos, char* szError)
{
	if (rqstParserError <= 0 || rqstParserError > 6)
		return 0;
	char text[160];
	snprintf(text, sizeof text, "%s (at %d)", g_queryErrors[rqstParserError], lErrorPos);
	return CopyOut(text, szError, OUT_MAX);
}

XGOAPI int XgoQuery_GetText(int geoMap, int hQuery, char* szQueryText)
{
	Query* query = g_queries.Get(hQuery);
	return query != 0 && query->map == geoMap ? CopyOut(query->text, szQueryText, OUT_MAX) : 0;
}

XGOAPI int XgoSubQuery_GetText(int geoMap, int hSubQuery, char* szSubQueryText)
{
	return XgoQuery_GetText(geoMap, hSubQuery, szSubQueryText);
}

XGOAPI int XgoQuery_Destroy(int xgoQuery)
{
	return g_queries.Remove(xgoQuery);
}

XGOAPI int XgoSubQuery_Destroy(int xgoSubQuery)
{
	return g_queries.Remove(xgoSubQuery);
}

// Runs a query: the objects it selects become the map's selection.
XGOAPI int XgoQuery_Execute(int xgoMap, int xgoQuery)
{
	Map* map = FindMap(xgoMap);
	Query* query = g_queries.Get(xgoQuery);
	std::vector<int> objects;
	if (map == 0 || query == 0 || query->map != xgoMap || !QueryObjects(map, query->text, query->type, query->subtype, objects))
		return 0;
	map->selection = objects;
	return 1;
}

// A query object for a stored query.
XGOAPI int XgoQuery_Get(int xgoMapID, int lQueryID)
{
	StoredQuery* stored = FindStoredQuery(FindMap(xgoMapID), lQueryID);
	if (stored == 0)
		return 0;
	int query = XgoQuery_CreateFromText(xgoMapID, stored->text.c_str(), 0, 0);
	if (query != 0)
		g_queries.Get(query)->storedId = lQueryID;
	return query;
}

// Stores a query under a name; a name already used fails.
XGOAPI int XgoQuery_Add(int geoMap, int xgoQuery, const char* szQueryName)
{
	Map* map = FindMap(geoMap);
	Query* query = g_queries.Get(xgoQuery);
	if (map == 0 || query == 0 || query->map != geoMap || szQueryName == 0 || *szQueryName == 0 || StoredQueryByName(map, szQueryName) != 0)
		return 0;
	StoredQuery stored;
	stored.id = 1;
	for (size_t i = 0; i < map->queries.size(); i++)
		if (map->queries[i].id >= stored.id)
			stored.id = map->queries[i].id + 1;
	stored.name = szQueryName;
	stored.text = query->text;
	map->queries.push_back(stored);
	query->storedId = stored.id;
	map->modified = true;
	return 1;
}

XGOAPI int XgoQuery_Remove(int geoMap, const char* szQueryName)
{
	Map* map = FindMap(geoMap);
	for (size_t i = 0; map != 0 && szQueryName != 0 && i < map->queries.size(); i++)
		if (strcasecmp(map->queries[i].name.c_str(), szQueryName) == 0)
		{
			map->queries.erase(map->queries.begin() + i);
			map->modified = true;
			return 1;
		}
	return 0;
}

XGOAPI int XgoQuery_GetID(int geoMap, const char* szQueryName)
{
	StoredQuery* stored = StoredQueryByName(FindMap(geoMap), szQueryName);
	return stored != 0 ? stored->id : 0;
}

XGOAPI int XgoGetQueryID(int geoMap, const char* szQueryName)
{
	return XgoQuery_GetID(geoMap, szQueryName);
}

XGOAPI int XgoQuery_GetName(int geoMap, int lQueryID, char* szQueryName)
{
	StoredQuery* stored = FindStoredQuery(FindMap(geoMap), lQueryID);
	return stored != 0 ? CopyOut(stored->name, szQueryName, OUT_MAX) : 0;
}

XGOAPI int XgoGetQueryName(int geoMap, int lQueryID, char* szQueryName)
{
	return XgoQuery_GetName(geoMap, lQueryID, szQueryName);
}

XGOAPI int XgoGetFirstQuery(int xgoMapID)
{
	Map* map = FindMap(xgoMapID);
	return map != 0 && !map->queries.empty() ? map->queries[0].id : 0;
}

XGOAPI int XgoGetNextQuery(int xgoMapID, int lPreviousQueryID)
{
	Map* map = FindMap(xgoMapID);
	for (size_t i = 0; map != 0 && i + 1 < map->queries.size(); i++)
		if (map->queries[i].id == lPreviousQueryID)
			return map->queries[i + 1].id;
	return 0;
}

// Runs a stored query by name: the objects it selects become the selection; gives their count.
XGOAPI int XgoExecuteQuery(int geoMap, const char* szQueryName)
{
	Map* map = FindMap(geoMap);
	StoredQuery* stored = StoredQueryByName(map, szQueryName);
	std::vector<int> objects;
	if (stored == 0 || !QueryObjects(map, stored->text, 0, 0, objects))
		return 0;
	map->selection = objects;
	return (int)objects.size();
}

// ---- Iterators and filters ----
// Kinds (ITERATOR_KIND / FILTER_KIND): 1 all objects, 2 no object, 3 a named list (-1 the
// selection), 4 a stored query, 5 a view (the objects of its visible subtypes), 6 a type and
// subtype (type | subtype << 16; subtype 0: the whole type), 8 a GEOLIST.

static bool KindObjects(int xgoMapID, int kind, int id, std::vector<int>& objects)
{
	Map* map = FindMap(xgoMapID);
	if (map == 0)
		return false;
	switch (kind)
	{
	case 1:
		objects = map->objects;
		return true;
	case 2:
		return true;
	case 3:
		if (id == -1 || id == -2)
		{
			objects = *ListObjects(xgoMapID, id);
			return true;
		}
		if (FindNamedList(map, id) == 0)
			return false;
		objects = NamedListObjects(map, FindNamedList(map, id));
		return true;
	case 4:
		return FindStoredQuery(map, id) != 0 && QueryObjects(map, FindStoredQuery(map, id)->text, 0, 0, objects);
	case 5:
		for (size_t i = 0; i < map->objects.size(); i++)
		{
			Object* object = FindObject(map->objects[i]);
			SubType* sub = object != 0 ? FindSubType(map, object->type, object->subtype) : 0;
			if (sub != 0 && sub->visible)
				objects.push_back(object->handle);
		}
		return true;
	case 6:
	{
		unsigned type = (unsigned)id & 0xFFFF, subtype = (unsigned)id >> 16;
		if (FindType(map, type) == 0)
			return false;
		for (size_t i = 0; i < map->objects.size(); i++)
		{
			Object* object = FindObject(map->objects[i]);
			if (object != 0 && object->type == type && (subtype == 0 || object->subtype == subtype))
				objects.push_back(object->handle);
		}
		return true;
	}
	case 8:
		if (ListObjects(xgoMapID, id) == 0)
			return false;
		objects = *ListObjects(xgoMapID, id);
		return true;
	}
	return false;
}

XGOAPI int XgoIterator_Create(int xgoMapID, unsigned short wKind, int lID)
{
	Iterator iterator;
	iterator.position = 0;
	iterator.skipped = 0;
	if (!KindObjects(xgoMapID, wKind, lID, iterator.objects))
		return 0;
	return g_iterators.Add(iterator);
}

XGOAPI int XgoIterator_Destroy(int xgoIterator)
{
	return g_iterators.Remove(xgoIterator);
}

XGOAPI int XgoIterator_GetCount(int xgoIterator)
{
	Iterator* iterator = g_iterators.Get(xgoIterator);
	return iterator != 0 ? (int)iterator->objects.size() : 0;
}

// Objects deleted since the iterator was made are skipped and counted.
XGOAPI int XgoIterator_GetNext(int xgoIterator)
{
	Iterator* iterator = g_iterators.Get(xgoIterator);
	while (iterator != 0 && iterator->position < iterator->objects.size())
	{
		int handle = iterator->objects[iterator->position++];
		if (FindObject(handle) != 0)
			return handle;
		iterator->skipped++;
	}
	return 0;
}

XGOAPI int XgoIterator_GetFirst(int xgoIterator)
{
	Iterator* iterator = g_iterators.Get(xgoIterator);
	if (iterator == 0)
		return 0;
	iterator->position = 0;
	iterator->skipped = 0;
	return XgoIterator_GetNext(xgoIterator);
}

XGOAPI int XgoIterator_GetSkipped(int xgoIterator)
{
	Iterator* iterator = g_iterators.Get(xgoIterator);
	return iterator != 0 ? iterator->skipped : 0;
}

XGOAPI int XgoFilter_Create(int xgoMapID, unsigned short wKind, int lID)
{
	std::vector<int> objects;
	if (!KindObjects(xgoMapID, wKind, lID, objects))
		return 0;
	Filter filter = { xgoMapID, wKind, lID };
	return g_filters.Add(filter);
}

XGOAPI int XgoFilter_Destroy(int xgoFilter)
{
	return g_filters.Remove(xgoFilter);
}

XGOAPI int XgoFilter_IsObjectOk(int xgoFilter, int xgoObject)
{
	Filter* filter = g_filters.Get(xgoFilter);
	std::vector<int> objects;
	if (filter == 0 || FindObject(filter->map, xgoObject) == 0 || !KindObjects(filter->map, filter->kind, filter->id, objects))
		return 0;
	for (size_t i = 0; i < objects.size(); i++)
		if (objects[i] == xgoObject)
			return 1;
	return 0;
}

// ---- Spatial searches: each gives a new GEOLIST ----
// Flags (GETOBJECTFLAGS): 1 only selectable subtypes, 2 only visible ones, 8 only objects on the
// active view's screen, 4 / 0x20 only objects wholly inside the area (otherwise those that touch
// it). Under a point, the tolerance is three
// pixels of the active view (96 dpi).

static double PointTolerance(Map* map)
{
	double scale = map->scale;
	for (size_t i = 0; i < map->views.size(); i++)
		if (map->views[i].id == map->activeView)
			scale = map->views[i].scale;
	return 3 * scale * 0.0254 / 96 / pow(10.0, map->precision);
}

static std::vector<int> Search(int geoMap, const Geometry& area, double tolerance, int flags, unsigned type, unsigned subtype)
{
	std::vector<int> found;
	Map* map = FindMap(geoMap);
	int geometry = g_geometries.Add(area);
	for (size_t i = 0; map != 0 && i < map->objects.size(); i++)
	{
		Object* object = FindObject(map->objects[i]);
		SubType* sub = object != 0 ? FindSubType(map, object->type, object->subtype) : 0;
		if (sub == 0 || (type != 0 && object->type != type) || (subtype != 0 && object->subtype != subtype)
			|| ((flags & 1) && !sub->selectable) || ((flags & 2) && !sub->visible)
			|| ((flags & 8) && !XgoIsObjectOnScreen(geoMap, object->handle)))
			continue;
		int candidate = g_geometries.Add(object->geometry);
		bool hit;
		if (flags & 0x24)
			hit = area.kind == GEOM_POLY && XgoGeom_IsIncluded(candidate, geometry, 0);
		else
			hit = XgoGeom_Distance(candidate, geometry) <= tolerance;
		g_geometries.Remove(candidate);
		if (hit)
			found.push_back(object->handle);
	}
	g_geometries.Remove(geometry);
	return found;
}

static Geometry PointGeometry(GEOPOINT pt)
{
	Geometry g;
	g.kind = GEOM_POINT;
	Point p = { pt.X, pt.Y, 0 };
	g.parts.assign(1, std::vector<Point>(1, p));
	return g;
}

static Geometry RectGeometry(GEORECT rect)
{
	Geometry g;
	g.kind = GEOM_POLY;
	Point corners[4] = { { rect.X1, rect.Y1, 0 }, { rect.X2, rect.Y1, 0 }, { rect.X2, rect.Y2, 0 }, { rect.X1, rect.Y2, 0 } };
	g.parts.assign(1, std::vector<Point>(corners, corners + 4));
	return g;
}

// A circle as a polygon of 64 sides around it.
static Geometry CircleGeometry(GEOPOINT center, int radius)
{
	Geometry g;
	g.kind = GEOM_POLY;
	g.parts.resize(1);
	for (int k = 0; k < 64; k++)
	{
		double angle = k * M_PI / 32;
		Point p = { center.X + (int)lround(radius / cos(M_PI / 64) * cos(angle)), center.Y + (int)lround(radius / cos(M_PI / 64) * sin(angle)), 0 };
		g.parts[0].push_back(p);
	}
	return g;
}

static Geometry PolyGeometry(unsigned short count, GEOPOINT* points)
{
	Geometry g;
	g.kind = GEOM_POLY;
	g.parts.resize(1);
	for (unsigned short i = 0; points != 0 && i < count; i++)
	{
		Point p = { points[i].X, points[i].Y, 0 };
		g.parts[0].push_back(p);
	}
	return g;
}

XGOAPI int XgoGetObjectsUnderPointExt(int geoMap, GEOPOINT xgoPoint, int searchFlags, unsigned int wType, unsigned int wSubType)
{
	Map* map = FindMap(geoMap);
	if (map == 0)
		return 0;
	return NewList(geoMap, Search(geoMap, PointGeometry(xgoPoint), PointTolerance(map), searchFlags & ~0x24, wType, wSubType));
}

XGOAPI int XgoGetObjectsUnderPoint(int geoMap, GEOPOINT xgoPoint, int lFlags)
{
	return XgoGetObjectsUnderPointExt(geoMap, xgoPoint, lFlags, 0, 0);
}

XGOAPI int XgoGetObjectsInRectExt(int geoMap, GEORECT xgoRect, int searchFlags, unsigned int wType, unsigned int wSubType)
{
	return FindMap(geoMap) != 0 ? NewList(geoMap, Search(geoMap, RectGeometry(xgoRect), 0, searchFlags, wType, wSubType)) : 0;
}

XGOAPI int XgoGetObjectsInRect(int geoMap, GEORECT xgoRect, int lFlags)
{
	return XgoGetObjectsInRectExt(geoMap, xgoRect, lFlags, 0, 0);
}

XGOAPI int XgoGetObjectsInCircleExt(int geoMap, GEOPOINT xgoPoint, int lRadius, int searchFlags, unsigned int wType, unsigned int wSubType)
{
	if (FindMap(geoMap) == 0 || lRadius < 0)
		return 0;
	if (searchFlags & 0x24)
		return NewList(geoMap, Search(geoMap, CircleGeometry(xgoPoint, lRadius), 0, searchFlags, wType, wSubType));
	return NewList(geoMap, Search(geoMap, PointGeometry(xgoPoint), lRadius, searchFlags, wType, wSubType));
}

XGOAPI int XgoGetObjectsInCircle(int geoMap, GEOPOINT xgoPoint, int lRadius, int lFlags)
{
	return XgoGetObjectsInCircleExt(geoMap, xgoPoint, lRadius, lFlags, 0, 0);
}

XGOAPI int XgoGetObjectsInPolyExt(int geoMap, unsigned short wNrPoints, GEOPOINT* lpxgoPoints, int searchFlags, unsigned int wType, unsigned int wSubType)
{
	if (FindMap(geoMap) == 0 || wNrPoints < 3 || lpxgoPoints == 0)
		return 0;
	return NewList(geoMap, Search(geoMap, PolyGeometry(wNrPoints, lpxgoPoints), 0, searchFlags, wType, wSubType));
}

XGOAPI int XgoGetObjectsInPoly(int geoMap, unsigned short wNrPoints, GEOPOINT* lpxgoPoints, int lFlags)
{
	return XgoGetObjectsInPolyExt(geoMap, wNrPoints, lpxgoPoints, lFlags, 0, 0);
}
