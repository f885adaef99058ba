// Stand-in for the Win32 global memory functions (kernel32.dll: GlobalAlloc, GlobalLock,
// GlobalUnlock, GlobalFree, GlobalSize) through which add-ons hand raw blocks to the host, e.g.
// SmartIso's parameter blocks kept as the host's binary map resources (XgoCreateWrdResource,
// XgoGetWrdResource). SmartIso.dll.config maps the names to the win32_Global* exports; the host's
// stand-in (libXgo32.so) calls the same exports for the blocks it gives or takes.
//
// A handle is the address of a block below 4 GB (so that it fits in the int that the host's API
// takes): a 16-byte header (the size and the lock count), then the data, which GlobalLock gives.
#include "low_memory.h"

#include <string.h>

namespace
{
	const uint32_t GLOBAL_MAGIC = 0x474D454Du;
	const uint32_t GMEM_ZEROINIT = 0x0040u;

	struct GlobalBlock
	{
		uint32_t magic;
		uint32_t size;
		uint32_t locks;
		uint32_t reserved;
	};

	GlobalBlock* Block(void* hMem)
	{
		GlobalBlock* block = (GlobalBlock*)hMem;
		return block != 0 && block->magic == GLOBAL_MAGIC ? block : 0;
	}
}

// A block of dwBytes (zeroed with GMEM_ZEROINIT); its handle, or null when none can be had.
WIN32API void* win32_GlobalAlloc(uint32_t uFlags, size_t dwBytes)
{
	GlobalBlock* block = (GlobalBlock*)LowAlloc(sizeof(GlobalBlock) + dwBytes);
	if (block == 0)
		return 0;
	block->magic = GLOBAL_MAGIC;
	block->size = (uint32_t)dwBytes;
	block->locks = 0;
	block->reserved = 0;
	if ((uFlags & GMEM_ZEROINIT) != 0)
		memset(block + 1, 0, dwBytes);
	return block;
}

// The data of the block, or null for a handle that is not one.
WIN32API void* win32_GlobalLock(void* hMem)
{
	GlobalBlock* block = Block(hMem);
	if (block == 0)
		return 0;
	block->locks++;
	return block + 1;
}

// Nonzero while the block is still locked.
WIN32API int win32_GlobalUnlock(void* hMem)
{
	GlobalBlock* block = Block(hMem);
	if (block == 0 || block->locks == 0)
		return 0;
	block->locks--;
	return block->locks != 0;
}

// Null when the block is freed, else the handle.
WIN32API void* win32_GlobalFree(void* hMem)
{
	GlobalBlock* block = Block(hMem);
	if (block == 0)
		return hMem;
	block->magic = 0;
	LowFree(block);
	return 0;
}

// The size asked for the block, 0 for a handle that is not one.
WIN32API size_t win32_GlobalSize(void* hMem)
{
	GlobalBlock* block = Block(hMem);
	return block != 0 ? block->size : 0;
}
