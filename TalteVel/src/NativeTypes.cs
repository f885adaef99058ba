using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// Native C++ types of the bridge module, as the managed code reaches them: through pointers only.
// Each Size is the object's size in the 32-bit module, so offsets read from these pointers hold
// (pointers are kept in 4-byte ints, as the module was built for 32-bit Windows). A type whose
// size the code never depends on keeps the smallest size that covers the offsets it reads.

// MFC

/// <summary>
/// MFC CString: one pointer to the character data.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
internal struct CString
{
	public unsafe sbyte* GetBufferSetLength(int nNewLength)
	{
		fixed (CString* self = &this)
		{
			return Module1.StringGetBufferSetLength(self, nNewLength);
		}
	}

	public unsafe void Destruct()
	{
		fixed (CString* self = &this)
		{
			Module1.StringDestruct(self);
		}
	}
}

/// <summary>
/// MFC CSyncObject: virtual table and the handle of the synchronisation object.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct CSyncObject
{
}

/// <summary>
/// MFC CMutex adds no field to CSyncObject.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct CMutex
{
	public unsafe void Destruct()
	{
		fixed (CMutex* self = &this)
		{
			Module1.MutexDestruct(self);
		}
	}
}

/// <summary>
/// MFC CSingleLock: the synchronisation object, its handle and the acquired flag.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 12)]
[NativeCppClass]
internal struct CSingleLock
{
	public unsafe int Lock(uint dwTimeOut)
	{
		fixed (CSingleLock* self = &this)
		{
			return Module1.SingleLockLock(self, dwTimeOut);
		}
	}

	public unsafe void Destruct()
	{
		fixed (CSingleLock* self = &this)
		{
			Module1.SingleLockDestroy(self);
		}
	}
}

/// <summary>
/// MFC CArchive: the file name string sits at offset 20.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 72)]
[NativeCppClass]
internal struct CArchive
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct CDumpContext
{
}

// COM

