// Stand-in for the host program's API (Xgo32.dll): the import filters and deported field storages
// that add-ons register with the host, and, for the host's start, the import itself: each line of
// the imported file goes through the add-on's filter (the bridge's Import_Filter_Import), which
// gives back a line of the host's own object format, the "object" record of the map file
// (host_map.cpp); XgoHost_ImportLine adds that object to the map.
#include "host_model.h"

#include <stdio.h>
#include <stdlib.h>

struct GEOIMPORTFILTER
{
	unsigned short wVersion;
	char* ifFilterName;
	char* ifFileSpecs;
};

struct GEOFIELDSTORAGE
{
	unsigned short wVersion;
	unsigned int xfsKind;
	unsigned int xfsFlags;
	char* xfsName;
};

// ---- Import filters ----

struct ImportFilter
{
	std::string name;
	std::string specs;
};

static std::vector<ImportFilter> g_importFilters;

XGOAPI int XgoRegisterImportFilter(const GEOIMPORTFILTER* lpxgoImportFilter)
{
	if (lpxgoImportFilter == 0 || lpxgoImportFilter->ifFilterName == 0 || *lpxgoImportFilter->ifFilterName == 0)
		return 0;
	ImportFilter filter;
	filter.name = lpxgoImportFilter->ifFilterName;
	filter.specs = lpxgoImportFilter->ifFileSpecs != 0 ? lpxgoImportFilter->ifFileSpecs : "";
	g_importFilters.push_back(filter);
	return 1;
}

// For the host's start (the size it needs, with the ending zero): one line per registered
// filter: name, file specs.
XGOAPI int XgoHost_GetImportFilters(char* buffer, int size)
{
	std::string text;
	for (size_t i = 0; i < g_importFilters.size(); i++)
		text += g_importFilters[i].name + "\t" + g_importFilters[i].specs + "\n";
	if (buffer != 0)
		CopyOut(text, buffer, size);
	return (int)text.size() + 1;
}

// Adds the object of an imported line to the map:
//   object <objectID> <typeID> <subtypeID> <geometry> [<fieldID>=<value> ...]   (TAB separated)
// An object ID of 0 takes the map's next free ID. Gives the object's handle, or 0 when the line is
// not an object of a subtype of the map or its geometry can't be read.
XGOAPI int XgoHost_ImportLine(int xgoMap, const char* szLine)
{
	Map* map = FindMap(xgoMap);
	if (map == 0 || szLine == 0)
		return 0;
	std::vector<std::string> cols;
	std::string line = szLine;
	size_t start = 0;
	for (;;)
	{
		size_t end = line.find('\t', start);
		cols.push_back(line.substr(start, end == std::string::npos ? std::string::npos : end - start));
		if (end == std::string::npos)
			break;
		start = end + 1;
	}
	if (cols.size() < 5 || cols[0] != "object")
		return 0;
	unsigned type = (unsigned)atoi(cols[2].c_str());
	unsigned subtype = (unsigned)atoi(cols[3].c_str());
	Geometry geometry;
	if (FindSubType(map, type, subtype) == 0 || !GeometryFromText(cols[4], geometry))
		return 0;
	int handle = AddObject(map, atoi(cols[1].c_str()), type, subtype);
	Object* object = FindObject(handle);
	object->geometry.parts = geometry.parts;
	for (size_t c = 5; c < cols.size(); c++)
	{
		size_t equal = cols[c].find('=');
		if (equal != std::string::npos)
			object->values[atoi(cols[c].substr(0, equal).c_str())] = cols[c].substr(equal + 1);
	}
	return handle;
}

// ---- Deported storages ----
// A field whose values an add-on keeps elsewhere: the host asks the add-on for them (the bridge's
// Storage_GetNative, Storage_GetText and Storage_Validate).

struct FieldStorage
{
	std::string name;
	unsigned int kind;
	unsigned int flags;
};

static std::vector<FieldStorage> g_storages;

XGOAPI int XgoStorage_Register(const GEOFIELDSTORAGE* lpxfsStorage)
{
	if (lpxfsStorage == 0 || lpxfsStorage->xfsName == 0 || *lpxfsStorage->xfsName == 0)
		return 0;
	FieldStorage storage;
	storage.name = lpxfsStorage->xfsName;
	storage.kind = lpxfsStorage->xfsKind;
	storage.flags = lpxfsStorage->xfsFlags;
	g_storages.push_back(storage);
	return 1;
}

// For the host's start (the size it needs, with the ending zero): one line per registered
// storage: name, kind, flags.
XGOAPI int XgoHost_GetStorages(char* buffer, int size)
{
	std::string text;
	for (size_t i = 0; i < g_storages.size(); i++)
	{
		char numbers[32];
		snprintf(numbers, sizeof numbers, "\t%u\t%u\n", g_storages[i].kind, g_storages[i].flags);
		text += g_storages[i].name + numbers;
	}
	if (buffer != 0)
		CopyOut(text, buffer, size);
	return (int)text.size() + 1;
}
