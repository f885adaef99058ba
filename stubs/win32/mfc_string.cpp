// Stand-in for MFC's CString and ATL's CAtlString of the 32-bit bridge module (mfc80.dll):
// construct (??0?$CStringT@...@@QAE@XZ, ??0CAtlString@ATL@@QAE@XZ), assign a C string
// (??4CAtlString@ATL@@QAEAAV01@PBD@Z), read it (?GetString@CAtlStringMgr@ATL@@QAEPBDXZ),
// GetBufferSetLength (?GetBufferSetLength@?$CSimpleStringT@D$00@ATL@@QAEPADH@Z) and destruct
// (??1?$CStringT@...@@QAE@XZ, ??1CAtlString@ATL@@QAE@XZ). TalteVel.dll.config maps the mangled
// names to the plain names exported here.
//
// As in the 32-bit module, the string object is 4 bytes: the address of its characters, below
// 4 GB. The characters follow a header with the length and the room for characters.
#include "low_memory.h"

#include <string.h>

namespace
{
	struct StringData
	{
		int length;
		int capacity;
	};

	StringData* DataOf(void* self)
	{
		uint32_t chars = *(uint32_t*)self;
		return chars == 0 ? 0 : (StringData*)FromLow(chars) - 1;
	}

	char* CharsOf(StringData* data)
	{
		return (char*)(data + 1);
	}

	// Room for at least capacity characters and the ending zero, keeping the present text.
	char* Reserve(void* self, int capacity)
	{
		StringData* data = DataOf(self);
		if (data != 0 && data->capacity >= capacity)
			return CharsOf(data);
		StringData* grown = (StringData*)LowAlloc(sizeof(StringData) + (size_t)capacity + 1);
		if (grown == 0)
			return 0;
		grown->length = 0;
		grown->capacity = capacity;
		CharsOf(grown)[0] = 0;
		if (data != 0)
		{
			memcpy(CharsOf(grown), CharsOf(data), (size_t)data->length + 1);
			grown->length = data->length;
			LowFree(data);
		}
		*(uint32_t*)self = ToLow(CharsOf(grown));
		return CharsOf(grown);
	}
}

// The constructor of an empty string.
WIN32API void* mfc_string_construct(void* self)
{
	*(uint32_t*)self = 0;
	Reserve(self, 0);
	return self;
}

// operator=(const char*): a null pointer gives the empty string.
WIN32API void* mfc_string_assign(void* self, const char* text)
{
	int length = text == 0 ? 0 : (int)strlen(text);
	char* chars = Reserve(self, length);
	if (chars == 0)
		return self;
	memmove(chars, text == 0 ? "" : text, (size_t)length);
	chars[length] = 0;
	DataOf(self)->length = length;
	return self;
}

// GetString: the characters, ending with a zero.
WIN32API const char* mfc_string_get(void* self)
{
	StringData* data = DataOf(self);
	return data == 0 ? "" : CharsOf(data);
}

// GetBufferSetLength: a buffer of length characters (and the ending zero) for the caller to
// write into; the text already there is kept up to that length. Null when the room can't be had.
WIN32API char* mfc_string_get_buffer_set_length(void* self, int length)
{
	if (length < 0)
		return 0;
	char* chars = Reserve(self, length);
	if (chars == 0)
		return 0;
	StringData* data = DataOf(self);
	if (data->length > length)
		chars[length] = 0;
	else
		memset(chars + data->length, 0, (size_t)(length - data->length) + 1);
	data->length = length;
	return chars;
}

// The destructor.
WIN32API void mfc_string_destruct(void* self)
{
	StringData* data = DataOf(self);
	if (data != 0)
		LowFree(data);
	*(uint32_t*)self = 0;
}
