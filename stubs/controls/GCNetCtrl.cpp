// Stand-in for the host's control windows behind VelviVia's GCFilter and GCClassList: the filter
// list (which objects: all, none, built-in lists, user lists, queries, views) and the list of the
// map's types, subtypes and fields, answering the messages 0x43C to 0x450 that Module.cs (and the
// bridge's FilterCtl_* / TSTFCtl_* calls) send them. Also the native half of the GCNetCtrl module
// that creates them (CFilterCtl::Create, CTSTFCtl::Create, CWnd::DestroyWindow, operator new and
// delete) and the user32 calls made on those windows (SendMessageA, DestroyWindow).
// A window is a handle (a small int) that keys the control's state: its map, flags, entries and
// selection. Nothing is drawn. The map is read through the host's exported Xgo* functions
// (libXgo32.so in the same folder).
#include <dlfcn.h>
#include <stddef.h>
#include <stdint.h>
#include <string.h>
#include <sys/mman.h>
#include <map>
#include <string>
#include <vector>

#define EXPORT extern "C" __attribute__((visibility("default")))

// ---------------------------------------------------------------------------------------------
// operator new / delete of the module: memory below 4 GB, since its pointers travel in 32-bit
// message arguments.

namespace
{
	const size_t ArenaSize = 16 * 1024 * 1024;
	char* g_arena = 0;
	size_t g_arenaUsed = 0;
	// Freed blocks by their rounded size; each block starts with its size.
	std::map<size_t, std::vector<char*> > g_freeBlocks;

	char* ReserveArena()
	{
		for (uintptr_t hint = 0x30000000; hint < 0xF0000000; hint += 0x10000000)
		{
			void* p = mmap((void*)hint, ArenaSize, PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS, -1, 0);
			if (p == MAP_FAILED)
				continue;
			if ((uintptr_t)p + ArenaSize <= 0x100000000ULL)
				return (char*)p;
			munmap(p, ArenaSize);
		}
		return 0;
	}
}

EXPORT void* LowNew(unsigned size) __asm__("new");
EXPORT void LowDelete(void* p) __asm__("delete");

EXPORT void* LowNew(unsigned size)
{
	size_t rounded = (size + 15) & ~(size_t)15;
	std::vector<char*>& freeList = g_freeBlocks[rounded];
	char* block;
	if (!freeList.empty())
	{
		block = freeList.back();
		freeList.pop_back();
	}
	else
	{
		if (g_arena == 0)
			g_arena = ReserveArena();
		if (g_arena == 0 || g_arenaUsed + rounded + 16 > ArenaSize)
			return 0;
		block = g_arena + g_arenaUsed;
		g_arenaUsed += rounded + 16;
		*(size_t*)block = rounded;
	}
	memset(block + 16, 0, rounded);
	return block + 16;
}

EXPORT void LowDelete(void* p)
{
	if (p == 0)
		return;
	char* block = (char*)p - 16;
	g_freeBlocks[*(size_t*)block].push_back(block);
}

// ---------------------------------------------------------------------------------------------
// The host's map, through its exported functions.

namespace
{
	void* HostFunction(const char* name)
	{
		static void* host = 0;
		if (host == 0)
		{
			Dl_info info;
			if (dladdr((void*)&HostFunction, &info) && info.dli_fname)
			{
				std::string path = info.dli_fname;
				size_t slash = path.rfind('/');
				path = (slash == std::string::npos ? std::string() : path.substr(0, slash + 1)) + "libXgo32.so";
				host = dlopen(path.c_str(), RTLD_LAZY);
			}
			if (host == 0)
				host = dlopen("libXgo32.so", RTLD_LAZY);
			if (host == 0)
				return 0;
		}
		return dlsym(host, name);
	}

	// Calls an Xgo* function that returns an int; 0 when the host does not export it.
	template <class... Args> int Xgo(const char* name, Args... args)
	{
		typedef int (*Function)(Args...);
		Function function = (Function)HostFunction(name);
		return function ? function(args...) : 0;
	}
}

// ---------------------------------------------------------------------------------------------
// The controls.

