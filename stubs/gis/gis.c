/*
 * Stand-in for the native GIS SDK (gisvecex, gisforms), which cannot be had. It has the exports that
 * 011's MapAccess, MapExports and MapForms call and holds no map: a map file is never recognised, no map
 * opens (handle 0), a map has no sheets and no objects, and object reads fail, so a GIS import through
 * GisMapObjectsService/MapParser reads nothing and writes an empty result. Built by
 * 011_ControlsAndWindows/ControlsAndWindows.csproj with gcc into bin/libgisvecex.so and bin/libgisforms.so.
 */
#define EXPORT __attribute__((visibility("default")))

static const char empty[] = "";

/* gisvecex: map access */
EXPORT int mapCheckFile(const char *name) { (void)name; return 0; }
EXPORT int mapOpenData(const char *name, int mode) { (void)name; (void)mode; return 0; }
EXPORT void mapCloseData(int hmap) { (void)hmap; }
EXPORT int mapGetListCount(int hmap) { (void)hmap; return 0; }
EXPORT int mapGetObjectCount(int hmap, int list) { (void)hmap; (void)list; return 0; }
EXPORT int mapCreateObject(int hmap, int list, int kind, int text) { (void)hmap; (void)list; (void)kind; (void)text; return 0; }
EXPORT int mapReadObjectByNumber(int hmap, int hselect, int hobj, int list, int number)
{ (void)hmap; (void)hselect; (void)hobj; (void)list; (void)number; return 0; }
EXPORT void mapFreeObject(int hobj) { (void)hobj; }
EXPORT int mapPointCount(int hobj, int subject) { (void)hobj; (void)subject; return 0; }
EXPORT int mapPolyCount(int hobj) { (void)hobj; return 0; }
EXPORT int mapObjectTopScale(int hobj) { (void)hobj; return 0; }
EXPORT int mapObjectBotScale(int hobj) { (void)hobj; return 0; }
EXPORT double mapXPlane(int hobj, int number, int subject) { (void)hobj; (void)number; (void)subject; return 0; }
EXPORT double mapYPlane(int hobj, int number, int subject) { (void)hobj; (void)number; (void)subject; return 0; }
EXPORT void mapPlaneToGeo(int hmap, double *x, double *y) { (void)hmap; (void)x; (void)y; }
EXPORT int mapSemanticAmount(int hobj) { (void)hobj; return 0; }
EXPORT int mapSemanticCode(int hobj, int number) { (void)hobj; (void)number; return 0; }
EXPORT double mapSemanticDoubleValue(int hobj, int number) { (void)hobj; (void)number; return 0; }
EXPORT const char *mapGetMapName(int hmap) { (void)hmap; return empty; }
EXPORT const char *mapObjectName(int hobj) { (void)hobj; return empty; }
EXPORT const char *mapSemanticName(int hobj, int number) { (void)hobj; (void)number; return empty; }
EXPORT int mapGetText(int hobj, char *text, int size, int subject)
{ (void)hobj; (void)subject; if (text && size > 0) text[0] = 0; return 0; }
EXPORT int mapSemanticValueFullName(int hobj, int number, char *place, int size)
{ (void)hobj; (void)number; if (place && size > 0) place[0] = 0; return 0; }
/* gisvecex: SXF import (MapExports) - no map is made */
EXPORT int LoadSxfToMap(const char *namesxf, const char *namemap, const char *namersc, int handle)
{ (void)namesxf; (void)namemap; (void)namersc; (void)handle; return 0; }

/* gisforms: dialogs (MapForms) - nothing is shown, nothing chosen */
EXPORT int selSetViewStaff(int map, void *parm, int *note) { (void)map; (void)parm; (void)note; return 0; }
EXPORT int selSetObjectsSearch(int map, void *parm, int *note) { (void)map; (void)parm; (void)note; return 0; }
EXPORT int LoadMapListDialogEx(int map, void *parm) { (void)map; (void)parm; return 0; }
EXPORT int formSeekObject(int hobj, int flag, int hselect, void *objform, void *parm)
{ (void)hobj; (void)flag; (void)hselect; (void)objform; (void)parm; return 0; }
