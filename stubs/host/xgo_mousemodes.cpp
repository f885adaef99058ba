// Stand-in for the host program's API (Xgo32.dll): the mouse modes that add-ons add to the host.
// An add-on hands in a procedure (the bridge's GCMouseMode_Proc_N) and the events it accepts; the
// host gives the mode an ID and, while the mode is in use, calls the procedure with the map, the
// map window and each window message (WM_MOUSEMOVE to WM_MOUSEWHEEL, WM_SETCURSOR, and the host's
// own mode messages: 0x8000 init, 0x8001 is activable, 0x8002 start, 0x8003 end, 0x8004 the
// activated map is changing). An add-on puts a mode in use with XgoSetMouseMode (XgoGetMouseMode
// gives it); the host's start calls a mode through XgoHost_CallMouseMode.
#include "host_model.h"

#include <stdio.h>

// The procedure of a mouse mode (stdcall on the 32-bit host; one convention here).
typedef int (*MouseModeProc)(int xgoMapID, void* hWindow, unsigned int wMsg, unsigned int wParam, int lParam);

struct MouseMode
{
	int id;
	MouseModeProc proc;
	int flags;
};

enum { MOUSEMODE_FIRST_ID = 0x1000 };

static std::vector<MouseMode> g_mouseModes;

// Adds a mouse mode: lFlags holds the accepted events (MouseAcceptedEvents), bit 29 a meta mode.
// Gives the mode's ID, or 0 when there is no procedure.
XGOAPI int XgoAddMouseMode(void* lpfnMouseModeProc, int lFlags)
{
	if (lpfnMouseModeProc == 0)
		return 0;
	MouseMode mode;
	mode.id = MOUSEMODE_FIRST_ID + (int)g_mouseModes.size();
	mode.proc = (MouseModeProc)lpfnMouseModeProc;
	mode.flags = lFlags;
	g_mouseModes.push_back(mode);
	return mode.id;
}

// The accepted event (MouseAcceptedEvents) that a window message needs: the left, middle and
// right button messages, the moves, the cursor and the wheel; the host's own messages need none.
static int AcceptedEventOf(unsigned int wMsg)
{
	switch (wMsg)
	{
	case 0x200: return 0x08;
	case 0x201: case 0x202: case 0x203: return 0x01;
	case 0x204: case 0x205: case 0x206: return 0x04;
	case 0x207: case 0x208: case 0x209: return 0x02;
	case 0x20A: return 0x20;
	case 0x020: return 0x10;
	}
	return 0;
}

// For the host's start: passes a message to the mode's procedure in the map's active view and
// gives its answer; 0 for an unknown mode, or when the mode does not accept the message's event
// (the host does not send it then).
XGOAPI int XgoHost_CallMouseMode(int lModeID, int xgoMapID, unsigned int wMsg, unsigned int wParam, int lParam)
{
	for (size_t i = 0; i < g_mouseModes.size(); i++)
		if (g_mouseModes[i].id == lModeID)
		{
			int event = AcceptedEventOf(wMsg);
			if (event != 0 && (g_mouseModes[i].flags & event) == 0)
				return 0;
			Map* map = FindMap(xgoMapID);
			View* view = map != 0 ? ActiveView(map) : 0;
			long hWnd = view != 0 ? (xgoMapID << 16) | 0x8000 | view->id : 0;
			return g_mouseModes[i].proc(xgoMapID, (void*)hWnd, wMsg, wParam, lParam);
		}
	return 0;
}

// For the host's start (the size it needs, with the ending zero): one line per mouse mode: ID,
// flags (hexadecimal).
XGOAPI int XgoHost_GetMouseModes(char* buffer, int size)
{
	std::string text;
	char line[64];
	for (size_t i = 0; i < g_mouseModes.size(); i++)
	{
		snprintf(line, sizeof line, "%d\t%x\n", g_mouseModes[i].id, (unsigned)g_mouseModes[i].flags);
		text += line;
	}
	if (buffer != 0)
		CopyOut(text, buffer, size);
	return (int)text.size() + 1;
}

// The mouse mode in use: 0 for the host's own selection mode, else the ID of an add-on's mode.
static int g_currentMouseMode = 0;

XGOAPI int XgoGetMouseMode()
{
	return g_currentMouseMode;
}

// Puts a mouse mode in use (lFlags: context dependent, unused here), as the user's choice in the
// host's tool bar does: an add-on's mode is asked first whether it can start (it may refuse:
// 0 then), the mode in use hears that it ends, then the new mode that it starts, in the
// current map. 0 for an unknown mode.
XGOAPI int XgoSetMouseMode(int lModeID, int lFlags)
{
	bool known = lModeID == 0;
	for (size_t i = 0; i < g_mouseModes.size(); i++)
		known |= g_mouseModes[i].id == lModeID;
	if (!known)
		return 0;
	int former = g_currentMouseMode;
	if (lModeID == former)
		return 1;
	if (lModeID != 0 && XgoHost_CallMouseMode(lModeID, g_currentMap, 0x8001, (unsigned)former, 0) == 0)
		return 0;
	if (former != 0)
		XgoHost_CallMouseMode(former, g_currentMap, 0x8003, (unsigned)lModeID, 0);
	g_currentMouseMode = lModeID;
	if (lModeID != 0)
		XgoHost_CallMouseMode(lModeID, g_currentMap, 0x8002, (unsigned)former, 0);
	return 1;
}
