/*
 * Connects managed code to the native objects and runtime of a mixed module. It declares the
 * native entry points the module calls, and it reads and writes native objects (mini-player data,
 * splash progress, main-window data, process counters) as raw pointers with fields at constant
 * byte offsets. Managed objects that those native objects refer to are held as GCHandle values
 * stored in 32-bit words. Module load runs through Initialize, which counts the domain in
 * allDomainsCount and keeps an error text in a string root; OnDomainUnload and Cleanup undo that
 * count, and only the last domain calls UninitializeDefaultDomain. InitializeLock creates a
 * reference-counted monitor object, and _initatexit_m and _initatexit_app_domain allocate their
 * exit tables only once that object exists.
 */
using System;

internal partial class Module1
{
    /// <summary>
    /// Set to 1 by the first OnDomainUnload through Interlocked.Exchange, so later unload events
    /// for the same load see 1 and return at once. ResetUninitialized puts it back to 0.
    /// FixedAddressValueType keeps the static at one address for its whole lifetime, which is what
    /// lets it be passed by reference to Interlocked.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int uninitialized;

    /// <summary>
    /// Progress marker that only ResetInitializedVtables touches in this class; that method sets it
    /// to the default value of CrtImplementationDetails.Progress.State.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State initializedVtables;

    /// <summary>
    /// Cleared to false by ResetIsDefaultDomain.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static bool isDefaultDomain;

    /// <summary>
    /// Progress marker for native initialization; ResetInitializedNative sets it back to the
    /// default Progress.State value.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State initializedNative;

    /// <summary>
    /// Must be non-zero before OnDomainUnload does any work; while it is 0 an unload event is
    /// ignored. ResetInitialized clears it.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int initialized;

    /// <summary>
    /// Progress marker for per-process initialization; ResetInitializedPerProcess sets it back to
    /// the default Progress.State value.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State initializedPerProcess;

    /// <summary>
    /// Progress marker for per-domain initialization; ResetInitializedPerAppDomain sets it back to
    /// the default Progress.State value.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State initializedPerAppDomain;

    /// <summary>
    /// Slot capacity of the per-domain exit table. _initatexit_app_domain sets it to 32, which
    /// matches the 128 bytes it allocates at 4 bytes per slot.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;

    /// <summary>
    /// Start of the per-domain exit table. It holds the value _encode_pointer returned for the
    /// allocated block, not the raw block address.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe void* __onexitbegin_app_domain;

    /// <summary>
    /// End of the used part of the per-domain exit table. It is set equal to the start when the
    /// table is created, which marks the table as empty.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe void* __onexitend_app_domain;

    /// <summary>
    /// Pointer form of the GCHandle that holds the module lock object; null means no lock object
    /// has been set. GetLockHandle turns it back into a GCHandle with FromIntPtr, and
    /// AddLockReference nulls it before calling SetLockObject for a new object.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe void* lockHandle;

    /// <summary>
    /// Count of outstanding lock references. AddLockReference restarts it at 0 for a new lock
    /// object before incrementing, and ReleaseLockReference calls FreeLockHandle when it falls to
    /// 0.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int lockReferenceCount;

    /// <summary>
    /// Each DllImport in this class names the MainModuleNative library. Where SetLastError is true,
    /// the runtime saves the thread's last Win32 error right after the call, and
    /// Marshal.GetLastWin32Error reads it. ThisCall passes the first pointer argument as the native
    /// object instance, here the CStringT being compared. CompareStringElements treats a result of
    /// 0 as a match and anything else as a mismatch.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CStringCompare(ATL.CStringT* p0, char* p1);

