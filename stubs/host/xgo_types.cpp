// Stand-in for the host program's API (Xgo32.dll): the map's structure: types (classes),
// subtypes (subclasses), their virtual layers and fields, read, created, renamed and reordered.
#include "host_model.h"

#include <string.h>

// ---- Types and subtypes ----

XGOAPI int XgoGetFirstType(int xgoMapID)
{
	Map* map = FindMap(xgoMapID);
	return map != 0 && !map->types.empty() ? (int)map->types[0].id : 0;
}

XGOAPI int XgoGetNextType(int xgoMapID, unsigned int wPreviousType)
{
	Map* map = FindMap(xgoMapID);
	if (map != 0)
		for (size_t i = 0; i + 1 < map->types.size(); i++)
			if (map->types[i].id == wPreviousType)
				return (int)map->types[i + 1].id;
	return 0;
}

// The subtypes of a type from index on; the virtual layers too when asked.
static int SubTypeFrom(Type* type, size_t index, int bEnumVirtualAlso)
{
	for (; type != 0 && index < type->subtypes.size(); index++)
		if (bEnumVirtualAlso || type->subtypes[index].id < FIRST_LAYER)
			return (int)type->subtypes[index].id;
	return 0;
}

XGOAPI int XgoGetFirstSubTypeExt(int xgoMapID, unsigned int wType, int bEnumVirtualAlso)
{
	Map* map = FindMap(xgoMapID);
	return SubTypeFrom(map != 0 ? FindType(map, wType) : 0, 0, bEnumVirtualAlso);
}

XGOAPI int XgoGetNextSubTypeExt(int xgoMapID, unsigned int wType, unsigned int wPreviousSubType, int bEnumVirtualAlso)
{
	Map* map = FindMap(xgoMapID);
	Type* type = map != 0 ? FindType(map, wType) : 0;
	for (size_t i = 0; type != 0 && i < type->subtypes.size(); i++)
		if (type->subtypes[i].id == wPreviousSubType)
			return SubTypeFrom(type, i + 1, bEnumVirtualAlso);
	return 0;
}

XGOAPI int XgoGetFirstSubType(int xgoMapID, unsigned int wType)
{
	return XgoGetFirstSubTypeExt(xgoMapID, wType, 0);
}

XGOAPI int XgoGetNextSubType(int xgoMapID, unsigned int wType, unsigned int wPreviousSubType)
{
	return XgoGetNextSubTypeExt(xgoMapID, wType, wPreviousSubType, 0);
}

XGOAPI int XgoGetSubTypeKind(int xgoMapID, unsigned int wType, unsigned int wSubType)
{
	Map* map = FindMap(xgoMapID);
	SubType* sub = map != 0 ? FindSubType(map, wType, wSubType) : 0;
	return sub != 0 ? sub->kind : 0;
}

// Whether all subtypes of the type have the same kind; gives that kind, or 0.
XGOAPI int XgoIsKindCommon(int xgoMapID, unsigned int wType)
{
	Map* map = FindMap(xgoMapID);
	Type* type = map != 0 ? FindType(map, wType) : 0;
	if (type == 0 || type->subtypes.empty())
		return 0;
	for (size_t i = 1; i < type->subtypes.size(); i++)
		if (type->subtypes[i].kind != type->subtypes[0].kind)
			return 0;
	return type->subtypes[0].kind;
}

// A subtype is 3D when one of its objects has an altitude.
XGOAPI unsigned short XgoIs3DSubType(int xgoMapID, unsigned int wType, unsigned int wSubType)
{
	Map* map = FindMap(xgoMapID);
	if (map == 0)
		return 0;
	for (size_t i = 0; i < map->objects.size(); i++)
	{
		Object* object = FindObject(map->objects[i]);
		if (object == 0 || object->type != wType || object->subtype != wSubType)
			continue;
		for (size_t p = 0; p < object->geometry.parts.size(); p++)
			for (size_t j = 0; j < object->geometry.parts[p].size(); j++)
				if (object->geometry.parts[p][j].z != 0)
					return 1;
	}
	return 0;
}

XGOAPI int XgoNumberOfObjectsForType(int xgoMapID, unsigned int wType)
{
	Map* map = FindMap(xgoMapID);
	int count = 0;
	if (map != 0)
		for (size_t i = 0; i < map->objects.size(); i++)
			if (FindObject(map->objects[i]) != 0 && FindObject(map->objects[i])->type == wType)
				count++;
	return count;
}

static SubType* Sub(int xgoMapID, unsigned wType, unsigned wSubType)
{
	Map* map = FindMap(xgoMapID);
	return map != 0 ? FindSubType(map, wType, wSubType) : 0;
}

