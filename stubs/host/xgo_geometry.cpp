// Stand-in for the host program's API (Xgo32.dll): geometries (GEOGEOMETRY) and their
// measures and tests, and appearances (GEOAPP) of subtypes and objects.
#include "host_model.h"

#include <algorithm>
#include <math.h>
#include <string.h>

// ---- Plane geometry ----

static double SignedArea(const std::vector<Point>& ring)
{
	double sum = 0;
	for (size_t i = 0; i < ring.size(); i++)
	{
		const Point& a = ring[i];
		const Point& b = ring[(i + 1) % ring.size()];
		sum += (double)a.x * b.y - (double)b.x * a.y;
	}
	return sum / 2;
}

static double PathLength(const std::vector<Point>& path, bool closed)
{
	double length = 0;
	for (size_t i = 1; i < path.size(); i++)
		length += hypot((double)path[i].x - path[i - 1].x, (double)path[i].y - path[i - 1].y);
	if (closed && path.size() > 2)
		length += hypot((double)path[0].x - path.back().x, (double)path[0].y - path.back().y);
	return length;
}

// Whether the point is inside the ring (even-odd rule); on an edge counts as inside, *touch set.
static bool InRing(const std::vector<Point>& ring, double x, double y, bool* touch)
{
	bool inside = false;
	for (size_t i = 0, j = ring.size() - 1; i < ring.size(); j = i++)
	{
		double xi = ring[i].x, yi = ring[i].y, xj = ring[j].x, yj = ring[j].y;
		double cross = (xj - xi) * (y - yi) - (yj - yi) * (x - xi);
		if (fabs(cross) < 1e-9 && x >= std::min(xi, xj) && x <= std::max(xi, xj) && y >= std::min(yi, yj) && y <= std::max(yi, yj))
		{
			if (touch != 0)
				*touch = true;
			return true;
		}
		if ((yi > y) != (yj > y) && x < (xj - xi) * (y - yi) / (yj - yi) + xi)
			inside = !inside;
	}
	return inside;
}

// A part of a polygon is a hole when it lies inside another part.
static bool IsHolePart(const Geometry& geometry, size_t part)
{
	if (geometry.kind != GEOM_POLY || part >= geometry.parts.size() || geometry.parts[part].empty())
		return false;
	const Point& p = geometry.parts[part][0];
	for (size_t i = 0; i < geometry.parts.size(); i++)
		if (i != part && geometry.parts[i].size() > 2 && InRing(geometry.parts[i], p.x, p.y, 0))
			return true;
	return false;
}

static bool InPolygon(const Geometry& polygon, double x, double y, bool* touch)
{
	bool inside = false;
	for (size_t i = 0; i < polygon.parts.size(); i++)
		if (polygon.parts[i].size() > 2 && InRing(polygon.parts[i], x, y, touch))
			inside = !inside;
	return inside || (touch != 0 && *touch);
}

double Measure(const Geometry& geometry, bool area)
{
	double sum = 0;
	for (size_t i = 0; i < geometry.parts.size(); i++)
	{
		if (area && geometry.kind == GEOM_POLY && geometry.parts[i].size() > 2)
			sum += (IsHolePart(geometry, i) ? -1 : 1) * fabs(SignedArea(geometry.parts[i]));
		else if (!area)
			sum += PathLength(geometry.parts[i], geometry.kind == GEOM_POLY);
	}
	return sum;
}

bool GeometryBounds(const Geometry& geometry, int* x1, int* y1, int* x2, int* y2)
{
	bool any = false;
	for (size_t p = 0; p < geometry.parts.size(); p++)
		for (size_t i = 0; i < geometry.parts[p].size(); i++)
		{
			const Point& pt = geometry.parts[p][i];
			if (!any || pt.x < *x1) *x1 = pt.x;
			if (!any || pt.y < *y1) *y1 = pt.y;
			if (!any || pt.x > *x2) *x2 = pt.x;
			if (!any || pt.y > *y2) *y2 = pt.y;
			any = true;
		}
	return any;
}

// The rectangle that holds the objects (handles); false, and the rectangle left as it was, when
// none of them has a point.
bool ObjectsBounds(const std::vector<int>& objects, int* x1, int* y1, int* x2, int* y2)
{
	bool any = false;
	for (size_t i = 0; i < objects.size(); i++)
	{
		Object* object = FindObject(objects[i]);
		int ox1, oy1, ox2, oy2;
		if (object == 0 || !GeometryBounds(object->geometry, &ox1, &oy1, &ox2, &oy2))
			continue;
		if (!any || ox1 < *x1) *x1 = ox1;
		if (!any || oy1 < *y1) *y1 = oy1;
		if (!any || ox2 > *x2) *x2 = ox2;
		if (!any || oy2 > *y2) *y2 = oy2;
		any = true;
	}
	return any;
}

