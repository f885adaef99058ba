// Stand-in for the routing engine SmartRouting.dll: the parts of its interface that another
// native stand-in (the map glue XgoSmartRouting.dll) shares with it.
//
// Graph file (text, UTF-8, one record a line; '#' starts a comment line). Coordinates in metres.
//   SITI 1
//   PRECISION <metres>        link ends closer than this make one node (default 0.01)
//   SNAPSPEED <km/h>          speed of the connection between a point and the network (default 5)
//   PROFILE <name> <v1> <v2> <v3> <v4> <v5>
//                             a named speed profile: km/h for the link levels 1 to 5, 0 forbids
//                             the level; the profiles are the cost modes 3, 4, ...
//   LINK <externId> <level> <km/h> <oneway> <flags> <n> <x1> <y1> ... <xn> <yn> [<name>]
//                             one line object of the network: oneway 0 both ways, 1 from the
//                             first point to the last only, -1 from the last to the first only;
//                             flags are reject flag names separated by ',' ("-" for none)
// Cost modes: 1 distance in cm, 2 time in 1/100 s at the links' speeds, 3... the profiles.
#pragma once

#include <stdint.h>

// Unit of the graph coordinates (SIGeomUnit), as SmartIti_GetGraphUnit hands it out
struct SIGeomUnit
{
    double precisionMeter;
    int32_t isGeographic;
};