// A subtype of 0 sets the flag on all subtypes of the type.
static int SetSubTypeFlag(int xgoMapID, unsigned wType, unsigned wSubType, int SubType::*flag, int value)
{
	Map* map = FindMap(xgoMapID);
	Type* type = map != 0 ? FindType(map, wType) : 0;
	if (type == 0)
		return 0;
	int changed = 0;
	for (size_t i = 0; i < type->subtypes.size(); i++)
		if (wSubType == 0 || type->subtypes[i].id == wSubType)
		{
			type->subtypes[i].*flag = value != 0;
			changed = 1;
		}
	if (changed)
		map->modified = true;
	return changed;
}

XGOAPI int XgoGetTypeSubTypeVisibility(int xgoMapID, unsigned int wType, unsigned int wSubType)
{
	SubType* sub = Sub(xgoMapID, wType, wSubType);
	return sub != 0 ? sub->visible : 0;
}

XGOAPI int XgoSetTypeSubTypeVisibility(int xgoMapID, unsigned int wType, unsigned int wSubType, int bVisible)
{
	return SetSubTypeFlag(xgoMapID, wType, wSubType, &SubType::visible, bVisible);
}

XGOAPI int XgoGetTypeSubTypeSelectability(int xgoMapID, unsigned int wType, unsigned int wSubType)
{
	SubType* sub = Sub(xgoMapID, wType, wSubType);
	return sub != 0 ? sub->selectable : 0;
}

XGOAPI int XgoSetTypeSubTypeSelectability(int xgoMapID, unsigned int wType, unsigned int wSubType, int bSelectable)
{
	return SetSubTypeFlag(xgoMapID, wType, wSubType, &SubType::selectable, bSelectable);
}

XGOAPI int XgoGetTypeSubTypeProtection(int xgoMapID, unsigned int wType, unsigned int wSubType)
{
	SubType* sub = Sub(xgoMapID, wType, wSubType);
	return sub != 0 ? sub->protection : 0;
}

XGOAPI int XgoSetTypeSubTypeProtection(int xgoMapID, unsigned int wType, unsigned int wSubType, int bProtected)
{
	return SetSubTypeFlag(xgoMapID, wType, wSubType, &SubType::protection, bProtected);
}

// Moves a type before or after another one in the map's order.
XGOAPI int XgoMoveType(int xgoMapID, unsigned short wType, unsigned short wInsertType, int bInsertAfter)
{
	Map* map = FindMap(xgoMapID);
	if (map == 0 || FindType(map, wType) == 0 || FindType(map, wInsertType) == 0 || wType == wInsertType)
		return 0;
	Type moved = *FindType(map, wType);
	for (size_t i = 0; i < map->types.size(); i++)
		if (map->types[i].id == wType)
			map->types.erase(map->types.begin() + i);
	for (size_t i = 0; i < map->types.size(); i++)
		if (map->types[i].id == wInsertType)
		{
			map->types.insert(map->types.begin() + i + (bInsertAfter ? 1 : 0), moved);
			break;
		}
	map->modified = true;
	return 1;
}

XGOAPI int XgoMoveSubType(int xgoMapID, unsigned short wType, unsigned short wSubType, unsigned short wInsertSubType, int bInsertAfter)
{
	Map* map = FindMap(xgoMapID);
	Type* type = map != 0 ? FindType(map, wType) : 0;
	if (type == 0 || FindSubType(map, wType, wSubType) == 0 || FindSubType(map, wType, wInsertSubType) == 0 || wSubType == wInsertSubType)
		return 0;
	SubType moved = *FindSubType(map, wType, wSubType);
	for (size_t i = 0; i < type->subtypes.size(); i++)
		if (type->subtypes[i].id == wSubType)
			type->subtypes.erase(type->subtypes.begin() + i);
	for (size_t i = 0; i < type->subtypes.size(); i++)
		if (type->subtypes[i].id == wInsertSubType)
		{
			type->subtypes.insert(type->subtypes.begin() + i + (bInsertAfter ? 1 : 0), moved);
			break;
		}
	map->modified = true;
	return 1;
}

// ---- Fields ----

XGOAPI int XgoNumberOfFields(int xgoMapID, unsigned int wType, unsigned int wSubType)
{
	Map* map = FindMap(xgoMapID);
	return map != 0 ? (int)FieldsOf(map, wType, wSubType, LEVEL_GLOBAL | LEVEL_COMMON | LEVEL_STANDARD).size() : 0;
}

// Field enumeration: global fields, then those common to the type, then the subtype's, at the
// levels given by wFlags (FIELD_LEVEL_FLAG). Returns the field ID, 0 at the end.
XGOAPI int XgoGetFirstFieldExt(int xgoMapID, unsigned int wType, unsigned int wSubType, unsigned short wFlags)
{
	Map* map = FindMap(xgoMapID);
	if (map == 0)
		return 0;
	std::vector<Field*> fields = FieldsOf(map, wType, wSubType, wFlags);
	return fields.empty() ? 0 : fields[0]->id;
}