static double SegmentDistance(double px, double py, const Point& a, const Point& b)
{
	double dx = (double)b.x - a.x, dy = (double)b.y - a.y;
	double t = dx == 0 && dy == 0 ? 0 : ((px - a.x) * dx + (py - a.y) * dy) / (dx * dx + dy * dy);
	t = t < 0 ? 0 : t > 1 ? 1 : t;
	return hypot(px - (a.x + t * dx), py - (a.y + t * dy));
}

static bool SegmentsCross(const Point& a, const Point& b, const Point& c, const Point& d)
{
	double d1 = ((double)d.x - c.x) * ((double)a.y - c.y) - ((double)d.y - c.y) * ((double)a.x - c.x);
	double d2 = ((double)d.x - c.x) * ((double)b.y - c.y) - ((double)d.y - c.y) * ((double)b.x - c.x);
	double d3 = ((double)b.x - a.x) * ((double)c.y - a.y) - ((double)b.y - a.y) * ((double)c.x - a.x);
	double d4 = ((double)b.x - a.x) * ((double)d.y - a.y) - ((double)b.y - a.y) * ((double)d.x - a.x);
	if (((d1 > 0 && d2 < 0) || (d1 < 0 && d2 > 0)) && ((d3 > 0 && d4 < 0) || (d3 < 0 && d4 > 0)))
		return true;
	return (d1 == 0 && SegmentDistance(a.x, a.y, c, d) == 0) || (d2 == 0 && SegmentDistance(b.x, b.y, c, d) == 0)
		|| (d3 == 0 && SegmentDistance(c.x, c.y, a, b) == 0) || (d4 == 0 && SegmentDistance(d.x, d.y, a, b) == 0);
}

// The segments of a geometry: consecutive points of each part, closing polygon rings.
static std::vector<std::pair<Point, Point> > Segments(const Geometry& g)
{
	std::vector<std::pair<Point, Point> > segments;
	for (size_t p = 0; p < g.parts.size(); p++)
	{
		const std::vector<Point>& part = g.parts[p];
		for (size_t i = 0; i < part.size(); i++)
		{
			if (i + 1 < part.size())
				segments.push_back(std::make_pair(part[i], part[i + 1]));
			else if (g.kind == GEOM_POLY && part.size() > 2)
				segments.push_back(std::make_pair(part[i], part[0]));
			else if (part.size() == 1)
				segments.push_back(std::make_pair(part[i], part[i]));
		}
	}
	return segments;
}

static bool Intersects(const Geometry& a, const Geometry& b)
{
	std::vector<std::pair<Point, Point> > sa = Segments(a), sb = Segments(b);
	for (size_t i = 0; i < sa.size(); i++)
		for (size_t j = 0; j < sb.size(); j++)
			if (SegmentsCross(sa[i].first, sa[i].second, sb[j].first, sb[j].second))
				return true;
	if (b.kind == GEOM_POLY && !sa.empty() && InPolygon(b, sa[0].first.x, sa[0].first.y, 0))
		return true;
	if (a.kind == GEOM_POLY && !sb.empty() && InPolygon(a, sb[0].first.x, sb[0].first.y, 0))
		return true;
	return false;
}

static double Distance(const Geometry& a, const Geometry& b)
{
	if (Intersects(a, b))
		return 0;
	std::vector<std::pair<Point, Point> > sa = Segments(a), sb = Segments(b);
	double best = -1;
	for (size_t i = 0; i < sa.size(); i++)
		for (size_t j = 0; j < sb.size(); j++)
		{
			double d = std::min(std::min(SegmentDistance(sa[i].first.x, sa[i].first.y, sb[j].first, sb[j].second),
				SegmentDistance(sa[i].second.x, sa[i].second.y, sb[j].first, sb[j].second)),
				std::min(SegmentDistance(sb[j].first.x, sb[j].first.y, sa[i].first, sa[i].second),
				SegmentDistance(sb[j].second.x, sb[j].second.y, sa[i].first, sa[i].second)));
			if (best < 0 || d < best)
				best = d;
		}
	return best < 0 ? 0 : best;
}

// Whether all of a lies in polygon b.
static bool Included(const Geometry& a, const Geometry& b)
{
	if (b.kind != GEOM_POLY || a.parts.empty())
		return false;
	for (size_t p = 0; p < a.parts.size(); p++)
		for (size_t i = 0; i < a.parts[p].size(); i++)
			if (!InPolygon(b, a.parts[p][i].x, a.parts[p][i].y, 0))
				return false;
	std::vector<std::pair<Point, Point> > sa = Segments(a), sb = Segments(b);
	for (size_t i = 0; i < sa.size(); i++)
		for (size_t j = 0; j < sb.size(); j++)
		{
			const Point& c = sb[j].first;
			const Point& d = sb[j].second;
			if (SegmentsCross(sa[i].first, sa[i].second, c, d) && SegmentDistance(sa[i].first.x, sa[i].first.y, c, d) != 0
				&& SegmentDistance(sa[i].second.x, sa[i].second.y, c, d) != 0)
				return false;
		}
	return true;
}

