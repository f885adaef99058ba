// Stand-in for the routing engine's map glue XgoSmartRouting.dll, as ValtaVo.SmartIti
// (SmartItiWrapper.cs: XgoSmartIti_GraphFromXML_Create) and SmartIso (ConverterWrapper.cs: the
// coordinate converter) declare it. It reads the map through the host's exported Xgo* functions
// (libXgo32.so, the host's stand-in: the one that the program has loaded, else the one beside this
// library) and writes the graph file that stubs/routing/SmartRouting.h describes.
//
// Graph configuration (XML, the one SmartIso's CreationWizardDlg writes):
//   <SmartItiGraph precision="0.01" snapSpeed="5">
//     <Network type="Roads" subtype="Street" speed="50" level="3" speedField="Speed"
//              onewayField="OneWay" levelField="Level" nameField="Name" rejectFields="Toll,Ferry"/>
//     <Profile name="Truck" level1="90" level2="80" level3="60" level4="40" level5="20"/>
//   </SmartItiGraph>
// Network: the line objects of a type and subtype (every line subtype of the type when subtype is
// missing or empty). Each line takes its speed (km/h), one-way (> 0 along the line, < 0 against
// it, 0 both ways), level (1 to 5) and name from the fields named, or the speed and level given
// when a field is not named or holds no value; each field of rejectFields that holds a value other
// than empty or "0" gives the line the reject flag of that field's name (its spaces made '_'),
// which the maps' reject profiles (WAY resource ITI_PRF_<profile>) name. precision (metres): link
// ends closer than this make one node; snapSpeed (km/h) and the profiles pass to the graph as they
// are. Lines are cut at the points that they share with other lines, where the network connects.
//
// Coordinates: the map's are integers in its unit times 10^precision (XgoGetUnit, XgoGetPrecision,
// XgoGetUnitInfo); the graph's are metres.
#include "../routing/SmartRouting.h"

#include <dlfcn.h>
#include <link.h>

#include <cmath>
#include <cstdio>
#include <cstdlib>
#include <cstring>
#include <fstream>
#include <map>
#include <sstream>
#include <string>
#include <vector>

#define XGOSMARTROUTING_API extern "C" __attribute__((visibility("default")))

