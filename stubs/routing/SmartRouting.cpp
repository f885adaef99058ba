// Stand-in for the routing engine SmartRouting.dll, as ValtaVo.SmartIti declares it
// (ValtaVo.SmartIti/src/SmartItiWrapper.cs and Session.cs). Only the exports that the routing
// jobs call have a body: graph loading (the graph file of SmartRouting.h), cost table, sessions
// whose start and arrival points connect to their nearest links, Dijkstra shortest paths with the
// costs of every mode along the chosen path, results, routes and geometries.
// Ids and cost modes come by value as 32-bit and 16-bit ints (the C# side passes the structs by
// value); handles given to C# live below 4 GB, since the wrapper reads them with IntPtr.ToInt32.
#include "SmartRouting.h"

#include <sys/mman.h>

#include <algorithm>
#include <cmath>
#include <cstdio>
#include <cstring>
#include <fstream>
#include <limits>
#include <map>
#include <mutex>
#include <queue>
#include <set>
#include <sstream>
#include <string>
#include <unordered_map>
#include <vector>

#define SMARTROUTING_API extern "C" __attribute__((visibility("default")))

namespace
{
const double INFINITE_COST = std::numeric_limits<double>::infinity();
const int32_t UNREACHED_COST = INT32_MAX;

// ---------------------------------------------------------------------------------------------
// Handles: 16-byte cells in memory mapped below 4 GB. A cell holds the object's pointer, or for
// the unit the SIGeomUnit itself.
std::mutex g_cellMutex;
char* g_cellNext = nullptr;
char* g_cellEnd = nullptr;
std::vector<void*> g_freeCells;

void* NewCell()
{
    std::lock_guard<std::mutex> lock(g_cellMutex);
    if (!g_freeCells.empty())
    {
        void* cell = g_freeCells.back();
        g_freeCells.pop_back();
        return cell;
    }
    if (g_cellNext == g_cellEnd)
    {
        const size_t size = 1 << 20;
        for (uintptr_t hint = 0x20000000; hint < 0xF0000000 && g_cellNext == g_cellEnd; hint += 0x1000000)
        {
            void* block = mmap((void*)hint, size, PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS, -1, 0);
            if (block == MAP_FAILED)
                continue;
            if ((uintptr_t)block + size <= 0x100000000ull)
            {
                g_cellNext = (char*)block;
                g_cellEnd = g_cellNext + size;
            }
            else
                munmap(block, size);
        }
        if (g_cellNext == g_cellEnd)
            return nullptr;
    }
    void* cell = g_cellNext;
    g_cellNext += 16;
    memset(cell, 0, 16);
    return cell;
}

void FreeCell(void* cell)
{
    std::lock_guard<std::mutex> lock(g_cellMutex);
    memset(cell, 0, 16);
    g_freeCells.push_back(cell);
}

template <class T> void* NewHandle(T* object)
{
    void** cell = (void**)NewCell();
    if (cell == nullptr)
    {
        delete object;
        return nullptr;
    }
    cell[0] = object;
    return cell;
}

template <class T> T* FromHandle(const void* handle)
{
    return handle ? (T*)((void* const*)handle)[0] : nullptr;
}

template <class T> int FreeHandle(void* handle)
{
    T* object = FromHandle<T>(handle);
    if (object == nullptr)
        return 0;
    delete object;
    FreeCell(handle);
    return 1;
}

// ---------------------------------------------------------------------------------------------
// Graph
struct Point
{
    double x, y;
};

struct Coord3D // SIC3DCoord
{
    double x, y, z;
};

struct Link
{
    uint64_t externId;
    int level;
    double speedKmh;
    int oneway;
    uint64_t flags;
    std::string name;
    std::vector<Point> points;
    std::vector<double> cumulMeter; // length from the first point to each point
    double lengthCm;
    int fromNode, toNode;
};

struct CostMode
{
    std::string name;
    double connectCost1cm;
    bool isProfile;
    double levelSpeedKmh[5];
};

struct Graph
{
    SIGeomUnit* unit;
    std::vector<Point> nodes;
    std::vector<Link> links;
    std::vector<std::vector<int>> outLinks, inLinks; // logical link ids by node
    std::vector<std::string> flagNames;
    std::vector<CostMode> modes; // mode n at index n - 1
};

// Logical link ids: 2i+1 runs link i from its first point to its last, 2i+2 the other way.
int LinkIndex(int logicalId) { return (logicalId - 1) / 2; }
bool IsReverse(int logicalId) { return ((logicalId - 1) % 2) == 1; }
int LogicalId(int linkIndex, bool reverse) { return 2 * linkIndex + (reverse ? 2 : 1); }

bool IsAllowed(const Link& link, bool reverse)
{
    return link.oneway == 0 || (link.oneway == 1 && !reverse) || (link.oneway == -1 && reverse);
}

// cost of the whole link in one mode
double LinkCost(const Graph& graph, const Link& link, int mode)
{
    if (mode < 1 || mode > (int)graph.modes.size())
        return INFINITE_COST;
    if (mode == 1)
        return link.lengthCm;
    double speed = link.speedKmh;
    const CostMode& costMode = graph.modes[mode - 1];
    if (costMode.isProfile && link.level >= 1 && link.level <= 5)
        speed = costMode.levelSpeedKmh[link.level - 1];
    if (speed <= 0.0)
        return INFINITE_COST;
    return link.lengthCm * 3.6 / speed;
}

uint64_t FlagMask(Graph& graph, const std::string& name, bool add)
{
    for (size_t i = 0; i < graph.flagNames.size(); i++)
        if (graph.flagNames[i] == name)
            return 1ull << i;
    if (!add || graph.flagNames.size() >= 64)
        return 0;
    graph.flagNames.push_back(name);
    return 1ull << (graph.flagNames.size() - 1);
}

int FindOrAddNode(Graph& graph, std::unordered_map<uint64_t, std::vector<int>>& grid, double precision, Point point)
{
    long long cellX = llround(point.x / precision), cellY = llround(point.y / precision);
    for (long long dx = -1; dx <= 1; dx++)
        for (long long dy = -1; dy <= 1; dy++)
        {
            auto found = grid.find(((uint64_t)(cellX + dx) << 32) ^ (uint64_t)(uint32_t)(cellY + dy));
            if (found == grid.end())
                continue;
            for (int node : found->second)
                if (std::hypot(graph.nodes[node].x - point.x, graph.nodes[node].y - point.y) <= precision)
                    return node;
        }
    graph.nodes.push_back(point);
    grid[((uint64_t)cellX << 32) ^ (uint64_t)(uint32_t)cellY].push_back((int)graph.nodes.size() - 1);
    return (int)graph.nodes.size() - 1;
}

Graph* LoadGraph(const char* fileName)
{
    std::ifstream file(fileName ? fileName : "");
    if (!file)
        return nullptr;
    Graph* graph = new Graph();
    double precision = 0.01, snapSpeed = 5.0;
    bool header = false;
    std::vector<CostMode> profiles;
    std::string line;
    while (std::getline(file, line))
    {
        if (!line.empty() && line.back() == '\r')
            line.pop_back();
        std::istringstream in(line);
        std::string keyword;
        if (!(in >> keyword) || keyword[0] == '#')
            continue;
        if (!header)
        {
            header = (keyword == "SITI");
            if (!header)
                break;
        }
        else if (keyword == "PRECISION")
            in >> precision;
        else if (keyword == "SNAPSPEED")
            in >> snapSpeed;
        else if (keyword == "PROFILE")
        {
            CostMode profile = { "", 0.0, true, { 0, 0, 0, 0, 0 } };
            in >> profile.name;
            for (double& speed : profile.levelSpeedKmh)
                in >> speed;
            profiles.push_back(profile);
        }
        else if (keyword == "LINK")
        {
            Link link = {};
            std::string flags;
            int count = 0;
            in >> link.externId >> link.level >> link.speedKmh >> link.oneway >> flags >> count;
            for (int i = 0; i < count && in; i++)
            {
                Point point;
                in >> point.x >> point.y;
                link.points.push_back(point);
            }
            if (!in || count < 2)
            {
                header = false;
                break;
            }
            std::getline(in, link.name);
            link.name.erase(0, link.name.find_first_not_of(' '));
            if (flags != "-")
            {
                std::istringstream names(flags);
                std::string name;
                while (std::getline(names, name, ','))
                    if (!name.empty())
                        link.flags |= FlagMask(*graph, name, true);
            }
            graph->links.push_back(link);
        }
    }
    if (!header || precision <= 0.0 || snapSpeed <= 0.0)
    {
        delete graph;
        return nullptr;
    }

    std::unordered_map<uint64_t, std::vector<int>> grid;
    for (Link& link : graph->links)
    {
        link.cumulMeter.assign(1, 0.0);
        for (size_t i = 1; i < link.points.size(); i++)
            link.cumulMeter.push_back(link.cumulMeter.back() +
                std::hypot(link.points[i].x - link.points[i - 1].x, link.points[i].y - link.points[i - 1].y));
        link.lengthCm = link.cumulMeter.back() * 100.0;
        link.fromNode = FindOrAddNode(*graph, grid, precision, link.points.front());
        link.toNode = FindOrAddNode(*graph, grid, precision, link.points.back());
    }
    graph->outLinks.resize(graph->nodes.size());
    graph->inLinks.resize(graph->nodes.size());
    for (int i = 0; i < (int)graph->links.size(); i++)
    {
        const Link& link = graph->links[i];
        if (IsAllowed(link, false))
        {
            graph->outLinks[link.fromNode].push_back(LogicalId(i, false));
            graph->inLinks[link.toNode].push_back(LogicalId(i, false));
        }
        if (IsAllowed(link, true))
        {
            graph->outLinks[link.toNode].push_back(LogicalId(i, true));
            graph->inLinks[link.fromNode].push_back(LogicalId(i, true));
        }
    }

    graph->modes.push_back({ "Distance", 1.0, false, { 0, 0, 0, 0, 0 } });
    graph->modes.push_back({ "Time", 3.6 / snapSpeed, false, { 0, 0, 0, 0, 0 } });
    for (CostMode& profile : profiles)
    {
        profile.connectCost1cm = 3.6 / snapSpeed;
        graph->modes.push_back(profile);
    }

    graph->unit = (SIGeomUnit*)NewCell();
    if (graph->unit == nullptr)
    {
        delete graph;
        return nullptr;
    }
    graph->unit->precisionMeter = precision;
    graph->unit->isGeographic = 0;
    return graph;
}

// where a point projects on a link: the position t runs from 0 (first point) to 1 (last point)
struct Attach
{
    int link;
    double t;
    Point projection;
    double distanceMeter;
};

Attach ProjectOnLink(const Graph& graph, int linkIndex, Point point)
{
    const Link& link = graph.links[linkIndex];
    Attach best = { linkIndex, 0.0, link.points[0], INFINITE_COST };
    for (size_t i = 0; i + 1 < link.points.size(); i++)
    {
        Point a = link.points[i], b = link.points[i + 1];
        double dx = b.x - a.x, dy = b.y - a.y, length2 = dx * dx + dy * dy;
        double u = length2 > 0.0 ? ((point.x - a.x) * dx + (point.y - a.y) * dy) / length2 : 0.0;
        u = std::max(0.0, std::min(1.0, u));
        Point projection = { a.x + u * dx, a.y + u * dy };
        double distance = std::hypot(point.x - projection.x, point.y - projection.y);
        if (distance < best.distanceMeter)
        {
            double along = link.cumulMeter[i] + u * std::sqrt(length2);
            best.t = link.cumulMeter.back() > 0.0 ? along / link.cumulMeter.back() : 0.0;
            best.projection = projection;
            best.distanceMeter = distance;
        }
    }
    return best;
}

// the points of a link between two positions, in the order of travel
void LinkPoints(const Link& link, double t0, double t1, std::vector<Point>& out)
{
    double length = link.cumulMeter.back();
    auto at = [&](double t) {
        double along = t * length;
        size_t i = 0;
        while (i + 2 < link.points.size() && link.cumulMeter[i + 1] < along)
            i++;
        double segment = link.cumulMeter[i + 1] - link.cumulMeter[i];
        double u = segment > 0.0 ? (along - link.cumulMeter[i]) / segment : 0.0;
        u = std::max(0.0, std::min(1.0, u));
        return Point{ link.points[i].x + u * (link.points[i + 1].x - link.points[i].x),
                      link.points[i].y + u * (link.points[i + 1].y - link.points[i].y) };
    };
    out.push_back(at(t0));
    if (t0 <= t1)
    {
        for (size_t i = 0; i < link.points.size(); i++)
            if (link.cumulMeter[i] > t0 * length && link.cumulMeter[i] < t1 * length)
                out.push_back(link.points[i]);
    }
    else
    {
        for (size_t i = link.points.size(); i-- > 0;)
            if (link.cumulMeter[i] < t0 * length && link.cumulMeter[i] > t1 * length)
                out.push_back(link.points[i]);
    }
    out.push_back(at(t1));
}

// ---------------------------------------------------------------------------------------------
// Sessions
struct SmartItiSessionParameters // SessionParameters in C#
{
    uint16_t itiMode;
    uint32_t sessionFlags;
    double connectDistMaxMeter;
    uint8_t refLevel;
    int32_t nbMaxLinksAdded;
};

struct SmartITILink // LogicalLink in C#
{
    int32_t level;
};

struct SmartITINodeResult // NodeResult in C#
{
    int32_t linkBeforeID;
};

struct SmartITINearestLink // NearestLink in C#
{
    int32_t logicalLinkID;
    Coord3D projectedCoord;
    double distanceMeter;
};

struct CostTableDescription // CostTable_Description in C#
{
    char descriptionName[64];
    double connectCost1cm;
};

typedef int32_t (*LinkCostFunc)(void* session, uint32_t logicalLinkID, SmartITILink* link, int32_t originalCost,
                                uint16_t itiMode, uintptr_t extraData);

// a start or arrival point of a session
struct PointNode
{
    Coord3D coord;
    bool isStart;
    std::vector<Attach> attaches;
};

// a move from one node to another along part of a logical link, plus connections at its ends
struct Edge
{
    int from, to;
    int logicalId;
    double fraction;
    double connectMeter;
};

struct Session
{
    Graph* graph;
    SmartItiSessionParameters parameters;
    std::vector<PointNode> points; // node index: graph nodes first, then these
    bool edgesBuilt;
    unsigned generation;
    std::unordered_map<int, std::vector<Edge>> pointEdgesOut, pointEdgesIn;
    uint64_t rejectMask;
    bool rejectConnect;
    LinkCostFunc linkCostFunc;
    uintptr_t referencePointer;
    int dayNumber;
    double referenceTime;
    void* handle;
};

struct Results
{
    unsigned generation;
    bool computed;
    int root;
    bool direct;
    std::vector<double> key;     // the optimised cost by node
    std::vector<double> costs;   // the cost of every mode by node
    std::vector<int> linkBefore; // logical link id by node, 0 for the root or an unreached node
    std::vector<int> nodeBefore;
};

struct RouteStep
{
    int logicalId;
    double t0, t1;
};

struct Route
{
    const Graph* graph;
    bool hasStart, hasArrival;
    Coord3D start, arrival;
    std::vector<RouteStep> steps;
};

struct Geometry
{
    const SIGeomUnit* unit;
    std::vector<std::vector<Coord3D>> parts;
};

bool SameCoord(const Coord3D& a, const Coord3D& b)
{
    return std::fabs(a.x - b.x) <= 1e-6 && std::fabs(a.y - b.y) <= 1e-6;
}

int FindPointNode(const Session& session, const Coord3D& coord, bool isStart)
{
    for (size_t i = 0; i < session.points.size(); i++)
        if (session.points[i].isStart == isStart && SameCoord(session.points[i].coord, coord))
            return (int)(session.graph->nodes.size() + i);
    return -1;
}

bool IsRejected(const Session& session, int linkIndex)
{
    return (session.graph->links[linkIndex].flags & session.rejectMask) != 0;
}

// the links nearest to a point, closest first
std::vector<Attach> NearestLinks(const Session& session, Point point, int count, double maxDistance)
{
    std::vector<Attach> found;
    for (int i = 0; i < (int)session.graph->links.size(); i++)
    {
        if (session.rejectConnect && IsRejected(session, i))
            continue;
        Attach attach = ProjectOnLink(*session.graph, i, point);
        if (maxDistance <= 0.0 || attach.distanceMeter <= maxDistance)
            found.push_back(attach);
    }
    std::stable_sort(found.begin(), found.end(),
                     [](const Attach& a, const Attach& b) { return a.distanceMeter < b.distanceMeter; });
    if ((int)found.size() > count)
        found.resize(count);
    return found;
}

void AddPointEdge(Session& session, int from, int to, int logicalId, double fraction, double connectMeter)
{
    Edge edge = { from, to, logicalId, fraction, connectMeter };
    session.pointEdgesOut[from].push_back(edge);
    session.pointEdgesIn[to].push_back(edge);
}

// edges between the points and the ends of the links they connect to, and between a start and an
// arrival on the same link; a point at an end of its link (within the graph's precision, as nodes
// are joined) connects to the node there whatever the link's direction
void BuildPointEdges(Session& session)
{
    const Graph& graph = *session.graph;
    int nodeCount = (int)graph.nodes.size();
    session.pointEdgesOut.clear();
    session.pointEdgesIn.clear();
    for (int i = 0; i < (int)session.points.size(); i++)
    {
        const PointNode& point = session.points[i];
        for (const Attach& attach : point.attaches)
        {
            const Link& link = graph.links[attach.link];
            bool atFrom = attach.t * link.cumulMeter.back() <= graph.unit->precisionMeter;
            bool atTo = (1.0 - attach.t) * link.cumulMeter.back() <= graph.unit->precisionMeter;
            if (point.isStart)
            {
                if (IsAllowed(link, false) || atTo)
                    AddPointEdge(session, nodeCount + i, link.toNode, LogicalId(attach.link, false), 1.0 - attach.t, attach.distanceMeter);
                if (IsAllowed(link, true) || atFrom)
                    AddPointEdge(session, nodeCount + i, link.fromNode, LogicalId(attach.link, true), attach.t, attach.distanceMeter);
                for (int j = 0; j < (int)session.points.size(); j++)
                {
                    if (session.points[j].isStart)
                        continue;
                    for (const Attach& arrival : session.points[j].attaches)
                    {
                        if (arrival.link != attach.link)
                            continue;
                        double connect = attach.distanceMeter + arrival.distanceMeter;
                        if (arrival.t >= attach.t && IsAllowed(link, false))
                            AddPointEdge(session, nodeCount + i, nodeCount + j, LogicalId(attach.link, false), arrival.t - attach.t, connect);
                        if (arrival.t <= attach.t && IsAllowed(link, true))
                            AddPointEdge(session, nodeCount + i, nodeCount + j, LogicalId(attach.link, true), attach.t - arrival.t, connect);
                    }
                }
            }
            else
            {
                if (IsAllowed(link, false) || atFrom)
                    AddPointEdge(session, link.fromNode, nodeCount + i, LogicalId(attach.link, false), attach.t, attach.distanceMeter);
                if (IsAllowed(link, true) || atTo)
                    AddPointEdge(session, link.toNode, nodeCount + i, LogicalId(attach.link, true), 1.0 - attach.t, attach.distanceMeter);
            }
        }
    }
    session.edgesBuilt = true;
}

// cost of a whole logical link in the session's mode, as the session's link cost handler sets it
double SessionLinkCost(Session& session, int logicalId)
{
    const Link& link = session.graph->links[LinkIndex(logicalId)];
    int mode = session.parameters.itiMode;
    double cost = LinkCost(*session.graph, link, mode);
    if (session.linkCostFunc != nullptr && std::isfinite(cost))
    {
        SmartITILink linkInfo = { link.level };
        int32_t original = (int32_t)std::min(std::llround(cost), (long long)INT32_MAX);
        int32_t custom = session.linkCostFunc(session.handle, (uint32_t)logicalId, &linkInfo, original, (uint16_t)mode,
                                              session.referencePointer);
        cost = (custom == INT32_MAX) ? INFINITE_COST : (double)custom;
    }
    return cost;
}

// Dijkstra from the root, on the session's cost mode; direct follows the links, reverse goes
// against them (the costs are then those of reaching the root)
void Compute(Session& session, Results& results, int root, bool direct)
{
    const Graph& graph = *session.graph;
    int nodeCount = (int)graph.nodes.size();
    int total = nodeCount + (int)session.points.size();
    int modeCount = (int)graph.modes.size();
    int mode = session.parameters.itiMode;

    results.generation = session.generation;
    results.computed = true;
    results.root = root;
    results.direct = direct;
    results.key.assign(total, INFINITE_COST);
    results.costs.assign((size_t)total * modeCount, INFINITE_COST);
    results.linkBefore.assign(total, 0);
    results.nodeBefore.assign(total, -1);
    results.key[root] = 0.0;
    for (int m = 0; m < modeCount; m++)
        results.costs[(size_t)root * modeCount + m] = 0.0;

    typedef std::pair<double, int> Entry;
    std::priority_queue<Entry, std::vector<Entry>, std::greater<Entry>> queue;
    queue.push(Entry(0.0, root));

    auto relax = [&](const Edge& edge) {
        int node = direct ? edge.from : edge.to;
        int next = direct ? edge.to : edge.from;
        const Link& link = graph.links[LinkIndex(edge.logicalId)];
        double cost = SessionLinkCost(session, edge.logicalId);
        if (!std::isfinite(cost))
            return;
        double key = results.key[node] + edge.fraction * cost + edge.connectMeter * 100.0 * graph.modes[mode - 1].connectCost1cm;
        if (key >= results.key[next])
            return;
        results.key[next] = key;
        results.linkBefore[next] = edge.logicalId;
        results.nodeBefore[next] = node;
        for (int m = 0; m < modeCount; m++)
        {
            double step = (m + 1 == mode) ? edge.fraction * cost : edge.fraction * LinkCost(graph, link, m + 1);
            results.costs[(size_t)next * modeCount + m] = results.costs[(size_t)node * modeCount + m] + step +
                edge.connectMeter * 100.0 * graph.modes[m].connectCost1cm;
        }
        queue.push(Entry(key, next));
    };

    while (!queue.empty())
    {
        Entry entry = queue.top();
        queue.pop();
        int node = entry.second;
        if (entry.first > results.key[node])
            continue;
        if (node < nodeCount)
        {
            // whole links: rejected ones are never crossed
            for (int logicalId : (direct ? graph.outLinks[node] : graph.inLinks[node]))
            {
                int linkIndex = LinkIndex(logicalId);
                if (IsRejected(session, linkIndex))
                    continue;
                const Link& link = graph.links[linkIndex];
                int head = IsReverse(logicalId) ? link.fromNode : link.toNode;
                int tail = IsReverse(logicalId) ? link.toNode : link.fromNode;
                relax(Edge{ tail, head, logicalId, 1.0, 0.0 });
            }
        }
        auto& pointEdges = direct ? session.pointEdgesOut : session.pointEdgesIn;
        auto found = pointEdges.find(node);
        if (found != pointEdges.end())
            for (const Edge& edge : found->second)
                relax(edge);
    }
}

bool IsCurrent(const Session* session, const Results* results)
{
    return session != nullptr && results != nullptr && results->computed && results->generation == session->generation;
}

// node index of a logical node id, -1 if out of range
int NodeIndex(const Session& session, uint32_t nodeId)
{
    int total = (int)(session.graph->nodes.size() + session.points.size());
    return (nodeId >= 1 && nodeId <= (uint32_t)total) ? (int)nodeId - 1 : -1;
}

// position of a node on a link it ends or lies on
double PositionOnLink(const Session& session, int node, int linkIndex, bool isHead, bool reverse)
{
    int nodeCount = (int)session.graph->nodes.size();
    if (node < nodeCount)
        return (isHead != reverse) ? 1.0 : 0.0;
    for (const Attach& attach : session.points[node - nodeCount].attaches)
        if (attach.link == linkIndex)
            return attach.t;
    return 0.0;
}

// ---------------------------------------------------------------------------------------------
// Isochrones: the cells of a grid of the given resolution that the network reaches within the
// limit, and the rings around them
struct SmartItiIsochroneParameters // IsochroneParameters in C#
{
    uint32_t costLimit; // in the unit of the session's mode
    double resolutionMeter;
    int32_t onePolygon;
    int32_t generateHoles;
    int32_t simplifyFast;
};

typedef std::pair<long long, long long> Cell;

void MarkCells(std::set<Cell>& cells, const std::vector<Point>& points, double resolution)
{
    for (size_t i = 0; i < points.size(); i++)
    {
        Point a = points[i], b = (i + 1 < points.size()) ? points[i + 1] : points[i];
        int steps = (int)std::ceil(std::hypot(b.x - a.x, b.y - a.y) / (resolution / 2.0));
        for (int k = 0; k <= steps; k++)
        {
            double u = steps > 0 ? (double)k / steps : 0.0;
            cells.insert(Cell((long long)std::floor((a.x + u * (b.x - a.x)) / resolution),
                              (long long)std::floor((a.y + u * (b.y - a.y)) / resolution)));
        }
    }
}

double RingArea(const std::vector<Point>& ring)
{
    double area = 0.0;
    for (size_t i = 0; i + 1 < ring.size(); i++)
        area += ring[i].x * ring[i + 1].y - ring[i + 1].x * ring[i].y;
    return area / 2.0;
}

bool InRing(const std::vector<Point>& ring, Point point)
{
    bool inside = false;
    for (size_t i = 0, j = ring.size() - 1; i < ring.size(); j = i++)
        if ((ring[i].y > point.y) != (ring[j].y > point.y) &&
            point.x < (ring[j].x - ring[i].x) * (point.y - ring[i].y) / (ring[j].y - ring[i].y) + ring[i].x)
            inside = !inside;
    return inside;
}

// drops the points closer than tolerance to the line of their neighbours (closed ring)
void SimplifyRing(std::vector<Point>& ring, double tolerance)
{
    bool removed = true;
    while (removed && ring.size() > 4)
    {
        removed = false;
        for (size_t i = 1; i + 1 < ring.size() && ring.size() > 4; i++)
        {
            Point a = ring[i - 1], b = ring[i + 1], p = ring[i];
            double length = std::hypot(b.x - a.x, b.y - a.y);
            double distance = length > 0.0 ? std::fabs((b.x - a.x) * (a.y - p.y) - (a.x - p.x) * (b.y - a.y)) / length
                                            : std::hypot(p.x - a.x, p.y - a.y);
            if (distance <= tolerance)
            {
                ring.erase(ring.begin() + i);
                removed = true;
            }
        }
    }
}

// rings around the cells: outer rings counter-clockwise, holes clockwise
std::vector<std::vector<Point>> TraceRings(const std::set<Cell>& cells, double resolution)
{
    typedef std::pair<long long, long long> Vertex;
    std::multimap<Vertex, Vertex> edges;
    for (const Cell& c : cells)
    {
        long long i = c.first, j = c.second;
        if (!cells.count(Cell(i, j - 1))) edges.insert({ Vertex(i, j), Vertex(i + 1, j) });
        if (!cells.count(Cell(i + 1, j))) edges.insert({ Vertex(i + 1, j), Vertex(i + 1, j + 1) });
        if (!cells.count(Cell(i, j + 1))) edges.insert({ Vertex(i + 1, j + 1), Vertex(i, j + 1) });
        if (!cells.count(Cell(i - 1, j))) edges.insert({ Vertex(i, j + 1), Vertex(i, j) });
    }
    std::vector<std::vector<Point>> rings;
    while (!edges.empty())
    {
        auto first = edges.begin();
        Vertex start = first->first, previous = first->first, current = first->second;
        edges.erase(first);
        std::vector<Point> ring = { Point{ start.first * resolution, start.second * resolution } };
        while (current != start)
        {
            ring.push_back(Point{ current.first * resolution, current.second * resolution });
            // where two cells touch by a corner, turn left to stay around the same cell
            auto range = edges.equal_range(current);
            if (range.first == range.second)
                break;
            auto chosen = range.first;
            for (auto it = range.first; it != range.second; ++it)
            {
                long long cross = (current.first - previous.first) * (it->second.second - current.second) -
                                  (current.second - previous.second) * (it->second.first - current.first);
                if (cross > 0)
                    chosen = it;
            }
            previous = current;
            current = chosen->second;
            edges.erase(chosen);
        }
        ring.push_back(ring.front());
        rings.push_back(ring);
    }
    return rings;
}

// ---------------------------------------------------------------------------------------------
// Route sheets
struct TTimelinePoint // TimeLinePoint in C#
{
    Coord3D coord;
    double timeMinutes;
};

struct SheetStep
{
    std::string name;
    double distanceMeter;
    double timeMinutes;
    std::vector<Point> points;
};

struct SheetStop
{
    Coord3D coord;
    std::string name;
    double durationMinutes;
};

struct SheetLeg
{
    std::vector<SheetStep> steps;
    SheetStop arrival;
};

struct RouteSheet
{
    const Graph* graph;
    bool hasStart;
    SheetStop start;
    std::vector<SheetLeg> legs;
    std::vector<std::pair<std::string, std::string>> parameters;
    std::string xml, geometryText;
    std::vector<TTimelinePoint> timeline;
};

std::string Utf8(const char16_t* text)
{
    std::string out;
    for (; text && *text; text++)
    {
        uint32_t c = *text;
        if (c >= 0xD800 && c < 0xDC00 && text[1] >= 0xDC00 && text[1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (*++text - 0xDC00);
        if (c < 0x80)
            out += (char)c;
        else if (c < 0x800)
            out += { (char)(0xC0 | (c >> 6)), (char)(0x80 | (c & 0x3F)) };
        else if (c < 0x10000)
            out += { (char)(0xE0 | (c >> 12)), (char)(0x80 | ((c >> 6) & 0x3F)), (char)(0x80 | (c & 0x3F)) };
        else
            out += { (char)(0xF0 | (c >> 18)), (char)(0x80 | ((c >> 12) & 0x3F)), (char)(0x80 | ((c >> 6) & 0x3F)), (char)(0x80 | (c & 0x3F)) };
    }
    return out;
}

std::string XmlText(const std::string& text)
{
    std::string out;
    for (char c : text)
    {
        switch (c)
        {
        case '&': out += "&amp;"; break;
        case '<': out += "&lt;"; break;
        case '>': out += "&gt;"; break;
        case '"': out += "&quot;"; break;
        default: out += c;
        }
    }
    return out;
}

std::string Number(double value)
{
    char text[64];
    snprintf(text, sizeof(text), "%.3f", value);
    return text;
}

std::string XmlStop(const char* element, const SheetStop& stop, double timeMinutes)
{
    return std::string("  <") + element + " name=\"" + XmlText(stop.name) + "\" x=\"" + Number(stop.coord.x) + "\" y=\"" +
           Number(stop.coord.y) + "\" timeMinutes=\"" + Number(timeMinutes) + "\" durationMinutes=\"" +
           Number(stop.durationMinutes) + "\"/>\n";
}

std::string XmlSteps(const char* element, const std::vector<SheetStep>& steps)
{
    std::string xml;
    for (const SheetStep& step : steps)
        xml += std::string("    <") + element + " name=\"" + XmlText(step.name) + "\" distanceMeter=\"" +
               Number(step.distanceMeter) + "\" timeMinutes=\"" + Number(step.timeMinutes) + "\"/>\n";
    return xml;
}

std::string g_logFileName;
} // namespace

// ---------------------------------------------------------------------------------------------
// Graph

SMARTROUTING_API void* SmartIti_GetGraphFromFile(const char* strFileName, int bFull, int bKeepIsolatedGeom, void* pGeomCallBack,
                                                 void* pLinkCallBack, void* pExtraInfo, uint8_t cPageSizeLog)
{
    Graph* graph = LoadGraph(strFileName);
    return graph ? NewHandle(graph) : nullptr;
}

SMARTROUTING_API int SmartIti_FreeGraph(void* graph)
{
    Graph* object = FromHandle<Graph>(graph);
    if (object != nullptr)
        FreeCell(object->unit);
    return FreeHandle<Graph>(graph);
}

SMARTROUTING_API void* SmartIti_GetGraphUnit(const void* graph)
{
    Graph* object = FromHandle<Graph>(graph);
    return object ? object->unit : nullptr;
}

SMARTROUTING_API int SmartIti_CostTable_GetDescription(const void* graph, uint16_t itiMode, CostTableDescription* description)
{
    Graph* object = FromHandle<Graph>(graph);
    if (object == nullptr || description == nullptr || itiMode < 1 || itiMode > object->modes.size())
        return 0;
    const CostMode& mode = object->modes[itiMode - 1];
    memset(description->descriptionName, 0, sizeof(description->descriptionName));
    strncpy(description->descriptionName, mode.name.c_str(), sizeof(description->descriptionName) - 1);
    description->connectCost1cm = mode.connectCost1cm;
    return 1;
}

SMARTROUTING_API int SmartIti_CostTable_SetDescription(void* graph, uint16_t itiMode, const CostTableDescription* description)
{
    Graph* object = FromHandle<Graph>(graph);
    if (object == nullptr || description == nullptr || itiMode < 1 || itiMode > object->modes.size())
        return 0;
    CostMode& mode = object->modes[itiMode - 1];
    mode.name.assign(description->descriptionName, strnlen(description->descriptionName, sizeof(description->descriptionName)));
    mode.connectCost1cm = description->connectCost1cm;
    return 1;
}

// ---------------------------------------------------------------------------------------------
// Session

SMARTROUTING_API void* SmartIti_CreateSession(void* graph, const SmartItiSessionParameters* sessionParameters)
{
    Graph* object = FromHandle<Graph>(graph);
    if (object == nullptr || sessionParameters == nullptr || sessionParameters->itiMode < 1 ||
        sessionParameters->itiMode > object->modes.size())
        return nullptr;
    Session* session = new Session();
    session->graph = object;
    session->parameters = *sessionParameters;
    void* handle = NewHandle(session);
    if (handle != nullptr)
        session->handle = handle;
    return handle;
}

SMARTROUTING_API int SmartIti_FreeSession(void* session)
{
    return FreeHandle<Session>(session);
}

SMARTROUTING_API int SmartIti_ResetStartsAndArrivals(void* session, void* pControl)
{
    Session* object = FromHandle<Session>(session);
    if (object == nullptr)
        return 0;
    object->points.clear();
    object->pointEdgesOut.clear();
    object->pointEdgesIn.clear();
    object->edgesBuilt = false;
    object->generation++;
    return 1;
}

// connects the point to its nearest links; returns its node id, 0 if no link is near enough
SMARTROUTING_API int SmartItiR_AddStartOrEnd(void* session, const Coord3D* coord, int isStartPoint, void* pControl)
{
    Session* object = FromHandle<Session>(session);
    if (object == nullptr || coord == nullptr)
        return 0;
    int existing = FindPointNode(*object, *coord, isStartPoint != 0);
    if (existing >= 0)
        return existing + 1;
    PointNode point = { *coord, isStartPoint != 0, {} };
    point.attaches = NearestLinks(*object, Point{ coord->x, coord->y }, std::max(1, (int)object->parameters.nbMaxLinksAdded),
                                  object->parameters.connectDistMaxMeter);
    if (point.attaches.empty())
        return 0;
    object->points.push_back(point);
    object->edgesBuilt = false;
    object->generation++;
    return (int)(object->graph->nodes.size() + object->points.size());
}

SMARTROUTING_API void* SmartItiR_GetNodeId(void* session, const Coord3D* coord, int bStart)
{
    Session* object = FromHandle<Session>(session);
    if (object == nullptr || coord == nullptr)
        return nullptr;
    int node = FindPointNode(*object, *coord, bStart != 0);
    return (void*)(uintptr_t)(node + 1);
}

SMARTROUTING_API int SmartIti_FinishAddNodes(void* session, void* pControl)
{
    Session* object = FromHandle<Session>(session);
    if (object == nullptr)
        return 0;
    BuildPointEdges(*object);
    return 1;
}

// the names are separated by '@'; names the graph does not know are ignored
SMARTROUTING_API int SmartIti_SessionSetRejectFlags(void* session, const char* rejectFlagNames, int rejectConnect)
{
    Session* object = FromHandle<Session>(session);
    if (object == nullptr)
        return 0;
    object->rejectMask = 0;
    object->rejectConnect = rejectConnect != 0;
    std::istringstream names(rejectFlagNames ? rejectFlagNames : "");
    std::string name;
    while (std::getline(names, name, '@'))
        object->rejectMask |= FlagMask(*object->graph, name, false);
    object->generation++;
    return 1;
}

SMARTROUTING_API int SmartIti_Session_SetReferencePointer(void* session, uintptr_t pointer)
{
    Session* object = FromHandle<Session>(session);
    if (object == nullptr)
        return 0;
    object->referencePointer = pointer;
    return 1;
}

SMARTROUTING_API int SmartIti_Session_SetLinkCostFunc(void* session, LinkCostFunc pLinkCost)
{
    Session* object = FromHandle<Session>(session);
    if (object == nullptr)
        return 0;
    object->linkCostFunc = pLinkCost;
    object->generation++;
    return 1;
}

// day and time of the traffic patterns: the graph file holds no pattern, so costs do not change
SMARTROUTING_API int SmartIti_Patterns_AddDay(void* session, int lDayNumber, const char* strDayName, int lDayIndex)
{
    Session* object = FromHandle<Session>(session);
    if (object == nullptr || lDayNumber < 1 || lDayNumber > 7)
        return 0;
    object->dayNumber = lDayNumber;
    return 1;
}

SMARTROUTING_API int SmartIti_Patterns_SetReferenceTime(void* session, double dTimeFromMidnight)
{
    Session* object = FromHandle<Session>(session);
    if (object == nullptr || object->dayNumber == 0 || dTimeFromMidnight < 0.0 || dTimeFromMidnight >= 86400.0)
        return 0;
    object->referenceTime = dTimeFromMidnight;
    return 1;
}

SMARTROUTING_API int SmartIti_GetNearestLink(void* session, const Coord3D* pointCoord, int startPoint, SmartITINearestLink* link)
{
    Session* object = FromHandle<Session>(session);
    if (object == nullptr || pointCoord == nullptr || link == nullptr)
        return 0;
    std::vector<Attach> nearest = NearestLinks(*object, Point{ pointCoord->x, pointCoord->y }, 1, 0.0);
    if (nearest.empty())
        return 0;
    const Attach& attach = nearest[0];
    link->logicalLinkID = LogicalId(attach.link, !IsAllowed(object->graph->links[attach.link], false));
    link->projectedCoord = Coord3D{ attach.projection.x, attach.projection.y, 0.0 };
    link->distanceMeter = attach.distanceMeter;
    return 1;
}

// ---------------------------------------------------------------------------------------------
// Results

SMARTROUTING_API void* SmartIti_NewResults(void* session)
{
    if (FromHandle<Session>(session) == nullptr)
        return nullptr;
    return NewHandle(new Results());
}

SMARTROUTING_API int SmartIti_FreeResults(void* session, void* results)
{
    return FreeHandle<Results>(results);
}

SMARTROUTING_API int SmartIti_ResetResults(void* session, void* results)
{
    Results* object = FromHandle<Results>(results);
    if (object == nullptr)
        return 0;
    *object = Results();
    return 1;
}

// computes from the start point at startCoord (direct), or towards the arrival point at
// startCoord (reverse)
SMARTROUTING_API int SmartItiR_Compute(void* session, void* results, const Coord3D* startCoord, int bDirect, void* pControl)
{
    Session* sessionObject = FromHandle<Session>(session);
    Results* resultsObject = FromHandle<Results>(results);
    if (sessionObject == nullptr || resultsObject == nullptr || startCoord == nullptr)
        return 0;
    int root = FindPointNode(*sessionObject, *startCoord, bDirect != 0);
    if (root < 0)
        return 0;
    if (!sessionObject->edgesBuilt)
        BuildPointEdges(*sessionObject);
    Compute(*sessionObject, *resultsObject, root, bDirect != 0);
    return 1;
}

// the cost in itiMode along the path computed in the session's mode; -1 without a computation
// or for an unknown node or mode, INT32_MAX for a node the computation did not reach
SMARTROUTING_API int SmartIti_GetNodeCost(void* session, void* results, uint32_t nodeID, uint16_t itiMode)
{
    Session* sessionObject = FromHandle<Session>(session);
    Results* resultsObject = FromHandle<Results>(results);
    if (!IsCurrent(sessionObject, resultsObject))
        return -1;
    int node = NodeIndex(*sessionObject, nodeID);
    int modeCount = (int)sessionObject->graph->modes.size();
    if (node < 0 || itiMode < 1 || itiMode > modeCount)
        return -1;
    double cost = resultsObject->costs[(size_t)node * modeCount + itiMode - 1];
    if (!std::isfinite(resultsObject->key[node]) || !std::isfinite(cost) || cost >= (double)UNREACHED_COST)
        return UNREACHED_COST;
    return (int)std::llround(cost);
}

SMARTROUTING_API int SmartIti_GetNodeResult(void* session, void* results, uint32_t nodeID, SmartITINodeResult* nodeResult)
{
    Session* sessionObject = FromHandle<Session>(session);
    Results* resultsObject = FromHandle<Results>(results);
    if (!IsCurrent(sessionObject, resultsObject) || nodeResult == nullptr)
        return 0;
    int node = NodeIndex(*sessionObject, nodeID);
    if (node < 0 || !std::isfinite(resultsObject->key[node]))
        return 0;
    nodeResult->linkBeforeID = resultsObject->linkBefore[node];
    return 1;
}

// the last link of the path to the point at nodeCoord (a start or arrival point, else a node of
// the graph)
SMARTROUTING_API void* SmartIti_GetLastLink(const void* session, const void* results, const Coord3D* nodeCoord, int isStartNode)
{
    Session* sessionObject = FromHandle<Session>(session);
    Results* resultsObject = FromHandle<Results>(results);
    if (!IsCurrent(sessionObject, resultsObject) || nodeCoord == nullptr)
        return nullptr;
    int node = FindPointNode(*sessionObject, *nodeCoord, isStartNode != 0);
    for (int i = 0; node < 0 && i < (int)sessionObject->graph->nodes.size(); i++)
    {
        const Point& point = sessionObject->graph->nodes[i];
        if (std::hypot(point.x - nodeCoord->x, point.y - nodeCoord->y) <= sessionObject->graph->unit->precisionMeter)
            node = i;
    }
    return node < 0 ? nullptr : (void*)(uintptr_t)resultsObject->linkBefore[node];
}

// the link before linkID on the computed paths, 0 at the root
SMARTROUTING_API void* SmartIti_GetPrevLink(const void* session, void* results, int32_t linkID)
{
    Session* sessionObject = FromHandle<Session>(session);
    Results* resultsObject = FromHandle<Results>(results);
    if (!IsCurrent(sessionObject, resultsObject) || linkID <= 0)
        return nullptr;
    for (size_t node = 0; node < resultsObject->linkBefore.size(); node++)
        if (resultsObject->linkBefore[node] == linkID)
        {
            int before = resultsObject->nodeBefore[node];
            return (void*)(uintptr_t)(before < 0 ? 0 : resultsObject->linkBefore[before]);
        }
    return nullptr;
}

// ---------------------------------------------------------------------------------------------
// Routes

SMARTROUTING_API void* SmartIti_Route_Create(void* session)
{
    Session* object = FromHandle<Session>(session);
    if (object == nullptr)
        return nullptr;
    Route* route = new Route();
    route->graph = object->graph;
    return NewHandle(route);
}

SMARTROUTING_API int SmartIti_Route_Free(void* route)
{
    return FreeHandle<Route>(route);
}

// the links from the root of the computation to dstNode, in the order of travel
SMARTROUTING_API int SmartIti_GetRoute(void* session, void* results, uint32_t dstNode, void* routeResults, int bExplode)
{
    Session* sessionObject = FromHandle<Session>(session);
    Results* resultsObject = FromHandle<Results>(results);
    Route* route = FromHandle<Route>(routeResults);
    if (!IsCurrent(sessionObject, resultsObject) || route == nullptr)
        return 0;
    int node = NodeIndex(*sessionObject, dstNode);
    if (node < 0 || !std::isfinite(resultsObject->key[node]))
        return 0;
    int nodeCount = (int)sessionObject->graph->nodes.size();
    std::vector<int> path;
    for (int current = node; current >= 0; current = resultsObject->nodeBefore[current])
        path.push_back(current);
    if (resultsObject->direct)
        std::reverse(path.begin(), path.end());
    route->graph = sessionObject->graph;
    route->steps.clear();
    route->hasStart = path.front() >= nodeCount;
    route->hasArrival = path.back() >= nodeCount;
    if (route->hasStart)
        route->start = sessionObject->points[path.front() - nodeCount].coord;
    if (route->hasArrival)
        route->arrival = sessionObject->points[path.back() - nodeCount].coord;
    for (size_t i = 0; i + 1 < path.size(); i++)
    {
        int tail = path[i], head = path[i + 1];
        int logicalId = resultsObject->linkBefore[resultsObject->direct ? head : tail];
        int linkIndex = LinkIndex(logicalId);
        bool reverse = IsReverse(logicalId);
        route->steps.push_back(RouteStep{ logicalId, PositionOnLink(*sessionObject, tail, linkIndex, false, reverse),
                                          PositionOnLink(*sessionObject, head, linkIndex, true, reverse) });
    }
    return 1;
}

SMARTROUTING_API int SmartIti_Route_NbLinks(void* route)
{
    Route* object = FromHandle<Route>(route);
    return object ? (int)object->steps.size() : 0;
}

SMARTROUTING_API const int32_t* SmartIti_Route_GetLink(void* route, int index)
{
    Route* object = FromHandle<Route>(route);
    if (object == nullptr || index < 0 || index >= (int)object->steps.size())
        return nullptr;
    return &object->steps[index].logicalId;
}

// the line of the route, from the start point through its connection to the arrival point
SMARTROUTING_API int SmartIti_Route_GetGeometry(void* route, void* geometry, int bAdd)
{
    Route* object = FromHandle<Route>(route);
    Geometry* target = FromHandle<Geometry>(geometry);
    if (object == nullptr || target == nullptr)
        return 0;
    std::vector<Point> points;
    if (object->hasStart)
        points.push_back(Point{ object->start.x, object->start.y });
    for (const RouteStep& step : object->steps)
        LinkPoints(object->graph->links[LinkIndex(step.logicalId)], step.t0, step.t1, points);
    if (object->hasArrival)
        points.push_back(Point{ object->arrival.x, object->arrival.y });
    if (!bAdd)
        target->parts.clear();
    target->parts.emplace_back();
    for (const Point& point : points)
        if (target->parts.back().empty() || !SameCoord(target->parts.back().back(), Coord3D{ point.x, point.y, 0.0 }))
            target->parts.back().push_back(Coord3D{ point.x, point.y, 0.0 });
    return 1;
}

// ---------------------------------------------------------------------------------------------
// Geometries

SMARTROUTING_API void* SIGeometry_CreateGeometry(const SIGeomUnit* geomUnit)
{
    Geometry* geometry = new Geometry();
    geometry->unit = geomUnit;
    return NewHandle(geometry);
}

SMARTROUTING_API int SIGeometry_FreeGeometry(void* geometry)
{
    return FreeHandle<Geometry>(geometry);
}

SMARTROUTING_API int SIGeometry_GetNbSubGeoms(const void* geometry)
{
    Geometry* object = FromHandle<Geometry>(geometry);
    return object ? (int)object->parts.size() : 0;
}

SMARTROUTING_API int SIGeometry_SetNbSubGeoms(void* geometry, int numberOfParts)
{
    Geometry* object = FromHandle<Geometry>(geometry);
    if (object == nullptr || numberOfParts < 0)
        return 0;
    object->parts.assign(numberOfParts, std::vector<Coord3D>());
    return 1;
}

SMARTROUTING_API int SIGeometry_ClearSubGeom(void* geometry, int indexPart)
{
    Geometry* object = FromHandle<Geometry>(geometry);
    if (object == nullptr || indexPart < 0 || indexPart >= (int)object->parts.size())
        return 0;
    object->parts[indexPart].clear();
    return 1;
}

SMARTROUTING_API int SIGeometry_NbPointInSubGeom(const void* geometry, int indexSubGeometry)
{
    Geometry* object = FromHandle<Geometry>(geometry);
    if (object == nullptr || indexSubGeometry < 0 || indexSubGeometry >= (int)object->parts.size())
        return -1;
    return (int)object->parts[indexSubGeometry].size();
}

SMARTROUTING_API int SIGeometry_GetPoint(const void* geometry, int indexPart, int indexPoint, Coord3D* coordinate)
{
    Geometry* object = FromHandle<Geometry>(geometry);
    if (object == nullptr || coordinate == nullptr || indexPart < 0 || indexPart >= (int)object->parts.size() ||
        indexPoint < 0 || indexPoint >= (int)object->parts[indexPart].size())
        return 0;
    *coordinate = object->parts[indexPart][indexPoint];
    return 1;
}

SMARTROUTING_API int SIGeometry_SetPoint(void* geometry, int indexPart, int indexPoint, const Coord3D* coordinate)
{
    Geometry* object = FromHandle<Geometry>(geometry);
    if (object == nullptr || coordinate == nullptr || indexPart < 0 || indexPart >= (int)object->parts.size() ||
        indexPoint < 0 || indexPoint >= (int)object->parts[indexPart].size())
        return 0;
    object->parts[indexPart][indexPoint] = *coordinate;
    return 1;
}

SMARTROUTING_API int SIGeometry_AddPoint(void* geometry, int indexPart, const Coord3D* coordinate)
{
    Geometry* object = FromHandle<Geometry>(geometry);
    if (object == nullptr || coordinate == nullptr || indexPart < 0 || indexPart >= (int)object->parts.size())
        return 0;
    object->parts[indexPart].push_back(*coordinate);
    return 1;
}

SMARTROUTING_API int SIGeometry_InsertPoint(void* geometry, int indexPart, int indexPoint, const Coord3D* coordinate)
{
    Geometry* object = FromHandle<Geometry>(geometry);
    if (object == nullptr || coordinate == nullptr || indexPart < 0 || indexPart >= (int)object->parts.size() ||
        indexPoint < 0 || indexPoint > (int)object->parts[indexPart].size())
        return 0;
    object->parts[indexPart].insert(object->parts[indexPart].begin() + indexPoint, *coordinate);
    return 1;
}

SMARTROUTING_API int SIGeometry_RemovePoint(void* geometry, int indexPart, int indexPoint)
{
    Geometry* object = FromHandle<Geometry>(geometry);
    if (object == nullptr || indexPart < 0 || indexPart >= (int)object->parts.size() ||
        indexPoint < 0 || indexPoint >= (int)object->parts[indexPart].size())
        return 0;
    object->parts[indexPart].erase(object->parts[indexPart].begin() + indexPoint);
    return 1;
}

SMARTROUTING_API int SIGeometry_IsEuclydian(const void* geometry)
{
    Geometry* object = FromHandle<Geometry>(geometry);
    return (object != nullptr && object->unit != nullptr && !object->unit->isGeographic) ? 1 : 0;
}

SMARTROUTING_API const SIGeomUnit* SIGeometry_GetUnit(const void* geometry)
{
    Geometry* object = FromHandle<Geometry>(geometry);
    return object ? object->unit : nullptr;
}

SMARTROUTING_API double SIGeometry_GetUnitPrecision(const SIGeomUnit* unit)
{
    return unit ? unit->precisionMeter : 1.0;
}

// ---------------------------------------------------------------------------------------------
// Log

SMARTROUTING_API void SmartIti_LogProcess_SetFileAppender(const char* fileName)
{
    g_logFileName = fileName ? fileName : "";
}

SMARTROUTING_API void SmartIti_LogProcess_Info(const char* infoMsg)
{
    if (g_logFileName.empty())
        return;
    FILE* file = fopen(g_logFileName.c_str(), "a");
    if (file == nullptr)
        return;
    fprintf(file, "INFO %s\n", infoMsg ? infoMsg : "");
    fclose(file);
}

// ---------------------------------------------------------------------------------------------
// Isochrone

// the area reached from (direct) or towards (reverse) the point at startCoord within the limit:
// outer rings and, if asked, holes, each a part of the geometry
SMARTROUTING_API int SmartItiR_ComputeIsochrone(void* session, void* results, const Coord3D* startCoord, int direct,
                                                const SmartItiIsochroneParameters* parameters, void* geometry, void* processControl)
{
    Session* sessionObject = FromHandle<Session>(session);
    Results* resultsObject = FromHandle<Results>(results);
    Geometry* target = FromHandle<Geometry>(geometry);
    if (sessionObject == nullptr || resultsObject == nullptr || target == nullptr || startCoord == nullptr ||
        parameters == nullptr || parameters->resolutionMeter <= 0.0)
        return 0;
    int root = FindPointNode(*sessionObject, *startCoord, direct != 0);
    if (root < 0)
        return 0;
    if (!sessionObject->edgesBuilt)
        BuildPointEdges(*sessionObject);
    Compute(*sessionObject, *resultsObject, root, direct != 0);

    const Graph& graph = *sessionObject->graph;
    int nodeCount = (int)graph.nodes.size();
    double limit = parameters->costLimit, resolution = parameters->resolutionMeter;
    std::set<Cell> cells;
    for (int node = 0; node < (int)resultsObject->key.size(); node++)
    {
        double key = resultsObject->key[node];
        if (!(key <= limit))
            continue;
        std::vector<Edge> moves;
        if (node < nodeCount)
        {
            MarkCells(cells, { graph.nodes[node] }, resolution);
            for (int logicalId : (direct ? graph.outLinks[node] : graph.inLinks[node]))
            {
                const Link& link = graph.links[LinkIndex(logicalId)];
                if (!IsRejected(*sessionObject, LinkIndex(logicalId)))
                    moves.push_back(IsReverse(logicalId) ? Edge{ link.toNode, link.fromNode, logicalId, 1.0, 0.0 }
                                                         : Edge{ link.fromNode, link.toNode, logicalId, 1.0, 0.0 });
            }
        }
        else
        {
            const PointNode& point = sessionObject->points[node - nodeCount];
            for (const Attach& attach : point.attaches)
                MarkCells(cells, { Point{ point.coord.x, point.coord.y }, attach.projection }, resolution);
        }
        auto& pointEdges = direct ? sessionObject->pointEdgesOut : sessionObject->pointEdgesIn;
        auto found = pointEdges.find(node);
        if (found != pointEdges.end())
            moves.insert(moves.end(), found->second.begin(), found->second.end());
        // each move covers its link as far as the cost left allows
        for (const Edge& move : moves)
        {
            double cost = move.fraction * SessionLinkCost(*sessionObject, move.logicalId);
            if (!std::isfinite(cost))
                continue;
            int linkIndex = LinkIndex(move.logicalId);
            bool reverse = IsReverse(move.logicalId);
            double fromPosition = PositionOnLink(*sessionObject, move.from, linkIndex, false, reverse);
            double toPosition = PositionOnLink(*sessionObject, move.to, linkIndex, true, reverse);
            double nodePosition = direct ? fromPosition : toPosition, otherPosition = direct ? toPosition : fromPosition;
            double share = cost > 0.0 ? std::min(1.0, (limit - key) / cost) : 1.0;
            std::vector<Point> points;
            LinkPoints(graph.links[linkIndex], nodePosition, nodePosition + share * (otherPosition - nodePosition), points);
            MarkCells(cells, points, resolution);
        }
    }

    std::vector<std::vector<Point>> rings = TraceRings(cells, resolution), kept;
    size_t largest = 0;
    for (size_t i = 0; i < rings.size(); i++)
        if (RingArea(rings[i]) > RingArea(rings[largest]))
            largest = i;
    for (size_t i = 0; i < rings.size(); i++)
    {
        bool isHole = RingArea(rings[i]) < 0.0;
        if (isHole && !parameters->generateHoles)
            continue;
        if (parameters->onePolygon && i != largest && !(isHole && InRing(rings[largest], rings[i][0])))
            continue;
        SimplifyRing(rings[i], parameters->simplifyFast ? 1e-9 : resolution / 2.0);
        kept.push_back(rings[i]);
    }
    target->parts.clear();
    for (const std::vector<Point>& ring : kept)
    {
        target->parts.emplace_back();
        for (const Point& point : ring)
            target->parts.back().push_back(Coord3D{ point.x, point.y, 0.0 });
    }
    return kept.empty() ? 0 : 1;
}

// ---------------------------------------------------------------------------------------------
// Route sheets: the legs of a trip, each a route to a stop, with names, distances and times.
// Outputs: XML (RouteSheet > Parameter, Start, Leg > Link (link by link), Step (simplified),
// Arrival, and Geometry), the WKT line of the trip, and its timeline of points.

SMARTROUTING_API void* SmartIti_RouteSheet_Create(void* pGraph)
{
    Graph* graph = FromHandle<Graph>(pGraph);
    if (graph == nullptr)
        return nullptr;
    RouteSheet* sheet = new RouteSheet();
    sheet->graph = graph;
    return NewHandle(sheet);
}

SMARTROUTING_API int SmartIti_RouteSheet_Free(void* pRoute)
{
    return FreeHandle<RouteSheet>(pRoute);
}

SMARTROUTING_API int SmartIti_RouteSheet_SetExtParameter(void* pRoute, const char16_t* strName, const char16_t* strValue)
{
    RouteSheet* sheet = FromHandle<RouteSheet>(pRoute);
    if (sheet == nullptr || strName == nullptr)
        return 0;
    sheet->parameters.push_back({ Utf8(strName), Utf8(strValue) });
    return 1;
}

SMARTROUTING_API int SmartIti_RouteSheet_SetStartPoint(void* pRoute, const Coord3D* coordStart, const char16_t* strStartName,
                                                       double dDurationInMinutes)
{
    RouteSheet* sheet = FromHandle<RouteSheet>(pRoute);
    if (sheet == nullptr || coordStart == nullptr)
        return 0;
    sheet->hasStart = true;
    sheet->start = SheetStop{ *coordStart, Utf8(strStartName), dDurationInMinutes };
    return 1;
}

// one leg: the route's links, timed in the session's time mode (its profile, else mode 2) as the
// route's costs are (with the session's link cost handler in the session's own mode); links the
// route only touches (no length) make no step
SMARTROUTING_API int SmartIti_RouteSheet_AddSubRoute(void* pRoute, void* pGraph, void* pSession, void* pRouteResults,
                                                     const Coord3D* coordDest, const char16_t* strDestName, double dDurationInMinutes)
{
    RouteSheet* sheet = FromHandle<RouteSheet>(pRoute);
    Session* session = FromHandle<Session>(pSession);
    Route* route = FromHandle<Route>(pRouteResults);
    if (sheet == nullptr || session == nullptr || route == nullptr || coordDest == nullptr)
        return 0;
    const Graph& graph = *session->graph;
    int timeMode = session->parameters.itiMode >= 3 ? session->parameters.itiMode : 2;
    double connectCost1cm = graph.modes[timeMode - 1].connectCost1cm;
    SheetLeg leg;
    auto connection = [&](Point a, Point b) {
        double distance = std::hypot(b.x - a.x, b.y - a.y);
        if (distance > 0.0)
            leg.steps.push_back(SheetStep{ "", distance, distance * 100.0 * connectCost1cm / 6000.0, { a, b } });
    };
    Point cursor = { route->start.x, route->start.y };
    for (const RouteStep& step : route->steps)
    {
        const Link& link = graph.links[LinkIndex(step.logicalId)];
        double linkTime = timeMode == session->parameters.itiMode ? SessionLinkCost(*session, step.logicalId)
                                                                  : LinkCost(graph, link, timeMode);
        SheetStep sheetStep = { link.name, std::fabs(step.t1 - step.t0) * link.cumulMeter.back(),
                                std::fabs(step.t1 - step.t0) * linkTime / 6000.0, {} };
        LinkPoints(link, step.t0, step.t1, sheetStep.points);
        if (route->hasStart && leg.steps.empty())
            connection(cursor, sheetStep.points.front());
        cursor = sheetStep.points.back();
        if (sheetStep.distanceMeter > graph.unit->precisionMeter)
            leg.steps.push_back(sheetStep);
    }
    if (route->hasArrival)
        connection(cursor, Point{ route->arrival.x, route->arrival.y });
    leg.arrival = SheetStop{ *coordDest, Utf8(strDestName), dDurationInMinutes };
    sheet->legs.push_back(leg);
    return 1;
}

SMARTROUTING_API int SmartIti_RouteSheet_Treatments(void* pRoute, const void* pGraph, const void* parameters, uint32_t ulFlags)
{
    RouteSheet* sheet = FromHandle<RouteSheet>(pRoute);
    if (sheet == nullptr || sheet->legs.empty())
        return 0;
    sheet->timeline.clear();
    std::vector<Point> line;
    double time = 0.0, distance = 0.0;
    SheetStop start = sheet->start;
    if (!sheet->hasStart)
    {
        const SheetLeg& first = sheet->legs.front();
        Point point = first.steps.empty() ? Point{ first.arrival.coord.x, first.arrival.coord.y } : first.steps.front().points.front();
        start = SheetStop{ Coord3D{ point.x, point.y, 0.0 }, "", 0.0 };
    }
    auto addPoint = [&](Point point, double atTime) {
        bool moved = line.empty() || std::hypot(line.back().x - point.x, line.back().y - point.y) > 0.0;
        if (moved)
            line.push_back(point);
        if (moved || sheet->timeline.back().timeMinutes != atTime)
            sheet->timeline.push_back(TTimelinePoint{ Coord3D{ point.x, point.y, 0.0 }, atTime });
    };
    addPoint(Point{ start.coord.x, start.coord.y }, 0.0);
    std::string body = XmlStop("Start", start, 0.0);
    if (start.durationMinutes > 0.0)
        addPoint(Point{ start.coord.x, start.coord.y }, time += start.durationMinutes);
    for (const SheetLeg& leg : sheet->legs)
    {
        std::vector<SheetStep> simplified;
        for (const SheetStep& step : leg.steps)
        {
            double stepLength = 0.0, done = 0.0;
            for (size_t i = 1; i < step.points.size(); i++)
                stepLength += std::hypot(step.points[i].x - step.points[i - 1].x, step.points[i].y - step.points[i - 1].y);
            for (size_t i = 1; i < step.points.size(); i++)
            {
                done += std::hypot(step.points[i].x - step.points[i - 1].x, step.points[i].y - step.points[i - 1].y);
                addPoint(step.points[i], time + (stepLength > 0.0 ? step.timeMinutes * done / stepLength : 0.0));
            }
            time += step.timeMinutes;
            distance += step.distanceMeter;
            if (!simplified.empty() && simplified.back().name == step.name)
            {
                simplified.back().distanceMeter += step.distanceMeter;
                simplified.back().timeMinutes += step.timeMinutes;
            }
            else
                simplified.push_back(step);
        }
        addPoint(Point{ leg.arrival.coord.x, leg.arrival.coord.y }, time);
        body += "  <Leg>\n";
        if (ulFlags & 0x01)
            body += XmlSteps("Link", leg.steps);
        if (ulFlags & 0x02)
            body += XmlSteps("Step", simplified);
        body += "  " + XmlStop("Arrival", leg.arrival, time) + "  </Leg>\n";
        if (leg.arrival.durationMinutes > 0.0)
            addPoint(Point{ leg.arrival.coord.x, leg.arrival.coord.y }, time += leg.arrival.durationMinutes);
    }
    sheet->geometryText = "LINESTRING (";
    for (size_t i = 0; i < line.size(); i++)
        sheet->geometryText += (i ? ", " : "") + Number(line[i].x) + " " + Number(line[i].y);
    sheet->geometryText += ")";

    sheet->xml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<RouteSheet distanceMeter=\"" + Number(distance) +
                 "\" timeMinutes=\"" + Number(time) + "\">\n";
    for (const auto& parameter : sheet->parameters)
        sheet->xml += "  <Parameter name=\"" + XmlText(parameter.first) + "\" value=\"" + XmlText(parameter.second) + "\"/>\n";
    sheet->xml += body;
    if (ulFlags & 0x20)
        sheet->xml += "  <Geometry>" + sheet->geometryText + "</Geometry>\n";
    sheet->xml += "</RouteSheet>\n";
    if (!(ulFlags & 0x04))
        sheet->xml.clear();
    if (!(ulFlags & 0x10))
        sheet->geometryText.clear();
    return 1;
}

// UTF-8, owned by the sheet: 0x04 the XML, 0x10 the WKT line; NULL for another kind or one not built
SMARTROUTING_API const char* SmartIti_RouteSheet_GetOuptputString(const void* pRoute, uint32_t ulOutputKind)
{
    RouteSheet* sheet = FromHandle<RouteSheet>(pRoute);
    if (sheet == nullptr)
        return nullptr;
    const std::string* text = ulOutputKind == 0x04 ? &sheet->xml : ulOutputKind == 0x10 ? &sheet->geometryText : nullptr;
    return (text == nullptr || text->empty()) ? nullptr : text->c_str();
}

SMARTROUTING_API int SmartIti_RouteSheet_GetNbPoints(const void* pRoute)
{
    RouteSheet* sheet = FromHandle<RouteSheet>(pRoute);
    return sheet ? (int)sheet->timeline.size() : 0;
}

SMARTROUTING_API int SmartIti_RouteSheet_GetPoint(const void* pRoute, int lIndex, TTimelinePoint* coordPoint)
{
    RouteSheet* sheet = FromHandle<RouteSheet>(pRoute);
    if (sheet == nullptr || coordPoint == nullptr || lIndex < 0 || lIndex >= (int)sheet->timeline.size())
        return 0;
    *coordPoint = sheet->timeline[lIndex];
    return 1;
}

// the place of the trip at a time, between two points of the timeline
SMARTROUTING_API int SmartIti_RouteSheet_GetPointAtTime(const void* pRoute, double dTimeMinutes, TTimelinePoint* coordPoint)
{
    RouteSheet* sheet = FromHandle<RouteSheet>(pRoute);
    if (sheet == nullptr || coordPoint == nullptr || sheet->timeline.empty() || dTimeMinutes < 0.0 ||
        dTimeMinutes > sheet->timeline.back().timeMinutes)
        return 0;
    size_t i = 1;
    while (i < sheet->timeline.size() && sheet->timeline[i].timeMinutes < dTimeMinutes)
        i++;
    if (i == sheet->timeline.size())
    {
        *coordPoint = sheet->timeline.back();
        return 1;
    }
    const TTimelinePoint& a = sheet->timeline[i - 1];
    const TTimelinePoint& b = sheet->timeline[i];
    double u = b.timeMinutes > a.timeMinutes ? (dTimeMinutes - a.timeMinutes) / (b.timeMinutes - a.timeMinutes) : 1.0;
    *coordPoint = TTimelinePoint{ Coord3D{ a.coord.x + u * (b.coord.x - a.coord.x), a.coord.y + u * (b.coord.y - a.coord.y), 0.0 },
                                  dTimeMinutes };
    return 1;
}