static std::vector<Point> Hull(std::vector<Point> points)
{
	struct Less
	{
		bool operator()(const Point& a, const Point& b) const { return a.x < b.x || (a.x == b.x && a.y < b.y); }
	};
	std::sort(points.begin(), points.end(), Less());
	if (points.size() < 3)
		return points;
	std::vector<Point> hull(2 * points.size());
	size_t k = 0;
	for (size_t i = 0; i < points.size(); i++)
	{
		while (k >= 2 && ((double)hull[k - 1].x - hull[k - 2].x) * ((double)points[i].y - hull[k - 2].y)
			- ((double)hull[k - 1].y - hull[k - 2].y) * ((double)points[i].x - hull[k - 2].x) <= 0)
			k--;
		hull[k++] = points[i];
	}
	for (size_t i = points.size() - 1, t = k + 1; i-- > 0;)
	{
		while (k >= t && ((double)hull[k - 1].x - hull[k - 2].x) * ((double)points[i].y - hull[k - 2].y)
			- ((double)hull[k - 1].y - hull[k - 2].y) * ((double)points[i].x - hull[k - 2].x) <= 0)
			k--;
		hull[k++] = points[i];
	}
	hull.resize(k - 1);
	return hull;
}

static std::vector<Point> AllPoints(const Geometry& g)
{
	std::vector<Point> points;
	for (size_t p = 0; p < g.parts.size(); p++)
		points.insert(points.end(), g.parts[p].begin(), g.parts[p].end());
	return points;
}

static bool IsConvex(const Geometry& g)
{
	return g.kind == GEOM_POLY && g.parts.size() == 1 && g.parts[0].size() > 2 && Hull(g.parts[0]).size() == g.parts[0].size();
}

// Sutherland-Hodgman: the part of ring inside the convex ring clip.
static std::vector<Point> Clip(const std::vector<Point>& ring, std::vector<Point> clip)
{
	if (SignedArea(clip) < 0)
		std::reverse(clip.begin(), clip.end());
	std::vector<Point> output = ring;
	for (size_t e = 0; e < clip.size() && !output.empty(); e++)
	{
		const Point& a = clip[e];
		const Point& b = clip[(e + 1) % clip.size()];
		std::vector<Point> input = output;
		output.clear();
		for (size_t i = 0; i < input.size(); i++)
		{
			const Point& p = input[i];
			const Point& q = input[(i + 1) % input.size()];
			double sp = ((double)b.x - a.x) * ((double)p.y - a.y) - ((double)b.y - a.y) * ((double)p.x - a.x);
			double sq = ((double)b.x - a.x) * ((double)q.y - a.y) - ((double)b.y - a.y) * ((double)q.x - a.x);
			if (sp >= 0)
				output.push_back(p);
			if ((sp >= 0) != (sq >= 0))
			{
				double t = sp / (sp - sq);
				Point cut = { (int)lround(p.x + t * ((double)q.x - p.x)), (int)lround(p.y + t * ((double)q.y - p.y)), 0 };
				output.push_back(cut);
			}
		}
	}
	return output;
}

// ---- Geometry handles ----

static Geometry* Geom(int handle)
{
	return g_geometries.Get(handle);
}

static std::vector<Point>* Part(int handle, unsigned part)
{
	Geometry* g = Geom(handle);
	return g != 0 && part < g->parts.size() ? &g->parts[part] : 0;
}

XGOAPI int XgoGeom_Create(int kind)
{
	if (kind < GEOM_POINT || kind > GEOM_POLY)
		return 0;
	Geometry g;
	g.kind = kind;
	return g_geometries.Add(g);
}

XGOAPI int XgoGeom_Destroy(int xgoGeometry)
{
	return g_geometries.Remove(xgoGeometry);
}

XGOAPI int XgoGeom_GetKind(int xgoGeometry)
{
	Geometry* g = Geom(xgoGeometry);
	return g != 0 ? g->kind : 0;
}

XGOAPI int XgoGeom_Copy(int xgoGeometrySrc, int xgoGeometryDest)
{
	Geometry* src = Geom(xgoGeometrySrc);
	Geometry* dest = Geom(xgoGeometryDest);
	if (src == 0 || dest == 0)
		return 0;
	*dest = *src;
	return 1;
}

XGOAPI int XgoGeom_GetFromObject(int xgoMapID, int xgoObject)
{
	Object* object = FindObject(xgoMapID, xgoObject);
	return object != 0 ? g_geometries.Add(object->geometry) : 0;
}

XGOAPI int XgoGeom_SetToObject(int xgomap, int xgoGeometry, int xgoObject)
{
	Object* object = FindObject(xgomap, xgoObject);
	Geometry* g = Geom(xgoGeometry);
	if (object == 0 || g == 0 || g->kind != object->geometry.kind)
		return 0;
	object->geometry.parts = g->parts;
	FindMap(xgomap)->modified = true;
	return 1;
}