namespace
{
	// FILTER_KIND (TalviBex) and the built-in lists (LIST_PREDEF).
	enum { KIND_ALLOBJECTS = 1, KIND_NOOBJECTS = 2, KIND_LISTS = 3, KIND_QUERIES = 4, KIND_VIEWS = 5 };
	enum { LIST_SELECTION = -1, LIST_MEMORY = -2 };
	// FILTERCTL_FLAGS (VelviVia.GCFilter).
	enum { FCF_ALLOBJECTS = 0x1, FCF_NOOBJECTS = 0x2, FCF_BUILTINLISTS = 0x4, FCF_LISTS = 0x8,
		FCF_QUERIES = 0x10, FCF_VIEWS = 0x20, FCF_EVENEMPTY = 0x40 };
	// TSTF_OPTIONS (TalviBex), TSTF_FILTER (VelviVia.GCClassList) and the multi-select flag.
	enum { TSTF_TYPES = 0x1, TSTF_LOCALSUBTYPES = 0x2, TSTF_FIELDS = 0x4, TSTF_GLOBALFIELDS = 0x8,
		TSTF_ANYTYPE = 0x80 };
	enum { TSTFF_TEXT = 0x1, TSTFF_POINT = 0x2, TSTFF_LINE = 0x4, TSTFF_POLYGON = 0x8 };
	enum { TSTF_MULTISELECT = 0x4 };
	// Subtype kinds of the host (its geometry kinds).
	enum { GEOM_POINT = 1, GEOM_LINE = 2, GEOM_TEXT = 3, GEOM_POLY = 4 };

	// Messages (WM_USER + n).
	enum
	{
		FILTER_SETMAP = 0x43C, FILTER_SETFLAGS = 0x43D, FILTER_SETFILTER = 0x43E, FILTER_GETFILTER = 0x43F,
		FILTER_REFRESHLIST = 0x440,
		TSTF_REFRESH = 0x446, TSTF_SETMAP = 0x447, TSTF_SETFLAGS = 0x448, TSTF_SETOPTIONS = 0x449,
		TSTF_GETSELCOUNT = 0x44A, TSTF_SELECTITEM = 0x44D, TSTF_GETCURSEL = 0x44F, TSTF_SETFILTER = 0x450
	};

	struct TSTFNode
	{
		unsigned short wType;
		unsigned short wSubType;
		int FLDID;
	};

	struct Entry
	{
		int kind;
		int id;
	};

	struct Control
	{
		bool isFilter;
		bool isCombo;
		int map;
		int flags;
		int options;
		int filter;
		// Filter control: its entries; class list: its nodes. current is an index or -1.
		std::vector<Entry> entries;
		std::vector<TSTFNode> nodes;
		std::vector<bool> selected;
		int current;
		// The module's control object that owns the window, told of the user's selections.
		void* object;
	};

	std::map<int, Control> g_controls;
	int g_nextHandle = 0x1000;
	// The module's handler of the controls' selection notices (raises SelectionChanged).
	void (*g_selectionChangedProc)(void* object) = 0;

	bool SameNode(const TSTFNode& a, const TSTFNode& b)
	{
		return a.wType == b.wType && a.wSubType == b.wSubType && a.FLDID == b.FLDID;
	}