    /// <summary>
    /// The char parameter is marshaled as U2, an unsigned 16-bit value, so exactly one UTF-16 code
    /// unit crosses the boundary.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int vx(ATL.CStringT* p0,
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)] char p1);

    /// <summary>
    /// StdCall import. The wide-character pointer is passed as a raw address, so the caller keeps
    /// ownership of the buffer and must keep it valid for the whole call.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint vy(char* p0);

    /// <summary>
    /// Passes the address of a CPlex pointer rather than its value, which gives the callee access
    /// to the caller's variable itself; the two uint arguments pass by value.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe CPlex* vz(CPlex** p0, uint p1, uint p2);

    /// <summary>
    /// ThisCall import whose instance is the CPlex passed as p0.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CPlexFreeDataChain(CPlex* p0);

    /// <summary>
    /// This import and many below it carry no DllImport attribute, only MethodImplOptions.Unmanaged
    /// with PreserveSig. No library name or calling convention is stated on them, and PreserveSig
    /// passes any return value through unchanged instead of turning it into an exception.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void wb(CTormeraShareThread* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe CTormeraShareThread* wc(CTormeraShareThread* p0);

    /// <summary>
    /// CompareStringElements and CompareIntElements call this when either of their pointer
    /// arguments is null. They call it before any dereference, so the null pointer is never read.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void AfxThrowInvalidArgException();

    /// <summary>
    /// wd is declared in overloads whose second parameter is a char*, a CStringT*, an
    /// IAtlStringMgr* or an sbyte*, plus one with no second parameter. C# picks the overload from
    /// the static type of the argument at the call site, so a pointer cast changes which
    /// declaration is used.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* wd(ATL.CStringT* p0, char* p1);

    /// <summary>
    /// Assigns into the CStringT passed first. Every CStringAssign call in this class uses the
    /// CStringT* overload declared further down, not this wide-string one.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* CStringAssign(ATL.CStringT* p0, char* p1);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* wf(uint p0);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.exception* wg(std.exception* p0, std.exception* p1);

    /// <summary>
    /// The @ prefix lets the C# keyword new serve as the method name. It is a Cdecl import taking a
    /// uint and returning an untyped pointer.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* @new(uint p0);

    /// <summary>
    /// StdCall import taking an untyped object pointer and a _s__ThrowInfo pointer.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void wh(std.l* p0);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* wd(ATL.CStringT* p0, ATL.CStringT* p1);

    /// <summary>
    /// Returns a pointer to the CSimpleStringT's character buffer. Callers here wrap it in new
    /// string(char*), which copies characters up to the first null, so the managed string stays
    /// unchanged if the native one is later modified or freed.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe char* CStringGetString(ATL.CSimpleStringT* p0);

    /// <summary>
    /// Copies one CStringT into another. SetCurrentPlaylistItem, RenamePlaylist,
    /// UpdateSpecialPlaylistItem, RememberTrack and GetRememberedTrack all use this overload for
    /// slot names and the remembered track.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* CStringAssign(ATL.CStringT* p0, ATL.CStringT* p1);

    /// <summary>
    /// DestroyShareMyself, DestroyLastPlayListItem, DestroyFormatString, DestroyResString and
    /// DestroyUniqueId call this on a string at offset 0. DestroySplashProgress calls it on the
    /// string at +12.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CStringDestruct(ATL.CStringT* p0);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CSimpleStringT* wk(ATL.CSimpleStringT* p0, ATL.IAtlStringMgr* p1);

    /// <summary>
    /// StdCall import with no arguments that returns an IAtlStringMgr pointer.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.IAtlStringMgr* AfxGetStringManager();

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void wl(ATL.CSimpleStringT* p0);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* wd(ATL.CStringT* p0);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void wm(std.exception* p0);

    /// <summary>
    /// DeleteArray and delete are separate Cdecl imports that each take one untyped pointer.
    /// DeleteObject uses the one-argument delete.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DeleteArray(void* p0);

    /// <summary>
    /// This one-argument import shares its name with the two-argument managed delete further down.
    /// Overload resolution by argument count keeps the two apart.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void delete(void* p0);

    /// <summary>
    /// The return is marshaled as U1, a single byte, where 0 reads as false and any other value as
    /// true. GetRememberedTrack uses it on the track string at +208.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static extern unsafe bool CStringIsEmpty(ATL.CSimpleStringT* p0);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint wp(CArchive* p0, void* p1, uint p2);

    /// <summary>
    /// StdCall import taking an int and a wide-string pointer.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void AfxThrowArchiveException(int p0, char* p1);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void wq(CArchive* p0, void* p1, uint p2);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint wr(CArchive* p0);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ws(CArchive* p0, uint p1);

    /// <summary>
    /// RemoveAllFiles calls this on the file list at +56 of CMiniplayData.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CStringListRemoveAll(CStringList* p0);

    /// <summary>
    /// Returns a __POSITION for the appended element. AddFile ignores it, so callers of AddFile get
    /// no handle to the new entry.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe __POSITION* CStringListAddTail(CStringList* p0, ATL.CStringT* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int wv(CArtistWishList* p0, ATL.CStringT* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ww(CArtistWishList* p0, ATL.CStringT* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int wx(CArtistWishList* p0, ATL.CStringT* p1);

    /// <summary>
    /// DestroySingleLock calls this; the int result is not read there.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SingleLockUnlock(CSingleLock* p0);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSingleLock* wz(CSingleLock* p0, CSyncObject* p1, int p2);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSyncObject* xa(CSyncObject* p0, char* p1);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void xb(CSyncObject* p0);

    /// <summary>
    /// DeleteCriticalSection and InitializeCriticalSection both take the _RTL_CRITICAL_SECTION by
    /// address and return nothing.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void InitializeCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void xc(CStringList* p0);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe CStringList* xd(CStringList* p0, int p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void xe(CArtistWishList* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe CArtistWishList* xf(CArtistWishList* p0);

    /// <summary>
    /// StdCall import with no arguments and no return value.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void AfxThrowMemoryException();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static extern unsafe bool xg(CMoTabDlg* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void xh(CMoMainWnd* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static extern unsafe bool xi(CMopWorkingProgressDlg* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static extern unsafe bool xj(CMiniplayDlg* p0);

    /// <summary>
    /// StdCall import taking a window handle, a rectangle pointer, a region handle and a uint flag
    /// word, and returning an int.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int RedrawWindow(HWND__* p0, tagRECT* p1, HRGN__* p2, uint p3);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void xk(CWnd* p0, int p1, int p2, int p3, int p4, int p5);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void xl(StopWatch* p0);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe CWnd* xm(HWND__* p0);

    /// <summary>
    /// StdCall import taking two uint values and returning an int.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern int AfxDeactivateActCtx(uint p0, uint p1);

    /// <summary>
    /// Returns an AFX_MODULE_STATE pointer; with no DllImport, no library or calling convention is
    /// stated here.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe AFX_MODULE_STATE* AfxGetStaticModuleState();

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe AFX_MAINTAIN_STATE2* xn(AFX_MAINTAIN_STATE2* p0, AFX_MODULE_STATE* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void xo(StopWatch* p0);

    /// <summary>
    /// The trailing bool is marshaled as U1, so true crosses as the byte 1 and false as 0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe StopWatch* xp(StopWatch* p0, ATL.CStringT* p1,
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p2);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int xq(CDialog* p0, char* p1, CWnd* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void xr(CMoMainWnd* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void xs(CMoMainWnd* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void xt(CTormeraShare* p0, ATL.CStringT* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void xu(CTormeraShare* p0,
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static extern bool xv();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static extern unsafe bool xw(CExportToPlayerFeature* p0, CExportToPlayerFeature.EPlayer p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static extern unsafe bool xx(CMoMainWnd* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* xy(ATL.CStringT* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe CMoMainWnd* xz(CMoMainWnd* p0, CFeatures* p1, CWnd* p2);

    /// <summary>
    /// StdCall import taking a wide-string pointer and returning a uint.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint RegisterWindowMessageW(char* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ya(CMoMainWnd* p0);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* yb(ATL.CStringT* p0, ATL.CSimpleStringT* p1);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int yc(ATL.CStringT* p0, char* p1);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int yd(ATL.CStringT* p0, int p1, int p2);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* ye(ATL.CStringT* p0, ATL.CStringT* p1, int p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* yf(ATL.CStringT* p0, int p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void yh(CTormeraShare* p0, ATL.CStringT* p1);

    /// <summary>
    /// Takes three CStringT pointers and returns a CStringT pointer; with no DllImport, no calling
    /// convention is stated here.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* GetFileLocation(ATL.CStringT* p0, ATL.CStringT* p1, ATL.CStringT* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void yi(CTormeraShare* p0, ATL.CStringT* p1);

    /// <summary>
    /// The last parameter is a pointer to a C# bool, which is one byte wide, so native code sees a
    /// one-byte flag at that address.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void yj(ATL.CStringT* p0, ATL.CStringT* p1, ATL.CStringT* p2, bool* p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void yk(int p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void yl(CTormeraShare* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ym(CRingHeroFeature* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void yn(CCDWizardFeature* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void yo(CAudioCutterFeature* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void yp(CExportToPlayerFeature* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void yq(CNeroFeature* p0);

    /// <summary>
    /// StdCall import with no arguments and no return value.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void CoUninitialize();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int yr(CRingHeroFeature* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void ys();

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void yt();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void yu(IRSConfigListener* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void yv(IRSConfigListener* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void yw(IRSConfigListener* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void yx(IRSConfigListener* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void yy(IRSConfigListener* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void yz(IRSConfigListener* p0);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void zb(CMpSearchResultCollection* p0, ATL.CStringT* p1);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void zc();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void zd(CTormeraShare* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ze(CTormeraShare* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void zf(CTormeraShare* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void zg(CTormeraShare* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void zh(CTormeraShare* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void zi(CTormeraShare* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void zj(CTormeraShare* p0, CTormeraShareStatistics* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* zk(ATL.CStringT* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void zl(CTormeraShare* p0, ATL.CStringT* p1);

    /// <summary>
    /// Both the bool parameter and the bool return are marshaled as U1 bytes.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static extern unsafe bool zm(CMoCollManager* p0,
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p1,
        IMoProgress* p2);

    /// <summary>
    /// Cdecl import that takes and returns a wide-string pointer. Under the C runtime the returned
    /// copy is released with free, which is declared further down with the same library and
    /// convention.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe char* _wcsdup(char* p0);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void zn(ATL.CStringT* p0, CMoCollDb.ConfigInfo* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe CResString* zo(CResString* p0, uint p1);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static extern unsafe bool zp(ATL.CStringT* p0, bool* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe CPostProcessingConfig* zq();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int zr(CPostProcessingConfig* p0);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void zs(boost.cc* p0);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void zt(IUsageStatistics* p0);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void zu(boost.cb* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void zv(IRSConfigListener* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void zw(IRSConfigListener* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void zx(IRSConfigListener* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void zy(IRSConfigListener* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void zz(IRSConfigListener* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void aaa(IRSConfigListener* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void aab(IUrlOpener* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void aac(ATL.CStringT* p0);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* aad(ATL.CStringT* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void aae(CLoggerEx* p0, char* p1,
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* GetOwnAppVersionString(ATL.CStringT* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* GetOSVersion(ATL.CStringT* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* GetComputerNameW(ATL.CStringT* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* GetUserLoginName(ATL.CStringT* p0);

    /// <summary>
    /// Cdecl import taking a wide-character buffer and its size as a uint, and returning an int
    /// status.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int _wstrdate_s(char* p0, uint p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void aag(CLoggerEx* p0, char* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void aah(CLoggerEx* p0, char* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe CLoggerEx* aai();

    /// <summary>
    /// Cdecl import that takes a CLoggerEx pointer.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void setMoKernelLogger(CLoggerEx* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void aaj(CLoggerEx* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* aak(ATL.CStringT* p0);

    /// <summary>
    /// Returns a TraceLevel value for a wide-string argument. SetTraceLevel, below, takes a plain
    /// int instead.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe TraceLevel GetTraceLevel(char* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void SetTraceLevel(int p0);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* aal(ATL.CStringT* p0);

    /// <summary>
    /// Takes a result CStringT pointer and three wide-string pointers, and returns a CStringT
    /// pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* MakePath(ATL.CStringT* p0, char* p1, char* p2, char* p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void SetTraceFilePrefix(char* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void aam();

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void aan();

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void aao(CMoWPDManager* p0);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void aap(CMoUSBManager* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void aaq(CMOPApp* p0, RSConfig* p1, CRSModule* p2);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void aar();

    /// <summary>
    /// Cdecl import that takes an RSConfig pointer and a CRSModule pointer.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void initMoKernel(RSConfig* p0, CRSModule* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void aas(RSConfig* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void aat(RSConfig* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void aau(RSConfig* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void aav(RSConfig* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void aaw(RSConfig* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void aax(RSConfig* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void aay(RSConfig* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void aaz(RSConfig* p0, CRSModule* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void aba(RSConfig* p0, CRSModule* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void abb(CTranslatableStrings* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void abc(CMoMainWnd* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void abd(CMoMainWnd* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void abe(CMoMainWnd* p0);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void abf(CMoWPDManager* p0, HWND__* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void abg(CMoMainWnd* p0);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe AudioCutterCore.IAudioCutterCore* abh();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void abi(CLoggerEx* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe CLoggerEx* abj(CLoggerEx* p0);

    /// <summary>
    /// ShowDefaultProgress calls this to load string id 681 into the splash text at +12; the int
    /// result is not read there.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CStringLoadString(ATL.CStringT* p0, uint p1);

    /// <summary>
    /// This import and the four after it share the Cdecl convention and pass untyped pointers or
    /// ints; their int results come back unchanged.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern int __CxxQueryExceptionSize();

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxDetectRethrow(void* p0);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    /// <summary>
    /// Cdecl import that takes one untyped pointer.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void free(void* p0);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int abl(ATL.CSimpleStringT* p0);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* yb(ATL.CStringT* p0, char* p1);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int abm(ATL.CStringT* p0, char* p1, int p2);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void abn(ATL.CSimpleStringT* p0, char* p1, int p2, char* p3, int p4);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* wd(ATL.CStringT* p0, ATL.IAtlStringMgr* p1);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.IAtlStringMgr* abo(ATL.CStringT* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void abp(CMoMainWnd* p0, CStringArray* p1,
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void abq(CMoMainWnd* p0, CStringArray* p1,
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static extern unsafe bool abr(CMoMainWnd* p0, CStringArray* p1, CMoUtils.ECollectionType* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void abs(CMoMainWnd* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void abt(CCDWizardFeature* p0, CStringList* p1, ATL.CStringT* p2, ATL.CStringT* p3, ATL.CStringT* p4);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe __POSITION* abu(CStringList* p0, char* p1, __POSITION* p2);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void abv(CStringList* p0, __POSITION* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* abw(ATL.CStringT* p0, CTormeraMediaFileTypes.EType p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern CTormeraMediaFileTypes.EType abx(int p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern int aby();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void SmartAddBackSlash(ATL.CStringT* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe char* GetAppDir();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void abz(CMusicOrganizer* p0, CUniqueTormeraId* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void aca(CMoMainWnd* p0, CSelectDeviceMenu.EDeviceType p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void acb(CMoMainWnd* p0,
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void acc(CMOP* p0, CUVViewHelper.EViewsCategory p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static extern unsafe bool acd(CMOP* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static extern unsafe bool ace(CMOP* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static extern unsafe bool acf(ATL.CStringT* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void acg(CMOP* p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)] char p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ach(CAudioCutterFeature* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void aci(CRingHeroFeature* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static extern unsafe bool acj(ISkinParser* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ack(CTormeraShare* p0, CTormeraShareThread* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void acl(CRingHeroFeature* p0, ITormeraManager* p1, int p2, ATL.CStringT* p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int acm(CAudioCutterFeature* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe CTormeraShare* acn(CTormeraShare* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe CRingHeroFeature* aco(CRingHeroFeature* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe CCDWizardFeature* acp(CCDWizardFeature* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe CAudioCutterFeature* acq(CAudioCutterFeature* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe CExportToPlayerFeature* acr(CExportToPlayerFeature* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe CNeroFeature* acs(CNeroFeature* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void act(CRingHeroFeature* p0, RSConfig* p1, CRSModule* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void acu(CAudioCutterFeature* p0, RSConfig* p1, CRSModule* p2);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void acv(CStringArray* p0, int p1, int p2);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void acw(CStringArray* p0);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe CStringArray* acx(CStringArray* p0);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int acy(char* p0);

    /// <summary>
    /// StdCall import taking an int.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void AfxThrowOleException(int p0);

    /// <summary>
    /// Declared with a bare DllImport, so the default calling convention applies (Winapi, which is
    /// StdCall on Windows) and SetLastError stays off. ConstructPostDllMain calls it with reason 1
    /// and DestructPostDllMain with reason 0.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int InternalDllMain(HINSTANCE__* p0, uint p1, void* p2);

    /// <summary>
    /// ConstructPostDllMain stores the int result in the first word of PostDllMain and treats any
    /// non-zero value as permission to call InternalDllMain.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern int AfxIsModuleDll();

    /// <summary>
    /// ConstructPostDllMain stores the returned instance handle at +4. DestructPostDllMain passes
    /// that same value back, so both calls name one instance.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe HINSTANCE__* AfxGetInstanceHandleHelper();

    /// <summary>
    /// Also a bare DllImport with the default convention. It is called with a null instance: reason
    /// 1 from ConstructPostRawDllMain and InitializeRawDllMain, and reason 0 from
    /// UninitializeRawDllMain.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int RawDllMain(HINSTANCE__* p0, uint p1, void* p2);

    /// <summary>
    /// Returns an untyped pointer and takes no arguments; with no DllImport, no library or
    /// convention is stated here.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _getFiberPtrId();

    /// <summary>
    /// Cdecl import taking an int and returning nothing.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void _amsg_exit(int p0);

    /// <summary>
    /// Takes no arguments and returns nothing; with no DllImport, no library or convention is
    /// stated here.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void __security_init_cookie();

    /// <summary>
    /// StdCall import taking a uint.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void Sleep(uint p0);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void ada();

    /// <summary>
    /// OnNativeExit calls this only when defaultDomainInitializedNativeFromCctor is set, and resets
    /// the startup state right after it returns.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void _cexit();

    /// <summary>
    /// Cdecl import with no arguments and no return value.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void terminate();

    /// <summary>
    /// Takes an _EXCEPTION_POINTERS pointer and returns an int.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    /// <summary>
    /// _initatexit_m and _initatexit_app_domain pass each new exit table through this and keep only
    /// the returned value. _decode_pointer and _encoded_null below share the same Cdecl signature
    /// style.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _encode_pointer(void* p0);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _decode_pointer(void* p0);

    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _encoded_null();

    /// <summary>
    /// The sbyte* overload takes a string of 8-bit characters, unlike the char* overloads, which
    /// take UTF-16 text.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* wd(ATL.CStringT* p0, sbyte* p1);

    /// <summary>
    /// StdCall import taking a uint code and an _EXCEPTION_POINTERS pointer, and returning an int.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int crExceptionFilter(uint p0, _EXCEPTION_POINTERS* p1);

    /// <summary>
    /// StdCall import with no arguments and no return value.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void DebugBreak();

    /// <summary>
    /// Takes a wide-string pointer; with no DllImport, no library or convention is stated here.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void SafeShowMessageBox(char* p0);

    /// <summary>
    /// StdCall import taking an untyped process pointer and a uint exit value. The pointer type
    /// matches what GetCurrentProcess, below, returns.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int TerminateProcess(void* p0, uint p1);

    /// <summary>
    /// StdCall import taking a wide-string pointer.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void OutputDebugStringW(char* p0);

    /// <summary>
    /// Returns an untyped pointer of the same type that TerminateProcess and VirtualQueryEx take as
    /// their first argument.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* GetCurrentProcess();

    /// <summary>
    /// The dump type parameter has the same _MINIDUMP_TYPE type that GetMiniDumpType returns; the
    /// bool result is marshaled as a U1 byte.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static extern unsafe bool WriteMiniDump(_EXCEPTION_POINTERS* p0, ATL.CStringT* p1, _MINIDUMP_TYPE p2);

    /// <summary>
    /// StdCall import taking a wide-character buffer and its size as a uint.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int crGetLastErrorMsgW(char* p0, uint p1);

    /// <summary>
    /// StdCall import with no arguments that returns a uint.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern uint GetLastError();

    /// <summary>
    /// StdCall import taking a process pointer, an address, an out structure pointer and its size
    /// as a uint, and returning a uint.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MainModuleNative", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint VirtualQueryEx(void* p0, void* p1, _MEMORY_BASIC_INFORMATION* p2, uint p3);

    /// <summary>
    /// Releases the shared count only when its first word is non-zero, because a zero word means no
    /// control block was ever attached and ReleaseCountedBase must not be called for it.
    /// </summary>
    internal static unsafe void ReleaseSharedCount(boost.detail.shared_count* self)
    {
        if (*(int*)self != 0)
            ReleaseCountedBase(*(int*)self);
    }

    /// <summary>
    /// Treats CShareMyself as starting with a CStringT and destroys only that string. Nothing else
    /// in the object is released here.
    /// </summary>
    internal static unsafe void DestroyShareMyself(CShareMyself* self)
    {
        CStringDestruct((ATL.CStringT*)self);
    }

    /// <summary>
    /// The first 32-bit word of the object holds a GCHandle in IntPtr form. Free releases the
    /// handle so its target can be collected, and the word is then set to 0 so it no longer holds a
    /// released handle value. The overloads for TabIconStatesGcRoot, bl, bm, bn, bo and
    /// StringGcRoot repeat these steps.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeGcRoot(o* self)
    {
        // Widening the stored int back to nint rebuilds the handle value that was truncated when
        // it was stored.
        System.IntPtr handle = (nint)(*(int*)self);
        var gcHandle = (System.Runtime.InteropServices.GCHandle)handle;
        gcHandle.Free();
        *(int*)self = 0;
    }

    /// <summary>
    /// Returns 1 or 0 rather than a bool, and checks both pointers before use. The second argument
    /// points to a wide-string pointer, not to the text itself.
    /// </summary>
    internal static unsafe int CompareStringElements(ATL.CStringT* pElement1, char** pElement2)
    {
        int valid;
        // A null in either argument leads to AfxThrowInvalidArgException before anything is read
        // through the pointers.
        if (pElement1 != null && pElement2 != null)
        {
            valid = 1;
        }
        else
        {
            valid = 0;
        }

        if (valid == 0)
        {
            AfxThrowInvalidArgException();
        }

        // One dereference of pElement2 yields the char* text that CStringCompare receives.
        char* element = *pElement2;
        int equal;
        // Returns 1 when CStringCompare returns 0 for the stored string and the element, and 0 otherwise.
        if (CStringCompare(pElement1, element) == 0)
        {
            equal = 1;
        }
        else
        {
            equal = 0;
        }

        return equal;
    }

    /// <summary>
    /// This two-argument delete does nothing. DeleteObject calls delete with one argument, which
    /// resolves to the native import instead of this overload.
    /// </summary>
    internal static unsafe void delete(void* memory, void* place)
    {
    }

    /// <summary>
    /// Only the name string at offset 0 needs destroying; the id at +4 and the view at +8 are plain
    /// ints.
    /// </summary>
    internal static unsafe void DestroyLastPlayListItem(CMpLastUsedPlaysets.sLAST_PLAY_LIST_ITEM* self)
    {
        CStringDestruct((ATL.CStringT*)self);
    }

    /// <summary>
    /// The tab component is a 32-bit int at +20 of CMiniplayData. GetTabComponent and IsHubLinkTab
    /// read it back, and SelectTabButton uses the same numbering.
    /// </summary>
    internal static unsafe void SetTabComponent(CMiniplayData* self, CMiniplayData.ETabComponent tab)
    {
        *(int*)((nint)self + 20) = (int)tab;
    }

    /// <summary>
    /// The stored int is cast straight to the enum with no range check, so any value written at +20
    /// comes back unchanged.
    /// </summary>
    internal static unsafe CMiniplayData.ETabComponent GetTabComponent(CMiniplayData* self)
    {
        CMiniplayData.ETabComponent tab = (CMiniplayData.ETabComponent)(*(int*)((nint)self + 20));
        return tab;
    }

    /// <summary>
    /// Tab values 7, 8 and 9 count as hub-link tabs, the same three values SelectTabButton sends to
    /// EliteHubLink4, 5 and 6. Example: 6 gives false, 8 gives true and 10 gives false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsHubLinkTab(CMiniplayData* self)
    {
        bool isHubLink;
        // Reads the int directly rather than calling GetTabComponent, so no enum conversion takes
        // place.
        int tab = *(int*)((nint)self + 20);
        if (tab >= 7 && tab <= 9)
        {
            isHubLink = true;
        }
        else
        {
            isHubLink = false;
        }

        return isHubLink;
    }

    /// <summary>
    /// The folding state is a 32-bit int at +24, read by IsHubLinkTabFolded.
    /// </summary>
    internal static unsafe void SetFoldingState(CMiniplayData* self, CMiniplayData.EFoldingState foldingState)
    {
        *(int*)((nint)self + 24) = (int)foldingState;
    }

    /// <summary>
    /// True only when the tab at +20 is 7 to 9 and the folding state at +24 is 1 or 2. Example: tab
    /// 8 with state 2 gives true, tab 8 with state 0 gives false, and tab 4 with state 1 gives
    /// false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsHubLinkTabFolded(CMiniplayData* self)
    {
        int folded;
        // Because && short-circuits, the folding state is read only when IsHubLinkTab has already
        // returned true.
        if (IsHubLinkTab(self) && (*(int*)((nint)self + 24) == 1 || *(int*)((nint)self + 24) == 2))
        {
            folded = 1;
        }
        else
        {
            folded = 0;
        }

        return folded != 0;
    }

    /// <summary>
    /// The file list is a CStringList at +56. AddFile appends through CStringListAddTail and
    /// RemoveAllFiles empties it through CStringListRemoveAll, so both rely on that one offset.
    /// </summary>
    internal static unsafe void AddFile(CMiniplayData* self, ATL.CStringT* strFile)
    {
        CStringListAddTail((CStringList*)((nint)self + 56), strFile);
    }

    internal static unsafe void RemoveAllFiles(CMiniplayData* self)
    {
        CStringListRemoveAll((CStringList*)((nint)self + 56));
    }

    /// <summary>
    /// Stored as one byte at +84; a C# bool written through a bool pointer becomes 1 for true and 0
    /// for false.
    /// </summary>
    internal static unsafe void SetNewTrackMode(CMiniplayData* self, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bNewTrackMode)
    {
        *(bool*)((nint)self + 84) = bNewTrackMode;
    }

    /// <summary>
    /// Reading a byte and comparing it with 0 makes any non-zero value at +84 count as true, not
    /// only 1.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsNewTrackMode(CMiniplayData* self)
    {
        var newTrackMode = *(byte*)((nint)self + 84) != 0;
        return newTrackMode;
    }

    /// <summary>
    /// Maps a tab component to a tab-button selection and passes it to the static tab selector. Tab
    /// 1 gives ExportToDevice, 2 ManageDatabase, 3 MyCollection, 4 ImportWizard and 5 YourTurn,
    /// while 7, 8 and 9 give EliteHubLink4, 5 and 6.
    /// </summary>
    internal static void SelectTabButton(CMiniplayData.ETabComponent tab)
    {
        ManagedInterfaces.ETabButtonsSelection selection = 0;
        // Switching on tab minus 1 shifts every case down by one: tab 7 hits case 6. Tab 0 becomes
        // -1 and tab 6 becomes 5, and both match no case.
        switch ((int)tab - 1)
        {
            case 0:
                selection = ManagedInterfaces.ETabButtonsSelection.ExportToDevice;
                break;
            case 1:
                selection = ManagedInterfaces.ETabButtonsSelection.ManageDatabase;
                break;
            case 2:
                selection = ManagedInterfaces.ETabButtonsSelection.MyCollection;
                break;
            case 3:
                selection = ManagedInterfaces.ETabButtonsSelection.ImportWizard;
                break;
            case 4:
                selection = ManagedInterfaces.ETabButtonsSelection.YourTurn;
                break;
            case 6:
                selection = ManagedInterfaces.ETabButtonsSelection.EliteHubLink4;
                break;
            case 7:
                selection = ManagedInterfaces.ETabButtonsSelection.EliteHubLink5;
                break;
            case 8:
                selection = ManagedInterfaces.ETabButtonsSelection.EliteHubLink6;
                break;
        }

        // A selection still at 0 means no case matched, and nothing is sent. While theTabSelector
        // is null the call is also skipped, so a call made before the selector exists does
        // nothing.
        if (selection != 0)
        {
            if (null != TormeraGUI.MODlgWrapper.theTabSelector)
            {
                TormeraGUI.MODlgWrapper.theTabSelector.SwitchCurrentTabSelection(selection);
            }
        }
    }

    /// <summary>
    /// A playlist item is laid out as a string at +0, an id at +4 and a view at +8. The current
    /// item lives at +184, so its id is at +188 and its view at +192. The string is copied through
    /// CStringAssign and the two ints are copied by hand; all three must move together or the id and view
    /// would describe a different name.
    /// </summary>
    internal static unsafe void SetCurrentPlaylistItem(CMiniplayData* self, CMpLastUsedPlaysets.sLAST_PLAY_LIST_ITEM* sItem)
    {
        CMpLastUsedPlaysets.sLAST_PLAY_LIST_ITEM* current = (CMpLastUsedPlaysets.sLAST_PLAY_LIST_ITEM*)((nint)self + 184);
        CStringAssign((ATL.CStringT*)current, (ATL.CStringT*)sItem);
        *(int*)((nint)current + 4) = *(int*)((nint)sItem + 4);
        *(int*)((nint)current + 8) = *(int*)((nint)sItem + 8);
    }

    /// <summary>
    /// The current slot sits at +184 (name, id at +188, view at +192) and the previous slot at +196
    /// (id at +200, view at +204). Each slot is renamed only when both its id and its view match
    /// the arguments, and the two slots are checked independently. Example: with id 3 and view 1 in
    /// both slots, a call with 3 and 1 renames both, and a call with 3 and 2 renames neither.
    /// </summary>
    internal static unsafe void RenamePlaylist(CMiniplayData* self, int iPlaylistID, CPlayListSelectionMenu.PLAYLIST_VIEW playlistView,
        ATL.CStringT* strNewName)
    {
        // Both conditions must hold; a matching id with a different view leaves the name
        // unchanged.
        if (*(int*)((nint)self + 188) == iPlaylistID && *(int*)((nint)self + 192) == (int)playlistView)
        {
            CStringAssign((ATL.CStringT*)((nint)self + 184), strNewName);
        }

        // The previous slot is checked even if the current slot already matched, so both can be
        // renamed in one call.
        if (*(int*)((nint)self + 200) == iPlaylistID && *(int*)((nint)self + 204) == (int)playlistView)
        {
            CStringAssign((ATL.CStringT*)((nint)self + 196), strNewName);
        }
    }

    /// <summary>
    /// Overwrites each slot whose view equals 10 with the name, id and view of sItem, and leaves
    /// slots with any other view alone. After the copy the slot carries sItem's view, so a later
    /// call overwrites it again only if that view was also 10.
    /// </summary>
    internal static unsafe void UpdateSpecialPlaylistItem(CMiniplayData* self, CMpLastUsedPlaysets.sLAST_PLAY_LIST_ITEM* sItem)
    {
        // The current slot's view is at +192; the name copy and the two int copies below run
        // together, so name, id and view stay matched.
        if (*(int*)((nint)self + 192) == 10)
        {
            CMpLastUsedPlaysets.sLAST_PLAY_LIST_ITEM* current = (CMpLastUsedPlaysets.sLAST_PLAY_LIST_ITEM*)((nint)self + 184);
            CStringAssign((ATL.CStringT*)current, (ATL.CStringT*)sItem);
            *(int*)((nint)current + 4) = *(int*)((nint)sItem + 4);
            *(int*)((nint)current + 8) = *(int*)((nint)sItem + 8);
        }

        // The previous slot's view is at +204, and it is tested on its own, so one call may update
        // both slots.
        if (*(int*)((nint)self + 204) == 10)
        {
            CMpLastUsedPlaysets.sLAST_PLAY_LIST_ITEM* previous = (CMpLastUsedPlaysets.sLAST_PLAY_LIST_ITEM*)((nint)self + 196);
            CStringAssign((ATL.CStringT*)previous, (ATL.CStringT*)sItem);
            *(int*)((nint)previous + 4) = *(int*)((nint)sItem + 4);
            *(int*)((nint)previous + 8) = *(int*)((nint)sItem + 8);
        }
    }

    /// <summary>
    /// Copies the current slot into the previous slot, then stores the track at +208. The current
    /// slot is not changed, so right afterwards both slots hold the same id and view, the condition
    /// GetRememberedTrack tests. Example: after RememberTrack, GetRememberedTrack returns the track
    /// until SetCurrentPlaylistItem or UpdateSpecialPlaylistItem puts a different id or view into
    /// the current slot.
    /// </summary>
    internal static unsafe void RememberTrack(CMiniplayData* self, ATL.CStringT* strTrack)
    {
        CMpLastUsedPlaysets.sLAST_PLAY_LIST_ITEM* current = (CMpLastUsedPlaysets.sLAST_PLAY_LIST_ITEM*)((nint)self + 184);
        CMpLastUsedPlaysets.sLAST_PLAY_LIST_ITEM* previous = (CMpLastUsedPlaysets.sLAST_PLAY_LIST_ITEM*)((nint)self + 196);
        // The name goes through CStringAssign so the native string is copied, while the id and
        // view that follow are plain 4-byte copies from +4 and +8.
        CStringAssign((ATL.CStringT*)previous, (ATL.CStringT*)current);
        *(int*)((nint)previous + 4) = *(int*)((nint)current + 4);
        *(int*)((nint)previous + 8) = *(int*)((nint)current + 8);
        // The track is written only after the slot shift, but neither step reads +208, so the
        // track does not depend on that order.
        CStringAssign((ATL.CStringT*)((nint)self + 208), strTrack);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool GetRememberedTrack(CMiniplayData* self, ATL.CStringT* strTrack)
    {
        bool found;
        // The remembered track is returned only when CStringIsEmpty reports false for the stored
        // track string, and the previous slot's id and view equal the current slot's. In other words, the track
        // counts only while the same playlist is still current. On any mismatch strTrack is left
        // untouched and false is returned.
        if (!CStringIsEmpty((ATL.CSimpleStringT*)((nint)self + 208)) && *(int*)((nint)self + 204) == *(int*)((nint)self + 192) &&
            *(int*)((nint)self + 200) == *(int*)((nint)self + 188))
        {
            CStringAssign(strTrack, (ATL.CStringT*)((nint)self + 208));
            found = true;
        }
        else
        {
            found = false;
        }

        return found;
    }

    /// <summary>
    /// Returns an association to the map's free list. The association's link at +8 takes the old
    /// free-list head from +16, the head at +16 becomes this association, and the count at +12
    /// drops by one. Addresses are stored as 32-bit ints, so this layout holds for 4-byte pointers.
    /// </summary>
    internal static unsafe void FreeAssoc(CMap* self, CMap.CAssoc* assoc)
    {
        *(int*)((nint)assoc + 8) = *(int*)((nint)self + 16);
        *(int*)((nint)self + 16) = (int)assoc;
        *(int*)((nint)self + 12) = *(int*)((nint)self + 12) - 1;
        // The count at +12 was just decremented. When it reaches zero no association is in use,
        // and RemoveAllAssocs is called on the map. A caller that frees more associations than it
        // took would drive the count negative and never reach this branch.
        if (*(int*)((nint)self + 12) == 0)
        {
            RemoveAllAssocs(self);
        }
    }

    /// <summary>
    /// Same null checks as CompareStringElements, followed by a comparison of the two ints by
    /// value. Example: 5 and 5 give 1, and 5 and 6 give 0.
    /// </summary>
    internal static unsafe int CompareIntElements(int* pElement1, int* pElement2)
    {
        int valid;
        if (pElement1 != null && pElement2 != null)
        {
            valid = 1;
        }
        else
        {
            valid = 0;
        }

        if (valid == 0)
        {
            AfxThrowInvalidArgException();
        }

        int equal;
        // Only the pointed-to values are compared, so two different addresses holding equal ints
        // count as a match.
        if (*pElement1 == *pElement2)
        {
            equal = 1;
        }
        else
        {
            equal = 0;
        }

        return equal;
    }

    internal static unsafe void DestroyObject(CObject* self)
    {
    }

    /// <summary>
    /// Destroying the lock wrapper unlocks it through SingleLockUnlock; the int result is
    /// discarded.
    /// </summary>
    internal static unsafe void DestroySingleLock(CSingleLock* self)
    {
        SingleLockUnlock(self);
    }

    /// <summary>
    /// The word at +16 holds a GCHandle for an ITabIconStates object. When the handle's target is
    /// non-null, PlayingIconShouldBeVisible is set to false on it; with a null target nothing
    /// changes.
    /// </summary>
    internal static unsafe void HidePlayingIcon(PlayerIconWrapperMOP* self)
    {
        System.IntPtr handle = (nint)(*(int*)((nint)self + 16));
        var iconStatesHandle = (System.Runtime.InteropServices.GCHandle)handle;
        if (iconStatesHandle.Target != null)
        {
            handle = (nint)(*(int*)((nint)self + 16));
            var targetHandle = (System.Runtime.InteropServices.GCHandle)handle;
            ((ManagedInterfaces.ITabIconStates)targetHandle.Target).PlayingIconShouldBeVisible = false;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeGcRoot(TabIconStatesGcRoot* self)
    {
        System.IntPtr handle = (nint)(*(int*)self);
        var gcHandle = (System.Runtime.InteropServices.GCHandle)handle;
        gcHandle.Free();
        *(int*)self = 0;
    }

    /// <summary>
    /// Copies the target of other's GCHandle into self's existing handle, so afterwards both roots
    /// refer to the same ITabIconStates object while each keeps its own handle. No handle is
    /// allocated or freed, and both first words must already hold live handles. If other's target
    /// is null, self's target becomes null. Returns self.
    /// </summary>
    internal static unsafe TabIconStatesGcRoot* AssignTabIconStates(TabIconStatesGcRoot* self, TabIconStatesGcRoot* other)
    {
        ManagedInterfaces.ITabIconStates iconStates = null;
        // The target is read from other before self's handle is touched, so passing the same root
        // as both arguments leaves it unchanged.
        System.IntPtr handle = (nint)(*(int*)other);
        var gcHandle = (System.Runtime.InteropServices.GCHandle)handle;
        iconStates = (ManagedInterfaces.ITabIconStates)gcHandle.Target;
        // Setting Target on self's handle replaces only the referenced object; the handle value
        // stored in self's first word stays the same.
        handle = (nint)(*(int*)self);
        gcHandle = (System.Runtime.InteropServices.GCHandle)handle;
        gcHandle.Target = iconStates;
        return self;
    }

    internal static int _AfxInitManaged()
    {
        int result = 0;
        return result;
    }

    /// <summary>
    /// The word at +2336 holds a GCHandle for the IGroupTabMoDataModel, and with a null target the
    /// method returns before touching anything. Device types 2 and 23 share one icon, as do 8 and
    /// 24. Types with no case, such as 5 or 11, reach default and return early, leaving the model's
    /// icon and name and the cached value at +2340 unchanged.
    /// </summary>
    internal static unsafe void SetDeviceIcon(CMoMainWndWithManagedData* self, CSelectDeviceMenu.EDeviceType deviceType,
        ATL.CStringT* deviceName)
    {
        System.IntPtr handle = (nint)(*(int*)((nint)self + 2336));
        var dataModelHandle = (System.Runtime.InteropServices.GCHandle)handle;
        if (dataModelHandle.Target == null)
        {
            return;
        }

        var dataModel = (ManagedInterfaces.IGroupTabMoDataModel)dataModelHandle.Target;
        // Each case sets DeviceIcon on the model; the cache at +2340 is written after the switch
        // only when a case matched.
        switch ((int)deviceType)
        {
            case 0:
                dataModel.DeviceIcon = ManagedInterfaces.EGroupTabMoDeviceIcon.TormeraMoDevTypeIconUnknown;
                break;
            case 1:
                dataModel.DeviceIcon = ManagedInterfaces.EGroupTabMoDeviceIcon.TormeraMoDevTypeIconIPhone;
                break;
            case 2:
            case 23:
                dataModel.DeviceIcon = ManagedInterfaces.EGroupTabMoDeviceIcon.TormeraMoDevTypeIconIPod;
                break;
            case 3:
                dataModel.DeviceIcon = ManagedInterfaces.EGroupTabMoDeviceIcon.TormeraMoDevTypeIconMTP;
                break;
            case 4:
                dataModel.DeviceIcon = ManagedInterfaces.EGroupTabMoDeviceIcon.TormeraMoDevTypeIconUSB;
                break;
            case 6:
                dataModel.DeviceIcon = ManagedInterfaces.EGroupTabMoDeviceIcon.TormeraMoDevTypeIconAndroid;
                break;
            case 7:
                dataModel.DeviceIcon = ManagedInterfaces.EGroupTabMoDeviceIcon.TormeraMoDevTypeIconWindows;
                break;
            case 8:
            case 24:
                dataModel.DeviceIcon = ManagedInterfaces.EGroupTabMoDeviceIcon.TormeraMoDevTypeIconBlackberry;
                break;
            case 9:
                dataModel.DeviceIcon = ManagedInterfaces.EGroupTabMoDeviceIcon.TormeraMoDevTypeIconWebOs;
                break;
            case 10:
                dataModel.DeviceIcon = ManagedInterfaces.EGroupTabMoDeviceIcon.TormeraMoDevTypeIconSymbian;
                break;
            default:
                return;
        }

        *(int*)((nint)self + 2340) = (int)dataModel.DeviceIcon;
        // By this point the chosen icon has been cached as an int at +2340. The name is copied out
        // of the native CString with new string(char*), so later changes to deviceName do not
        // reach the model.
        dataModel.DeviceName = new string(CStringGetString((ATL.CSimpleStringT*)deviceName));
    }

    /// <summary>
    /// Uses the same data-model handle at +2336 as SetDeviceIcon but casts its target directly, so
    /// the handle must already hold a data model when this runs.
    /// </summary>
    internal static unsafe void SetExistDeviceSelOrConfigured(CMoMainWndWithManagedData* self,
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool ExistDeviceSelOrCofigured_in)
    {
        System.IntPtr handle = (nint)(*(int*)((nint)self + 2336));
        var dataModelHandle = (System.Runtime.InteropServices.GCHandle)handle;
        ((ManagedInterfaces.IGroupTabMoDataModel)dataModelHandle.Target).ExistDeviceSelOrCofigured = ExistDeviceSelOrCofigured_in;
    }

    /// <summary>
    /// Only two device types are gated. Each reads the IFeaturesValidator handle at +2344 and
    /// returns isFeatureAllowed for its own feature, with false as the second argument. Every other
    /// device type returns true without reading the validator, so that handle matters only for
    /// those two types.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsDeviceTypeAllowed(CMoMainWndWithManagedData* self, CSelectDeviceMenu.EDeviceType deviceType)
    {
        System.IntPtr handle;
        System.Runtime.InteropServices.GCHandle validatorHandle;
        // The validator handle is read only on these two paths, so a missing validator affects
        // only these device types.
        if (deviceType == CSelectDeviceMenu.EDeviceType.DeviceType_Kindle)
        {
            handle = (nint)(*(int*)((nint)self + 2344));
            validatorHandle = (System.Runtime.InteropServices.GCHandle)handle;
            return ((ManagedInterfaces.IFeaturesValidator)validatorHandle.Target).isFeatureAllowed(
                ManagedInterfaces.EnumTormeraFeatures.asKINDLE_SYNC_MOP, false);
        }

        if (deviceType == CSelectDeviceMenu.EDeviceType.DeviceType_Audible)
        {
            handle = (nint)(*(int*)((nint)self + 2344));
            validatorHandle = (System.Runtime.InteropServices.GCHandle)handle;
            return ((ManagedInterfaces.IFeaturesValidator)validatorHandle.Target).isFeatureAllowed(
                ManagedInterfaces.EnumTormeraFeatures.asAUDIBLE_SYNC_MOP, false);
        }

        // Any device type other than the two checked above is allowed.
        return true;
    }

    /// <summary>
    /// Reads the login object's GCHandle at +2348 and compares the LoginState of its data model
    /// with esLOGGED_IN. Every other state gives false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsLoggedIn(CMoMainWndWithManagedData* self)
    {
        bool loggedIn;
        System.IntPtr handle = (nint)(*(int*)((nint)self + 2348));
        var loginHandle = (System.Runtime.InteropServices.GCHandle)handle;
        int state;
        if (((ManagedInterfaces.ITormeraLogin)loginHandle.Target).getDataModel().LoginState ==
            ManagedInterfaces.EnumLoginState.esLOGGED_IN)
        {
            state = 1;
        }
        else
        {
            state = 0;
        }

        loggedIn = state != 0;
        return loggedIn;
    }

    internal static unsafe void OpenSignUpDialog(CMoMainWndWithManagedData* self)
    {
        System.IntPtr handle = (nint)(*(int*)((nint)self + 2348));
        var loginHandle = (System.Runtime.InteropServices.GCHandle)handle;
        ((ManagedInterfaces.ITormeraLogin)loginHandle.Target).openSignUpDialog();
    }

    /// <summary>
    /// Copies both native strings into managed strings and passes them to login on the object held
    /// at +2348; its bool result is returned unchanged.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool Login(CMoMainWndWithManagedData* self, ATL.CStringT* strUserName, ATL.CStringT* strPassword)
    {
        bool success;
        System.IntPtr handle = (nint)(*(int*)((nint)self + 2348));
        var loginHandle = (System.Runtime.InteropServices.GCHandle)handle;
        // The user name string is built before the password string, and each copy stops at its
        // first null character.
        success = ((ManagedInterfaces.ITormeraLogin)loginHandle.Target).login(new string(CStringGetString((ATL.CSimpleStringT*)strUserName)),
            new string(CStringGetString((ATL.CSimpleStringT*)strPassword)));
        return success;
    }

    /// <summary>
    /// Same release as the other FreeGcRoot overloads: free the handle in the first word, then zero
    /// that word.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeGcRoot(bl* self)
    {
        System.IntPtr handle = (nint)(*(int*)self);
        var gcHandle = (System.Runtime.InteropServices.GCHandle)handle;
        gcHandle.Free();
        *(int*)self = 0;
    }

    /// <summary>
    /// Same release steps for a different root type: free, then zero the first word.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeGcRoot(bm* self)
    {
        System.IntPtr handle = (nint)(*(int*)self);
        var gcHandle = (System.Runtime.InteropServices.GCHandle)handle;
        gcHandle.Free();
        *(int*)self = 0;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeGcRoot(bn* self)
    {
        System.IntPtr handle = (nint)(*(int*)self);
        var gcHandle = (System.Runtime.InteropServices.GCHandle)handle;
        gcHandle.Free();
        *(int*)self = 0;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeGcRoot(bo* self)
    {
        System.IntPtr handle = (nint)(*(int*)self);
        var gcHandle = (System.Runtime.InteropServices.GCHandle)handle;
        gcHandle.Free();
        *(int*)self = 0;
    }

    /// <summary>
    /// The format string is a CStringT at offset 0, and that string is all this destroys.
    /// </summary>
    internal static unsafe void DestroyFormatString(CFormatString* self)
    {
        CStringDestruct((ATL.CStringT*)self);
    }

    /// <summary>
    /// The shared count sits at +4, after one 4-byte word, and is released only when its value is
    /// non-zero, the same rule ReleaseSharedCount applies.
    /// </summary>
    internal static unsafe void ReleaseSharedPtr(boost.cb* self)
    {
        // Casting self plus 4 to a shared_count pointer lets the count be read in place without
        // copying it.
        var count = (boost.detail.shared_count*)((nint)self + 4);
        if (*(int*)count != 0)
            ReleaseCountedBase(*(int*)count);
    }

    internal static unsafe void ReleaseSharedPtr(boost.cc* self)
    {
        var count = (boost.detail.shared_count*)((nint)self + 4);
        if (*(int*)count != 0)
            ReleaseCountedBase(*(int*)count);
    }

    internal static unsafe void DestroyResString(CResString* self)
    {
        CStringDestruct((ATL.CStringT*)self);
    }

    /// <summary>
    /// Only the text at +12 is a native string. The type at +8, the maximum at +16, the position at
    /// +20 and the word at +24 are plain ints.
    /// </summary>
    internal static unsafe void DestroySplashProgress(MOPComponent.CMopSplahProgress* self)
    {
        CStringDestruct((ATL.CStringT*)((nint)self + 12));
    }

    internal static unsafe void SetOperation(MOPComponent.CMopSplahProgress* self, char* op)
    {
    }

    internal static unsafe void SetSubOperation(MOPComponent.CMopSplahProgress* self, int subOp, char* param)
    {
    }

    internal static unsafe void SetSubOperation(MOPComponent.CMopSplahProgress* self, char* subOp,
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool isPath)
    {
    }

    /// <summary>
    /// Splash progress layout: type at +8, text at +12, maximum at +16, position at +20, and -1 at
    /// +24. Starting a run resets the position to 0 and then redraws through RedrawSplashProgress.
    /// </summary>
    internal static unsafe void StartProgress(MOPComponent.CMopSplahProgress* self, IMoProgress.EProgressType type, int maxVal)
    {
        *(int*)((nint)self + 8) = (int)type;
        *(int*)((nint)self + 16) = maxVal;
        *(int*)((nint)self + 20) = 0;
        *(int*)((nint)self + 24) = -1;
        RedrawSplashProgress(self);
    }

    /// <summary>
    /// Stores the position as given and redraws. It does no clamping to the maximum at +16.
    /// Example: with a maximum of 10, SetPosition(12) stores 12.
    /// </summary>
    internal static unsafe void SetPosition(MOPComponent.CMopSplahProgress* self, int pos)
    {
        *(int*)((nint)self + 20) = pos;
        RedrawSplashProgress(self);
    }

    /// <summary>
    /// Adds the step to the position at +20 and redraws; a negative step moves it back. Example:
    /// position 3 stepped by 2 becomes 5. The sum is plain int arithmetic and is not checked
    /// against the maximum.
    /// </summary>
    internal static unsafe void StepBy(MOPComponent.CMopSplahProgress* self, int with)
    {
        *(int*)((nint)self + 20) = *(int*)((nint)self + 20) + with;
        RedrawSplashProgress(self);
    }

    internal static unsafe void AllowCancel(MOPComponent.CMopSplahProgress* self, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool allow)
    {
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsCancelled(MOPComponent.CMopSplahProgress* self)
    {
        bool cancelled = false;
        return cancelled;
    }

    /// <summary>
    /// The default display uses type 2 with maximum 1 and position 0. Its text is reloaded into the
    /// string at +12 through CStringLoadString with the id 681.
    /// </summary>
    internal static unsafe void ShowDefaultProgress(MOPComponent.CMopSplahProgress* self)
    {
        *(int*)((nint)self + 8) = 2;
        // The string at +12 is reloaded from id 681 in place. RedrawSplashProgress runs only after
        // all five fields are set, so it sees the new type, text, maximum, position and the -1
        // together.
        CStringLoadString((ATL.CStringT*)((nint)self + 12), 681U);
        *(int*)((nint)self + 16) = 1;
        *(int*)((nint)self + 20) = 0;
        *(int*)((nint)self + 24) = -1;
        RedrawSplashProgress(self);
    }

    internal static unsafe void SetOperationResult(MOPComponent.CMopSplahProgress* self, int opResult, int param)
    {
    }

    internal static unsafe void SetInfo(MOPComponent.CMopSplahProgress* self, int type, int data)
    {
    }

    /// <summary>
    /// Writes one MachineConfiguration flag through the pointer and returns the other. Both checks
    /// run on every call, and the pointer must point to writable storage.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsRunningInParallels(bool* fakeParallels)
    {
        *fakeParallels =
            BelsaTra.Utils.MachineConfiguration.isFakeParallels();
        bool runningInParallels = BelsaTra.Utils.MachineConfiguration.isRunningInParallels();
        return runningInParallels;
    }

    internal static unsafe void DestroyUniqueId(CUniqueTormeraId* self)
    {
        CStringDestruct((ATL.CStringT*)self);
    }

    /// <summary>
    /// With one argument, overload resolution picks the native delete import rather than the empty
    /// two-argument managed delete.
    /// </summary>
    internal static unsafe void DeleteObject(void* p)
    {
        delete(p);
    }

    /// <summary>
    /// The first word records the AfxIsModuleDll result and +4 the instance handle. InternalDllMain
    /// is called with reason 1, process attach, only when that first word is non-zero.
    /// DestructPostDllMain checks the same word, so the detach with reason 0 happens only for an
    /// object whose attach call was made.
    /// </summary>
    internal static unsafe PostDllMain* ConstructPostDllMain(PostDllMain* self)
    {
        *(int*)self = 0;
        *(int*)self = AfxIsModuleDll();
        HINSTANCE__* instance = AfxGetInstanceHandleHelper();
        *(int*)((nint)self + 4) = (int)instance;
        // A zero result from AfxIsModuleDll skips the call, and the instance handle at +4 is still
        // stored.
        if (*(int*)self != 0)
        {
            InternalDllMain(instance, 1U, null);
        }

        return self;
    }

    /// <summary>
    /// Sends reason 0 with the instance saved at +4, so attach and detach name the same module
    /// instance.
    /// </summary>
    internal static unsafe void DestructPostDllMain(PostDllMain* self)
    {
        if (*(int*)self != 0)
        {
            InternalDllMain((HINSTANCE__*)*(int*)((nint)self + 4), 0U, null);
        }
    }

    /// <summary>
    /// Calls RawDllMain with reason 1 and a null instance and reserved pointer. The object itself
    /// is not written, and self is returned as it came in.
    /// </summary>
    internal static unsafe PostRawDllMain* ConstructPostRawDllMain(PostRawDllMain* self)
    {
        RawDllMain(null, 1U, null);
        return self;
    }

    /// <summary>
    /// The attach call runs first, and UninitializeRawDllMain is registered with _atexit_m only
    /// after it returns. So the detach with reason 0 is queued only after an attach call has
    /// completed.
    /// </summary>
    internal static unsafe void InitializeRawDllMain()
    {
        RawDllMain(null, 1U, null);
        _atexit_m((delegate*<void>)(&UninitializeRawDllMain));
    }

    internal static unsafe void UninitializeRawDllMain()
    {
        RawDllMain(null, 0U, null);
    }

    /// <summary>
    /// A DllMain reason equal to uint.MaxValue means none is recorded, and that gives true. A
    /// recorded vcclrit reason also gives true. Otherwise the result is true only for reasons other
    /// than 1 (process attach) and 0 (process detach). Example: reason 2, thread attach, gives
    /// true, and reason 1 gives false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsOutsideLoaderLock()
    {
        int dllMainReasonSet;
        // uint.MaxValue serves as the "not set" marker for both reason fields.
        if (__native_dllmain_reason == uint.MaxValue)
        {
            dllMainReasonSet = 0;
        }
        else
        {
            dllMainReasonSet = 1;
        }

        if (dllMainReasonSet == 0)
        {
            return true;
        }

        int vcclritReasonSet;
        // A recorded vcclrit reason returns true before the DllMain reason value is examined.
        if (__native_vcclrit_reason == uint.MaxValue)
        {
            vcclritReasonSet = 0;
        }
        else
        {
            vcclritReasonSet = 1;
        }

        if (vcclritReasonSet != 0)
        {
            return true;
        }

        int otherReason;
        // Reasons 0 and 1 are the only values that give false here.
        if (__native_dllmain_reason != 1U && __native_dllmain_reason != 0U)
        {
            otherReason = 1;
        }
        else
        {
            otherReason = 0;
        }

        return otherReason != 0;
    }

    /// <summary>
    /// Returns 0 on every call; the KeepAlive call does not change that result.
    /// </summary>
    internal static unsafe int _check_managed_app(void* cookie)
    {
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool ShouldInitializeNative()
    {
        int shouldInitialize;
        // Native startup is needed when HasPerProcess holds and defaultDomainInitializedPerProcess is
        // not yet set. It is also needed when HasNative holds, defaultDomainInitializedNative is not
        // set, and the native startup state is still uninitialized.
        if ((HasPerProcess() && !defaultDomainInitializedPerProcess) || (HasNative() && !defaultDomainInitializedNative && __native_startup_state == __enative_startup_state.__uninitialized))
        {
            shouldInitialize = 1;
        }
        else
        {
            shouldInitialize = 0;
        }

        return shouldInitialize != 0;
    }

    /// <summary>
    /// ResetInitialized and the six Reset methods after it each set one static field to 0, false or
    /// the default Progress.State. None touches another field, so their order does not matter.
    /// </summary>
    internal static void ResetInitialized()
    {
        initialized = 0;
    }

    internal static void ResetUninitialized()
    {
        uninitialized = 0;
    }

    internal static void ResetIsDefaultDomain()
    {
        isDefaultDomain = false;
    }

    internal static void ResetInitializedPerProcess()
    {
        initializedPerProcess = default(CrtImplementationDetails.Progress.State);
    }

    internal static void ResetInitializedNative()
    {
        initializedNative = default(CrtImplementationDetails.Progress.State);
    }

    internal static void ResetInitializedPerAppDomain()
    {
        initializedPerAppDomain = default(CrtImplementationDetails.Progress.State);
    }

    internal static void ResetInitializedVtables()
    {
        initializedVtables = default(CrtImplementationDetails.Progress.State);
    }

    /// <summary>
    /// LanguageSupport is cast to StringGcRoot, so its first word must be the message root that
    /// ConstructLanguageSupport allocated. The message is set before InitializeDefaultDomain runs,
    /// so if that call fails this text is what GetGcRootTarget returns.
    /// </summary>
    internal static unsafe void InitializeDefaultAppDomain(CrtImplementationDetails.LanguageSupport* self)
    {
        SetGcRootTarget((StringGcRoot*)self, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        InitializeDefaultDomain();
    }

    /// <summary>
    /// Sets its failure message, then registers OnDomainUnload through RegisterModuleUninitializer.
    /// The handler is wrapped in an EventHandler, so OnDomainUnload has the (object, EventArgs)
    /// shape.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void InitializeUninitializer(CrtImplementationDetails.LanguageSupport* self)
    {
        SetGcRootTarget((StringGcRoot*)self, "The C++ module failed to load during registration for the unload events.\n");
        RegisterModuleUninitializer(new System.EventHandler(OnDomainUnload));
    }

    /// <summary>
    /// Cleanup calls this. It runs _app_exit_callback, the same callback OnDomainUnload runs before
    /// its last-domain check.
    /// </summary>
    internal static void ProcessAppExit()
    {
        _app_exit_callback();
    }

    internal static unsafe int OnNativeExit(void* cookie)
    {
        // Runs the exit callbacks first, then clears defaultDomainInitializedPerProcess. _cexit runs
        // only if defaultDomainInitializedNativeFromCctor was set, and then the startup state returns
        // to uninitialized, so a later load can initialize again.
        _exit_callback();
        defaultDomainInitializedPerProcess = false;
        if (defaultDomainInitializedNativeFromCctor)
        {
            _cexit();
            __native_startup_state = __enative_startup_state.__uninitialized;
            defaultDomainInitializedNativeFromCctor = false;
        }

        // Cleared whether or not _cexit ran above.
        defaultDomainInitializedNative = false;
        return 0;
    }

    /// <summary>
    /// PrePrepareMethod asks the runtime to prepare this method in advance, and the reliability
    /// contract states that it does not corrupt state when it runs in a constrained region.
    /// </summary>
    [System.Runtime.ConstrainedExecution.PrePrepareMethod]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal static void OnDomainUnload(object source, EventArgs arguments)
    {
        // Exchange lets only the first unload after initialization proceed, even if the event
        // fires more than once. The domain counter allDomainsCount is decremented once per domain,
        // and only the last domain calls UninitializeDefaultDomain.
        if (initialized != 0 && System.Threading.Interlocked.Exchange(ref uninitialized, 1) == 0)
        {
            var lastDomain = System.Threading.Interlocked.Decrement(ref allDomainsCount) == 0;
            // The exit callback runs for every domain that gets past the Exchange, before the
            // last-domain check, so per-domain exit work is done ahead of
            // UninitializeDefaultDomain.
            _app_exit_callback();
            if (lastDomain)
            {
                UninitializeDefaultDomain();
            }
        }
    }

    /// <summary>
    /// Undoes the domain registration made in Initialize. An exception thrown here is passed to
    /// ThrowNestedModuleLoadException together with the original failure, so neither is lost.
    /// </summary>
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void Cleanup(CrtImplementationDetails.LanguageSupport* self, Exception innerException)
    {
        try
        {
            // Decrements the same allDomainsCount that Initialize incremented. Initialize calls
            // Cleanup only after its increment happened, so the count stays balanced.
            var lastDomain = System.Threading.Interlocked.Decrement(ref allDomainsCount) == 0;
            ProcessAppExit();
            if (lastDomain)
            {
                UninitializeDefaultDomain();
            }
        }
        catch (Exception exception)
        {
            ThrowNestedModuleLoadException(innerException, exception);
        }
        catch
        {
            // A bare catch also receives thrown objects that do not derive from Exception. With no
            // Exception object to pass, null goes in its place.
            ThrowNestedModuleLoadException(innerException, null);
        }
    }

    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void Initialize(CrtImplementationDetails.LanguageSupport* self)
    {
        var registered = false;
        // The increment sits in the finally block of an empty try inside a constrained region. It
        // therefore cannot be cut off halfway, and registered is true exactly when allDomainsCount was
        // incremented, which decides whether Cleanup may decrement it.
        System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            // The handle's target text serves as the error message if InitializeLanguageSupport fails.
            // InitializeDefaultAppDomain and InitializeUninitializer replace it with their own
            // message before each step.
            SetGcRootTarget((StringGcRoot*)self, "The C++ module failed to load.\n");
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                System.Threading.Interlocked.Increment(ref allDomainsCount);
                registered = true;
            }

            // This runs after the increment, so any failure from here on reaches a catch with
            // registered already true.
            InitializeLanguageSupport(self);
        }
        catch (Exception exception)
        {
            if (registered)
            {
                Cleanup(self, exception);
            }

            // The failure is passed to ThrowModuleLoadException with the message of whichever step was
            // last set.
            ThrowModuleLoadException(GetGcRootTarget((StringGcRoot*)self), exception);
        }
        catch
        {
            if (registered)
            {
                Cleanup(self, null);
            }

            ThrowModuleLoadException(GetGcRootTarget((StringGcRoot*)self), null);
        }
    }

    /// <summary>
    /// Allocates the message root in the object's first word, and DestructLanguageSupport frees it.
    /// Every SetGcRootTarget call in between writes to that one handle.
    /// </summary>
    internal static unsafe CrtImplementationDetails.LanguageSupport* ConstructLanguageSupport(CrtImplementationDetails.LanguageSupport* self)
    {
        AllocGcRoot((StringGcRoot*)self);
        return self;
    }

    internal static unsafe void DestructLanguageSupport(CrtImplementationDetails.LanguageSupport* self)
    {
        FreeGcRoot((StringGcRoot*)self);
    }

    /// <summary>
    /// GCHandle.Alloc(null) creates a normal handle with no target yet, which SetGcRootTarget fills
    /// later. The handle value is stored as a 32-bit int in the first word, and the Get, Set and
    /// Free methods widen it back.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe StringGcRoot* AllocGcRoot(StringGcRoot* self)
    {
        // Alloc makes a new handle on every call, so calling this twice on one root without
        // FreeGcRoot leaves the first handle with nothing pointing at it.
        System.IntPtr handle = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(int*)self = (int)handle.ToPointer();
        return self;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeGcRoot(StringGcRoot* self)
    {
        System.IntPtr handle = (nint)(*(int*)self);
        var gcHandle = (System.Runtime.InteropServices.GCHandle)handle;
        gcHandle.Free();
        *(int*)self = 0;
    }

    /// <summary>
    /// Replaces the handle's target without allocating a new handle. The previous string becomes
    /// collectible once nothing else refers to it. Returns self.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe StringGcRoot* SetGcRootTarget(StringGcRoot* self, string text)
    {
        System.IntPtr handle = (nint)(*(int*)self);
        var gcHandle = (System.Runtime.InteropServices.GCHandle)handle;
        gcHandle.Target = text;
        return self;
    }

    /// <summary>
    /// Casts the target to string, so it must hold a string or null; a root whose target was never
    /// set returns null.
    /// </summary>
    internal static unsafe string GetGcRootTarget(StringGcRoot* self)
    {
        System.IntPtr handle = (nint)(*(int*)self);
        var gcHandle = (System.Runtime.InteropServices.GCHandle)handle;
        var text = (string)gcHandle.Target;
        return text;
    }

    /// <summary>
    /// Returns the GCHandle boxed as a ValueType when lockHandle is non-null, and null otherwise.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ValueType GetLockHandle()
    {
        if (lockHandle != null)
        {
            System.IntPtr handle = (nint)lockHandle;
            return (ValueType)System.Runtime.InteropServices.GCHandle.FromIntPtr(handle);
        }

        return (ValueType)null;
    }

    /// <summary>
    /// Converts the null test on GetLockObject into a bool through an int flag.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool HasLockObject()
    {
        int hasLock;
        if (GetLockObject() == null)
        {
            hasLock = 0;
        }
        else
        {
            hasLock = 1;
        }

        return hasLock != 0;
    }

    /// <summary>
    /// A new lock object is made only when HasLockObject is false. lockHandle is nulled first and
    /// the count restarted at 0, then both paths share the increment at the end. Example: the first
    /// InitializeLock leaves the count at 1 and a second leaves it at 2; two releases bring it back
    /// to 0.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void AddLockReference()
    {
        if (!HasLockObject())
        {
            // A plain object serves only as the monitor that EnterLock and ExitLock lock on.
            var lockObject = new System.Object();
            lockHandle = null;
            SetLockObject(lockObject);
            lockReferenceCount = 0;
        }

        // The count has no upper bound. Every InitializeLock must be matched by one
        // ReleaseLockReference, because the release at zero calls FreeLockHandle.
        lockReferenceCount++;
    }

    /// <summary>
    /// Returns true only when a lock object existed and Monitor.Enter took it. When there is no
    /// lock object it returns false at once without blocking.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool EnterLock()
    {
        var entered = false;
        if (HasLockObject())
        {
            System.Threading.Monitor.Enter(GetLockObject());
            entered = true;
        }

        return entered;
    }

    /// <summary>
    /// Monitor.Exit throws SynchronizationLockException when the current thread does not hold the
    /// monitor, so ExitLock must follow a true EnterLock on the same thread.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool ExitLock()
    {
        var exited = false;
        if (HasLockObject())
        {
            System.Threading.Monitor.Exit(GetLockObject());
            exited = true;
        }

        return exited;
    }

    /// <summary>
    /// Adds a reference, then reports whether a lock object exists. The reference is counted even
    /// when the result is false.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool InitializeLock()
    {
        AddLockReference();
        return HasLockObject();
    }

    /// <summary>
    /// Undoes one AddLockReference, and the handle is freed only on the step from 1 to 0. Example:
    /// a count of 2 drops to 1 and keeps the lock; from 1 it drops to 0 and calls FreeLockHandle.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static void ReleaseLockReference()
    {
        lockReferenceCount--;
        if (lockReferenceCount == 0)
        {
            FreeLockHandle();
        }
    }

    /// <summary>
    /// Allocates the process exit table only after InitializeLock reports a lock object. Begin
    /// equal to end marks the new table as empty. Returns 1 when the table was made and 0 when no
    /// lock object exists.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe int _initatexit_m()
    {
        var expected = true;
        int result = 0;
        if (InitializeLock() == expected)
        {
            // 128 bytes hold 32 slots of 4 bytes, which matches the size of 32 stored below.
            // AllocHGlobal throws OutOfMemoryException instead of returning zero when memory runs
            // out.
            System.IntPtr table = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
            // Only the encoded form of the table address is kept; the raw IntPtr is not stored
            // anywhere.
            __onexitbegin_m = (delegate*<void>*)_encode_pointer(table.ToPointer());
            __onexitend_m = __onexitbegin_m;
            __exit_list_size = 32U;
            result = 1;
        }

        return result;
    }

    /// <summary>
    /// Performs the same allocation for the per-domain table and its three fields.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe int _initatexit_app_domain()
    {
        var expected = true;
        if (InitializeLock() == expected)
        {
            System.IntPtr table = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(table.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32U;
        }

        // Returns 1 whether or not the lock and table were created, so this value alone does not
        // show that the per-domain table exists.
        return 1;
    }

    /// <summary>
    /// ThisModule is a type in this module, so its Module property names the module whose metadata
    /// ResolveFunctionPointer resolves tokens against.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle()
    {
        return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// The incoming pointer value is a metadata method token, not a code address. It is narrowed to
    /// int, resolved against this module, and the method's native entry point is returned as a
    /// function pointer.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
    {
        System.ModuleHandle module = GetThisModuleHandle();
        // A token that names no method in this module makes ResolveMethodHandle throw, so no
        // pointer is returned for it.
        System.RuntimeMethodHandle method = module.ResolveMethodHandle((int)methodToken);
        System.IntPtr pointer = method.GetFunctionPointer();
        return (delegate*<void*>)pointer.ToPointer();
    }

    /// <summary>
    /// Reads an int from the settings section with 0 as the default, so a missing entry counts as
    /// off. Any non-zero value, negative ones included, counts as on. Example: 0 gives true, while
    /// 1 or -1 gives false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsFirstSettingOff()
    {
        bool isOff;
        int value = GetProfileInt(new string(settingsSection), new string(firstSettingEntry), 0);
        int zero;
        if (value == 0)
        {
            zero = 1;
        }
        else
        {
            zero = 0;
        }

        isOff = zero != 0;
        return isOff;
    }

    /// <summary>
    /// Same zero test for a second entry in the same section, with the same default of 0.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsSecondSettingOff()
    {
        bool isOff;
        int value = GetProfileInt(new string(settingsSection), new string(secondSettingEntry), 0);
        int zero;
        if (value == 0)
        {
            zero = 1;
        }
        else
        {
            zero = 0;
        }

        isOff = zero != 0;
        return isOff;
    }

    /// <summary>
    /// Reads MiniDumpType from the settings section with 324 as the default. The int is cast
    /// straight to _MINIDUMP_TYPE with no check, so any stored value is passed on.
    /// </summary>
    internal static unsafe _MINIDUMP_TYPE GetMiniDumpType()
    {
        int dumpType = GetProfileInt(new string(settingsSection), "MiniDumpType", 324);
        return (_MINIDUMP_TYPE)dumpType;
    }

    /// <summary>
    /// Holds six 32-bit counters: private memory KB at 0, virtual memory KB at +4, GDI objects at
    /// +8, user objects at +12, threads at +16 and handles at +20. All six are zeroed first, so a
    /// counter that neither reader fills still reads 0.
    /// </summary>
    internal static unsafe ManagedUtilLib.ProcessInfo* ConstructProcessInfo(ManagedUtilLib.ProcessInfo* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
        *(int*)((nint)self + 16) = 0;
        *(int*)((nint)self + 20) = 0;
        // ReadProcessCounters fills offsets 0, +4, +16 and +20. The GDI and user object counts at
        // +8 and +12 are left to ReadGuiObjectCounts.
        ReadProcessCounters(self);
        ReadGuiObjectCounts(self);
        return self;
    }

    /// <summary>
    /// This getter and the five after it return values captured at construction; none of them reads
    /// the process again.
    /// </summary>
    internal static unsafe int GetPrivateMemoryKb(ManagedUtilLib.ProcessInfo* self)
    {
        int value = *(int*)self;
        return value;
    }

    internal static unsafe int GetVirtualMemoryKb(ManagedUtilLib.ProcessInfo* self)
    {
        int value = *(int*)((nint)self + 4);
        return value;
    }

    internal static unsafe int GetGdiObjects(ManagedUtilLib.ProcessInfo* self)
    {
        int value = *(int*)((nint)self + 8);
        return value;
    }

    internal static unsafe int GetUserObjects(ManagedUtilLib.ProcessInfo* self)
    {
        int value = *(int*)((nint)self + 12);
        return value;
    }

    internal static unsafe int GetThreadCount(ManagedUtilLib.ProcessInfo* self)
    {
        int value = *(int*)((nint)self + 16);
        return value;
    }

    internal static unsafe int GetHandleCount(ManagedUtilLib.ProcessInfo* self)
    {
        int value = *(int*)((nint)self + 20);
        return value;
    }

    /// <summary>
    /// Takes one snapshot from Process.GetCurrentProcess. Byte sizes go through integer division by
    /// 1024: 52,428,800 private bytes become 51,200 KB, and 1,500 bytes become 1 KB. The KB values
    /// are cast to int.
    /// </summary>
    internal static unsafe void ReadProcessCounters(ManagedUtilLib.ProcessInfo* self)
    {
        // The using block disposes the Process object once the four values have been copied, so no
        // process handle stays open after the call.
        using (System.Diagnostics.Process process = System.Diagnostics.Process.GetCurrentProcess())
        {
            *(int*)self = (int)(process.PrivateMemorySize64 / 1024L);
            *(int*)((nint)self + 4) = (int)(process.VirtualMemorySize64 / 1024L);
            *(int*)((nint)self + 16) = process.Threads.Count;
            *(int*)((nint)self + 20) = process.HandleCount;
        }
    }
}