XGOAPI unsigned int XgoGeom_PartsCount(int xgoGeometry)
{
	Geometry* g = Geom(xgoGeometry);
	return g != 0 ? (unsigned)g->parts.size() : 0;
}

XGOAPI unsigned int XgoGeom_PointsCount(int xgoGeometry, unsigned int ulPartIndex0)
{
	std::vector<Point>* part = Part(xgoGeometry, ulPartIndex0);
	return part != 0 ? (unsigned)part->size() : 0;
}

// A new geometry holding one part of another.
XGOAPI int XgoGeom_GetPart(int xgoGeometry, unsigned int ulPartIndex0)
{
	std::vector<Point>* part = Part(xgoGeometry, ulPartIndex0);
	if (part == 0)
		return 0;
	Geometry g;
	g.kind = Geom(xgoGeometry)->kind;
	g.parts.push_back(*part);
	return g_geometries.Add(g);
}

// Adds the parts of another geometry; lFlags GEOM_ADD: IFINSIDE (1) / IFOUTSIDE (2) only adds a
// part whose first point is inside / outside the geometry.
XGOAPI int XgoGeom_AddPart(int xgoGeometry, int xgoPartGeometry, int lFlags)
{
	Geometry* g = Geom(xgoGeometry);
	Geometry* add = Geom(xgoPartGeometry);
	if (g == 0 || add == 0 || add->parts.empty())
		return 0;
	Geometry parts = *add;
	for (size_t i = 0; i < parts.parts.size(); i++)
	{
		if (parts.parts[i].empty())
			continue;
		bool inside = g->kind == GEOM_POLY && InPolygon(*g, parts.parts[i][0].x, parts.parts[i][0].y, 0);
		if (((lFlags & 1) && !inside) || ((lFlags & 2) && inside))
			return 0;
		g->parts.push_back(parts.parts[i]);
	}
	return 1;
}

XGOAPI int XgoGeom_RemovePart(int xgoGeometry, unsigned int ulPartIndex0)
{
	Geometry* g = Geom(xgoGeometry);
	if (g == 0 || ulPartIndex0 >= g->parts.size())
		return 0;
	g->parts.erase(g->parts.begin() + ulPartIndex0);
	return 1;
}

XGOAPI int XgoGeom_RemovePoint(int xgoGeometry, unsigned int ulPartIndex0, unsigned int ulPointIndex0)
{
	std::vector<Point>* part = Part(xgoGeometry, ulPartIndex0);
	if (part == 0 || ulPointIndex0 >= part->size())
		return 0;
	part->erase(part->begin() + ulPointIndex0);
	return 1;
}

XGOAPI int XgoGeom_GetPoint(int geoGeometry, unsigned int ulPartIndex0, unsigned int ulPointIndex0, GEOPOINT3D* lpxgo3DPoint)
{
	std::vector<Point>* part = Part(geoGeometry, ulPartIndex0);
	if (part == 0 || ulPointIndex0 >= part->size() || lpxgo3DPoint == 0)
		return 0;
	lpxgo3DPoint->X = (*part)[ulPointIndex0].x;
	lpxgo3DPoint->Y = (*part)[ulPointIndex0].y;
	lpxgo3DPoint->Z = (*part)[ulPointIndex0].z;
	return 1;
}

XGOAPI int XgoGeom_SetPoint(int geoGeometry, unsigned int ulPartIndex0, unsigned int ulPointIndex0, GEOPOINT3D* pXgoPoint3D)
{
	std::vector<Point>* part = Part(geoGeometry, ulPartIndex0);
	if (part == 0 || ulPointIndex0 >= part->size() || pXgoPoint3D == 0)
		return 0;
	Point pt = { pXgoPoint3D->X, pXgoPoint3D->Y, pXgoPoint3D->Z };
	(*part)[ulPointIndex0] = pt;
	return 1;
}

// Inserts a point before ulPointIndex0 (at the end when it equals the count); a geometry without
// parts gets its first part.
XGOAPI int XgoGeom_InsertPoint(int geoGeometry, unsigned int ulPartIndex0, unsigned int ulPointIndex0, GEOPOINT3D* pXgoPoint3D)
{
	Geometry* g = Geom(geoGeometry);
	if (g == 0 || pXgoPoint3D == 0 || ulPartIndex0 > g->parts.size())
		return 0;
	if (ulPartIndex0 == g->parts.size())
		g->parts.push_back(std::vector<Point>());
	std::vector<Point>& part = g->parts[ulPartIndex0];
	if (ulPointIndex0 > part.size() || (g->kind == GEOM_POINT && !part.empty()))
		return 0;
	Point pt = { pXgoPoint3D->X, pXgoPoint3D->Y, pXgoPoint3D->Z };
	part.insert(part.begin() + ulPointIndex0, pt);
	return 1;
}