namespace
{
// Records of the host's API, as the host's stand-in lays them out (stubs/host/host_model.h)
struct GEOPOINT3D
{
    int X, Y, Z;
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

struct Coord3D // SIC3DCoord, Coordinate3D in C#
{
    double x, y, z;
};

// ---------------------------------------------------------------------------------------------
// The host's functions, found in libXgo32.so beside this library
struct HostApi
{
    int (*GetUnit)(int map);
    int (*GetPrecision)(int map);
    int (*GetUnitInfo)(int unit, GEOUNITINFO* info);
    unsigned int (*GetTypeNumber)(int map, const char* typeName);
    unsigned int (*GetSubTypeNumber)(int map, const char* typeName, const char* subTypeName);
    int (*GetFirstSubTypeExt)(int map, unsigned int type, int enumVirtualAlso);
    int (*GetNextSubTypeExt)(int map, unsigned int type, unsigned int previousSubType, int enumVirtualAlso);
    int (*GetSubTypeKind)(int map, unsigned int type, unsigned int subType);
    int (*GetFieldNumber)(int map, unsigned int type, unsigned int subType, const char* fieldName);
    int (*IteratorCreate)(int map, unsigned short kind, int id);
    int (*IteratorGetFirst)(int iterator);
    int (*IteratorGetNext)(int iterator);
    int (*IteratorDestroy)(int iterator);
    int (*GetObjectID)(int map, int object);
    int (*GetFields)(int map, int object);
    int (*FreeFields)(int map, int fields);
    int (*GetFieldNumericValue)(int map, int fields, int field, double* value);
    int (*GetFieldTextValueExt)(int map, int fields, int field, char* value, int flags);
    int (*GeomGetFromObject)(int map, int object);
    unsigned int (*GeomPartsCount)(int geometry);
    unsigned int (*GeomPointsCount)(int geometry, unsigned int part);
    int (*GeomGetPoints)(int geometry, unsigned int part, GEOPOINT3D* points, unsigned int count);
    int (*GeomDestroy)(int geometry);
};

const int ITERATOR_TYPESUBTYPE = 6; // FILTER_KIND.TYPESUBTYPE: id = type | subtype << 16
const int KIND_LINE = 2;
const int TEXT_UNFORMATTED = 1;
const int TEXT_BUFFER = 1024; // the size of the bridge's own text buffer

template <class T> bool Bind(void* library, const char* name, T& function)
{
    function = (T)dlsym(library, name);
    return function != nullptr;
}

int FindLoadedHost(struct dl_phdr_info* info, size_t, void* path)
{
    const char* name = info->dlpi_name;
    size_t length = name ? strlen(name) : 0;
    if (length >= 12 && strcmp(name + length - 12, "/libXgo32.so") == 0)
    {
        *(std::string*)path = name;
        return 1;
    }
    return 0;
}

const HostApi* Host()
{
    static HostApi api;
    static bool bound = false;
    if (bound)
        return &api;
    // the host's library that the program has already loaded, else the one beside this library
    std::string path;
    dl_iterate_phdr(FindLoadedHost, &path);
    Dl_info info;
    if (path.empty() && dladdr((void*)&Host, &info) != 0 && info.dli_fname != nullptr)
    {
        std::string self = info.dli_fname;
        size_t slash = self.rfind('/');
        path = (slash != std::string::npos ? self.substr(0, slash + 1) : std::string()) + "libXgo32.so";
    }
    void* library = dlopen(path.c_str(), RTLD_NOW);
    if (library == nullptr)
        library = dlopen("libXgo32.so", RTLD_NOW);
    if (library == nullptr)
    {
        fprintf(stderr, "XgoSmartRouting: %s\n", dlerror());
        return nullptr;
    }
    bound = Bind(library, "XgoGetUnit", api.GetUnit) && Bind(library, "XgoGetPrecision", api.GetPrecision) &&
            Bind(library, "XgoGetUnitInfo", api.GetUnitInfo) && Bind(library, "XgoGetTypeNumber", api.GetTypeNumber) &&
            Bind(library, "XgoGetSubTypeNumber", api.GetSubTypeNumber) &&
            Bind(library, "XgoGetFirstSubTypeExt", api.GetFirstSubTypeExt) &&
            Bind(library, "XgoGetNextSubTypeExt", api.GetNextSubTypeExt) &&
            Bind(library, "XgoGetSubTypeKind", api.GetSubTypeKind) && Bind(library, "XgoGetFieldNumber", api.GetFieldNumber) &&
            Bind(library, "XgoIterator_Create", api.IteratorCreate) && Bind(library, "XgoIterator_GetFirst", api.IteratorGetFirst) &&
            Bind(library, "XgoIterator_GetNext", api.IteratorGetNext) && Bind(library, "XgoIterator_Destroy", api.IteratorDestroy) &&
            Bind(library, "XgoGetObjectID", api.GetObjectID) && Bind(library, "XgoGetFields", api.GetFields) &&
            Bind(library, "XgoFreeFields", api.FreeFields) && Bind(library, "XgoGetFieldNumericValue", api.GetFieldNumericValue) &&
            Bind(library, "XgoGetFieldTextValueExt", api.GetFieldTextValueExt) &&
            Bind(library, "XgoGeom_GetFromObject", api.GeomGetFromObject) && Bind(library, "XgoGeom_PartsCount", api.GeomPartsCount) &&
            Bind(library, "XgoGeom_PointsCount", api.GeomPointsCount) && Bind(library, "XgoGeom_GetPoints", api.GeomGetPoints) &&
            Bind(library, "XgoGeom_Destroy", api.GeomDestroy);
    if (!bound)
        fprintf(stderr, "XgoSmartRouting: %s\n", dlerror());
    return bound ? &api : nullptr;
}

// metres of one map coordinate: the unit in metres times 10^precision; 0 when the map is unknown
double MeterPerMapUnit(const HostApi* host, int map)
{
    GEOUNITINFO info = {};
    int unit = host->GetUnit(map);
    if (unit == 0 || !host->GetUnitInfo(unit, &info))
        return 0.0;
    free(info.uiUnit);
    free(info.uiInUnit);
    free(info.uiSymbol);
    return info.uiMeter * pow(10.0, host->GetPrecision(map));
}

// ---------------------------------------------------------------------------------------------
// Configuration
struct XmlElement
{
    std::string name;
    std::map<std::string, std::string> attributes;