	void FillFilter(Control& control)
	{
		Entry previous = { 0, 0 };
		if (control.current >= 0)
			previous = control.entries[control.current];
		control.entries.clear();
		control.current = -1;
		if (control.map == 0)
			return;
		bool evenEmpty = (control.flags & FCF_EVENEMPTY) != 0;
		if (control.flags & FCF_ALLOBJECTS)
			control.entries.push_back(Entry{ KIND_ALLOBJECTS, 0 });
		if (control.flags & FCF_NOOBJECTS)
			control.entries.push_back(Entry{ KIND_NOOBJECTS, 0 });
		if (control.flags & FCF_BUILTINLISTS)
		{
			control.entries.push_back(Entry{ KIND_LISTS, LIST_SELECTION });
			control.entries.push_back(Entry{ KIND_LISTS, LIST_MEMORY });
		}
		if (control.flags & FCF_LISTS)
		{
			for (int id = Xgo("XgoList_GetFirst", control.map); id != 0; id = Xgo("XgoList_GetNext", control.map, id))
			{
				int list = Xgo("XgoList_GetList", control.map, id);
				if (evenEmpty || (list != 0 && Xgo("XgoNumberOfObjectsInList", control.map, list) > 0))
					control.entries.push_back(Entry{ KIND_LISTS, id });
				if (list != 0)
					Xgo("XgoDeleteList", control.map, list);
			}
		}
		if (control.flags & FCF_QUERIES)
		{
			for (int id = Xgo("XgoGetFirstQuery", control.map); id != 0; id = Xgo("XgoGetNextQuery", control.map, id))
				control.entries.push_back(Entry{ KIND_QUERIES, id });
		}
		if (control.flags & FCF_VIEWS)
		{
			for (int id = Xgo("XgoGetFirstView", control.map); id != 0; id = Xgo("XgoGetNextView", control.map, id))
				control.entries.push_back(Entry{ KIND_VIEWS, id });
		}
		for (size_t i = 0; i < control.entries.size(); i++)
		{
			if (control.entries[i].kind == previous.kind && control.entries[i].id == previous.id)
				control.current = (int)i;
		}
	}

	// Whether the subtype's objects are of a kind that the control's TSTF_FILTER keeps.
	bool KindPasses(const Control& control, unsigned type, unsigned subType)
	{
		if (control.filter == 0)
			return true;
		int bit = 0;
		switch (Xgo("XgoGetSubTypeKind", control.map, type, subType))
		{
		case GEOM_TEXT: bit = TSTFF_TEXT; break;
		case GEOM_POINT: bit = TSTFF_POINT; break;
		case GEOM_LINE: bit = TSTFF_LINE; break;
		case GEOM_POLY: bit = TSTFF_POLYGON; break;
		}
		return (control.filter & bit) != 0;
	}

	void AddFields(Control& control, unsigned type, unsigned subType)
	{
		for (int field = Xgo("XgoGetFirstField", control.map, type, subType); field != 0;
			field = Xgo("XgoGetNextField", control.map, type, subType, field))
			control.nodes.push_back(TSTFNode{ (unsigned short)type, (unsigned short)subType, field });
	}

	void FillClassList(Control& control)
	{
		std::vector<TSTFNode> previous;
		for (size_t i = 0; i < control.nodes.size(); i++)
		{
			if (control.selected[i])
				previous.push_back(control.nodes[i]);
		}
		TSTFNode previousCurrent = { 0, 0, 0 };
		bool hadCurrent = control.current >= 0;
		if (hadCurrent)
			previousCurrent = control.nodes[control.current];
		control.nodes.clear();
		control.current = -1;
		if (control.map != 0)
		{
			if (control.options & TSTF_ANYTYPE)
				control.nodes.push_back(TSTFNode{ 0, 0, 0 });
			if (control.options & TSTF_GLOBALFIELDS)
				AddFields(control, 0, 0);
			for (int type = Xgo("XgoGetFirstType", control.map); type != 0;
				type = Xgo("XgoGetNextType", control.map, (unsigned)type))
			{
				// A type is listed when one of its subtypes passes the filter.
				std::vector<int> subTypes;
				for (int subType = Xgo("XgoGetFirstSubType", control.map, (unsigned)type); subType != 0;
					subType = Xgo("XgoGetNextSubType", control.map, (unsigned)type, (unsigned)subType))
				{
					if (KindPasses(control, type, subType))
						subTypes.push_back(subType);
				}
				if (subTypes.empty() && control.filter != 0)
					continue;
				if (control.options & TSTF_TYPES)
				{
					control.nodes.push_back(TSTFNode{ (unsigned short)type, 0, 0 });
					if ((control.options & TSTF_FIELDS) && !(control.options & TSTF_LOCALSUBTYPES))
						AddFields(control, type, 0);
				}
				if (control.options & TSTF_LOCALSUBTYPES)
				{
					for (size_t i = 0; i < subTypes.size(); i++)
					{
						control.nodes.push_back(TSTFNode{ (unsigned short)type, (unsigned short)subTypes[i], 0 });
						if (control.options & TSTF_FIELDS)
							AddFields(control, type, subTypes[i]);
					}
				}
			}
		}
		control.selected.assign(control.nodes.size(), false);
		for (size_t i = 0; i < control.nodes.size(); i++)
		{
			for (size_t j = 0; j < previous.size(); j++)
			{
				if (SameNode(control.nodes[i], previous[j]))
					control.selected[i] = true;
			}
			if (hadCurrent && SameNode(control.nodes[i], previousCurrent))
				control.current = (int)i;
		}
	}