XGOAPI int XgoGetNextFieldExt(int xgoMapID, unsigned int wType, unsigned int wSubType, int xgoPreviousFieldID, unsigned short wFlags)
{
	Map* map = FindMap(xgoMapID);
	if (map == 0)
		return 0;
	std::vector<Field*> fields = FieldsOf(map, wType, wSubType, wFlags);
	for (size_t i = 0; i + 1 < fields.size(); i++)
		if (fields[i]->id == xgoPreviousFieldID)
			return fields[i + 1]->id;
	return 0;
}

// Built-in fields (FIELD_BUILTIN) whose values every object has (ObjectValue), read-only; their
// kinds: integers, and the SDK's AREA (13) and LENGTH (12) kinds for the surface and the length.
struct BuiltInField
{
	int id;
	const char* name;
	int kind;
};

static const BuiltInField s_builtInFields[] =
{
	{ FIELD_OBJECTID, "ObjectID", KIND_INTEGER }, { FIELD_X, "X", KIND_INTEGER }, { FIELD_Y, "Y", KIND_INTEGER },
	{ FIELD_TYPE, "Type", KIND_INTEGER }, { FIELD_SUBTYPE, "SubType", KIND_INTEGER },
	{ FIELD_SURFACE, "Surface", 13 }, { FIELD_LENGTH, "Length", 12 }
};
static const size_t s_builtInCount = sizeof s_builtInFields / sizeof s_builtInFields[0];

// The built-in field with that ID or (when name is not null) that name; none without a map.
static const BuiltInField* FindBuiltIn(Map* map, int id, const char* name)
{
	for (size_t i = 0; map != 0 && i < s_builtInCount; i++)
		if (name != 0 ? strcasecmp(s_builtInFields[i].name, name) == 0 : s_builtInFields[i].id == id)
			return &s_builtInFields[i];
	return 0;
}

// The plain field walk lists all fields: those of all levels, then the built-in fields.
XGOAPI int XgoGetFirstField(int xgoMapID, unsigned int wType, unsigned int wSubType)
{
	int first = XgoGetFirstFieldExt(xgoMapID, wType, wSubType, LEVEL_GLOBAL | LEVEL_COMMON | LEVEL_STANDARD);
	return first != 0 || FindMap(xgoMapID) == 0 ? first : s_builtInFields[0].id;
}

XGOAPI int XgoGetNextField(int xgoMapID, unsigned int wType, unsigned int wSubType, int xgoPreviousFieldID)
{
	Map* map = FindMap(xgoMapID);
	const BuiltInField* builtIn = FindBuiltIn(map, xgoPreviousFieldID, 0);
	if (builtIn != 0)
		return builtIn + 1 < s_builtInFields + s_builtInCount ? builtIn[1].id : 0;
	int next = XgoGetNextFieldExt(xgoMapID, wType, wSubType, xgoPreviousFieldID, LEVEL_GLOBAL | LEVEL_COMMON | LEVEL_STANDARD);
	return next != 0 || map == 0 || FindField(map, wType, wSubType, xgoPreviousFieldID, 0) == 0 ? next : s_builtInFields[0].id;
}

// The kind of a field (STANDARD_FIELD_KIND), or 0 when the type/subtype has no such field.
XGOAPI int XgoGetFieldKindExt(int xgoMapID, unsigned int wType, unsigned int wSubType, int xgoFldID)
{
	Map* map = FindMap(xgoMapID);
	Field* field = map != 0 ? FindField(map, wType, wSubType, xgoFldID, 0) : 0;
	const BuiltInField* builtIn = field == 0 ? FindBuiltIn(map, xgoFldID, 0) : 0;
	return field != 0 ? field->kind : builtIn != 0 ? builtIn->kind : 0;
}

// The level of a field: 1 global, 2 common to the type, 4 of the subtype; 0 when unknown.
XGOAPI unsigned short XgoGetFieldPosition(int xgoMapID, unsigned int wType, unsigned int wSubType, int xgoFieldID)
{
	Map* map = FindMap(xgoMapID);
	int level = 0;
	if (map != 0)
		FindField(map, wType, wSubType, xgoFieldID, &level);
	return (unsigned short)level;
}

// ---- Names ----

static Type* TypeByName(Map* map, const char* name)
{
	for (size_t i = 0; name != 0 && i < map->types.size(); i++)
		if (strcasecmp(map->types[i].name.c_str(), name) == 0)
			return &map->types[i];
	return 0;
}

static SubType* SubTypeByName(Type* type, const char* name)
{
	for (size_t i = 0; type != 0 && name != 0 && i < type->subtypes.size(); i++)
		if (strcasecmp(type->subtypes[i].name.c_str(), name) == 0)
			return &type->subtypes[i];
	return 0;
}

// Copies the type's name; gives its length, 0 when the type is unknown.
XGOAPI unsigned int XgoGetTypeName(int geoMap, unsigned int wType, char* szTypeName)
{
	Map* map = FindMap(geoMap);
	Type* type = map != 0 ? FindType(map, wType) : 0;
	return type != 0 ? (unsigned)CopyOut(type->name, szTypeName, OUT_MAX) : 0;
}

