/* Stand-in for the host program's API (Xgo32.dll) as other native stand-ins and the host's
 * start reach it: libXgo32.so. Link with -L<dir> -lXgo32 (or dlopen it) and call these.
 *
 * Handles are small 32-bit ints (never pointers); 0 means none. Objects are walked with an
 * iterator, read through their geometry and field values:
 *
 *   int map = XgoHost_OpenMap("roads.map");
 *   int it = XgoIterator_Create(map, 6, type);            // 6: objects of a type (| subtype << 16)
 *   for (int obj = XgoIterator_GetFirst(it); obj != 0; obj = XgoIterator_GetNext(it)) {
 *       int geom = XgoGeom_GetFromObject(map, obj);
 *       unsigned n = XgoGeom_PointsCount(geom, 0);        // points of part 0
 *       ...XgoGeom_GetPoints(geom, 0, points, n)...; XgoGeom_Destroy(geom);
 *       int fields = XgoGetFields(map, obj);
 *       double speed; XgoGetFieldNumericValue(map, fields, field, &speed); XgoFreeFields(map, fields);
 *   }
 *   XgoIterator_Destroy(it);
 */
#ifndef XGO_HOST_H
#define XGO_HOST_H

#ifdef __cplusplus
extern "C" {
#endif

typedef struct GEOPOINT3D { int X, Y, Z; } GEOPOINT3D;

/* The host's start: open a map file (see host_map.cpp for its format), write it back (to its
 * own file when path is null), and read what the add-ons did. Each listing is one line per
 * item, columns separated by TAB; it gives the size it needs (with the ending zero) and copies
 * what fits into buffer:
 *   menus:    hostID commandID parentID instance flags visible text
 *   widgets:  instance name description maps-to-refresh(comma separated)
 *   messages: text
 * XgoHost_GetAdvise gives the notification flags an add-on (by instance) registered for. */
int XgoHost_OpenMap(const char* path);
int XgoHost_SaveMap(int map, const char* path);
int XgoHost_GetMenus(char* buffer, int size);
int XgoHost_GetWidgets(char* buffer, int size);
int XgoHost_GetMessages(char* buffer, int size);
int XgoHost_GetAdvise(int instance);

/* Maps, types, subtypes and fields (kinds: 1 point, 2 line, 3 text, 4 polygon). */
int XgoGetFirstMap(void);
int XgoGetNextMap(int map);
int XgoGetPrecision(int map);
int XgoGetUnit(int map);
int XgoGetFirstType(int map);
int XgoGetNextType(int map, unsigned int type);
int XgoGetFirstSubTypeExt(int map, unsigned int type, int enumVirtualAlso);
int XgoGetNextSubTypeExt(int map, unsigned int type, unsigned int previousSubType, int enumVirtualAlso);
int XgoGetSubTypeKind(int map, unsigned int type, unsigned int subType);
unsigned int XgoGetTypeNumber(int map, const char* typeName);
unsigned int XgoGetSubTypeNumber(int map, const char* typeName, const char* subTypeName);
int XgoGetFieldNumber(int map, unsigned int type, unsigned int subType, const char* fieldName);

/* Objects: iterators (kind 1 all objects, 3 a named list, 4 a stored query, 6 a type/subtype,
 * 8 a GEOLIST), the selection (list -1) and lists. */
int XgoIterator_Create(int map, unsigned short kind, int id);
int XgoIterator_GetFirst(int iterator);
int XgoIterator_GetNext(int iterator);
int XgoIterator_GetCount(int iterator);
int XgoIterator_Destroy(int iterator);
unsigned int XgoNumberOfObjectsInList(int map, int list);
int XgoGetObjectFromList(int map, int list, unsigned int index1);
int XgoGetObjectID(int map, int object);
int XgoGetObjectFromID(int map, int objectID);
unsigned int XgoGetObjectType(int map, int object);
unsigned int XgoGetObjectSubType(int map, int object);

/* Field values: through a field record of the object. */
int XgoGetFields(int map, int object);
int XgoFreeFields(int map, int fields);
int XgoGetFieldNumericValue(int map, int fields, int field, double* value);
int XgoGetFieldTextValueExt(int map, int fields, int field, char* value, int flags);

/* Geometry of an object: a copy, to destroy after use. */
int XgoGeom_GetFromObject(int map, int object);
int XgoGeom_GetKind(int geometry);
unsigned int XgoGeom_PartsCount(int geometry);
unsigned int XgoGeom_PointsCount(int geometry, unsigned int part);
int XgoGeom_GetPoints(int geometry, unsigned int part, GEOPOINT3D* points, unsigned int count);
double XgoGeom_GetLength(int geometry);
int XgoGeom_Destroy(int geometry);

#ifdef __cplusplus
}
#endif

#endif