	int CreateControl(bool isFilter, int bIsCombo)
	{
		Control control;
		control.isFilter = isFilter;
		control.isCombo = bIsCombo != 0;
		control.map = 0;
		control.flags = 0;
		control.options = 0;
		control.filter = 0;
		control.current = -1;
		control.object = 0;
		int hWnd = g_nextHandle;
		g_nextHandle += 4;
		g_controls[hWnd] = control;
		return hWnd;
	}

	// Layout of the module's control object (CGC_MFCCtl): the CWnd's own handle at 32, the host
	// control's handle at 84, the gcroot handles at 92 and 96 (filled by the managed side).
	struct ControlObject
	{
		char wnd[32];
		int32_t m_hWnd;
		char members[48];
		int32_t hWndCtl;
		int32_t bIsCombo;
		int32_t gcSelectionChanged;
		int32_t gcControl;
	};
	static_assert(offsetof(ControlObject, m_hWnd) == 32, "CWnd handle at 32");
	static_assert(offsetof(ControlObject, hWndCtl) == 84, "control handle at 84");
	static_assert(offsetof(ControlObject, gcSelectionChanged) == 92, "gcroot at 92");
	static_assert(sizeof(ControlObject) == 100, "object of 100 bytes");

	ControlObject* CreateObject(bool isFilter, int bIsCombo)
	{
		ControlObject* object = (ControlObject*)LowNew(sizeof(ControlObject));
		if (object == 0)
			return 0;
		object->hWndCtl = CreateControl(isFilter, bIsCombo);
		object->bIsCombo = bIsCombo;
		g_controls[object->hWndCtl].object = object;
		return object;
	}
}

EXPORT void* CFilterCtl_Create(int bIsCombo)
{
	return CreateObject(true, bIsCombo);
}

EXPORT void* CTSTFCtl_Create(int bIsCombo)
{
	return CreateObject(false, bIsCombo);
}

EXPORT int DestroyWindow(void* hWnd)
{
	return g_controls.erase((int)(intptr_t)hWnd) != 0;
}

// CWnd::DestroyWindow: the module's own window (none here unless its handle was set).
EXPORT int WndDestroyWindow(void* pWnd)
{
	ControlObject* object = (ControlObject*)pWnd;
	if (object == 0 || object->m_hWnd == 0)
		return 0;
	int result = DestroyWindow((void*)(intptr_t)object->m_hWnd);
	object->m_hWnd = 0;
	return result;
}