XGOAPI unsigned int XgoGetTypeNumber(int geoMap, const char* szTypeName)
{
	Map* map = FindMap(geoMap);
	Type* type = map != 0 ? TypeByName(map, szTypeName) : 0;
	return type != 0 ? type->id : 0;
}

XGOAPI unsigned int XgoGetSubTypeName(int geoMap, unsigned int wType, unsigned int wSubType, char* szSubTypeName)
{
	Map* map = FindMap(geoMap);
	SubType* sub = map != 0 ? FindSubType(map, wType, wSubType) : 0;
	return sub != 0 ? (unsigned)CopyOut(sub->name, szSubTypeName, OUT_MAX) : 0;
}

XGOAPI unsigned int XgoGetSubTypeNumber(int geoMap, const char* szTypeName, const char* szSubTypeName)
{
	Map* map = FindMap(geoMap);
	SubType* sub = map != 0 ? SubTypeByName(TypeByName(map, szTypeName), szSubTypeName) : 0;
	return sub != 0 ? sub->id : 0;
}

XGOAPI int XgoChangeTypeName(int geoMap, const char* szType, const char* szNewTypeName)
{
	Map* map = FindMap(geoMap);
	Type* type = map != 0 ? TypeByName(map, szType) : 0;
	if (type == 0 || szNewTypeName == 0 || *szNewTypeName == 0 || (TypeByName(map, szNewTypeName) != 0 && TypeByName(map, szNewTypeName) != type))
		return 0;
	type->name = szNewTypeName;
	map->modified = true;
	return 1;
}

XGOAPI int XgoChangeSubTypeName(int geoMap, const char* szType, const char* szSubType, const char* szNewSubType)
{
	Map* map = FindMap(geoMap);
	Type* type = map != 0 ? TypeByName(map, szType) : 0;
	SubType* sub = SubTypeByName(type, szSubType);
	if (sub == 0 || szNewSubType == 0 || *szNewSubType == 0 || (SubTypeByName(type, szNewSubType) != 0 && SubTypeByName(type, szNewSubType) != sub))
		return 0;
	sub->name = szNewSubType;
	map->modified = true;
	return 1;
}

// Copies the field's name; gives 1, or 0 when the type/subtype has no such field.
XGOAPI int XgoGetFieldName(int geoMap, unsigned int wType, unsigned int wSubType, int xgoFieldID, char* szFieldName)
{
	Map* map = FindMap(geoMap);
	Field* field = map != 0 ? FindField(map, wType, wSubType, xgoFieldID, 0) : 0;
	const BuiltInField* builtIn = field == 0 ? FindBuiltIn(map, xgoFieldID, 0) : 0;
	if (field == 0 && builtIn == 0)
		return 0;
	CopyOut(field != 0 ? field->name : builtIn->name, szFieldName, OUT_MAX);
	return 1;
}

XGOAPI int XgoGetFieldNumber(int geoMap, unsigned int wType, unsigned int wSubType, const char* szFieldName)
{
	Map* map = FindMap(geoMap);
	Field* field = map != 0 ? FindFieldByName(map, wType, wSubType, szFieldName, 0) : 0;
	const BuiltInField* builtIn = field == 0 && szFieldName != 0 ? FindBuiltIn(map, 0, szFieldName) : 0;
	return field != 0 ? field->id : builtIn != 0 ? builtIn->id : 0;
}

XGOAPI int XgoGetFieldKind(int geoMap, unsigned int wType, unsigned int wSubType, const char* szFieldName)
{
	Map* map = FindMap(geoMap);
	Field* field = map != 0 ? FindFieldByName(map, wType, wSubType, szFieldName, 0) : 0;
	const BuiltInField* builtIn = field == 0 && szFieldName != 0 ? FindBuiltIn(map, 0, szFieldName) : 0;
	return field != 0 ? field->kind : builtIn != 0 ? builtIn->kind : 0;
}

XGOAPI int XgoChangeFieldName(int geoMap, unsigned int wType, unsigned int wSubType, int xgoField, const char* szNewFieldName)
{
	Map* map = FindMap(geoMap);
	Field* field = map != 0 ? FindField(map, wType, wSubType, xgoField, 0) : 0;
	Field* other = map != 0 ? FindFieldByName(map, wType, wSubType, szNewFieldName, 0) : 0;
	if (field == 0 || szNewFieldName == 0 || *szNewFieldName == 0 || (other != 0 && other != field))
		return 0;
	field->name = szNewFieldName;
	map->modified = true;
	return 1;
}

// ---- Creating types, subtypes and fields ----

static unsigned NewTypeId(Map* map)
{
	unsigned id = 1;
	for (size_t i = 0; i < map->types.size(); i++)
		if (map->types[i].id >= id)
			id = map->types[i].id + 1;
	return id;
}