XGOAPI int XgoGeom_AddPoint(int geoGeometry, unsigned int ulPartIndex0, GEOPOINT3D* pXgoPoint3D)
{
	Geometry* g = Geom(geoGeometry);
	if (g == 0)
		return 0;
	unsigned count = ulPartIndex0 < g->parts.size() ? (unsigned)g->parts[ulPartIndex0].size() : 0;
	return XgoGeom_InsertPoint(geoGeometry, ulPartIndex0, count, pXgoPoint3D);
}

XGOAPI int XgoGeom_GetPoints(int geoGeometry, unsigned int ulPartIndex0, GEOPOINT3D* lpxgo3DPoints, unsigned int ulNrPoints)
{
	std::vector<Point>* part = Part(geoGeometry, ulPartIndex0);
	if (part == 0 || lpxgo3DPoints == 0 || ulNrPoints < part->size())
		return 0;
	for (size_t i = 0; i < part->size(); i++)
	{
		lpxgo3DPoints[i].X = (*part)[i].x;
		lpxgo3DPoints[i].Y = (*part)[i].y;
		lpxgo3DPoints[i].Z = (*part)[i].z;
	}
	return (int)part->size();
}

// Replaces the points of a part (adding the part when it is the next one).
XGOAPI int XgoGeom_SetPoints(int geoGeometry, unsigned int ulPartIndex0, GEOPOINT3D* lpxgo3DPoints, unsigned int ulNrPoints)
{
	Geometry* g = Geom(geoGeometry);
	if (g == 0 || lpxgo3DPoints == 0 || ulPartIndex0 > g->parts.size())
		return 0;
	if (ulPartIndex0 == g->parts.size())
		g->parts.push_back(std::vector<Point>());
	std::vector<Point>& part = g->parts[ulPartIndex0];
	part.clear();
	for (unsigned i = 0; i < ulNrPoints; i++)
	{
		Point pt = { lpxgo3DPoints[i].X, lpxgo3DPoints[i].Y, lpxgo3DPoints[i].Z };
		part.push_back(pt);
	}
	return 1;
}

XGOAPI int XgoGeom_Reverse(int xgoGeometry)
{
	Geometry* g = Geom(xgoGeometry);
	if (g == 0)
		return 0;
	for (size_t i = 0; i < g->parts.size(); i++)
		std::reverse(g->parts[i].begin(), g->parts[i].end());
	return 1;
}

// A point has one point, a line two or more in each part, a polygon three or more.
XGOAPI int XgoGeom_IsValid(int xgoGeometry)
{
	Geometry* g = Geom(xgoGeometry);
	if (g == 0 || g->parts.empty())
		return 0;
	size_t least = g->kind == GEOM_POLY ? 3 : g->kind == GEOM_LINE ? 2 : 1;
	for (size_t i = 0; i < g->parts.size(); i++)
		if (g->parts[i].size() < least || (g->kind == GEOM_POINT && g->parts[i].size() != 1))
			return 0;
	return 1;
}

XGOAPI int XgoGeom_IsHole(int geoGeometry, unsigned int ulPartIndex0)
{
	Geometry* g = Geom(geoGeometry);
	return g != 0 && IsHolePart(*g, ulPartIndex0);
}

// Drops repeated points and, in polygons, the closing point that repeats the first one.
XGOAPI int XgoGeom_Correct(int xgoGeometry, int lFlags)
{
	Geometry* g = Geom(xgoGeometry);
	if (g == 0)
		return 0;
	int removed = 0;
	for (size_t p = 0; p < g->parts.size(); p++)
	{
		std::vector<Point>& part = g->parts[p];
		for (size_t i = part.size(); i-- > 1;)
			if (part[i].x == part[i - 1].x && part[i].y == part[i - 1].y)
			{
				part.erase(part.begin() + i);
				removed++;
			}
		if (g->kind == GEOM_POLY && part.size() > 3 && part[0].x == part.back().x && part[0].y == part.back().y)
		{
			part.pop_back();
			removed++;
		}
	}
	return removed + 1;
}

XGOAPI double XgoGeom_GetArea(int xgoGeometry)
{
	Geometry* g = Geom(xgoGeometry);
	return g != 0 ? Measure(*g, true) : 0;
}

XGOAPI double XgoGeom_GetLength(int xgoGeometry)
{
	Geometry* g = Geom(xgoGeometry);
	return g != 0 ? Measure(*g, false) : 0;
}