EXPORT int SendMessageA(void* hWnd, unsigned msg, unsigned wParam, int lParam)
{
	std::map<int, Control>::iterator it = g_controls.find((int)(intptr_t)hWnd);
	if (it == g_controls.end())
		return 0;
	Control& control = it->second;
	// Pointers come in 32-bit arguments: memory below 4 GB.
	void* lpParam = (void*)(uintptr_t)(unsigned)lParam;
	void* wpParam = (void*)(uintptr_t)wParam;
	if (control.isFilter)
	{
		switch (msg)
		{
		case FILTER_SETMAP:
			control.map = lParam;
			return 0;
		case FILTER_SETFLAGS:
			control.flags = lParam;
			return 0;
		case FILTER_REFRESHLIST:
			FillFilter(control);
			return (int)control.entries.size();
		case FILTER_SETFILTER:
		{
			// The entry of this kind and ID, else the first of the kind.
			int found = -1;
			for (size_t i = 0; i < control.entries.size() && found < 0; i++)
			{
				if (control.entries[i].kind == (int)wParam && control.entries[i].id == lParam)
					found = (int)i;
			}
			for (size_t i = 0; i < control.entries.size() && found < 0; i++)
			{
				if (control.entries[i].kind == (int)wParam)
					found = (int)i;
			}
			if (found >= 0)
				control.current = found;
			return found;
		}
		case FILTER_GETFILTER:
			if (control.current < 0)
				return 0;
			if (wpParam)
				*(int*)wpParam = control.entries[control.current].kind;
			if (lpParam)
				*(int*)lpParam = control.entries[control.current].id;
			return 1;
		}
		return 0;
	}
	switch (msg)
	{
	case TSTF_SETMAP:
		control.map = lParam;
		return 0;
	case TSTF_SETFLAGS:
		control.flags = lParam;
		return 0;
	case TSTF_SETOPTIONS:
		control.options = lParam;
		return 0;
	case TSTF_SETFILTER:
		control.filter = lParam;
		return 0;
	case TSTF_REFRESH:
		FillClassList(control);
		return (int)control.nodes.size();
	case TSTF_GETSELCOUNT:
	{
		int count = 0;
		for (size_t i = 0; i < control.selected.size(); i++)
			count += control.selected[i] ? 1 : 0;
		return count;
	}
	case TSTF_SELECTITEM:
	{
		const TSTFNode* node = (const TSTFNode*)lpParam;
		if (node == 0)
			return -1;
		for (size_t i = 0; i < control.nodes.size(); i++)
		{
			if (SameNode(control.nodes[i], *node))
			{
				if (!(control.flags & TSTF_MULTISELECT))
					control.selected.assign(control.nodes.size(), false);
				control.selected[i] = true;
				control.current = (int)i;
				return (int)i;
			}
		}
		return -1;
	}
	case TSTF_GETCURSEL:
	{
		TSTFNode* node = (TSTFNode*)lpParam;
		if (node == 0)
			return 0;
		if (control.current < 0)
		{
			node->wType = 0;
			node->wSubType = 0;
			node->FLDID = 0;
			return 0;
		}
		*node = control.nodes[control.current];
		return 1;
	}
	}
	return 0;
}

EXPORT void GCNetCtrl_SetSelectionChangedProc(void (*proc)(void* object))
{
	g_selectionChangedProc = proc;
}

// ---------------------------------------------------------------------------------------------
// What the user sees and does in the host's control windows, for the host's example program:
// the windows in creation order, their items, and a click on an item.

EXPORT int GCNetCtrl_GetNextControl(int hWndPrevious)
{
	std::map<int, Control>::iterator it = g_controls.upper_bound(hWndPrevious);
	return it == g_controls.end() ? 0 : it->first;
}

EXPORT int GCNetCtrl_GetItemCount(int hWnd)
{
	std::map<int, Control>::iterator it = g_controls.find(hWnd);
	if (it == g_controls.end())
		return 0;
	return (int)(it->second.isFilter ? it->second.entries.size() : it->second.nodes.size());
}

// Item index: a filter entry gives {kind, ID, 0} and returns 1, a class list node gives
// {type, subtype, field ID} and returns 2; 0 when there is no such item.
EXPORT int GCNetCtrl_GetItem(int hWnd, int index, int* lpValues)
{
	if (index < 0 || index >= GCNetCtrl_GetItemCount(hWnd))
		return 0;
	Control& control = g_controls[hWnd];
	if (control.isFilter)
	{
		lpValues[0] = control.entries[index].kind;
		lpValues[1] = control.entries[index].id;
		lpValues[2] = 0;
		return 1;
	}
	lpValues[0] = control.nodes[index].wType;
	lpValues[1] = control.nodes[index].wSubType;
	lpValues[2] = control.nodes[index].FLDID;
	return 2;
}

// The user clicks item index: it becomes the selection (added to it in a multi-select list) and
// the module hears of the change.
EXPORT int GCNetCtrl_ClickItem(int hWnd, int index)
{
	if (index < 0 || index >= GCNetCtrl_GetItemCount(hWnd))
		return 0;
	Control& control = g_controls[hWnd];
	if (!control.isFilter && !(control.flags & TSTF_MULTISELECT))
		control.selected.assign(control.nodes.size(), false);
	if (!control.isFilter)
		control.selected[index] = true;
	control.current = index;
	if (g_selectionChangedProc != 0 && control.object != 0)
		g_selectionChangedProc(control.object);
	return 1;
}