static SubType* NewSubType(Map* map, Type* type, const char* name, int kind)
{
	SubType sub;
	sub.id = 1;
	for (size_t i = 0; i < type->subtypes.size(); i++)
		if (type->subtypes[i].id >= sub.id && type->subtypes[i].id < FIRST_LAYER)
			sub.id = type->subtypes[i].id + 1;
	sub.name = name;
	sub.kind = kind >= GEOM_POINT && kind <= GEOM_POLY ? kind : GEOM_POINT;
	sub.visible = sub.selectable = 1;
	sub.protection = 0;
	sub.app = DefaultAppearance(sub.kind);
	type->subtypes.push_back(sub);
	map->modified = true;
	return &type->subtypes.back();
}

static Type* NewType(Map* map, const char* name)
{
	Type type;
	type.id = NewTypeId(map);
	type.name = name;
	map->types.push_back(type);
	map->modified = true;
	return &map->types.back();
}

// Adds a field to the global fields (type 0), to those common to a type (subtype 0) or to a
// subtype; gives its ID, 0 when the name is taken there or the place does not exist.
static int NewField(Map* map, unsigned wType, unsigned wSubType, const char* name, int kind)
{
	if (name == 0 || *name == 0 || FindFieldByName(map, wType, wSubType, name, 0) != 0)
		return 0;
	std::vector<Field>* fields = &map->fields;
	if (wType != 0 && wSubType == 0 && FindType(map, wType) != 0)
		fields = &FindType(map, wType)->fields;
	else if (wType != 0 && FindSubType(map, wType, wSubType) != 0)
		fields = &FindSubType(map, wType, wSubType)->fields;
	else if (wType != 0)
		return 0;
	Field field = { map->nextFieldId++, name, kind != 0 ? kind : KIND_TEXT };
	fields->push_back(field);
	map->modified = true;
	return field.id;
}

// Adds a type with its first subtype; gives the type's ID, 0 when the name is taken.
XGOAPI int XgoAddTypeExt(int geoMap, const char* szType, const char* szSubType, int wKind, int w3DKind)
{
	Map* map = FindMap(geoMap);
	if (map == 0 || szType == 0 || *szType == 0 || szSubType == 0 || *szSubType == 0 || TypeByName(map, szType) != 0)
		return 0;
	Type* type = NewType(map, szType);
	NewSubType(map, type, szSubType, wKind);
	return (int)type->id;
}

XGOAPI int XgoAddType(int geoMap, const char* szType, const char* szSubType, int wKind)
{
	return XgoAddTypeExt(geoMap, szType, szSubType, wKind, 0);
}

// Adds a subtype to an existing type; gives the subtype's ID, 0 when the name is taken.
XGOAPI int XgoAddSubTypeExt(int geoMap, const char* szType, const char* szSubType, int wKind, int w3DKind)
{
	Map* map = FindMap(geoMap);
	Type* type = map != 0 ? TypeByName(map, szType) : 0;
	if (type == 0 || szSubType == 0 || *szSubType == 0 || SubTypeByName(type, szSubType) != 0)
		return 0;
	return (int)NewSubType(map, type, szSubType, wKind)->id;
}

XGOAPI int XgoAddSubType(int geoMap, const char* szType, const char* szSubType, int wKind)
{
	return XgoAddSubTypeExt(geoMap, szType, szSubType, wKind, 0);
}

XGOAPI int XgoAddField(int geoMap, unsigned int wType, unsigned int wSubType, const char* szFieldName, unsigned short wFieldKind)
{
	Map* map = FindMap(geoMap);
	return map != 0 ? NewField(map, wType, wSubType, szFieldName, wFieldKind) : 0;
}

