internal partial class Module1 {
    /// <summary>
    /// Bound with the thiscall convention, so the self pointer is passed as the native instance
    /// pointer. The other mfc80.dll imports below that take self follow the same pattern.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("mfc80.dll", EntryPoint="??4COleVariant@@QAAAAV0@PBD@Z", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe ATL.ac* StringAssign(ATL.ac* self, char* text);

    [System.Runtime.InteropServices.DllImportAttribute("mfc80.dll", EntryPoint="??8CByteArray@@QBEEI@Z", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe sbyte* StringGetData(ATL.bo* self);

    [System.Runtime.InteropServices.DllImportAttribute("mfc80.dll", EntryPoint="?AcquireVariant@COleVariant@@QAEAAUtagVARIANT@@PAU1@@Z", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe void StringDestroy(ATL.ac* self);

    [System.Runtime.InteropServices.DllImportAttribute("mfc80.dll", EntryPoint="??4COleVariant@@QAAAAV0@ABV1@@Z", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe ATL.ac* StringAssign(ATL.ac* self, ATL.ac* other);

    [System.Runtime.InteropServices.DllImportAttribute("mfc80.dll", EntryPoint="??4COleVariant@@QAAAAV0@PBE@Z", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe ATL.ac* StringConstruct(ATL.ac* self, sbyte* text);

    [System.Runtime.InteropServices.DllImportAttribute("mfc80.dll", EntryPoint="??1COleVariant@@QAE@XZ", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe ATL.ac* StringConstruct(ATL.ac* self);

    [System.Runtime.InteropServices.DllImportAttribute("msvcrt.dll", EntryPoint="?what@exception@std@@UBEPBDXZ", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe sbyte* ExceptionWhat(std.ag* self);

    [System.Runtime.InteropServices.DllImportAttribute("msvcrt.dll", EntryPoint="_invalid_parameter_noinfo", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern void _invalid_parameter_noinfo();

    [System.Runtime.InteropServices.DllImportAttribute("mfc80.dll", EntryPoint="??_GCOleVariant@@QAEPAXI@Z", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe ATL.ac* StringConstruct(ATL.ac* self, ATL.ac* other);

    /// <summary>
    /// XgoGetObjectNameSecure calls this twice. First it passes a null text pointer to learn the
    /// length, then it passes a caller buffer to receive the text.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("xgengf32.dll", EntryPoint="XgoGetFieldTextValue", SetLastError=true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe int XgoGetFieldTextValue(int map, sbyte* objectData, int field, sbyte* text);

    /// <summary>
    /// The handle is taken as a plain int. The SendMessage wrapper narrows its HWND__ pointer to
    /// fit this signature.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("USER32.DLL", EntryPoint="SendMessageA", SetLastError=true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe int SendMessageA(int hWnd, uint msg, uint wParam, int lParam);

    [System.Runtime.InteropServices.DllImportAttribute("mfc80.dll", EntryPoint="??4COleVariant@@QAAAAV0@V_variant_t@@@Z", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe ATL.ac* StringAssign(ATL.ac* self, sbyte* text);

    /// <summary>
    /// The returned pointer is handed back to XgoGetFieldTextValue as the object data.
    /// XgoGetObjectNameSecure treats null as nothing loaded.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("Xgengf32.dll", EntryPoint="XgoLoadObject", SetLastError=true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe sbyte* XgoLoadObject(int map, int objectId);

    [System.Runtime.InteropServices.DllImportAttribute("mfc80.dll", EntryPoint="??1CSingleLock@@QAE@XZ", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe int SingleLockDestroy(CSingleLock* self);

    /// <summary>
    /// Copies the first 8 bytes of span into self as one long value. It returns self so assignments
    /// can be chained.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ATL.CFileTimeSpan* FileTimeSpanAssign(ATL.CFileTimeSpan* self, ATL.CFileTimeSpan* span) {
        *(long*)self = *(long*)span;
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe CArchive* ArchiveAssign(CArchive* self, CArchive* arSrc) {
        StringConstruct(((ATL.ac*)(((nint)self+20))));
        return self;
    }

    /// <summary>
    /// Leaves self unchanged and ignores dcSrc.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe CDumpContext* DumpContextAssign(CDumpContext* self, CDumpContext* dcSrc) {
        return self;
    }

    /// <summary>
    /// The first int of self heads a singly linked list of blocks pushed by SafeAllocate. Zero
    /// means the list is empty.
    /// </summary>
    internal static unsafe ATL._ATL_SAFE_ALLOCA_IMPL.co* SafeAllocInit(ATL._ATL_SAFE_ALLOCA_IMPL.co* self) {
        *(int*)self = 0;
        return self;
    }

    /// <summary>
    /// Each block carries an 8-byte header in front of the caller's data, and the header's first
    /// int links to the previous head. For example, a request of 100 bytes mallocs 108 bytes, makes
    /// that node the new head and returns node+8.
    /// </summary>
    internal static unsafe void* SafeAllocate(ATL._ATL_SAFE_ALLOCA_IMPL.co* self, uint nRequestedSize) {
        uint allocSize = 0U;
        // Subtracting from uint.MaxValue tests for wrap without computing the sum. A request of
        // 0xFFFFFFF8 passes with a total of 0xFFFFFFFF; a request of 0xFFFFFFF9 goes to uo
        // instead.
        if (((uint.MaxValue-nRequestedSize) >= 8U)) {
            allocSize = nRequestedSize + 8U;
        } else {
            // On this path allocSize stays 0 and a negative code is passed to uo.
            uo(-2147024809);
        }
        ATL._ATL_SAFE_ALLOCA_IMPL.co.CAtlSafeAllocBufferNode* pNode = ((ATL._ATL_SAFE_ALLOCA_IMPL.co.CAtlSafeAllocBufferNode*)(malloc(allocSize)));
        // When malloc fails, null is returned and the list head is left as it was.
        if (pNode == null) {
            return null;
        }
        *((int*)pNode) = *((int*)self);
        *((int*)self) = ((int)(pNode));
        // The two writes above push the node: its first int takes the old head and self takes the
        // node. The returned address skips the header, the same offset SafeAllocNodeData uses.
        return ((void*)((((nint)pNode)+8)));
    }

    /// <summary>
    /// A zero data pointer marks a buffer that has not been allocated yet.
    /// </summary>
    internal static unsafe ATL.cr* TempBufferInit(ATL.cr* self) {
        *(int*)self = 0;
        return self;
    }

    /// <summary>
    /// The first word of self is the data pointer, and inline storage starts at self+4. Only
    /// pointers other than the inline storage are released. A zero pointer reaches free, which the
    /// C standard makes a no-op.
    /// </summary>
    internal static unsafe void TempBufferFree(ATL.cr* self) {
        if (!(*((int*)self) == (((nint)self)+4))) {
            TempBufferFreeHeap(self);
        }
    }

    internal static unsafe sbyte* TempBufferGet(ATL.cr* self) {
        return *((sbyte**)self);
    }

    /// <summary>
    /// Because nElements is widened to ulong, the range check always passes here and byteCount
    /// equals nElements. Sizes up to 128 use the inline storage at self+4, and larger ones go to
    /// the heap. For example, 100 stays inline while 200 is malloc'd.
    /// </summary>
    internal static unsafe sbyte* TempBufferAllocate(ATL.cr* self, uint nElements) {
        uint byteCount = 0U;
        ulong requested = ((ulong)(nElements));
        if ((requested <= 4294967295UL)) {
            byteCount = ((uint)(requested));
        } else {
            uo(-2147024809);
        }
        // The threshold 128 matches the inline storage that TempBufferFree recognises by address.
        if ((byteCount > 128U)) {
            TempBufferAllocateHeap(self, byteCount);
        } else {
            *((int*)self) = ((int)((((nint)self)+4)));
        }
        return *((sbyte**)self);
    }

    /// <summary>
    /// Applies the same inline-or-heap test as TempBufferFree, with the fixed buffer at self+4.
    /// </summary>
    internal static unsafe void ConvertFree(ATL.cx* self) {
        sbyte* buff = *((sbyte**)self);
        if (!(((nint)buff) == (((nint)self)+4))) {
            free(buff);
        }
    }

    internal static unsafe sbyte* ConvertGet(ATL.cx* self) {
        return *((sbyte**)self);
    }

    /// <summary>
    /// Works like TempBufferAllocate but takes a byte count directly, without a widening check.
    /// </summary>
    internal static unsafe sbyte* TempBufferAllocateBytes(ATL.cr* self, uint nBytes) {
        if ((nBytes > 128U)) {
            TempBufferAllocateHeap(self, nBytes);
        } else {
            *((int*)self) = ((int)((((nint)self)+4)));
        }
        return *((sbyte**)self);
    }

    /// <summary>
    /// Frees unconditionally, so callers must first rule out the inline storage, as TempBufferFree
    /// does.
    /// </summary>
    internal static unsafe void TempBufferFreeHeap(ATL.cr* self) {
        free(*((void**)self));
    }

    /// <summary>
    /// Converts a wide string into the given code page inside self. The data pointer is at offset 0
    /// and a 128-byte fixed buffer starts at offset 4. A null input only sets the pointer to zero.
    /// </summary>
    internal static unsafe void ConvertInit(ATL.cx* self, char* psz, uint nConvertCodePage) {
        if (psz == null) {
            *((int*)self) = 0;
        } else {
            // The +1 carries the terminator through the conversion, so the output is terminated.
            // For "abc", wideLength is 4 and bufferLength is 16, which fits the fixed buffer.
            int wideLength = ((int)((lstrlenW(psz)+1)));
            int bufferLength = ((int)((wideLength*4)));
            AtlConvAllocMemory(((sbyte**)self), bufferLength, ((sbyte*)((((nint)self)+4))), 128);
            // WideCharToMultiByte returns zero on failure. Four output bytes per character is a
            // first guess that can still fall short.
            if ((0 == WideCharToMultiByte(nConvertCodePage, 0U, psz, wideLength, *((sbyte**)self), bufferLength, null, null))) {
                bool converted = false;
                // For this last-error value the code asks for the exact size by passing a null
                // output and zero length, resizes the buffer through AtlConvAllocMemory, and
                // converts again.
                if ((GetLastError() == 122U)) {
                    bufferLength = WideCharToMultiByte(nConvertCodePage, 0U, psz, wideLength, null, 0, null, null);
                    AtlConvAllocMemory(((sbyte**)self), bufferLength, ((sbyte*)((((nint)self)+4))), 128);
                    converted = (0 != WideCharToMultiByte(nConvertCodePage, 0U, psz, wideLength, *((sbyte**)self), bufferLength, null, null));
                }
                // Any other failure, or a failed retry, ends in a call to up.
                if (!converted) {
                    up();
                }
            }
        }
    }

    /// <summary>
    /// Matches the 8-byte header offset that SafeAllocate adds before returning.
    /// </summary>
    internal static unsafe void* SafeAllocNodeData(ATL._ATL_SAFE_ALLOCA_IMPL.co.CAtlSafeAllocBufferNode* self) {
        return ((void*)((((nint)self)+8)));
    }

    /// <summary>
    /// Stores the malloc result as self's data pointer. A null result first passes uo a code
    /// different from the one used on the overflow paths.
    /// </summary>
    internal static unsafe void TempBufferAllocateHeap(ATL.cr* self, uint nBytes) {
        sbyte* buffer = ((sbyte*)(malloc(nBytes)));
        if (buffer == null) {
            uo(-2147024882);
        }
        *((sbyte**)self) = buffer;
    }

    /// <summary>
    /// On success it writes the sum and returns 0. On overflow it returns a negative code and
    /// leaves *ptResult untouched. For example, 0xFFFFFFF0 + 0x10 fails because MaxValue minus the
    /// left operand is 0xF, which is less than 0x10.
    /// </summary>
    internal static unsafe int AtlAdd(uint* ptResult, uint tLeft, uint tRight) {
        if ((uint.MaxValue - tLeft < tRight)) {
            return -2147024809;
        }
        *((uint*)ptResult) = ((uint)(tLeft+tRight));
        return 0;
    }

    /// <summary>
    /// Uses the same wrap test as AtlAdd, but reports overflow through uo rather than a return
    /// code. If uo returns, the result is 0.
    /// </summary>
    internal static uint AtlAddThrow(uint tLeft, uint tRight) {
        uint sum = 0U;
        if (((uint.MaxValue-tLeft) >= tRight)) {
            sum = tLeft + tRight;
        } else {
            uo(-2147024809);
        }
        return sum;
    }

    /// <summary>
    /// The product is formed in 64 bits, so it cannot wrap before the check. For example, 0x10000 *
    /// 0x10000 = 0x100000000 exceeds uint.MaxValue and goes to uo.
    /// </summary>
    internal static uint AtlMultiplyThrow(uint tLeft, uint tRight) {
        ulong product = (((ulong)(tLeft))*((ulong)(tRight)));
        uint result = 0U;
        if ((product <= 4294967295UL)) {
            result = ((uint)(product));
        } else {
            uo(-2147024809);
        }
        return result;
    }

    /// <summary>
    /// nFixedBufferLength is not consulted; only pointer identity with the fixed buffer decides
    /// whether to free.
    /// </summary>
    internal static unsafe void AtlConvFreeMemory(sbyte* pBuff, sbyte* pszFixedBuffer, int nFixedBufferLength) {
        if (!(((nint)pBuff) == ((nint)pszFixedBuffer))) {
            free(pBuff);
        }
    }

    /// <summary>
    /// Keeps *ppBuff pointing either at the caller's fixed buffer or at a heap block sized nLength.
    /// It switches between the two as the requested length crosses nFixedBufferLength.
    /// </summary>
    internal static unsafe void AtlConvAllocMemory(sbyte** ppBuff, int nLength, sbyte* pszFixedBuffer, int nFixedBufferLength) {
        if (ppBuff == null) {
            uo(-2147024809);
        }
        if ((nLength < 0)) {
            uo(-2147024809);
        }
        if (pszFixedBuffer == null) {
            uo(-2147024809);
        }
        // There are four cases. From heap to a larger size, the block is _recalloc'd. From heap to
        // a size that fits, the block is freed and the fixed buffer is used. From the fixed buffer
        // to a larger size, a new zeroed block is calloc'd. From the fixed buffer to a size that
        // fits, it stays put.
        uint current = ((uint)(*((int*)ppBuff)));
        if (!(((int)current) == ((nint)pszFixedBuffer))) {
            if ((nLength > nFixedBufferLength)) {
                // _recalloc keeps the existing bytes and zero-fills any growth. A zero current
                // pointer behaves as a fresh allocation.
                sbyte* grown = ((sbyte*)(_recalloc(((void*)(current)), ((uint)(nLength)), 1U)));
                if (grown == null) {
                    uo(-2147024882);
                }
                *((sbyte**)ppBuff) = grown;
            } else {
                // The heap contents are not carried into the fixed buffer, so callers rewrite the
                // data after switching.
                free(((void*)(current)));
                *((sbyte**)ppBuff) = pszFixedBuffer;
            }
        } else if ((nLength > nFixedBufferLength)) {
            *((void**)ppBuff) = calloc(((uint)(nLength)), 1U);
        } else {
            *((sbyte**)ppBuff) = pszFixedBuffer;
        }
        // This final check catches a null result from calloc, which the calloc branch does not
        // test by itself.
        if (*((int*)ppBuff) == 0) {
            uo(-2147024882);
        }
    }

    /// <summary>
    /// Zero means the iterator is not yet tied to any container.
    /// </summary>
    internal static unsafe std._Iterator_base* IteratorBaseInit(std._Iterator_base* self) {
        *(int*)self = 0;
        return self;
    }

    /// <summary>
    /// Forwards to ExceptionWhat on the sub-object 12 bytes into the logic_error.
    /// </summary>
    internal static unsafe sbyte* LogicErrorWhat(std.logic_error* self) {
        return ExceptionWhat((((std.ag*)((((nint)self)+12)))));
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool DecodeInteger(int* lValue, void* pData, uint dwSize) {
        bool decoded = false;
        if (((dwSize != 0U) 
                    && (pData != null))) {
            if ((dwSize == 2U)) {
                *((int*)lValue) = ((int)(((short)(*((short*)pData)))));
                decoded = true;
            } else {
                if ((dwSize == 1U)) {
                    *((int*)lValue) = ((int)(*((byte*)pData)));
                    decoded = true;
                } else {
                    if ((dwSize == 4U)) {
                        *((int*)lValue) = ((int)(*((int*)pData)));
                        decoded = true;
                    }
                }
            }
        }
        return decoded;
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool DecodeInteger(int* lValue, GCBuffer* buffer) {
        // The GCBuffer layout read here is: size at offset 1032, an optional heap pointer at
        // offset 1028, and inline bytes from offset 4. A nonzero heap pointer takes precedence
        // over the inline bytes. Decoding then follows the pointer-and-size overload.
        uint size = ((uint)(*((int*)((((nint)buffer)+1032)))));
        byte* data = null;
        if ((size != 0U)) {
            uint heapData = ((uint)(*((int*)((((nint)buffer)+1028)))));
            if ((heapData != 0U)) {
                data = ((byte*)(heapData));
            } else {
                data = ((byte*)((((nint)buffer)+4)));
            }
        }
        bool decoded = false;
        if (((size != 0U) 
                    && (data != null))) {
            if ((size == 2U)) {
                *((int*)lValue) = ((int)(((short)(*((short*)data)))));
                decoded = true;
            } else {
                if ((size == 1U)) {
                    *((int*)lValue) = ((int)(*data));
                    decoded = true;
                } else {
                    if ((size == 4U)) {
                        *((int*)lValue) = ((int)(*((int*)data)));
                        decoded = true;
                    }
                }
            }
        }
        return decoded;
    }

    /// <summary>
    /// Bit 0 of flags decides whether the memory is released after destruction. For example, flags
    /// 1 destroys and deletes, while flags 0 only destroys.
    /// </summary>
    internal static unsafe void* StringDeletingDestructor(ATL.ac* self, uint flags) {
        StringDestroy(self);
        if ((((flags & 1U)) != 0)) {
            delete(((void*)(self)));
        }
        return ((void*)(self));
    }

    /// <summary>
    /// Applies the same flag rule as StringDeletingDestructor, around SingleLockDestroy.
    /// </summary>
    internal static unsafe void* SingleLockDeletingDestructor(CSingleLock* self, uint flags) {
        SingleLockDestroy(self);
        if ((((flags & 1U)) != 0)) {
            delete(((void*)(self)));
        }
        return ((void*)(self));
    }

    /// <summary>
    /// Offsets 4, 8 and 12 hold the first element, one past the last element, and one past the
    /// reserved storage. Offset 0 is not written.
    /// </summary>
    internal static unsafe std.hk* VectorInit(std.hk* self) {
        *((void**)((((nint)self)+4))) = null;
        *((void**)((((nint)self)+8))) = null;
        *((void**)((((nint)self)+12))) = null;
        return self;
    }

    internal static unsafe void VectorDestroy(std.hk* self) {
        VectorTidy(self);
    }

    /// <summary>
    /// Elements are 4 bytes wide, so count = (last - first) &gt;&gt; 2. For example, first 0x1000
    /// and last 0x100C give a count of 3, and _Pos 3 is out of range. An empty vector with first at
    /// 0 rejects every position.
    /// </summary>
    internal static unsafe ATL.ac* VectorAt(std.hk* self, uint _Pos) {
        uint first = ((uint)(*((int*)((((nint)self)+4)))));
        bool inRange = false;
        if ((first != 0U)) {
            int count = ((int)((((int)((*((int*)((((nint)self)+8))))-((int)first)))>>2)));
            inRange = (_Pos < ((uint)(count)));
        }
        if (!inRange) {
            _invalid_parameter_noinfo();
        }
        // The element address is first plus _Pos*4, computed even after an out-of-range report.
        return ((ATL.ac*)(((int)((_Pos*4U)))+(*((int*)((((nint)self)+4))))));
    }

    /// <summary>
    /// Capacity counts 4-byte slots from first to the end of storage. It is zero when nothing is
    /// allocated.
    /// </summary>
    internal static unsafe uint VectorCapacity(std.hk* self) {
        uint first = ((uint)(*((int*)((((nint)self)+4)))));
        int capacity;
        if ((first == 0U)) {
            capacity = 0;
        } else {
            capacity = ((int)((*((int*)((((nint)self)+12))))-((int)first)))>>2;
        }
        return ((uint)(capacity));
    }

    /// <summary>
    /// The iterator written into result is a pair: the owning vector at offset 0 and the element
    /// pointer at offset 4. The check requires first &lt;= last.
    /// </summary>
    internal static unsafe std.hj* VectorEnd(std.hk* self, std.hj* result) {
        void* last = *((void**)((((nint)self)+8)));
        *((int*)result) = 0;
        if (!((((uint)(*((int*)((((nint)self)+4))))) <= ((nuint)(last))))) {
            _invalid_parameter_noinfo();
        }
        *((std.hk**)result) = self;
        *((void**)((((nint)result)+4))) = last;
        return result;
    }

    /// <summary>
    /// Size counts 4-byte slots from first to last, using the same arithmetic as VectorCapacity but
    /// with offset 8.
    /// </summary>
    internal static unsafe uint VectorSize(std.hk* self) {
        uint first = ((uint)(*((int*)((((nint)self)+4)))));
        int size;
        if ((first == 0U)) {
            size = 0;
        } else {
            size = ((int)((*((int*)((((nint)self)+8))))-((int)first)))>>2;
        }
        return ((uint)(size));
    }

    /// <summary>
    /// VectorBuy resets all three pointers before anything else, so a zero capacity leaves an empty
    /// vector and returns false. The limit 1073741823 is the largest count whose 4-byte total fits
    /// in a uint: that count times 4 is 4294967292, while one more would make 2^32.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool VectorBuy(std.hk* self, uint _Capacity) {
        *((void**)((((nint)self)+4))) = null;
        *((void**)((((nint)self)+8))) = null;
        *((void**)((((nint)self)+12))) = null;
        if ((_Capacity == 0U)) {
            return false;
        }
        if ((1073741823U < _Capacity)) {
            yx();
        }
        // Storage comes from yz. first and last both start at the block, and the end is block +
        // capacity*4. For example, capacity 5 at 0x2000 gives an end of 0x2014.
        ATL.ac* storage = yz(((std.hl*)(self)), _Capacity);
        *((void**)((((nint)self)+4))) = ((void*)(storage));
        *((void**)((((nint)self)+8))) = ((void*)(storage));
        *((void**)((((nint)self)+12))) = ((void*)((((((int)_Capacity)*4)+((int)storage)))));
        return true;
    }

    /// <summary>
    /// Destroys each element from first up to last in 4-byte steps, then deletes the block. Zeroing
    /// the three pointers afterwards leaves an empty vector, so a second call does nothing.
    /// </summary>
    internal static unsafe void VectorTidy(std.hk* self) {
        uint first = ((uint)(*((int*)((((nint)self)+4)))));
        if ((first != 0U)) {
            ATL.ac* last = *((ATL.ac**)((((nint)self)+8)));
            ATL.ac* current = ((ATL.ac*)(first));
            if (!(((nint)current) == ((nint)last))) {
                do {
                    StringDestroy(current);
                    current = ((ATL.ac*)((((nint)current)+4)));
                } while (!(((nint)current) == ((nint)last)));
            }
            delete(((void*)(*((ATL.ac**)((((nint)self)+4))))));
        }
        *((int*)((((nint)self)+4))) = 0;
        *((int*)((((nint)self)+8))) = 0;
        *((int*)((((nint)self)+12))) = 0;
    }

    /// <summary>
    /// None of these allocator helpers keeps any state, so each one only returns self.
    /// </summary>
    internal static unsafe std.hn* VectorValInit(std.hn* self, std.hl* _Al) {
        return self;
    }

    internal static unsafe std.hl* AllocatorInit(std.hl* self) {
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.hl* AllocatorInit(std.hl* self, std.hl* other) {
        return self;
    }

    /// <summary>
    /// Builds the begin iterator the same way VectorEnd builds the end one, checking that first
    /// &lt;= last.
    /// </summary>
    internal static unsafe std.hj* VectorBegin(std.hk* self, std.hj* result) {
        void* first = *((void**)((((nint)self)+4)));
        *((int*)result) = 0;
        if (!(((nuint)(first) <= (*((uint*)((((nint)self)+8))))))) {
            _invalid_parameter_noinfo();
        }
        *((std.hk**)result) = self;
        *((void**)((((nint)result)+4))) = first;
        return result;
    }

    /// <summary>
    /// Uses the same element limit as VectorBuy.
    /// </summary>
    internal static unsafe uint VectorMaxSize(std.hk* self) {
        return 1073741823U;
    }

    /// <summary>
    /// Destroys the half-open range [_First, _Last) one 4-byte slot at a time. Equal pointers do
    /// nothing.
    /// </summary>
    internal static unsafe void VectorDestroyRange(std.hk* self, ATL.ac* _First, ATL.ac* _Last) {
        if (!(((nint)_First) == ((nint)_Last))) {
            ATL.ac* current = _First;
            do {
                StringDestroy(current);
                current = ((ATL.ac*)((((nint)current)+4)));
            } while (!(((nint)current) == ((nint)_Last)));
        }
    }

    /// <summary>
    /// count is ignored; the block is released as a whole.
    /// </summary>
    internal static unsafe void AllocatorDeallocate(std.hl* self, ATL.ac* _Ptr, uint count) {
        delete(((void*)(_Ptr)));
    }

    /// <summary>
    /// The element pointer must lie between the container's first and last pointers at offsets 4
    /// and 8. Equality with last is allowed so that end iterators pass. A null container is also
    /// reported.
    /// </summary>
    internal static unsafe std.hj* IteratorInit(std.hj* self, ATL.ac* _Ptr, std._Container_base* _Pvector) {
        *((int*)self) = 0;
        if (((_Pvector == null) 
                    || (((*((uint*)((((nint)_Pvector)+4)))) > ((nuint)(_Ptr))) 
                        || !(((nuint)(_Ptr) <= (*((uint*)((((nint)_Pvector)+8))))))))) {
            _invalid_parameter_noinfo();
        }
        *((void**)self) = _Pvector;
        *((void**)((((nint)self)+4))) = ((void*)(_Ptr));
        return self;
    }

    /// <summary>
    /// Both iterators must name the same non-null container. The byte gap is converted to elements,
    /// so pointers 0x1010 and 0x1004 give 12 &gt;&gt; 2 = 3.
    /// </summary>
    internal static unsafe int IteratorDifference(std.hj* self, std.ho* _Right) {
        uint container = ((uint)(*((int*)self)));
        if (((container == 0U) 
                    || (((int)container) != (*((int*)_Right))))) {
            _invalid_parameter_noinfo();
        }
        return ((int)((((int)((*((int*)((((nint)self)+4))))-(*((int*)((((nint)_Right)+4)))))>>2))));
    }

    internal static unsafe uint AllocatorMaxSize(std.hl* self) {
        return 1073741823U;
    }

    /// <summary>
    /// Applies the same range rule as IteratorInit for the const iterator type.
    /// </summary>
    internal static unsafe std.ho* ConstIteratorInit(std.ho* self, ATL.ac* _Ptr, std._Container_base* _Pvector) {
        *((int*)self) = 0;
        if (((_Pvector == null) 
                    || (((*((uint*)((((nint)_Pvector)+4)))) > ((nuint)(_Ptr))) 
                        || !(((nuint)(_Ptr) <= (*((uint*)((((nint)_Pvector)+8))))))))) {
            _invalid_parameter_noinfo();
        }
        *((void**)self) = _Pvector;
        *((void**)((((nint)self)+4))) = ((void*)(_Ptr));
        return self;
    }

    /// <summary>
    /// Applies the same container rule and element arithmetic as IteratorDifference.
    /// </summary>
    internal static unsafe int ConstIteratorDifference(std.ho* self, std.ho* _Right) {
        uint container = ((uint)(*((int*)self)));
        if (((container == 0U) 
                    || (((int)container) != (*((int*)_Right))))) {
            _invalid_parameter_noinfo();
        }
        return ((int)((((int)((*((int*)((((nint)self)+4))))-(*((int*)((((nint)_Right)+4)))))>>2))));
    }

    internal static unsafe std.hp* TagInit(std.hp* self) {
        *(int*)self = 0;
        return self;
    }

    internal static unsafe void DestroyRange(ATL.ac* _First, ATL.ac* _Last, std.hl* _Al) {
        if (!(((nint)_First) == ((nint)_Last))) {
            ATL.ac* current = _First;
            do {
                StringDestroy(current);
                current = ((ATL.ac*)((((nint)current)+4)));
            } while (!(((nint)current) == ((nint)_Last)));
        }
    }

    /// <summary>
    /// Assigns _Val into every slot of [_First, _Last) in place. The slots must already be
    /// constructed.
    /// </summary>
    internal static unsafe void Fill(ATL.ac* _First, ATL.ac* _Last, ATL.ac* _Val) {
        if (!(((nint)_First) == ((nint)_Last))) {
            ATL.ac* current = _First;
            do {
                StringAssign(current, _Val);
                current = ((ATL.ac*)((((nint)current)+4)));
            } while (!(((nint)current) == ((nint)_Last)));
        }
    }

    /// <summary>
    /// Copies [_First, _Last) so that it ends at _Dest, walking from the back. When the destination
    /// overlaps the source to the right, each source slot is read before it is overwritten.
    /// </summary>
    internal static unsafe ATL.ac* CopyBackward(ATL.ac* _First, ATL.ac* _Last, ATL.ac* _Dest) {
        // Shifting right then left by 2 rounds the byte distance down to whole 4-byte elements.
        // For example, First 0x100, Last 0x10C and Dest 0x110 give 3 elements and a returned start
        // of 0x104.
        ATL.ac* destFirst = ((ATL.ac*)((((nint)_Dest)-((int)((((((nint)_Last)-((nint)_First))>>2))<<2)))));
        ATL.ac* current = _Last;
        if (!(((nint)_First) == ((nint)_Last))) {
            // The offset is the fixed distance from each source slot to its target. In the example
            // it is 4, so the copies are 0x108 to 0x10C, 0x104 to 0x108 and 0x100 to 0x104.
            int offset = ((int)((((nint)_Dest)-((nint)_Last))));
            do {
                current = ((ATL.ac*)((((nint)current)-4)));
                StringAssign(((ATL.ac*)((((nint)offset)+((nint)current)))), current);
            } while (!(((nint)current) == ((nint)_First)));
        }
        return destFirst;
    }

    /// <summary>
    /// Returns an empty tag value used only to choose an overload.
    /// </summary>
    internal static unsafe std._Nonscalar_ptr_iterator_tag PtrCategory(ATL.ac** first, ATL.ac** last) {
        return default(std._Nonscalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Destroys the same range as the three-argument DestroyRange, advancing _First itself.
    /// </summary>
    internal static unsafe void DestroyRange(ATL.ac* _First, ATL.ac* _Last, std.hl* _Al, std._Nonscalar_ptr_iterator_tag pointerTag) {
        if (!(((nint)_First) == ((nint)_Last))) {
            do {
                StringDestroy(_First);
                _First = ((ATL.ac*)((((nint)_First)+4)));
            } while (!(((nint)_First) == ((nint)_Last)));
        }
    }

    /// <summary>
    /// Reads the raw element pointer stored in the iterator.
    /// </summary>
    internal static unsafe ATL.ac* UncheckedBase(ATL.ac** _It) {
        return *((ATL.ac**)_It);
    }

    /// <summary>
    /// Assigns _Val into every slot of the range, advancing _First itself rather than a copy.
    /// </summary>
    internal static unsafe void FillUnchecked(ATL.ac* _First, ATL.ac* _Last, ATL.ac* _Val) {
        if (!(((nint)_First) == ((nint)_Last))) {
            do {
                StringAssign(_First, _Val);
                _First = ((ATL.ac*)((((nint)_First)+4)));
            } while (!(((nint)_First) == ((nint)_Last)));
        }
    }

    internal static unsafe std.random_access_iterator_tag* IterCategory(std.random_access_iterator_tag* self, ATL.ac** first, ATL.ac** last) {
        return self;
    }

    internal static unsafe std._Undefined_move_tag MoveCategory(ATL.ac** iterator) {
        return default(std._Undefined_move_tag);
    }

    /// <summary>
    /// Despite the move name, each element is assigned with StringAssign. The result and pointer
    /// arithmetic match CopyBackward, and the tag parameters only select this overload.
    /// </summary>
    internal static unsafe ATL.ac* MoveBackward(ATL.ac* _First, ATL.ac* _Last, ATL.ac* _Dest, std.random_access_iterator_tag _First_dest_cat, std._Undefined_move_tag moveTag, std._Range_checked_iterator_tag checkedTag) {
        ATL.ac* destFirst = ((ATL.ac*)((((nint)_Dest)-((int)((((((nint)_Last)-((nint)_First))>>2))<<2)))));
        ATL.ac* current = _Last;
        if (!(((nint)_First) == ((nint)_Last))) {
            int offset = ((int)((((nint)_Dest)-((nint)_Last))));
            do {
                current = ((ATL.ac*)((((nint)current)-4)));
                StringAssign(((ATL.ac*)((((nint)offset)+((nint)current)))), current);
            } while (!(((nint)current) == ((nint)_First)));
        }
        return destFirst;
    }

    /// <summary>
    /// Copy-constructs _Val in place at _Ptr. A null _Ptr skips construction but still counts as
    /// done. If StringConstruct throws, the finally block runs the two-argument delete, which is
    /// empty, and the exception continues outward.
    /// </summary>
    internal static unsafe void AllocatorConstruct(std.hl* self, ATL.ac* _Ptr, ATL.ac* _Val) {
        ATL.ac* target = _Ptr;
        void* place = ((void*)(_Ptr));
        bool constructed = false;
        try {
            if (_Ptr != null) {
                StringConstruct(_Ptr, _Val);
            }
            constructed = true;
        }
        finally {
            if (!constructed) {
                delete(((void*)(target)), place);
            }
        }
    }

    internal static unsafe void AllocatorDestroy(std.hl* self, ATL.ac* _Ptr) {
        StringDestroy(_Ptr);
    }

    internal static unsafe ATL.ac* UncheckedBase(ATL.ac** _It, std._Unchanged_checked_iterator_base_type_tag tag) {
        return *((ATL.ac**)_It);
    }

    /// <summary>
    /// This tag-dispatched overload gives the same result as the three-argument CopyBackward.
    /// </summary>
    internal static unsafe ATL.ac* CopyBackward(ATL.ac* _First, ATL.ac* _Last, ATL.ac* _Dest, std.random_access_iterator_tag categoryTag, std._Nonscalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag checkedTag) {
        ATL.ac* destFirst = ((ATL.ac*)((((nint)_Dest)-((int)((((((nint)_Last)-((nint)_First))>>2))<<2)))));
        ATL.ac* current = _Last;
        if (!(((nint)_First) == ((nint)_Last))) {
            int offset = ((int)((((nint)_Dest)-((nint)_Last))));
            do {
                current = ((ATL.ac*)((((nint)current)-4)));
                StringAssign(((ATL.ac*)((((nint)offset)+((nint)current)))), current);
            } while (!(((nint)current) == ((nint)_First)));
        }
        return destFirst;
    }

    /// <summary>
    /// Follows the same construct-in-place and finally pattern as AllocatorConstruct, without the
    /// allocator argument.
    /// </summary>
    internal static unsafe void ConstructElement(ATL.ac* _Ptr, ATL.ac* _Val) {
        ATL.ac* target = _Ptr;
        void* place = ((void*)(_Ptr));
        bool constructed = false;
        try {
            if (_Ptr != null) {
                StringConstruct(_Ptr, _Val);
            }
            constructed = true;
        }
        finally {
            if (!constructed) {
                delete(((void*)(target)), place);
            }
        }
    }

    internal static unsafe void DestroyElement(ATL.ac* _Ptr) {
        StringDestroy(_Ptr);
    }

    /// <summary>
    /// Steps both pointers down together and returns the final _Dest, which is the first written
    /// slot. For example, two elements copied to a destination ending at 0x208 return 0x200.
    /// </summary>
    internal static unsafe ATL.ac* CopyBackward(ATL.ac* _First, ATL.ac* _Last, ATL.ac* _Dest, std.forward_iterator_tag categoryTag, std._Nonscalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag checkedTag) {
        if (!(((nint)_First) == ((nint)_Last))) {
            do {
                _Last = ((ATL.ac*)((((nint)_Last)-4)));
                _Dest = ((ATL.ac*)((((nint)_Dest)-4)));
                StringAssign(_Dest, _Last);
            } while (!(((nint)_Last) == ((nint)_First)));
        }
        return _Dest;
    }

    internal static unsafe void delete(void* pointer, void* place) {
    }

    /// <summary>
    /// size is ignored; the object lives at the caller's address.
    /// </summary>
    internal static unsafe void* @new(uint size, void* _Where) {
        return _Where;
    }

    static internal unsafe int SendMessage(HWND__* hWnd, uint Msg, uint wParam, int lParam) {
        return SendMessageA((int)hWnd, Msg, wParam, lParam);
    }

    /// <summary>
    /// The U1 marshalling makes the bool cross as a single byte.
    /// </summary>
    static internal void DotNet_CopyToBoolean(ref bool pbValue, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bValue) {
        pbValue = bValue;
    }

    /// <summary>
    /// Returns 0 when the object does not load. With a null szName, it returns the field length as
    /// a size query. With a buffer, it copies only when the length is at most lSize and returns
    /// that length; otherwise it returns 0 without writing. For example, a length of 12 with lSize
    /// 10 gives 0, and with lSize 12 it copies and gives 12.
    /// </summary>
    static internal unsafe int XgoGetObjectNameSecure(int xgoMap, int xgoObject, sbyte* szName, int lSize) {
        int lRet = 0;

        sbyte* p;
        p = XgoLoadObject(xgoMap, xgoObject);
        if (p != null)
        {
            int lLenght;
            // This first call, with a null text pointer, yields the length that is compared
            // against lSize.
            lLenght = XgoGetFieldTextValue(xgoMap, p, 2, null);
            if(szName != null)
            {
                if(lLenght <= lSize)
                {
                    XgoGetFieldTextValue(xgoMap, p, 2, szName);
                    lRet = lLenght;
                }
            }
            else
            {
                lRet = lLenght;
            }
        }
        return lRet;
    }

    static internal void DotNet_CopyToUInt16(ref ushort puiValue, ushort usValue) {
        puiValue = usValue;
    }

    static internal void DotNet_CopyToInt32(ref int piValue, int lValue) {
        piValue = lValue;
    }

    /// <summary>
    /// The native character data is read through StringGetData and converted from ANSI to a managed
    /// string. A null data pointer gives an empty string.
    /// </summary>
    static internal unsafe void DotNet_StringCopy(ref string pString, ATL.ac* csString) {
        sbyte* p = StringGetData(((ATL.bo*)(csString)));
        if (pString == null) {
            pString = "";
        }
        if (p != null) {
            System.IntPtr textPointer = new System.IntPtr(((void*)(p)));
            pString = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(textPointer);
        } else {
            pString = "";
        }
    }

    static internal void DotNet_CopyToUInt32(ref uint puiValue, uint dwValue) {
        puiValue = dwValue;
    }

    /// <summary>
    /// Unboxing puiValue as uint throws InvalidCastException when the box holds another type. The
    /// bits are then written through an int pointer.
    /// </summary>
    static internal unsafe void DotNet_CopyFromUInt32(uint* dwValue, System.ValueType puiValue) {
        *((int*)dwValue) = ((int)((uint)(puiValue)));
    }

    static internal unsafe void DestroySingleLockObject(CSingleLock* self) {
        SingleLockDestroy(self);
    }

    /// <summary>
    /// Forwards to the one-argument delete, not the empty two-argument placement form.
    /// </summary>
    static internal unsafe void OperatorDelete(void* pointer) {
        delete(pointer);
    }

    static internal unsafe void* OperatorNew(uint nSize) {
        return @new(nSize);
    }
}
