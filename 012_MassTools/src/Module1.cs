/*
 * Declares, as static members of one class, the bindings that let managed code here reach native
 * code: Win32 and OLE Automation APIs, C and C++ runtime routines, MFC and ATL helpers, and native
 * members of application classes. None of the methods has a managed body. Each is extern, and is
 * either bound through DllImport or marked MethodImplOptions.Unmanaged so that it runs as
 * unmanaged code. The static fields at the top are pinned with FixedAddressValueType so native
 * code can keep their addresses. Raw pointers get no help from the runtime, so callers must follow
 * each native function's ownership rules themselves: every allocation with its matching release,
 * and every lock with its unlock.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ATL;


internal unsafe partial class Module1
{

    /// <summary>
    /// FixedAddressValueType keeps this static at one address for the life of the application
    /// domain instead of letting the garbage collector move it, so unmanaged code that has taken
    /// its address can keep using that pointer; the j.Progress value is stored inline in the field.
    /// </summary>
    [FixedAddressValueType]
    internal static j.Progress cws;

    /// <summary>
    /// Pinned int. Like every field in this group it is not thread-static, so all threads of the
    /// application domain share it, and any code that updates it from several threads must
    /// coordinate access itself.
    /// </summary>
    [FixedAddressValueType]
    internal static int cwu;

    [FixedAddressValueType]
    internal static j.Progress cwv;

    [FixedAddressValueType]
    internal static int cxa;

    [FixedAddressValueType]
    internal static j.Progress cxb;

    /// <summary>
    /// Pinned bool, stored as a single byte; unmanaged code reading it through its address must
    /// treat it as a one-byte value where zero means false, not as a four-byte BOOL.
    /// </summary>
    [FixedAddressValueType]
    internal static bool cxd;

    [FixedAddressValueType]
    internal static j.Progress cxe;

    /// <summary>
    /// Pointer to a slot holding a parameterless, void-returning native function pointer; adding
    /// one to it advances by the size of one function pointer, so it can step through a contiguous
    /// table of such entries.
    /// </summary>
    [FixedAddressValueType]
    internal static delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// Untyped pinned pointer; anything reading through it must cast it to the same layout its
    /// writer stored there.
    /// </summary>
    [FixedAddressValueType]
    internal static void* cxu;

    [FixedAddressValueType]
    internal static int cxv;

    /// <summary>
    /// Unsigned count kept beside the two function-pointer table fields; being uint it cannot hold
    /// a negative value, and subtracting one from zero in unchecked code wraps to 4294967295.
    /// </summary>
    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;

    /// <summary>
    /// Same type as __onexitend_app_domain; when both point into one table, end minus begin gives
    /// the entry count, so begin at slot 0 and end at slot 3 means three function pointers in
    /// between.
    /// </summary>
    [FixedAddressValueType]
    internal static delegate*<void>* __onexitbegin_app_domain;
    /// <summary>
    /// Reverses EncodePointer: only a value encoded in this same process decodes back to the
    /// original pointer, and decoding a raw pointer that was never encoded yields an unrelated
    /// address. The ReliabilityContract lets callers use it inside a constrained execution region,
    /// declaring that it neither corrupts state nor fails.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Security.SecurityCritical]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(
    System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState,
    System.Runtime.ConstrainedExecution.Cer.Success)]
    public static extern void* DecodePointer(void* _Ptr);


    /// <summary>
    /// Mixes a per-process value into the pointer so that what is stored is not the raw address;
    /// only DecodePointer in the same process recovers it. SuppressUnmanagedCodeSecurity skips the
    /// code-access-security stack walk on each call, and SecurityCritical restricts callers to
    /// critical code under the transparency model.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(
    System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState,
    System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Security.SecurityCritical]
    public static extern void* EncodePointer(void* _Ptr);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void delete(void* p0, uint p1);


    /// <summary>
    /// Reports a bad argument through the C runtime's invalid-parameter handling and never returns
    /// to the caller, so nothing placed after a call to it runs. SetLastError makes the marshaler
    /// save the thread's last Win32 error after the call for Marshal.GetLastWin32Error.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _invalid_parameter_noinfo_noreturn();


    /// <summary>
    /// Allocates the given number of bytes from the C++ heap. The size is a 32-bit uint, which
    /// matches native size_t only in a 32-bit process; the same holds for the other uint sizes in
    /// this class. Release with delete, never with free, CoTaskMemFree or HeapFree. The @ lets the
    /// keyword new serve as a method name.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void* @new(uint p0);


    /// <summary>
    /// sbyte* is how these bindings spell native char*, so any text passed in must already be bytes
    /// in the native code page; the marshaler performs no string conversion for raw pointers.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void gbj(sbyte* p0);


    /// <summary>
    /// Changes the bound of the least significant (rightmost) dimension only, and fails while the
    /// array is locked or its data is being accessed; shrinking releases the elements that fall
    /// outside the new bound. Returns an HRESULT, zero on success.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int SafeArrayRedim(tagSAFEARRAY* p0, tagSAFEARRAYBOUND* p1);


    /// <summary>
    /// Creates an array of element type p0 with p1 dimensions, reading one tagSAFEARRAYBOUND
    /// (element count and lower bound) per dimension from p2; ten elements starting at index 0
    /// means p1 = 1 and a single bound of {10, 0}. Returns null when allocation fails or the type
    /// is unsupported, so the result must be checked before use.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern tagSAFEARRAY* SafeArrayCreate(ushort p0, uint p1, tagSAFEARRAYBOUND* p2);


    /// <summary>
    /// Frees the descriptor and the data, releasing or clearing each element as its type requires;
    /// it fails while the lock count is above zero, so every SafeArrayLock and SafeArrayAccessData
    /// must be undone first.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int SafeArrayDestroy(tagSAFEARRAY* p0);


    /// <summary>
    /// Increments the lock count and keeps the data pointer valid until the matching
    /// SafeArrayUnlock; locks nest, so two Lock calls need two Unlock calls before the array can be
    /// destroyed or resized.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int SafeArrayLock(tagSAFEARRAY* p0);


    /// <summary>
    /// Decrements the lock count; calling it on an array that is not locked returns an error
    /// instead of pushing the count below zero.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int SafeArrayUnlock(tagSAFEARRAY* p0);


    /// <summary>
    /// Writes the element VARTYPE into the ushort at p1 and returns an HRESULT, so the written
    /// value is only meaningful after a success code.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int SafeArrayGetVartype(tagSAFEARRAY* p0, ushort* p1);


    /// <summary>
    /// Dimension numbers start at 1, and the upper bound is inclusive, so a dimension holds upper
    /// minus lower plus one elements: lower 0 and upper 9 give 10, and an empty dimension with
    /// lower 0 reports upper -1.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int SafeArrayGetUBound(tagSAFEARRAY* p0, uint p1, int* p2);


    /// <summary>
    /// Throws an MFC memory exception and never returns, so it belongs at the point where an
    /// allocation has failed, with no cleanup written after it.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowMemoryException();


    /// <summary>
    /// Throws an MFC OLE exception carrying status code p0, such as a failing HRESULT, and does not
    /// return.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowOleException(int p0);


    /// <summary>
    /// Uses the same 1-based dimension numbering as SafeArrayGetUBound; a dimension number of 0, or
    /// one above SafeArrayGetDim, returns an error HRESULT.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int SafeArrayGetLBound(tagSAFEARRAY* p0, uint p1, int* p2);


    /// <summary>
    /// Raises a native C++ exception: p0 is the thrown object and p1 describes its type, copy and
    /// destruction so a native catch can match and clean it up. Control never comes back from the
    /// call.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);


    /// <summary>
    /// Pairs with __CxxRegisterExceptionObject on the same storage; registration must come first,
    /// and each registration needs exactly one matching unregister.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void __CxxUnregisterExceptionObject(void* p0, int p1);


    /// <summary>
    /// Returns how many bytes of storage __CxxRegisterExceptionObject needs, so that buffer is
    /// sized from this value rather than from a fixed number.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxQueryExceptionSize();


    /// <summary>
    /// Returns nonzero when the exception described by p0 is a rethrow of the one already being
    /// handled, letting a handler tell a fresh throw from a bare rethrow.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxDetectRethrow(void* p0);


    /// <summary>
    /// Records the exception described by p0 in the storage at p1, which must be at least
    /// __CxxQueryExceptionSize bytes.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxRegisterExceptionObject(void* p0, void* p1);


    /// <summary>
    /// Returns nonzero when the native exception at p0 matches the catch type described by p1, so
    /// the caller's filter can either take the exception or pass it on.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);


    /// <summary>
    /// Returns the address of the calling thread's errno, so each thread reads and writes its own
    /// copy; read it right after the failing runtime call, because later calls may overwrite it.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int* _errno();


    /// <summary>
    /// Unlike the _noreturn variant, this can return if the installed invalid-parameter handler
    /// returns, so code after it still has to cope with the bad argument.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _invalid_parameter_noinfo();


    /// <summary>
    /// Undoes one SafeArrayAccessData by decrementing the lock count; the data pointer obtained
    /// earlier must not be used after this.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int SafeArrayUnaccessData(tagSAFEARRAY* p0);


    /// <summary>
    /// Locks the array and writes a pointer to its first element into p1; each success needs one
    /// SafeArrayUnaccessData. Elements are contiguous, so in a one-dimensional array with lower
    /// bound 1 holding 8-byte doubles, element 3 sits (3 - 1) * 8 = 16 bytes past that pointer.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int SafeArrayAccessData(tagSAFEARRAY* p0, void** p1);


    /// <summary>
    /// ThisCall passes the first argument as the native this pointer, here a std._Locinfo, and on
    /// 32-bit x86 it travels in the ECX register; each ThisCall binding below follows the same rule
    /// for its first parameter.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern sbyte* gbk(std._Locinfo* p0);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern sbyte* gbl(std._Locinfo* p0);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern std.locale* gbm();


    /// <summary>
    /// The bool parameter is marshaled as one byte (U1) to match native bool; the default
    /// marshaling would pass a four-byte Win32 BOOL instead.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern std.locale._Locimp* gbn([MarshalAs(UnmanagedType.U1)] bool p0);


    /// <summary>
    /// Exchanges the bytes in [p0, p1) with the same number of bytes starting at p2, in place; the
    /// two ranges must not overlap.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void __std_swap_ranges_trivially_swappable_noalias(void* p0, void* p1, void* p2);


    /// <summary>
    /// Reverses the 4-byte elements in [p0, p1) in place: 1, 2, 3, 4 becomes 4, 3, 2, 1, and with
    /// an odd count the middle element stays put. The byte distance between the pointers must be a
    /// multiple of four.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void __std_reverse_trivially_swappable_4(void* p0, void* p1);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern double giu(double p0, int* p1);


    /// <summary>
    /// Returns a pointer to an lconv, the C structure that holds locale numeric and monetary
    /// formatting such as the decimal point character.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern lconv* gbo(std._Locinfo* p0);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern ushort* gbp(std._Locinfo* p0);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern ushort* gbq(std._Locinfo* p0);


    /// <summary>
    /// Allocates p0 times p1 bytes, all set to zero: 4 elements of 8 bytes give 32 zeroed bytes.
    /// Returns null when the product overflows 32 bits or memory runs out, and the block is
    /// released only with free.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void* calloc(uint p0, uint p1);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void gbr();


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void gbs(sbyte* p0);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern std._Lockit* gbt(std._Lockit* p0, int p1);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void gbu(std._Lockit* p0);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern uint gbv(std.locale.id* p0);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern std.locale._Locimp* gbw();


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern _Cvtvec* gbx(std._Locinfo* p0, _Cvtvec* p1);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern std._Locinfo* gby(std._Locinfo* p0, sbyte* p1);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern sbyte* gbz(std.oy* p0);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void gca(std._Locinfo* p0);


    /// <summary>
    /// Converts one multibyte character from at most p2 bytes at p1 into a wide character at p0.
    /// The shift state in p3 carries over between calls, so a character split across two buffers
    /// can still be completed. Returns the number of bytes consumed, -1 for an invalid sequence and
    /// -2 for an incomplete one.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int _Mbrtowc(ushort* p0, sbyte* p1, uint p2, _Mbstatet* p3, _Cvtvec* p4);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void free(void* p0);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern double git(double p0, int p1);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void gcb(std.locale.facet* p0);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern std.locale.facet* gcc(std.locale.facet* p0, uint p1);


    /// <summary>
    /// Copies the message data of a std::exception from p0 into p1, duplicating the string when the
    /// source owns it, so each copy is later released on its own with __std_exception_destroy.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void __std_exception_copy(__std_exception_data* p0, __std_exception_data* p1);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void gcd(void* p0, uint p1);


    /// <summary>
    /// Frees the message string only when the data marks it as owned, then clears the fields, so
    /// data whose message is not owned frees nothing.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void __std_exception_destroy(__std_exception_data* p0);


    /// <summary>
    /// Copies p2 bytes from p1 to p0 and stays correct when the ranges overlap, for example
    /// shifting bytes 0 to 9 of a buffer to positions 2 to 11; returns p0.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void* memmove(void* p0, void* p1, uint p2);


    /// <summary>
    /// Releases a local-memory handle and returns null on success but the same handle on failure,
    /// which is the reverse of the nonzero-means-success style of most calls here.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void* LocalFree(void* p0);


    /// <summary>
    /// Clears the destination p0 first, then deep-copies p1 into it, duplicating strings and arrays
    /// and adding a reference to interfaces; the destination must already hold a valid VARIANT,
    /// such as one prepared by VariantInit, never raw memory.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int VariantCopy(tagVARIANT* p0, tagVARIANT* p1);


    /// <summary>
    /// Sets the type to VT_EMPTY without freeing anything, so calling it on a VARIANT that already
    /// owns a string or an interface leaks that resource; VariantClear is the call that frees.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void VariantInit(tagVARIANT* p0);


    /// <summary>
    /// Raises a _com_error carrying HRESULT p0 and does not return to the caller.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _com_issue_error(int p0);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern uint gce(CArchive* p0, void* p1, uint p2);


    /// <summary>
    /// Throws an MFC archive exception with cause code p0 and an optional file name p1; it does not
    /// return.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowArchiveException(int p0, sbyte* p1);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void gcf(CArchive* p0, void* p1, uint p2);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void* gcg(uint p0);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void delete(void* p0);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern uint gch(CArchive* p0);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void gci(CArchive* p0, uint p1);


    /// <summary>
    /// Overload of gcd without the size argument; C# selects between the two by argument count, so
    /// dropping an argument silently switches to the other native function.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void gcd(void* p0);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowInvalidArgException();


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern sbyte* gcj(qy* p0);


    /// <summary>
    /// Copies at most p2 bytes and pads with zeros when the source is shorter, but writes no
    /// terminator when the source is as long or longer: copying "abcdef" with p2 = 4 leaves a, b,
    /// c, d and no null, so the caller must terminate the buffer.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern sbyte* strncpy(sbyte* p0, sbyte* p1, uint p2);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int gck(qx* p0, sbyte* p1);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern qx* gcl(qx* p0, sbyte* p1);


    /// <summary>
    /// Allocates from the COM task allocator and returns null on failure. Such blocks can be handed
    /// across COM boundaries for the receiver to free, and they are released only with
    /// CoTaskMemFree or resized with CoTaskMemRealloc.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void* CoTaskMemAlloc(uint p0);


    /// <summary>
    /// Releases a CoTaskMemAlloc block; a null pointer is accepted and ignored.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void CoTaskMemFree(void* p0);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern qx* gcm(qx* p0, sbyte* p1);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void gcn(qx* p0);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern qx* gcl(qx* p0);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void gco(CStdioFile* p0);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern CStdioFile* gcp(CStdioFile* p0);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern qx* gcq(qx* p0, qx* p1, int p2);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern qx* gcr(qx* p0, qx* p1, int p2, int p3);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int gcs(qx* p0, sbyte p1, int p2);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern sbyte gct(qy* p0, int p1);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern qx* gcm(qx* p0, qx* p1);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void gcu(CStringArray* p0, int p1, qx* p2);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int gcv(qy* p0);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern qx* gcl(qx* p0, qx* p1);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void gcw(CStringArray* p0, int p1, int p2);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void gcx(CStringArray* p0);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern CStringArray* gcy(CStringArray* p0);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern qx* gcz(qx* p0, qx* p1, int p2);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern qx* gda(qx* p0);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern qx* gdb(qx* p0);


    /// <summary>
    /// Skips leading whitespace, reads an optional sign and decimal digits, and stops at the first
    /// other character, so "42kg" gives 42. With no digits it returns 0, so the result cannot tell
    /// "0" from bad input; strtod reports where parsing stopped and can.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int atol(sbyte* p0);


    /// <summary>
    /// Parses like strtod but does not report where it stopped: "3.5e2" gives 350.0 and "abc" gives
    /// 0.0. The decimal separator follows the process's C locale, so under the default locale "3,5"
    /// reads as 3.0.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern double atof(sbyte* p0);


    /// <summary>
    /// Parses like atol but returns an int; both are 32-bit here, and text beyond the int range
    /// gives no dependable value.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int atoi(sbyte* p0);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern qx* gdc(qx* p0, sbyte* p1);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern qx* gdc(qx* p0, qy* p1);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int gcs(qx* p0, sbyte* p1, int p2);


    /// <summary>
    /// The return value is marshaled as a one-byte bool (U1) to match native bool; with the default
    /// four-byte BOOL, stray upper bytes would be read as part of the result.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool gde(qy* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern qx* gdf(CLSSFileDialogDispatcher* p0, qx* p1);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int gdg(CLSSFileDialogDispatcher* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern tagOFNA* gdh(CLSSFileDialogDispatcher* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void gdi(CLSSFileDialogDispatcher* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern CLSSFileDialogDispatcher* gdj(CLSSFileDialogDispatcher* p0, int p1, sbyte* p2, sbyte* p3, uint p4, sbyte* p5, CWnd* p6);


    /// <summary>
    /// Cdecl means the caller removes the arguments after the call; if that disagrees with the
    /// native definition, the stack is left unbalanced on x86. With nine arguments, their order and
    /// types must match the native declaration exactly.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int Tool_GetRegistryString(sbyte* p0, sbyte* p1, int p2, sbyte* p3, sbyte* p4, sbyte* p5, sbyte* p6, uint p7, int* p8);


    /// <summary>
    /// StdCall means the callee removes its own arguments, the convention of most Win32 APIs in
    /// this class.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void Tool_GetPathNameFromFullPath(sbyte* p0, qx* p1);


    /// <summary>
    /// Parses a double and stores in p1 the address where parsing stopped: "12.5mg" gives 12.5 with
    /// the end at "mg", while "mg" leaves the end equal to the input, meaning nothing was read.
    /// Out-of-range text returns HUGE_VAL or 0 and sets errno to ERANGE, which _errno exposes.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern double strtod(sbyte* p0, sbyte** p1);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern qx* gdc(qx* p0, sbyte p1);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void gdk(CDWordArray* p0, int p1, uint p2);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void gdl(CDWordArray* p0, int p1, int p2);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int gdm(qx* p0, uint p1);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int Tool_GenerateValueStringByDataFormat(short* p0, short p1, double p2, qx* p3);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int Tool_GetRegDataFormat2(sbyte* p0, sbyte* p1, short* p2);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern uint gdn(CFile* p0, void* p1, uint p2);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int gdo(sbyte* p0, CFileStatus* p1, CAtlTransactionManager* p2);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void gdp(CStdioFile* p0);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int gdq(CStdioFile* p0, qx* p1);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int gdr(CStdioFile* p0, sbyte* p1, uint p2, CFileException* p3);


    /// <summary>
    /// Compares without regard to case by lowering ASCII letters first, and returns negative, zero
    /// or positive; "ABC" against "abd" gives a negative result.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int _stricmp(sbyte* p0, sbyte* p1);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void Tool_GetExtensionFromFullPath(sbyte* p0, qx* p1);


    /// <summary>
    /// Deletes the named file, returning 0 on success and -1 with errno set on failure, for example
    /// when no such file exists.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int remove(sbyte* p0);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void gds(CFile* p0);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void gdt(CFile* p0, void* p1, uint p2);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int gdu(CFile* p0, sbyte* p1, uint p2, CFileException* p3);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void gdv(CFile* p0);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern CFile* gdw(CFile* p0);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void gdx(CStringArray* p0, int p1, sbyte* p2, int p3);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void gdy(CDWordArray* p0, int p1, int p2);


    /// <summary>
    /// Formats the time part of p2 for locale p0 into buffer p4 of p5 characters, using picture p3
    /// or the locale default when p3 is null. Returns the characters written including the
    /// terminator, or 0 on failure; with p5 = 0 it returns the buffer size needed.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int GetTimeFormatA(uint p0, uint p1, _SYSTEMTIME* p2, sbyte* p3, sbyte* p4, int p5);


    /// <summary>
    /// Same buffer rules as GetTimeFormatA but for the date part; a SYSTEMTIME with invalid date
    /// fields makes it fail with 0.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int GetDateFormatA(uint p0, uint p1, _SYSTEMTIME* p2, sbyte* p3, sbyte* p4, int p5);


    /// <summary>
    /// Splits a FILETIME, a count of 100-nanosecond intervals from a fixed epoch, into year, month,
    /// day and time fields; it does no time-zone shift, so the result is in whatever zone the
    /// FILETIME was.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int FileTimeToSystemTime(_FILETIME* p0, _SYSTEMTIME* p1);


    /// <summary>
    /// Shifts a UTC FILETIME by the current local offset. To show a file time in local form, call
    /// this first, then FileTimeToSystemTime, then GetDateFormatA or GetTimeFormatA. It applies
    /// today's bias, so a time from the other side of a daylight-saving change can be an hour off.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int FileTimeToLocalFileTime(_FILETIME* p0, _FILETIME* p1);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void gdz(CDWordArray* p0, CDWordArray* p1);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void gea(CDWordArray* p0);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern CDWordArray* geb(CDWordArray* p0);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void gec(qy* p0);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern IAtlStringMgr* ged(qx* p0);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern qx* gcl(qx* p0, IAtlStringMgr* p1);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void gee(qy* p0, sbyte* p1, int p2, sbyte* p3, int p4);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int gef(sbyte* p0);


    /// <summary>
    /// Resizes a CoTaskMemAlloc block, possibly moving it. On failure it returns null and the old
    /// block stays valid, so overwriting the only pointer with the result would lose the block. A
    /// null p0 allocates, and a size of 0 frees p0 and returns null.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void* CoTaskMemRealloc(void* p0, uint p1);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int RTimeToScanOrGetLoopTop(IMassRawData* p0, int p1, uint* p2, short p3);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int RES_LoadString(uint p0, qx* p1, int p2);


    /// <summary>
    /// Copies at most p2 - 1 characters and always writes a terminator, so p2 is the full buffer
    /// size: copying "abcdef" with p2 = 4 gives "abc". This differs from strncpy, which can leave
    /// the buffer unterminated.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern sbyte* lstrcpynA(sbyte* p0, sbyte* p1, int p2);


    /// <summary>
    /// Returns the length in bytes without the terminator, and returns 0 for a null pointer.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int lstrlenA(sbyte* p0);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int geg(CWinApp* p0);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int geh(CWinApp* p0);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void gei(CWinApp* p0);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern CWinApp* gej(CWinApp* p0, sbyte* p1);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern qx* gdb(qx* p0, sbyte* p1);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern qx* gek(qx* p0);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern qx* gel(qx* p0, qx* p1, sbyte* p2, int* p3);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern qx* gcm(qx* p0, sbyte p1);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern sbyte gem(qy* p0, int p1);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void gen(CParamID* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern CParamID* geo(CParamID* p0, sbyte* p1, short p2, sbyte* p3, short p4, short p5, sbyte* p6);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int gep(CGUMMConfigInfo* p0, qx* p1, short* p2, short* p3, qx* p4, short* p5);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int geq(CGUMMConfigInfo* p0, short p1, short p2, short p3);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void ger(CMassParameters* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern CMassParameters* ges(CMassParameters* p0, CMassParameters* p1);


    /// <summary>
    /// Copies p2 multibyte characters rather than p2 bytes, so a double-byte character is never
    /// split; the destination must allow for up to twice p2 bytes, and like strncpy it can leave
    /// the result unterminated.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern byte* _mbsncpy(byte* p0, byte* p1, uint p2);


    /// <summary>
    /// Counts characters rather than bytes under the current multibyte code page: two double-byte
    /// characters followed by one single-byte character give 3, where a byte count would give 5.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern uint _mbslen(byte* p0);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern qx* Tool_GetStringDecimalPoint(qx* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int geu(CAdductSetParam* p0, ushort p1, S_MASS_ADDUCT_ION_INFO** p2, short* p3);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern short gev(CMassParameters* p0);


    /// <summary>
    /// Tests one narrow character against the user's locale and returns nonzero for letters,
    /// including accented letters where the active code page defines them.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int IsCharAlphaA(sbyte p0);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int Tool_GetInstalledProduct();


    /// <summary>
    /// Rounds to the nearest integer with halves going away from zero, so 2.5 gives 3 and -2.5
    /// gives -3; Math.Round's default would give 2 for 2.5. The result is 64-bit.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern long llround(double p0);


    /// <summary>
    /// Same rounding as llround but with a 32-bit result; a value beyond the int range, such as
    /// 3e9, has no representable result.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int lround(double p0);


    /// <summary>
    /// Copies the BSTR at p1 into the object at p0; the BSTR stays owned by the caller, who still
    /// has to release it with SysFreeString.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void AfxBSTR2CString(qx* p0, ushort* p1);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int gew(CLSSControlParameterID* p0, qx* p1);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int gex(CLSSControlParameterID* p0, ushort* p1);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void gey(CLSSControlParameterID* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern CLSSControlParameterID* gez(CLSSControlParameterID* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int gep(CGUMMConfigInfo* p0, qx* p1);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int gfa(CGUMMConfigInfo* p0, IUnknown* p1);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void gfb(CGUMMConfigInfo* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern CGUMMConfigInfo* gfc(CGUMMConfigInfo* p0);


    /// <summary>
    /// Zero-fills the VARIANT, which also leaves its type as VT_EMPTY; like VariantInit, it frees
    /// nothing that was stored there before.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void AfxVariantInit(tagVARIANT* p0);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int Tool_ClassIsKindOf(CObject* p0, CRuntimeClass* p1);


    /// <summary>
    /// Performs a C++ dynamic_cast at run time: p0 is the object, p1 the offset to its vtable
    /// pointer, p2 and p3 the source and target type descriptors, and p4 is nonzero for a reference
    /// cast. A failed pointer cast returns null, while a failed reference cast throws
    /// std::bad_cast.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void* __RTDynamicCast(void* p0, int p1, void* p2, void* p3, int p4);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern CSQCLParameters* gfd(CSQCLParameters* p0);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern CObject* gfe(CRuntimeClass* p0);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern CRuntimeClass* gff(sbyte* p0);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int Tool_GetRegistryInt(sbyte* p0, sbyte* p1, int p2, sbyte* p3, sbyte* p4, int p5, int* p6);


    /// <summary>
    /// Returns the number of dimensions, which is also the highest dimension number that
    /// SafeArrayGetLBound and SafeArrayGetUBound accept.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern uint SafeArrayGetDim(tagSAFEARRAY* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void gfg(CGCMSParameters* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern CGCMSParameters* gfh(CGCMSParameters* p0, int p1);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void gfi(CQTFLParameters* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern CQTFLParameters* gfj(CQTFLParameters* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void gfk(CQLMAnalogoutParam* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern CQLMAnalogoutParam* gfl(CQLMAnalogoutParam* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void gfm(CQLMInterfaceParam* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern CQLMInterfaceParam* gfn(CQLMInterfaceParam* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void gfo(CMassTimeProgram* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern CMassTimeProgram* gfp(CMassTimeProgram* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void gfq(CTLM3030Parameters* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern CTLM3030Parameters* gfr(CTLM3030Parameters* p0, ushort p1);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void gfs(CQLM2011Parameters* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern CQLM2011Parameters* gft(CQLM2011Parameters* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void gfu(CQLMParameters* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern CQLMParameters* gfv(CQLMParameters* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void gfw(CAdductSetParam* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern CAdductSetParam* gfx(CAdductSetParam* p0);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void gfy(AFX_MAINTAIN_STATE2* p0);


    /// <summary>
    /// Returns this module's MFC module state. Code entering the module from outside switches to
    /// this state so that resources and the application object resolve to this module, and the
    /// switch must be undone when the call ends.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern AFX_MODULE_STATE* AfxGetStaticModuleState();


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern AFX_MAINTAIN_STATE2* gfz(AFX_MAINTAIN_STATE2* p0, AFX_MODULE_STATE* p1);


    /// <summary>
    /// Compares without regard to case using the user's locale rules, so it can order strings
    /// differently from _stricmp, which folds only ASCII letters; returns negative, zero or
    /// positive.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int lstrcmpiA(sbyte* p0, sbyte* p1);


    /// <summary>
    /// Case-sensitive comparison using the user's locale collation rather than a raw byte
    /// comparison, so its order need not match byte values.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int lstrcmpA(sbyte* p0, sbyte* p1);


    /// <summary>
    /// Copies up to the terminator with no length limit, so the destination must already hold the
    /// whole source plus one byte; lstrcpynA and strcpy_s are the bounded forms.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern sbyte* lstrcpyA(sbyte* p0, sbyte* p1);


    /// <summary>
    /// Converts the string to upper case in place using the user's locale and returns the same
    /// pointer, so the buffer must be writable.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern sbyte* CharUpperA(sbyte* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void gga();


    /// <summary>
    /// Frees whatever the VARIANT owns, such as a BSTR, a SAFEARRAY or an interface reference, and
    /// sets its type to VT_EMPTY, so a second call finds nothing left to free; the VARIANT must
    /// have been initialized first.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int VariantClear(tagVARIANT* p0);


    /// <summary>
    /// Releases a BSTR from SysAllocStringByteLen or another SysAlloc function, and accepts null.
    /// The pointer addresses the first character, and the length prefix sits just before it.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void SysFreeString(ushort* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern ushort* ggb(sbyte* p0);


    /// <summary>
    /// Divides with the quotient truncated toward zero and the remainder taking the dividend's
    /// sign: 7 divided by -2 gives quotient -3 and remainder 1, and -7 divided by 2 gives -3 and
    /// -1. Dividing by zero is undefined.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern _ldiv_t ldiv(int p0, int p1);


    /// <summary>
    /// One-byte bool return (U1), matching native bool rather than the four-byte BOOL that is
    /// marshaled by default.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool ggc(int p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern Calvetix.GCMS.QP.GCMSPeakProfileInfo* ggd(Calvetix.GCMS.QP.GCMSPeakProfileInfo* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void gge(Calvetix.GCMS.QP.PeakProfileData* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern Calvetix.GCMS.QP.PeakProfileData* ggf(Calvetix.GCMS.QP.PeakProfileData* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void ggg(Calvetix.GCMS.QP.PeakProfileData* p0, Calvetix.GCMS.QP.PeakProfileData* p1);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern Calvetix.GCMS.QP.GCMSPeakProfile* ggh(Calvetix.GCMS.QP.GCMSPeakProfile* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void ggi(google.protobuf.@internal.LogMessage* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern google.protobuf.@internal.LogMessage* ggj(google.protobuf.@internal.LogMessage* p0, google.protobuf.LogLevel p1, sbyte* p2, int p3);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern google.protobuf.@internal.LogMessage* ggk(google.protobuf.@internal.LogMessage* p0, sbyte* p1);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void ggl(google.protobuf.@internal.LogFinisher* p0, google.protobuf.@internal.LogMessage* p1);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void* ggm(google.protobuf.@internal.ArenaImpl* p0, uint p1);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void ggn(google.protobuf.Arena* p0, type_info* p1, uint p2);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern CRuntimeClass* ggp();


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int ggq(_RTL_CRITICAL_SECTION* p0, uint p1, uint p2);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern CAtlComModule* ggr(CAtlComModule* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void ggs(CAtlComModule* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void ggt(CAtlComModule* p0);


    /// <summary>
    /// Returns the default heap of the process. That handle must never be passed to HeapDestroy,
    /// and blocks taken from it are released with HeapFree on the same handle.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void* GetProcessHeap();


    /// <summary>
    /// Releases the resources of a critical section that no thread owns; after this the section
    /// must not be entered again unless it is initialized anew.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);


    /// <summary>
    /// Destroys a private heap together with every block in it, so all pointers into that heap
    /// become invalid at once; the process heap is not an accepted argument.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int HeapDestroy(void* p0);


    /// <summary>
    /// Allocates p2 bytes from heap p0, and passing HEAP_ZERO_MEMORY (8) in p1 zeroes the block. On
    /// failure it returns null, unless HEAP_GENERATE_EXCEPTIONS is set, in which case it raises a
    /// structured exception.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void* HeapAlloc(void* p0, uint p1, uint p2);


    /// <summary>
    /// Raises a structured exception with code p0 and flags p1, where 1 marks it noncontinuable; p2
    /// arguments are read from p3, and the count cannot exceed EXCEPTION_MAXIMUM_PARAMETERS, which
    /// is 15.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void RaiseException(uint p0, uint p1, uint p2, uint* p3);


    /// <summary>
    /// Resizes block p2 in heap p0. Unless HEAP_REALLOC_IN_PLACE_ONLY is set it may move the block,
    /// so every old pointer into it must be replaced with the result. On failure it returns null
    /// and the original block stays valid.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void* HeapReAlloc(void* p0, uint p1, void* p2, uint p3);


    /// <summary>
    /// Returns the byte length stored in the BSTR prefix, not counting the terminator, so a BSTR of
    /// 3 wide characters gives 6; null gives 0.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern uint SysStringByteLen(ushort* p0);


    /// <summary>
    /// Allocates a BSTR of p1 bytes copied from p0, or left uninitialized when p0 is null, plus a
    /// terminator. The bytes are not converted, so narrow text stays narrow inside it. Release it
    /// with SysFreeString.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern ushort* SysAllocStringByteLen(sbyte* p0, uint p1);


    /// <summary>
    /// Returns the calling thread's last Win32 error code, which any later call can replace, so it
    /// has to be read straight after the call that failed.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern uint GetLastError();


    /// <summary>
    /// Drops the reference held by the std::exception_ptr at p0; the exception object itself is
    /// freed when its last reference goes.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void __ExceptionPtrDestroy(void* p0);


    /// <summary>
    /// Returns the usable size of block p2 in heap p0, which can exceed the size originally
    /// requested; on failure it returns SIZE_T -1, which reads as 4294967295 through this uint.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern uint HeapSize(void* p0, uint p1, void* p2);


    /// <summary>
    /// Makes p0 a copy of the exception_ptr at p1, sharing the same exception object and adding a
    /// reference, so each copy needs its own __ExceptionPtrDestroy.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void __ExceptionPtrCopy(void* p0, void* p1);


    /// <summary>
    /// Fails while any window of that class still exists; p1 must be the module instance that
    /// registered the class.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int UnregisterClassA(sbyte* p0, HINSTANCE__* p1);


    /// <summary>
    /// Returns nonzero on success. The block must belong to that same heap handle and must not be
    /// touched afterwards.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int HeapFree(void* p0, uint p1, void* p2);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int ggu(CCalcMolecularWeight* p0, sbyte* p1, double* p2);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int ggv(CCalcMolecularWeight* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void ggw(CCalcMolecularWeight* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern CCalcMolecularWeight* ggx(CCalcMolecularWeight* p0);


    /// <summary>
    /// Returns the string length but never more than p1, and stops even when no terminator appears:
    /// "abcdef" with p1 = 4 gives 4.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern uint strnlen(sbyte* p0, uint p1);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int Tool_SetProperty(byte* p0, int p1, E_PropertyKind p2, int p3, int p4, int p5, int p6, sbyte* p7, sbyte* p8, sbyte* p9, int p10);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int Tool_WriteRegStorageString(sbyte* p0, sbyte* p1, sbyte* p2, sbyte* p3, sbyte* p4, sbyte* p5);


    /// <summary>
    /// Copies the source and its terminator only when both fit in p1 bytes, so "abc" needs p1 of at
    /// least 4. Otherwise it sets the destination to an empty string, invokes the invalid-parameter
    /// handler and returns a nonzero error code such as ERANGE.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int strcpy_s(sbyte* p0, uint p1, sbyte* p2);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int Tool_GetProperty(byte* p0, int p1, int* p2, E_PropertyKind p3, int p4, int p5, int p6, int p7, sbyte* p8, sbyte* p9, sbyte* p10, int* p11);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int Tool_GetRegStorageString(sbyte* p0, sbyte* p1, sbyte* p2, sbyte* p3, sbyte* p4, sbyte* p5, uint p6, sbyte* p7);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern S_TLM_ANALOGOUT_MIC* ggy(CTLMAnalogoutParam* p0, int p1);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int ggz(CTLMAnalogoutParam* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int gha(CTLMAnalogoutParam* p0, int p1);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int ghb(CTLMAnalogoutParam* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern ushort ghc(CTLMAnalogoutParam* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern ushort ghd(CTLMAnalogoutParam* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void ghe(CTLM3030ScanEvent* p0, CTLMAnalogoutParam* p1, CTLMAnalogoutParam* p2);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern CTLM3030ScanEvent* ghf(CTLM3030Event* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern CTLM3030ScanEvent* ghg(CTLM3030ScanEvent* p0, CTLM3030ScanEvent* p1);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void ghh(CTLM3030SIMEvent* p0, CTLMAnalogoutParam* p1, CTLMAnalogoutParam* p2);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern CTLM3030SIMEvent* ghi(CTLM3030Event* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern CTLM3030SIMEvent* ghj(CTLM3030SIMEvent* p0, CTLM3030SIMEvent* p1);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern CTLM3030Event* ghk(CTLM3030Parameters* p0, short p1);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern CTLM3030Event* ghl(CTLM3030Event* p0, CTLM3030Event* p1);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern S_TLM3030_PARAM* ghm(CTLM3030Parameters* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void ghn(CTLMAnalogoutParam* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern CTLMAnalogoutParam* gho(CTLMAnalogoutParam* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void ghp(CTLM3030ScanEvent* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern CTLM3030ScanEvent* ghq(CTLM3030ScanEvent* p0, ushort p1);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void ghr(CTLM3030SIMEvent* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern CTLM3030SIMEvent* ghs(CTLM3030SIMEvent* p0, ushort p1);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void ght(CTLM3030Event* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern CTLM3030Event* ghu(CTLM3030Event* p0, ushort p1);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int ghv(CQLM2011Parameters* p0, tagSAFEARRAY* p1);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern _S_QLM_ANALOGOUT_PARAM* ghw(CQLMAnalogoutParam* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int ghx(CQLMAnalogoutParam* p0, tagSAFEARRAY* p1);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int gew(CLSSControlParameterID* p0, ushort** p1);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern CRuntimeClass* ghy();


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern CRuntimeClass* ghz();


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern CRuntimeClass* gia();


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern CRuntimeClass* gib();


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int AfxIsModuleDll();


    /// <summary>
    /// Has the DllMain shape: module handle, reason code and reserved pointer, with a nonzero
    /// return meaning success.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int InternalDllMain(HINSTANCE__* p0, uint p1, void* p2);


    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern HINSTANCE__* AfxGetInstanceHandleHelper();


    /// <summary>
    /// Same DllMain-shaped signature as InternalDllMain: module handle, reason code and reserved
    /// pointer, with a nonzero return meaning success.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int RawDllMain(HINSTANCE__* p0, uint p1, void* p2);


    /// <summary>
    /// Serves as an exception filter while native frames unwind: it receives the exception pointers
    /// and returns the filter decision.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void* _getFiberPtrId();


    /// <summary>
    /// Runs the registered atexit work and flushes streams but leaves the process running, so
    /// execution continues after the call.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _cexit();


    /// <summary>
    /// Suspends the calling thread for at least p0 milliseconds; 0 gives up the rest of its time
    /// slice to other ready threads.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void Sleep(uint p0);


    /// <summary>
    /// Ends the process without running atexit handlers, and does not return.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void abort();


    /// <summary>
    /// Sets the check value that stack-guarded functions compare on return; it has to run before
    /// any such function is entered, or that function's check would see a changed value.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void __security_init_cookie();


    /// <summary>
    /// Together with the three declarations after it, this coordinates one-time initialization of
    /// function-local statics across threads. A thread holding the lock waits here, for up to p0
    /// milliseconds, while another thread runs the initializer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_wait(uint p0);


    /// <summary>
    /// Wakes the threads blocked in _Init_thread_wait once the static they wait on has been
    /// initialized or its initialization has been abandoned.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_notify();


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_unlock();


    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_lock();


    /// <summary>
    /// Calls the installed terminate handler, which by default aborts the process; it does not
    /// return.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void terminate();

}