// Each record names (or numbers) a type, a subtype and a field; what does not exist yet is
// created (a subtype with the record's kind, a field of the record's kind). The record gets the
// IDs back and a flag: ADDED (4) when something was created, ALREADY (1) when all existed,
// ERROR (2) when a part is missing and cannot be made.
XGOAPI int XgoAddTypeSubTypeFields(int geoMap, unsigned char* lpxgoAdds, int lNbAdd)
{
	Map* map = FindMap(geoMap);
	if (map == 0 || lpxgoAdds == 0 || lNbAdd <= 0)
		return 0;
	int allAdded = 1;
	for (int i = 0; i < lNbAdd; i++)
	{
		XGOADDTSTF* add = (XGOADDTSTF*)(lpxgoAdds + i * sizeof(XGOADDTSTF));
		const char* typeName = (const char*)(unsigned long)add->xatTypeName;
		const char* subTypeName = (const char*)(unsigned long)add->xatSubTypeName;
		const char* fieldName = (const char*)(unsigned long)add->xatFieldName;
		bool hasField = fieldName != 0 && *fieldName != 0;
		bool added = false;
		add->xatFlags = 2;
		Type* type = add->xatType != 0 ? FindType(map, add->xatType) : TypeByName(map, typeName);
		if (type == 0 && add->xatType == 0 && typeName != 0 && *typeName != 0)
		{
			type = NewType(map, typeName);
			added = true;
		}
		bool typeGiven = add->xatType != 0 || (typeName != 0 && *typeName != 0);
		bool subTypeGiven = add->xatSubType != 0 || (subTypeName != 0 && *subTypeName != 0);
		SubType* sub = 0;
		if (type != 0 && add->xatSubType != 0)
			sub = FindSubType(map, type->id, add->xatSubType);
		else if (type != 0 && subTypeGiven)
		{
			sub = SubTypeByName(type, subTypeName);
			if (sub == 0)
			{
				sub = NewSubType(map, type, subTypeName, hasField ? GEOM_POINT : add->xatKind);
				added = true;
			}
		}
		if ((typeGiven && type == 0) || (subTypeGiven && sub == 0) || (!subTypeGiven && !hasField))
		{
			allAdded = 0;
			continue;
		}
		add->xatType = (unsigned short)(type != 0 ? type->id : 0);
		add->xatSubType = (unsigned short)(sub != 0 ? sub->id : 0);
		if (hasField)
		{
			Field* field = FindFieldByName(map, add->xatType, add->xatSubType, fieldName, 0);
			if (field == 0)
			{
				add->xatFieldID = NewField(map, add->xatType, add->xatSubType, fieldName, add->xatKind);
				added = add->xatFieldID != 0;
				if (!added)
				{
					allAdded = 0;
					continue;
				}
			}
			else
				add->xatFieldID = field->id;
		}
		add->xatFlags = added ? 4 : 1;
		if (!added)
			allAdded = 0;
	}
	return allAdded;
}

// ---- Virtual layers: subtypes from FIRST_LAYER on, drawing the objects of another subtype ----

static SubType* Layer(int geoMap, unsigned wType, unsigned wLayer)
{
	return wLayer >= FIRST_LAYER ? Sub(geoMap, wType, wLayer) : 0;
}

// Adds a layer of the kind to the type; gives its ID, 0 when the name is taken in the type or the
// associated subtype does not exist.
XGOAPI unsigned int XgoVLayer_Add(int geoMap, unsigned int wType, const char* szLayer, unsigned int wKind, unsigned int wAssType, unsigned int wAssSubType)
{
	Map* map = FindMap(geoMap);
	Type* type = map != 0 ? FindType(map, wType) : 0;
	if (type == 0 || szLayer == 0 || *szLayer == 0 || SubTypeByName(type, szLayer) != 0 || FindSubType(map, wAssType, wAssSubType) == 0)
		return 0;
	SubType layer;
	layer.id = FIRST_LAYER;
	for (size_t i = 0; i < type->subtypes.size(); i++)
		if (type->subtypes[i].id >= layer.id)
			layer.id = type->subtypes[i].id + 1;
	layer.name = szLayer;
	layer.kind = (int)wKind;
	layer.visible = layer.selectable = 1;
	layer.protection = 0;
	layer.app = FindSubType(map, wAssType, wAssSubType)->app;
	layer.assocType = wAssType;
	layer.assocSubtype = wAssSubType;
	type->subtypes.push_back(layer);
	map->modified = true;
	return layer.id;
}

XGOAPI int XgoVLayer_Remove(int xgoMap, unsigned short wType, unsigned short wLayer)
{
	Map* map = FindMap(xgoMap);
	SubType* layer = Layer(xgoMap, wType, wLayer);
	if (layer == 0)
		return 0;
	Type* type = FindType(map, wType);
	type->subtypes.erase(type->subtypes.begin() + (layer - &type->subtypes[0]));
	map->modified = true;
	return 1;
}

XGOAPI int XgoVLayer_GetAssociated(int geoMap, unsigned int wType, unsigned int wLayer, unsigned int* lpwType, unsigned int* lpwSubType)
{
	SubType* layer = Layer(geoMap, wType, wLayer);
	if (layer == 0 || lpwType == 0 || lpwSubType == 0)
		return 0;
	*lpwType = layer->assocType;
	*lpwSubType = layer->assocSubtype;
	return 1;
}

XGOAPI int XgoVLayer_GetName(int geoMap, unsigned int wType, unsigned int wLayer, char* szLayer)
{
	SubType* layer = Layer(geoMap, wType, wLayer);
	return layer != 0 ? CopyOut(layer->name, szLayer, OUT_MAX) : 0;
}

XGOAPI unsigned int XgoVLayer_GetNumber(int geoMap, unsigned int wType, const char* szLayer)
{
	Map* map = FindMap(geoMap);
	SubType* layer = map != 0 ? SubTypeByName(FindType(map, wType), szLayer) : 0;
	return layer != 0 && layer->id >= FIRST_LAYER ? layer->id : 0;
}