    std::string Get(const char* attribute, const char* byDefault = "") const
    {
        auto found = attributes.find(attribute);
        return found == attributes.end() ? byDefault : found->second;
    }
};

std::string XmlDecode(const std::string& text)
{
    static const char* entities[][2] = { { "&amp;", "&" }, { "&lt;", "<" }, { "&gt;", ">" }, { "&quot;", "\"" }, { "&apos;", "'" } };
    std::string out;
    for (size_t i = 0; i < text.size(); i++)
    {
        bool replaced = false;
        if (text[i] == '&')
            for (auto& entity : entities)
                if (text.compare(i, strlen(entity[0]), entity[0]) == 0)
                {
                    out += entity[1];
                    i += strlen(entity[0]) - 1;
                    replaced = true;
                    break;
                }
        if (!replaced)
            out += text[i];
    }
    return out;
}

// the start tags of the document, in order
bool ReadXml(const char* fileName, std::vector<XmlElement>& elements)
{
    std::ifstream file(fileName ? fileName : "", std::ios::binary);
    if (!file)
        return false;
    std::stringstream content;
    content << file.rdbuf();
    const std::string text = content.str();
    for (size_t at = text.find('<'); at != std::string::npos; at = text.find('<', at + 1))
    {
        if (at + 1 >= text.size() || text[at + 1] == '?' || text[at + 1] == '!' || text[at + 1] == '/')
            continue;
        size_t end = text.find('>', at);
        if (end == std::string::npos)
            return false;
        std::string tag = text.substr(at + 1, end - at - 1);
        XmlElement element;
        size_t i = 0;
        while (i < tag.size() && !isspace((unsigned char)tag[i]) && tag[i] != '/')
            element.name += tag[i++];
        for (;;)
        {
            while (i < tag.size() && (isspace((unsigned char)tag[i]) || tag[i] == '/'))
                i++;
            size_t equal = tag.find('=', i);
            if (i >= tag.size() || equal == std::string::npos || equal + 1 >= tag.size())
                break;
            std::string attribute = tag.substr(i, equal - i);
            while (!attribute.empty() && isspace((unsigned char)attribute.back()))
                attribute.pop_back();
            size_t open = tag.find_first_of("\"'", equal + 1);
            if (open == std::string::npos)
                break;
            size_t close = tag.find(tag[open], open + 1);
            if (close == std::string::npos)
                return false;
            element.attributes[attribute] = XmlDecode(tag.substr(open + 1, close - open - 1));
            i = close + 1;
        }
        elements.push_back(element);
        at = end;
    }
    return true;
}

double ToNumber(const std::string& text, double byDefault)
{
    char* end = nullptr;
    double value = strtod(text.c_str(), &end);
    return (end == text.c_str()) ? byDefault : value;
}

std::vector<std::string> SplitNames(const std::string& text)
{
    std::vector<std::string> names;
    std::istringstream in(text);
    std::string name;
    while (std::getline(in, name, ','))
    {
        name.erase(0, name.find_first_not_of(' '));
        name.erase(name.find_last_not_of(' ') + 1);
        if (!name.empty())
            names.push_back(name);
    }
    return names;
}

// ---------------------------------------------------------------------------------------------
// Graph
struct Line
{
    int externId;
    int level;
    double speedKmh;
    int oneway;
    std::string flags;
    std::string name;
    std::vector<Coord3D> points; // metres
};

// the text of a field of the object, empty when the field is not named, missing or empty
std::string FieldText(const HostApi* host, int map, int fields, unsigned type, unsigned subType, const std::string& fieldName)
{
    if (fieldName.empty())
        return "";
    int field = host->GetFieldNumber(map, type, subType, fieldName.c_str());
    char value[TEXT_BUFFER] = "";
    if (field == 0 || !host->GetFieldTextValueExt(map, fields, field, value, TEXT_UNFORMATTED))
        return "";
    return value;
}

bool FieldNumber(const HostApi* host, int map, int fields, unsigned type, unsigned subType, const std::string& fieldName, double* value)
{
    if (fieldName.empty())
        return false;
    int field = host->GetFieldNumber(map, type, subType, fieldName.c_str());
    return field != 0 && FieldText(host, map, fields, type, subType, fieldName) != "" &&
           host->GetFieldNumericValue(map, fields, field, value);
}

// the lines of one subtype of a network
void ReadLines(const HostApi* host, int map, double meterPerUnit, const XmlElement& network, unsigned type, unsigned subType,
               std::vector<Line>& lines)
{
    const double defaultSpeed = ToNumber(network.Get("speed"), 50.0);
    const int defaultLevel = (int)ToNumber(network.Get("level"), 3.0);
    const std::vector<std::string> rejectFields = SplitNames(network.Get("rejectFields"));
    int iterator = host->IteratorCreate(map, ITERATOR_TYPESUBTYPE, (int)(type | (subType << 16)));
    if (iterator == 0)
        return;
    for (int object = host->IteratorGetFirst(iterator); object != 0; object = host->IteratorGetNext(iterator))
    {
        Line line = {};
        line.externId = host->GetObjectID(map, object);
        line.speedKmh = defaultSpeed;
        line.level = defaultLevel;
        int fields = host->GetFields(map, object);
        if (fields != 0)
        {
            double value = 0.0;
            if (FieldNumber(host, map, fields, type, subType, network.Get("speedField"), &value) && value > 0.0)
                line.speedKmh = value;
            if (FieldNumber(host, map, fields, type, subType, network.Get("levelField"), &value) && value >= 1.0 && value <= 5.0)
                line.level = (int)value;
            if (FieldNumber(host, map, fields, type, subType, network.Get("onewayField"), &value))
                line.oneway = (value > 0.0) ? 1 : ((value < 0.0) ? -1 : 0);
            line.name = FieldText(host, map, fields, type, subType, network.Get("nameField"));
            for (const std::string& rejectField : rejectFields)
            {
                std::string flag = FieldText(host, map, fields, type, subType, rejectField);
                if (!flag.empty() && flag != "0")
                    line.flags += (line.flags.empty() ? "" : ",") + rejectField;
            }
            host->FreeFields(map, fields);
        }
        // the graph file keeps a link on one line, and its flags in one word
        for (char& c : line.name)
            if (c == '\n' || c == '\r' || c == '\t')
                c = ' ';
        for (char& c : line.flags)
            if (isspace((unsigned char)c))
                c = '_';
        int geometry = host->GeomGetFromObject(map, object);
        if (geometry == 0)
            continue;
        unsigned parts = host->GeomPartsCount(geometry);
        for (unsigned part = 0; part < parts; part++)
        {
            unsigned count = host->GeomPointsCount(geometry, part);
            std::vector<GEOPOINT3D> points(count);
            if (count < 2 || !host->GeomGetPoints(geometry, part, points.data(), count))
                continue;
            Line piece = line;
            for (const GEOPOINT3D& point : points)
                piece.points.push_back(Coord3D{ point.X * meterPerUnit, point.Y * meterPerUnit, point.Z * meterPerUnit });
            lines.push_back(piece);
        }
        host->GeomDestroy(geometry);
    }
    host->IteratorDestroy(iterator);
}

uint64_t CellKey(const Coord3D& point, double precision)
{
    return ((uint64_t)llround(point.x / precision) << 32) ^ (uint64_t)(uint32_t)llround(point.y / precision);
}

// the lines cut at the points that they share with another line, or that a line passes twice
std::vector<Line> CutAtCrossings(const std::vector<Line>& lines, double precision)
{
    std::map<uint64_t, int> uses;
    for (const Line& line : lines)
        for (const Coord3D& point : line.points)
            uses[CellKey(point, precision)]++;
    std::vector<Line> pieces;
    for (const Line& line : lines)
    {
        Line piece = line;
        piece.points.assign(1, line.points.front());
        for (size_t i = 1; i < line.points.size(); i++)
        {
            piece.points.push_back(line.points[i]);
            if (i + 1 < line.points.size() && uses[CellKey(line.points[i], precision)] > 1)
            {
                pieces.push_back(piece);
                piece.points.assign(1, line.points[i]);
            }
        }
        pieces.push_back(piece);
    }
    return pieces;
}

bool WriteGraph(const char* fileName, double precision, double snapSpeed, const std::vector<XmlElement>& profiles,
                const std::vector<Line>& lines)
{
    FILE* file = fopen(fileName ? fileName : "", "w");
    if (file == nullptr)
        return false;
    fprintf(file, "SITI 1\n# graph from the map (XgoSmartRouting)\nPRECISION %.17g\nSNAPSPEED %.17g\n", precision, snapSpeed);
    for (const XmlElement& profile : profiles)
    {
        std::string name = profile.Get("name");
        for (char& c : name)
            if (isspace((unsigned char)c))
                c = '_';
        if (name.empty())
            continue;
        fprintf(file, "PROFILE %s", name.c_str());
        for (const char* level : { "level1", "level2", "level3", "level4", "level5" })
            fprintf(file, " %.17g", ToNumber(profile.Get(level), 0.0));
        fprintf(file, "\n");
    }
    for (const Line& line : lines)
    {
        fprintf(file, "LINK %d %d %.17g %d %s %d", line.externId, line.level, line.speedKmh, line.oneway,
                line.flags.empty() ? "-" : line.flags.c_str(), (int)line.points.size());
        for (const Coord3D& point : line.points)
            fprintf(file, " %.17g %.17g", point.x, point.y);
        fprintf(file, line.name.empty() ? "\n" : " %s\n", line.name.c_str());
    }
    return fclose(file) == 0;
}

// ---------------------------------------------------------------------------------------------
// Converter: a map's coordinates to the graph's metres and back
struct Convertor
{
    double meterPerUnit;
};
} // namespace

// Builds the graph file of the map's network that the configuration describes; 1 when written,
// 0 when the map, the configuration or the file cannot be read or written, or holds no line.
XGOSMARTROUTING_API int XgoSmartIti_GraphFromXML_Create(int lMapID, const char* strXMLFile, const char* strGraphFile)
{
    const HostApi* host = Host();
    std::vector<XmlElement> elements;
    if (host == nullptr || !ReadXml(strXMLFile, elements) || elements.empty() || elements[0].name != "SmartItiGraph")
        return 0;
    const double meterPerUnit = MeterPerMapUnit(host, lMapID);
    const double precision = ToNumber(elements[0].Get("precision"), 0.01);
    const double snapSpeed = ToNumber(elements[0].Get("snapSpeed"), 5.0);
    if (meterPerUnit <= 0.0 || precision <= 0.0 || snapSpeed <= 0.0)
        return 0;

    std::vector<XmlElement> profiles;
    std::vector<Line> lines;
    for (const XmlElement& element : elements)
    {
        if (element.name == "Profile")
            profiles.push_back(element);
        if (element.name != "Network")
            continue;
        const std::string typeName = element.Get("type"), subTypeName = element.Get("subtype");
        unsigned type = host->GetTypeNumber(lMapID, typeName.c_str());
        if (type == 0)
            continue;
        if (!subTypeName.empty())
        {
            unsigned subType = host->GetSubTypeNumber(lMapID, typeName.c_str(), subTypeName.c_str());
            if (subType != 0)
                ReadLines(host, lMapID, meterPerUnit, element, type, subType, lines);
            continue;
        }
        for (int subType = host->GetFirstSubTypeExt(lMapID, type, 0); subType != 0;
             subType = host->GetNextSubTypeExt(lMapID, type, (unsigned)subType, 0))
            if (host->GetSubTypeKind(lMapID, type, (unsigned)subType) == KIND_LINE)
                ReadLines(host, lMapID, meterPerUnit, element, type, (unsigned)subType, lines);
    }
    if (lines.empty())
        return 0;
    return WriteGraph(strGraphFile, precision, snapSpeed, profiles, CutAtCrossings(lines, precision)) ? 1 : 0;
}

// A converter between the map's coordinates and those of a graph (pUnit: its SIGeomUnit, from
// SmartIti_GetGraphUnit); NULL without a graph unit or a map unit.
XGOSMARTROUTING_API void* XgoSmartIti_CreateConvertor(int lMapID, void* pUnit)
{
    const HostApi* host = Host();
    if (host == nullptr || pUnit == nullptr)
        return nullptr;
    double meterPerUnit = MeterPerMapUnit(host, lMapID);
    return meterPerUnit > 0.0 ? new Convertor{ meterPerUnit } : nullptr;
}

XGOSMARTROUTING_API int XgoSmartIti_FreeConvertor(void* pConvertor)
{
    delete (Convertor*)pConvertor;
    return pConvertor != nullptr;
}

XGOSMARTROUTING_API int XgoSmartIti_Convert_Point_SitiToXgo(void* pConvertor, const Coord3D* coordSITI, GEOPOINT3D* xgoPoint3D)
{
    const Convertor* convertor = (const Convertor*)pConvertor;
    if (convertor == nullptr || coordSITI == nullptr || xgoPoint3D == nullptr)
        return 0;
    xgoPoint3D->X = (int)llround(coordSITI->x / convertor->meterPerUnit);
    xgoPoint3D->Y = (int)llround(coordSITI->y / convertor->meterPerUnit);
    xgoPoint3D->Z = (int)llround(coordSITI->z / convertor->meterPerUnit);
    return 1;
}

XGOSMARTROUTING_API int XgoSmartIti_Convert_Point_XgotoSiti(void* pConvertor, const GEOPOINT3D* xgoPoint3D, Coord3D* coordSITI)
{
    const Convertor* convertor = (const Convertor*)pConvertor;
    if (convertor == nullptr || coordSITI == nullptr || xgoPoint3D == nullptr)
        return 0;
    coordSITI->x = xgoPoint3D->X * convertor->meterPerUnit;
    coordSITI->y = xgoPoint3D->Y * convertor->meterPerUnit;
    coordSITI->z = xgoPoint3D->Z * convertor->meterPerUnit;
    return 1;
}