// The centroid: of the area for a polygon, of the length for a line, of the points otherwise.
XGOAPI int XgoGeom_GetCentroid(int geoGeometry, GEOPOINT* lpxgoCentroid, int lFlags)
{
	Geometry* g = Geom(geoGeometry);
	if (g == 0 || lpxgoCentroid == 0 || g->parts.empty())
		return 0;
	double sx = 0, sy = 0, weight = 0;
	for (size_t p = 0; p < g->parts.size(); p++)
	{
		const std::vector<Point>& part = g->parts[p];
		if (g->kind == GEOM_POLY && part.size() > 2)
		{
			double sign = IsHolePart(*g, p) ? -1 : 1;
			double a = SignedArea(part);
			for (size_t i = 0; i < part.size(); i++)
			{
				const Point& u = part[i];
				const Point& v = part[(i + 1) % part.size()];
				double cross = (double)u.x * v.y - (double)v.x * u.y;
				sx += sign * (a < 0 ? -1 : 1) * ((double)u.x + v.x) * cross / 6;
				sy += sign * (a < 0 ? -1 : 1) * ((double)u.y + v.y) * cross / 6;
			}
			weight += sign * fabs(a);
		}
		else if (g->kind == GEOM_LINE && part.size() > 1)
			for (size_t i = 1; i < part.size(); i++)
			{
				double length = hypot((double)part[i].x - part[i - 1].x, (double)part[i].y - part[i - 1].y);
				sx += length * ((double)part[i].x + part[i - 1].x) / 2;
				sy += length * ((double)part[i].y + part[i - 1].y) / 2;
				weight += length;
			}
		else
			for (size_t i = 0; i < part.size(); i++)
			{
				sx += part[i].x;
				sy += part[i].y;
				weight += 1;
			}
	}
	if (weight == 0)
	{
		lpxgoCentroid->X = g->parts[0].empty() ? 0 : g->parts[0][0].x;
		lpxgoCentroid->Y = g->parts[0].empty() ? 0 : g->parts[0][0].y;
		return !g->parts[0].empty();
	}
	lpxgoCentroid->X = (int)lround(sx / weight);
	lpxgoCentroid->Y = (int)lround(sy / weight);
	return 1;
}

XGOAPI unsigned int XgoGeom_Distance(int xgoGeometry1, int xgoGeometry2)
{
	Geometry* a = Geom(xgoGeometry1);
	Geometry* b = Geom(xgoGeometry2);
	return a != 0 && b != 0 ? (unsigned)lround(Distance(*a, *b)) : 0xFFFFFFFFu;
}

XGOAPI unsigned int XgoGeom_DistanceToPoint(int geoGeometry, GEOPOINT3D* xgoPoint3D)
{
	Geometry* g = Geom(geoGeometry);
	if (g == 0 || xgoPoint3D == 0)
		return 0xFFFFFFFFu;
	Geometry point;
	point.kind = GEOM_POINT;
	Point pt = { xgoPoint3D->X, xgoPoint3D->Y, 0 };
	point.parts.assign(1, std::vector<Point>(1, pt));
	return (unsigned)lround(Distance(*g, point));
}

XGOAPI int XgoGeom_DoesIntersect(int xgoGeometry1, int xgoGeometry2)
{
	Geometry* a = Geom(xgoGeometry1);
	Geometry* b = Geom(xgoGeometry2);
	return a != 0 && b != 0 && Intersects(*a, *b);
}

// Whether geometry 1 lies in polygon 2.
XGOAPI int XgoGeom_IsIncluded(int xgoGeometry1, int xgoGeometry2, int lFlags)
{
	Geometry* a = Geom(xgoGeometry1);
	Geometry* b = Geom(xgoGeometry2);
	return a != 0 && b != 0 && Included(*a, *b);
}

XGOAPI int XgoGeom_IsPointIncluded(int geoGeometry, GEOPOINT3D* xgoPoint3D, int* bTouch)
{
	Geometry* g = Geom(geoGeometry);
	if (g == 0 || xgoPoint3D == 0 || g->kind != GEOM_POLY)
		return 0;
	bool touch = false;
	bool inside = InPolygon(*g, xgoPoint3D->X, xgoPoint3D->Y, &touch);
	if (bTouch != 0)
		*bTouch = touch;
	return inside;
}

XGOAPI int XgoGeom_ConvexHull(int xgoGeometry)
{
	Geometry* g = Geom(xgoGeometry);
	if (g == 0)
		return 0;
	Geometry hull;
	hull.kind = GEOM_POLY;
	hull.parts.push_back(Hull(AllPoints(*g)));
	return g_geometries.Add(hull);
}

// The polygon at lWidth around the geometry: the convex hull of circles of that radius around
// its points (exact for a point, a segment or a convex polygon).
XGOAPI int XgoGeom_Buffer(int xgoGeometry, int lWidth, int lWidth2, int lFlags)
{
	Geometry* g = Geom(xgoGeometry);
	if (g == 0 || lWidth <= 0)
		return 0;
	std::vector<Point> points, source = AllPoints(*g);
	for (size_t i = 0; i < source.size(); i++)
		for (int k = 0; k < 32; k++)
		{
			double angle = k * M_PI / 16;
			Point pt = { source[i].x + (int)lround(lWidth * cos(angle)), source[i].y + (int)lround(lWidth * sin(angle)), 0 };
			points.push_back(pt);
		}
	Geometry buffer;
	buffer.kind = GEOM_POLY;
	buffer.parts.push_back(Hull(points));
	return g_geometries.Add(buffer);
}