// The stand-in keeps one kind for all logical scales.
XGOAPI int XgoVLayer_GetKind(int xgoMap, unsigned short wType, unsigned short wLayer, unsigned short wLogScale)
{
	SubType* layer = Layer(xgoMap, wType, wLayer);
	return layer != 0 ? layer->kind : 0;
}

XGOAPI int XgoVLayer_SetKind(int xgoMap, unsigned short wType, unsigned short wLayer, unsigned short wLogScale, unsigned short wKind)
{
	SubType* layer = Layer(xgoMap, wType, wLayer);
	if (layer == 0)
		return 0;
	layer->kind = wKind;
	FindMap(xgoMap)->modified = true;
	return 1;
}

XGOAPI int XgoVLayer_IsUnique(int xgoMap, unsigned short wType, unsigned short wLayer)
{
	SubType* layer = Layer(xgoMap, wType, wLayer);
	return layer != 0 && layer->unique;
}

XGOAPI int XgoVLayer_SetUnique(int xgoMap, unsigned short wType, unsigned short wLayer, int bUnique)
{
	SubType* layer = Layer(xgoMap, wType, wLayer);
	if (layer == 0)
		return 0;
	layer->unique = bUnique != 0;
	FindMap(xgoMap)->modified = true;
	return 1;
}

XGOAPI int XgoVLayer_GetLogScales(int geoMap, unsigned int wType, unsigned int wLayer, unsigned int* lpwMinLogScale, unsigned int* lpwMaxLogScale)
{
	SubType* layer = Layer(geoMap, wType, wLayer);
	if (layer == 0 || lpwMinLogScale == 0 || lpwMaxLogScale == 0)
		return 0;
	*lpwMinLogScale = layer->minLogScale;
	*lpwMaxLogScale = layer->maxLogScale;
	return 1;
}

XGOAPI int XgoVLayer_SetLogScales(int xgoMap, unsigned short wType, unsigned short wLayer, unsigned short wMinLogScale, unsigned short wMaxLogScale)
{
	SubType* layer = Layer(xgoMap, wType, wLayer);
	if (layer == 0 || wMinLogScale > wMaxLogScale)
		return 0;
	layer->minLogScale = wMinLogScale;
	layer->maxLogScale = wMaxLogScale;
	FindMap(xgoMap)->modified = true;
	return 1;
}

// The layers (their type and ID, as many as fit in size) drawing the objects of the type's
// subtype (of any subtype of the type for 0); gives how many there are.
static unsigned LayersOf(int xgoMap, unsigned wType, unsigned wSubType, GEOTYPESUBTYPE* layers, unsigned size)
{
	Map* map = FindMap(xgoMap);
	unsigned count = 0;
	for (size_t t = 0; map != 0 && t < map->types.size(); t++)
		for (size_t s = 0; s < map->types[t].subtypes.size(); s++)
		{
			SubType& layer = map->types[t].subtypes[s];
			if (layer.id < FIRST_LAYER || layer.assocType != wType || (wSubType != 0 && layer.assocSubtype != wSubType))
				continue;
			if (layers != 0 && count < size)
			{
				layers[count].Type = map->types[t].id;
				layers[count].SubType = layer.id;
			}
			count++;
		}
	return count;
}

XGOAPI unsigned int XgoVLayer_GetNumberOf(int xgoMap, unsigned short wType, unsigned short wSubType)
{
	return LayersOf(xgoMap, wType, wSubType, 0, 0);
}

XGOAPI unsigned int XgoVLayer_Get(int geoMap, unsigned int wType, unsigned int wSubType, GEOTYPESUBTYPE* lpxgoTypeSubType, unsigned int dwNrLayers)
{
	unsigned count = LayersOf(geoMap, wType, wSubType, lpxgoTypeSubType, dwNrLayers);
	return count < dwNrLayers ? count : dwNrLayers;
}

// Property fields (GEOVLAYER_PROPID): fields of the associated subtype whose values the layer
// reads when it draws an object.
static const struct { unsigned id; const char* name; int kind; } s_layerProperties[] =
{
	{ 1, "Visible", KIND_BOOLEAN }, { 2, "Arrow", KIND_BOOLEAN }, { 3, "DeltaX", KIND_INTEGER },
	{ 4, "DeltaY", KIND_INTEGER }, { 5, "DeltaXArrow", KIND_INTEGER }, { 6, "DeltaYArrow", KIND_INTEGER }
};

XGOAPI int XgoVLayer_AddPropertyFields(int xgoMap, unsigned short wType, unsigned short wLayer)
{
	Map* map = FindMap(xgoMap);
	SubType* layer = Layer(xgoMap, wType, wLayer);
	if (layer == 0)
		return 0;
	for (size_t i = 0; i < sizeof s_layerProperties / sizeof s_layerProperties[0]; i++)
		if (FindFieldByName(map, layer->assocType, layer->assocSubtype, s_layerProperties[i].name, 0) == 0)
			NewField(map, layer->assocType, layer->assocSubtype, s_layerProperties[i].name, s_layerProperties[i].kind);
	return 1;
}

