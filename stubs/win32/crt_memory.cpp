// Stand-in for the C and C++ runtime's heap of the 32-bit bridge module (msvcrt.dll): operator new
// (??2@YAPAXI@Z), operator delete (??3@YAXPAX@Z), malloc and free. Every block lies below 4 GB, so
// that the pointers the bridge keeps in 4-byte ints stay whole. TalteVel.dll.config maps the
// mangled names to the plain names exported here.
//
// The blocks come from regions mapped below 4 GB (mmap with a low address hint, checked), carved
// into power-of-two size classes from 16 bytes to 1 MB with one free list per class; a larger
// block has a region of its own, unmapped when it is freed.
#include "low_memory.h"

#include <stdlib.h>
#include <string.h>
#include <sys/mman.h>

#include <mutex>
#include <vector>

namespace
{
	const uint64_t LIMIT_4GB = 0x100000000ull;
	const size_t CHUNK_SIZE = 64u << 20;
	const int MIN_CLASS = 4;    // 16 bytes
	const int MAX_CLASS = 20;   // 1 MB
	const uint32_t BLOCK_MAGIC = 0x4C4F5742u;

	// Put before every block: its size class (or 0 for a block with its own region) and the
	// usable size; 16 bytes, so that the block stays 16-byte aligned.
	struct BlockHeader
	{
		uint32_t sizeClass;
		uint32_t magic;
		uint64_t size;
	};

	struct Region
	{
		uintptr_t start;
		size_t size;
	};

	std::mutex g_lock;
	std::vector<Region> g_regions;
	BlockHeader* g_freeLists[MAX_CLASS + 1];
	uintptr_t g_next = 0;
	uintptr_t g_end = 0;
	uintptr_t g_hint = 0x10000000u;

	// Maps size bytes below 4 GB: tries the hints upward from 256 MB until the kernel places the
	// region there.
	void* MapLow(size_t size)
	{
		for (int attempt = 0; attempt < 56; attempt++)
		{
			if (g_hint + size > LIMIT_4GB)
				g_hint = 0x10000000u;
			int flags = MAP_PRIVATE | MAP_ANONYMOUS | MAP_NORESERVE;
#ifdef MAP_32BIT
			flags |= MAP_32BIT;
#endif
			void* p = mmap((void*)g_hint, size, PROT_READ | PROT_WRITE, flags, -1, 0);
			if (p == MAP_FAILED)
				return 0;
			if ((uint64_t)(uintptr_t)p + size <= LIMIT_4GB)
			{
				g_hint = (uintptr_t)p + size;
				return p;
			}
			munmap(p, size);
			g_hint += CHUNK_SIZE;
		}
		return 0;
	}

	int SizeClass(size_t size)
	{
		int sizeClass = MIN_CLASS;
		while (((size_t)1 << sizeClass) < size)
			sizeClass++;
		return sizeClass;
	}

	BlockHeader* Header(void* p)
	{
		return (BlockHeader*)p - 1;
	}

	bool InRegions(void* p)
	{
		uintptr_t address = (uintptr_t)p;
		for (size_t i = 0; i < g_regions.size(); i++)
		{
			if (address >= g_regions[i].start && address < g_regions[i].start + g_regions[i].size)
				return true;
		}
		return false;
	}
}

void* LowAlloc(size_t size)
{
	std::lock_guard<std::mutex> guard(g_lock);
	if (size == 0)
		size = 1;
	if (size > ((size_t)1 << MAX_CLASS))
	{
		size_t pageSize = 4096;
		size_t total = (size + sizeof(BlockHeader) + pageSize - 1) / pageSize * pageSize;
		void* region = MapLow(total);
		if (region == 0)
			return 0;
		Region entry = { (uintptr_t)region, total };
		g_regions.push_back(entry);
		BlockHeader* header = (BlockHeader*)region;
		header->sizeClass = 0;
		header->magic = BLOCK_MAGIC;
		header->size = size;
		return header + 1;
	}
	int sizeClass = SizeClass(size);
	BlockHeader* header = g_freeLists[sizeClass];
	if (header != 0)
	{
		g_freeLists[sizeClass] = *(BlockHeader**)(header + 1);
	}
	else
	{
		size_t blockSize = sizeof(BlockHeader) + ((size_t)1 << sizeClass);
		if (g_next + blockSize > g_end)
		{
			void* chunk = MapLow(CHUNK_SIZE);
			if (chunk == 0)
				return 0;
			Region entry = { (uintptr_t)chunk, CHUNK_SIZE };
			g_regions.push_back(entry);
			g_next = (uintptr_t)chunk;
			g_end = g_next + CHUNK_SIZE;
		}
		header = (BlockHeader*)g_next;
		g_next += blockSize;
	}
	header->sizeClass = (uint32_t)sizeClass;
	header->magic = BLOCK_MAGIC;
	header->size = (uint64_t)1 << sizeClass;
	return header + 1;
}

bool LowFree(void* p)
{
	if (p == 0)
		return true;
	std::lock_guard<std::mutex> guard(g_lock);
	if (!InRegions(p))
		return false;
	BlockHeader* header = Header(p);
	if (header->magic != BLOCK_MAGIC)
		return true;
	header->magic = 0;
	if (header->sizeClass == 0)
	{
		for (size_t i = 0; i < g_regions.size(); i++)
		{
			if (g_regions[i].start == (uintptr_t)header)
			{
				munmap(header, g_regions[i].size);
				g_regions.erase(g_regions.begin() + i);
				break;
			}
		}
		return true;
	}
	*(BlockHeader**)(header + 1) = g_freeLists[header->sizeClass];
	g_freeLists[header->sizeClass] = header;
	return true;
}

size_t LowSize(void* p)
{
	return p == 0 ? 0 : (size_t)Header(p)->size;
}

// operator new (??2@YAPAXI@Z): the module's objects (the add-on manager, its gcroots, XgoApi's
// mutex, locks and strings).
WIN32API void* crt_operator_new(uint32_t size)
{
	return LowAlloc(size);
}

// operator delete (??3@YAXPAX@Z).
WIN32API void crt_operator_delete(void* p)
{
	if (!LowFree(p))
		free(p);
}

// malloc of the bridge: parameter records whose text pointers are kept in 4 bytes.
WIN32API void* crt_malloc(uint32_t size)
{
	return LowAlloc(size);
}

// free of the bridge; a block that the C library gave (none of the bridge's) goes back to it.
WIN32API void crt_free(void* p)
{
	if (!LowFree(p))
		free(p);
}