// Boolean operations, for the cases the stand-in computes: geometries apart or one inside the
// other, lines joined, and intersections with a convex polygon. Other cases fail (0).
XGOAPI int XgoGeom_Union(int xgoGeometry1, int xgoGeometry2)
{
	Geometry* a = Geom(xgoGeometry1);
	Geometry* b = Geom(xgoGeometry2);
	if (a == 0 || b == 0 || a->kind != b->kind)
		return 0;
	Geometry result = *a;
	if (a->kind == GEOM_POLY && Included(*b, *a))
		result = *a;
	else if (a->kind == GEOM_POLY && Included(*a, *b))
		result = *b;
	else if (a->kind != GEOM_POLY || !Intersects(*a, *b))
		result.parts.insert(result.parts.end(), b->parts.begin(), b->parts.end());
	else
		return 0;
	return g_geometries.Add(result);
}

XGOAPI int XgoGeom_Intersection(int xgoGeometry1, int xgoGeometry2)
{
	Geometry* a = Geom(xgoGeometry1);
	Geometry* b = Geom(xgoGeometry2);
	if (a == 0 || b == 0 || a->kind != GEOM_POLY || b->kind != GEOM_POLY)
		return 0;
	Geometry result;
	result.kind = GEOM_POLY;
	if (Included(*a, *b))
		result = *a;
	else if (Included(*b, *a))
		result = *b;
	else if (!Intersects(*a, *b))
		;
	else if (IsConvex(*b) && a->parts.size() == 1)
		result.parts.push_back(Clip(a->parts[0], b->parts[0]));
	else if (IsConvex(*a) && b->parts.size() == 1)
		result.parts.push_back(Clip(b->parts[0], a->parts[0]));
	else
		return 0;
	return g_geometries.Add(result);
}

XGOAPI int XgoGeom_Difference(int xgoGeometry1, int xgoGeometry2)
{
	Geometry* a = Geom(xgoGeometry1);
	Geometry* b = Geom(xgoGeometry2);
	if (a == 0 || b == 0 || a->kind != GEOM_POLY || b->kind != GEOM_POLY)
		return 0;
	Geometry result;
	result.kind = GEOM_POLY;
	if (Included(*a, *b))
		;
	else if (!Intersects(*a, *b))
		result = *a;
	else if (Included(*b, *a))
	{
		result = *a;
		result.parts.insert(result.parts.end(), b->parts.begin(), b->parts.end());
	}
	else
		return 0;
	return g_geometries.Add(result);
}

XGOAPI int XgoGetPolygonCentroid(int geoMap, int xgoObject, GEOPOINT* lpxgoCentroid)
{
	Object* object = FindObject(geoMap, xgoObject);
	if (object == 0 || object->geometry.kind != GEOM_POLY)
		return 0;
	int geometry = g_geometries.Add(object->geometry);
	int done = XgoGeom_GetCentroid(geometry, lpxgoCentroid, 0);
	g_geometries.Remove(geometry);
	return done;
}

XGOAPI unsigned short XgoNumberOfHolesInObject(int xgoMapID, int xgoObject)
{
	Object* object = FindObject(xgoMapID, xgoObject);
	unsigned short holes = 0;
	for (size_t i = 0; object != 0 && i < object->geometry.parts.size(); i++)
		if (IsHolePart(object->geometry, i))
			holes++;
	return holes;
}

XGOAPI int XgoIsHoleInObject(int xgoMapID, int xgoObject)
{
	return XgoNumberOfHolesInObject(xgoMapID, xgoObject) != 0;
}

// ---- Appearances ----

static Appearance* App(int handle)
{
	return g_apps.Get(handle);
}

XGOAPI int XgoApp_CreateStandard(unsigned short wKind)
{
	if (wKind < GEOM_POINT || wKind > GEOM_POLY)
		return 0;
	return g_apps.Add(DefaultAppearance(wKind));
}

XGOAPI int XgoApp_Destroy(int xgoApp)
{
	return g_apps.Remove(xgoApp);
}

XGOAPI int XgoApp_Duplicate(int xgoApp)
{
	Appearance* app = App(xgoApp);
	return app != 0 ? g_apps.Add(*app) : 0;
}

XGOAPI unsigned short XgoApp_GetKind(int xgoApp)
{
	Appearance* app = App(xgoApp);
	return app != 0 ? (unsigned short)app->kind : 0;
}

// Which properties the appearance's kind has (APP_PROPERTIES).
XGOAPI int XgoApp_GetProperties(int xgoApp)
{
	Appearance* app = App(xgoApp);
	if (app == 0)
		return 0;
	switch (app->kind)
	{
	case GEOM_POINT: return 0x1 | 0x2 | 0x200 | 0x400;
	case GEOM_LINE: return 0x1 | 0x2 | 0x40 | 0x80 | 0x2000;
	case GEOM_TEXT: return 0x1 | 0x2 | 0x800;
	case GEOM_POLY: return 0x1 | 0x2 | 0x4 | 0x8 | 0x40;
	}
	return 0;
}