XGOAPI int XgoVLayer_GetPropertyField(int xgoMap, unsigned short wType, unsigned short wLayer, unsigned int xgoVLayPropID)
{
	Map* map = FindMap(xgoMap);
	SubType* layer = Layer(xgoMap, wType, wLayer);
	if (layer == 0)
		return 0;
	for (size_t i = 0; i < sizeof s_layerProperties / sizeof s_layerProperties[0]; i++)
		if (s_layerProperties[i].id == xgoVLayPropID)
		{
			Field* field = FindFieldByName(map, layer->assocType, layer->assocSubtype, s_layerProperties[i].name, 0);
			return field != 0 ? field->id : 0;
		}
	return 0;
}

// ---- The add-ons' layers behind virtual layers ----
// The host's start creates an add-on's layer for a virtual layer (the bridge's VLayer_Create) and
// hands it in with XgoHost_AddVLayer, with the bridge's entry points that reach such a layer
// (GetVLayerParameters, SetVLayerParameters and EditVLayerParameters); XgoHost_RemoveVLayer
// before the layer is destroyed. The parameters calls below go to the layer of the virtual layer
// (one set of parameters for all logical scales): a text of the layer's own form.

typedef unsigned char (*VLayerGetParameters)(void* layer, unsigned int* length, char* text);
typedef unsigned char (*VLayerSetParameters)(void* layer, const char* text);
typedef unsigned char (*VLayerEditParameters)(void* layer);

static VLayerGetParameters g_getLayerParameters;
static VLayerSetParameters g_setLayerParameters;
static VLayerEditParameters g_editLayerParameters;
static std::map<std::pair<int, std::pair<unsigned, unsigned> >, void*> g_addonLayers;

XGOAPI int XgoHost_AddVLayer(int xgoMap, unsigned int wType, unsigned int wLayer, void* layer, void* get, void* set, void* edit)
{
	if (layer == 0 || get == 0 || set == 0 || edit == 0)
		return 0;
	g_getLayerParameters = (VLayerGetParameters)get;
	g_setLayerParameters = (VLayerSetParameters)set;
	g_editLayerParameters = (VLayerEditParameters)edit;
	g_addonLayers[std::make_pair(xgoMap, std::make_pair(wType, wLayer))] = layer;
	return 1;
}

XGOAPI void XgoHost_RemoveVLayer(void* layer)
{
	for (std::map<std::pair<int, std::pair<unsigned, unsigned> >, void*>::iterator it = g_addonLayers.begin(); it != g_addonLayers.end();)
		if (it->second == layer)
			g_addonLayers.erase(it++);
		else
			++it;
}

// The add-on's layer of a virtual layer of the map, or 0.
static void* AddonLayer(int xgoMap, unsigned wType, unsigned wLayer)
{
	std::map<std::pair<int, std::pair<unsigned, unsigned> >, void*>::iterator it = g_addonLayers.find(std::make_pair(xgoMap, std::make_pair(wType, wLayer)));
	return Layer(xgoMap, wType, wLayer) != 0 && it != g_addonLayers.end() ? it->second : 0;
}

// The layer's parameters as a text value in its native form (the text and its ending zero),
// copied when lpParameters is not null and lSize holds it; gives its size, 0 when the layer
// gives none.
XGOAPI int XgoVLayer_GetParameters(int geoMap, unsigned int wType, unsigned short wLayer, unsigned short wLogScale, unsigned char* lpParameters, int lSize)
{
	void* layer = AddonLayer(geoMap, wType, wLayer);
	unsigned length = 0;
	if (layer == 0 || !g_getLayerParameters(layer, &length, 0))
		return 0;
	std::string text(length + 1, '\0');
	if (!g_getLayerParameters(layer, &length, &text[0]))
		return 0;
	if (lpParameters != 0)
	{
		if ((int)length + 1 > lSize)
			return 0;
		memcpy(lpParameters, text.data(), length + 1);
	}
	return (int)length + 1;
}

XGOAPI int XgoVLayer_SetParameters(int geoMap, unsigned int wType, unsigned short wLayer, unsigned short wLogScale, unsigned char* lpParameters, int lSize)
{
	void* layer = AddonLayer(geoMap, wType, wLayer);
	std::string text = lpParameters != 0 && lSize > 0 ? std::string((const char*)lpParameters, strnlen((const char*)lpParameters, lSize)) : std::string();
	return layer != 0 && g_setLayerParameters(layer, text.c_str());
}

// The layer's editor of its parameters (a dialog of the add-on); gives the layer's answer.
XGOAPI int XgoVLayer_EditParameters(int xgoMap, unsigned short wType, unsigned short wSubType, unsigned short wLogScale)
{
	void* layer = AddonLayer(xgoMap, wType, wSubType);
	return layer != 0 && g_editLayerParameters(layer);
}