/// <summary>
/// _bstr_t holds one pointer to its shared Data_t block.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
internal struct _bstr_t
{
	/// <summary>
	/// Wide string, narrow string and the reference count at offset 8.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[NativeCppClass]
	internal struct Data_t
	{
	}
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct _variant_t
{
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct tagVARIANT
{
}

// Win32

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct HWND__
{
	public int unused;
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct HDC__
{
	public int unused;
}

/// <summary>
/// Public because wNativeEntries hands it out from a public method.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
public struct HINSTANCE__
{
	public int unused;
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct HICON__
{
	public int unused;
}

[StructLayout(LayoutKind.Sequential)]
internal struct tagRECT
{
	public int left;
	public int top;
	public int right;
	public int bottom;
}

[StructLayout(LayoutKind.Sequential)]
internal struct tagPOINT
{
	public int x;
	public int y;
}

/// <summary>
/// The exception record and the context record.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct _EXCEPTION_POINTERS
{
}

/// <summary>
/// The CRT's FILE.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 32)]
internal struct _iobuf
{
}

// C++/CLI start-up state

internal enum __enative_startup_state
{
	uninitialized,
	initializing,
	initialized
}

namespace CrtImplementationDetails
{
	/// <summary>
	/// Holds the gcroot of the current start-up message.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	[NativeCppClass]
	internal struct LanguageSupport
	{
	}

	internal class Progress
	{
		internal enum State
		{
			NotStarted,
			Started,
			Completed
		}
	}

	/// <summary>
	/// A gcroot of a boxed value.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	[NativeCppClass]
	internal struct BoxedRoot
	{
	}

	internal class ThisModule
	{
	}
}

// The bridge's own native classes

/// <summary>
/// The add-on manager: add-on gcroot at 0, assembly gcroot at 4, namespace string at 8, flag at 12.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 20)]
[NativeCppClass]
internal struct AddonManager
{
}

/// <summary>
/// gcroot&lt;defAddon&gt;: one GC handle.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
internal struct AddonRoot
{
}

/// <summary>
/// gcroot&lt;Assembly&gt;: one GC handle.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
internal struct AssemblyRoot
{
}

/// <summary>
/// gcroot&lt;String&gt;: one GC handle.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
internal struct StringRoot
{
}

/// <summary>
/// gcroot&lt;IVirtualLayer&gt;: one GC handle.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
internal struct VLayerRoot
{
}

/// <summary>
/// The host's virtual layer record, packed: id at 4, type at 8, id at 10, flags at 14, property
/// count at 18, type and subtype at 68 and 70.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 72)]
[NativeCppClass]
internal struct XGOLAYER
{
}

/// <summary>
/// XGOLAYER followed by the bridge's fields, up to the layer gcroot at offset 89.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 93)]
[NativeCppClass]
internal struct CDotNetVLayer
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct GCAddonMarshaller
{
}

/// <summary>
/// The add-on loader's log, owned by the module's native half.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
internal struct DotNetAddonLoadStages
{
}

/// <summary>
/// Inline data at 4, heap data pointer at 1028, size at 1032.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 1036)]
[NativeCppClass]
internal struct GCBuffer
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct GCCoordPoint
{
}

[StructLayout(LayoutKind.Sequential, Size = 10)]
[NativeCppClass]
internal struct GCCoordPoint3D
{
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct GCCoordRealPoint
{
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct GCCoordRealPoint3D
{
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct GCCoordRect
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct DISKCOORDPOINT
{
}

[StructLayout(LayoutKind.Sequential, Size = 10)]
[NativeCppClass]
internal struct DISKCOORDPOINT3D
{
}

// Host SDK records

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct tagXGOLEGENDITEM
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct tagXGOSTORAGE_EXPORTOBJECT
{
}

[StructLayout(LayoutKind.Sequential)]
internal struct tagXGORECT
{
	public int x1;
	public int y1;
	public int x2;
	public int y2;
}

/// <summary>
/// One 8-byte query parameter; the second word owns a heap string.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct tagXGOQUERYPARAMS
{
}

/// <summary>
/// One 8-byte formula parameter; the second word owns a heap string.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct tagXGOFORMULAPARAMS
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct tagXGOLAYERXMLINFOS
{
}

/// <summary>
/// A short count, then that many ARGB ints from offset 2.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, Size = 2)]
internal struct tagXGOCOLORS
{
}

/// <summary>
/// One 26-byte record: flags, three string pointers, kind, type, subtype, field id.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, Size = 26)]
internal struct tagXGOADDTSTF
{
}

namespace ATL
{
	/// <summary>
	/// CStringT&lt;char&gt;: one pointer to the character data.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	[NativeCppClass]
	internal struct CStringT
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	[NativeCppClass]
	internal struct CSimpleStringT
	{
	}

	/// <summary>
	/// An interface: its virtual table pointer.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	[NativeCppClass]
	internal struct IAtlStringMgr
	{
	}

	/// <summary>
	/// The data pointer, then 128 bytes of inline storage from offset 4.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 132)]
	[NativeCppClass]
	internal struct CTempBuffer
	{
	}

	/// <summary>
	/// The converted text pointer, then a 128-byte fixed buffer from offset 4.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 132)]
	[NativeCppClass]
	internal struct CW2AEX
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	[NativeCppClass]
	internal struct CComBSTR
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	[NativeCppClass]
	internal struct CComVariant
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct CFileTimeSpan
	{
	}

	/// <summary>
	/// CString under the name that Module1.cs gives it (4-byte elements of vector&lt;CString&gt;).
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	[NativeCppClass]
	internal struct ac
	{
	}

	/// <summary>
	/// CSimpleStringT under Module1.cs's name.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	[NativeCppClass]
	internal struct bo
	{
	}

	/// <summary>
	/// CTempBuffer under Module1.cs's name.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 132)]
	[NativeCppClass]
	internal struct cr
	{
	}

	/// <summary>
	/// CW2AEX under Module1.cs's name.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 132)]
	[NativeCppClass]
	internal struct cx
	{
	}

	namespace _ATL_SAFE_ALLOCA_IMPL
	{
		/// <summary>
		/// The head of the list of allocated nodes.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Size = 4)]
		[NativeCppClass]
		internal struct CAtlSafeAllocBufferManager
		{
			/// <summary>
			/// The 8-byte node header in front of each allocation: the next node, then padding.
			/// </summary>
			[StructLayout(LayoutKind.Sequential, Size = 8)]
			[NativeCppClass]
			internal struct CAtlSafeAllocBufferNode
			{
			}
		}

		/// <summary>
		/// CAtlSafeAllocBufferManager under Module1.cs's name.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Size = 4)]
		[NativeCppClass]
		internal struct co
		{
			[StructLayout(LayoutKind.Sequential, Size = 8)]
			[NativeCppClass]
			internal struct CAtlSafeAllocBufferNode
			{
			}
		}
	}
}

namespace std
{
	/// <summary>
	/// basic_string&lt;char&gt;: allocator, 16-byte buffer union, size and reserve.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 28)]
	[NativeCppClass]
	internal struct basic_string
	{
	}

	/// <summary>
	/// Virtual table, message and the flag that says whether to free it.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[NativeCppClass]
	internal struct exception
	{
	}

	/// <summary>
	/// exception followed by the message string at offset 12.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 40)]
	[NativeCppClass]
	internal struct logic_error
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 40)]
	[NativeCppClass]
	internal struct runtime_error
	{
	}

	/// <summary>
	/// exception under Module1.cs's name.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[NativeCppClass]
	internal struct ag
	{
	}

	/// <summary>
	/// vector&lt;DISKCOORDPOINT3D&gt;.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	[NativeCppClass]
	internal struct NativeHandleA
	{
	}

	/// <summary>
	/// vector&lt;DISKCOORDPOINT&gt;.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	[NativeCppClass]
	internal struct NativeHandleB
	{
	}

	/// <summary>
	/// vector&lt;CString&gt;: container base, then first, last and end of storage at 4, 8 and 12.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	[NativeCppClass]
	internal struct hk
	{
	}

	/// <summary>
	/// allocator&lt;CString&gt;, an empty class.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 1)]
	[NativeCppClass]
	internal struct hl
	{
	}

	/// <summary>
	/// vector&lt;CString&gt;::iterator: container, then the element pointer at 4.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct hj
	{
	}

	/// <summary>
	/// vector&lt;CString&gt;::const_iterator, laid out as hj.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct ho
	{
	}

	/// <summary>
	/// _Vector_val&lt;CString&gt;.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	[NativeCppClass]
	internal struct hn
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	[NativeCppClass]
	internal struct hp
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	[NativeCppClass]
	internal struct _Iterator_base
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	[NativeCppClass]
	internal struct _Container_base
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct _Nonscalar_ptr_iterator_tag
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct random_access_iterator_tag
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct forward_iterator_tag
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct _Undefined_move_tag
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct _Range_checked_iterator_tag
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct _Unchanged_checked_iterator_base_type_tag
	{
	}
}