XGOAPI int XgoApp_GetFromObject(int xgoMapID, int xgoObject)
{
	Object* object = FindObject(xgoMapID, xgoObject);
	if (object == 0)
		return 0;
	SubType* sub = FindSubType(FindMap(xgoMapID), object->type, object->subtype);
	return g_apps.Add(object->hasApp || sub == 0 ? object->app : sub->app);
}

XGOAPI int XgoApp_ApplyToObject(int xgoMapID, int xgoObject, int xgoApp)
{
	Object* object = FindObject(xgoMapID, xgoObject);
	Appearance* app = App(xgoApp);
	if (object == 0 || app == 0)
		return 0;
	object->hasApp = true;
	object->app = *app;
	FindMap(xgoMapID)->modified = true;
	return 1;
}

// The stand-in keeps one appearance per subtype, for every logical scale.
XGOAPI int XgoApp_GetFromSubType(int xgoMapID, unsigned int wType, unsigned int wSubType, unsigned int wLogScale)
{
	Map* map = FindMap(xgoMapID);
	SubType* sub = map != 0 ? FindSubType(map, wType, wSubType) : 0;
	return sub != 0 ? g_apps.Add(sub->app) : 0;
}

XGOAPI int XgoApp_SetToSubType(int xgoMapID, int xgoApp, unsigned int wType, unsigned int wSubType, unsigned int wLogScale)
{
	Map* map = FindMap(xgoMapID);
	SubType* sub = map != 0 ? FindSubType(map, wType, wSubType) : 0;
	Appearance* app = App(xgoApp);
	if (sub == 0 || app == 0)
		return 0;
	sub->app = *app;
	map->modified = true;
	return 1;
}

XGOAPI int XgoSaveObjectAppearance(int xgoMapID, int xgoObject)
{
	Map* map = FindMap(xgoMapID);
	return FindObject(xgoMapID, xgoObject) != 0 && SaveMapFile(map, map->file.c_str());
}

#define APP_GET(name, type, member) \
	XGOAPI type XgoApp_Get##name(int xgoApp) { Appearance* app = App(xgoApp); return app != 0 ? (type)app->member : 0; }
#define APP_SET(name, type, member) \
	XGOAPI int XgoApp_Set##name(int xgoApp, type value) { Appearance* app = App(xgoApp); if (app == 0) return 0; app->member = value; return 1; }

APP_GET(PrimaryColor, unsigned int, colors[0])
APP_SET(PrimaryColor, unsigned int, colors[0])
APP_GET(SecondaryColor, unsigned int, colors[1])
APP_SET(SecondaryColor, unsigned int, colors[1])
APP_GET(TernaryColor, unsigned int, colors[2])
APP_SET(TernaryColor, unsigned int, colors[2])
APP_GET(PrimaryWidth, unsigned short, widths[0])
APP_SET(PrimaryWidth, unsigned short, widths[0])
APP_GET(SecondaryWidth, unsigned short, widths[1])
APP_SET(SecondaryWidth, unsigned short, widths[1])
APP_GET(Pattern, unsigned int, pattern)
APP_SET(Pattern, unsigned int, pattern)
APP_GET(Symbol, int, symbol)
APP_SET(Symbol, int, symbol)
APP_GET(TextAttributes, unsigned char, textAttributes)
APP_SET(TextAttributes, unsigned char, textAttributes)
APP_GET(Visibility, int, visible)
APP_SET(Visibility, int, visible)
APP_GET(HasInline, int, hasInline)
APP_SET(HasInline, int, hasInline)
APP_GET(Flags, unsigned int, flags)
APP_SET(Flags, unsigned int, flags)
APP_GET(Icon, unsigned short, icon)
APP_SET(Icon, unsigned short, icon)

XGOAPI int XgoApp_SetRatios(int xgoApp, double fXRatio, double fYRatio)
{
	Appearance* app = App(xgoApp);
	if (app == 0)
		return 0;
	app->xRatio = fXRatio;
	app->yRatio = fYRatio;
	return 1;
}

// Fonts: the stand-in keeps the font name of each appearance apart from its record.
static std::map<int, std::string> g_fonts;

XGOAPI int XgoApp_GetFont(int xgoApp, char* lpFontName, int lSize)
{
	if (App(xgoApp) == 0)
		return 0;
	std::map<int, std::string>::iterator it = g_fonts.find(xgoApp);
	CopyOut(it != g_fonts.end() ? it->second : std::string("Arial"), lpFontName, lSize);
	return 1;
}

XGOAPI int XgoApp_SetFont(int xgoApp, const char* lpFontName)
{
	if (App(xgoApp) == 0 || lpFontName == 0)
		return 0;
	g_fonts[xgoApp] = lpFontName;
	return 1;
}
