// Stand-in for the 32-bit Windows process heap, as the bridge's CRT and MFC stand-ins of this
// folder use it: blocks whose addresses fit in 32 bits, since the bridge keeps pointers in 4-byte
// ints (in 32-bit layouts kept unchanged on a 64-bit machine). Internal to libWin32.so.
#ifndef WIN32_LOW_MEMORY_H
#define WIN32_LOW_MEMORY_H

#include <stddef.h>
#include <stdint.h>

#define WIN32API extern "C" __attribute__((visibility("default")))

// A block of at least size bytes below 4 GB, 16-byte aligned, or null when none can be had.
void* LowAlloc(size_t size);
// Frees a block of LowAlloc; a null pointer is ignored. Returns false when p is not one of its
// blocks (the caller then frees it elsewhere).
bool LowFree(void* p);
// The usable size of a block of LowAlloc.
size_t LowSize(void* p);

// A pointer as the 32-bit module keeps it, and back.
static inline uint32_t ToLow(const void* p) { return (uint32_t)(uintptr_t)p; }
static inline void* FromLow(uint32_t value) { return (void*)(uintptr_t)value; }

#endif
