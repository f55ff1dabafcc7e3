// Stand-in for the half of the mixed-mode module that Module1.cs does not hold: the C++/CLI runtime's start-up and
// exit code (language support, the managed exit tables, the lock object, the module-load exceptions and the module
// initializer that runs it all when the assembly loads), and the native helpers Module1 calls by name (boost
// shared-count release, CMap RemoveAll, the splash redraw, the settings reader, the GUI object counts). Own code,
// written from Module1's callers.
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

internal partial class Module1
{
    #region start-up state

    /// <summary>
    /// The DllMain reason native code is handling; uint.MaxValue while it handles none.
    /// </summary>
    internal static uint __native_dllmain_reason = uint.MaxValue;

    /// <summary>
    /// The reason of the native start-up helper; uint.MaxValue while it has set none.
    /// </summary>
    internal static uint __native_vcclrit_reason = uint.MaxValue;

    /// <summary>
    /// How far the native start-up has come: uninitialized, initializing or initialized.
    /// </summary>
    internal static __enative_startup_state __native_startup_state;

    /// <summary>
    /// The managed thread that runs the native start-up, 0 when none does.
    /// </summary>
    internal static int __native_startup_lock;

    /// <summary>
    /// The default domain has run the per-process initialization.
    /// </summary>
    internal static bool defaultDomainInitializedPerProcess;

    /// <summary>
    /// The default domain has run the native initialization.
    /// </summary>
    internal static bool defaultDomainInitializedNative;

    /// <summary>
    /// The native initialization was run by this module's start-up, so its exit runs _cexit.
    /// </summary>
    internal static bool defaultDomainInitializedNativeFromCctor;

    /// <summary>
    /// The module has been started in the default domain.
    /// </summary>
    internal static bool Entered;

    /// <summary>
    /// The number of domains in which the module is started.
    /// </summary>
    internal static int allDomainsCount;

    /// <summary>
    /// The encoded start of the process exit table (an entry takes one 4-byte word in the 32-bit program).
    /// </summary>
    internal static unsafe void* __onexitbegin_m;

    /// <summary>
    /// The encoded end of the process exit table.
    /// </summary>
    internal static unsafe void* __onexitend_m;

    /// <summary>
    /// The size of the process exit table in 4-byte words; 0 while there is no table.
    /// </summary>
    internal static uint __exit_list_size;

    /// <summary>
    /// The module's one PostDllMain object, made by the per-process initialization.
    /// </summary>
    internal static unsafe PostDllMain* postDllMain;

    #endregion

    #region native strings

    /// <summary>
    /// The settings section: a native string whose text is not in the code, so it holds none.
    /// </summary>
    internal static unsafe char* settingsSection;

    /// <summary>
    /// A native string whose text is not in the code.
    /// </summary>
    internal static unsafe char* secondSettingEntry;

    /// <summary>
    /// A native string whose text is not in the code.
    /// </summary>
    internal static unsafe char* firstSettingEntry;

    #endregion

    #region settings file

    /// <summary>
    /// The plain settings file GetProfileInt reads: "[section]" headers and "name=value" lines; names before any
    /// header belong to the section with the empty name.
    /// </summary>
    internal static string settingsFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MainModule.ini");

    #endregion

    #region module load

    /// <summary>
    /// What the loader of a mixed-mode module runs when it loads: build the language support, initialize, and
    /// destroy the language support again.
    /// </summary>
    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static unsafe void LoadModule()
    {
        CrtImplementationDetails.LanguageSupport languageSupport = default(CrtImplementationDetails.LanguageSupport);
        ConstructLanguageSupport(&languageSupport);
        try
        {
            Initialize(&languageSupport);
        }
        finally
        {
            DestructLanguageSupport(&languageSupport);
        }
    }

    /// <summary>
    /// The language support's start-up: vtables, then in the default domain the native and per-process parts, then
    /// the domain's own part, and last the registration for the unload events.
    /// </summary>
    internal static unsafe void InitializeLanguageSupport(CrtImplementationDetails.LanguageSupport* self)
    {
        isDefaultDomain = AppDomain.CurrentDomain.IsDefaultAppDomain();
        Entered |= isDefaultDomain;
        int thread = Thread.CurrentThread.ManagedThreadId;
        bool nested = false;
        int owner;
        while ((owner = Interlocked.CompareExchange(ref __native_startup_lock, thread, 0)) != 0)
        {
            if (owner == thread)
            {
                nested = true;
                break;
            }

            Thread.Sleep(1000);
        }

        bool initializeDefaultDomain = false;
        try
        {
            InitializeVtables(self);
            if (isDefaultDomain)
            {
                InitializeNative(self);
                InitializePerProcess(self);
            }
            else
            {
                initializeDefaultDomain = ShouldInitializeNative();
            }
        }
        finally
        {
            if (!nested)
            {
                Interlocked.Exchange(ref __native_startup_lock, 0);
            }
        }

        if (initializeDefaultDomain)
        {
            InitializeDefaultAppDomain(self);
        }

        InitializePerAppDomain(self);
        initialized = 1;
        InitializeUninitializer(self);
    }

    /// <summary>
    /// Managed code has no vtable fix-ups, so this step only records its progress.
    /// </summary>
    internal static unsafe void InitializeVtables(CrtImplementationDetails.LanguageSupport* self)
    {
        SetGcRootTarget((StringGcRoot*)self, "Module start-up stopped while its virtual tables were being set up.\n");
        initializedVtables = CrtImplementationDetails.Progress.State.Started;
        initializedVtables = CrtImplementationDetails.Progress.State.Finished;
    }

    /// <summary>
    /// Runs the native start-up once per process. It must not run under the loader lock or while another start-up
    /// is under way. This assembly holds no native initializers; the stand-in library initializes itself when it
    /// is loaded.
    /// </summary>
    internal static unsafe void InitializeNative(CrtImplementationDetails.LanguageSupport* self)
    {
        SetGcRootTarget((StringGcRoot*)self, "Module start-up stopped while the native side was being started.\n");
        initializedNative = CrtImplementationDetails.Progress.State.Started;
        defaultDomainInitializedNative = true;
        if (!IsOutsideLoaderLock() || __native_startup_state == __enative_startup_state.__initializing)
        {
            _amsg_exit(33);
        }

        if (__native_startup_state == __enative_startup_state.__uninitialized)
        {
            __native_startup_state = __enative_startup_state.__initializing;
            __native_startup_state = __enative_startup_state.__initialized;
            defaultDomainInitializedNativeFromCctor = true;
        }

        initializedNative = CrtImplementationDetails.Progress.State.Finished;
    }

    /// <summary>
    /// Makes the process exit table, then runs the per-process initializers: the MFC raw attach and the
    /// PostDllMain object, whose undoing each registers in that table.
    /// </summary>
    internal static unsafe void InitializePerProcess(CrtImplementationDetails.LanguageSupport* self)
    {
        SetGcRootTarget((StringGcRoot*)self, "Module start-up stopped in the once-per-process step.\n");
        initializedPerProcess = CrtImplementationDetails.Progress.State.Started;
        _initatexit_m();
        InitializeRawDllMain();
        postDllMain = (PostDllMain*)Marshal.AllocHGlobal(sizeof(PostDllMain));
        ConstructPostDllMain(postDllMain);
        _atexit_m(&DestroyPostDllMain);
        initializedPerProcess = CrtImplementationDetails.Progress.State.Finished;
        defaultDomainInitializedPerProcess = true;
    }

    /// <summary>
    /// Makes the domain's exit table; this module has no per-domain initializers.
    /// </summary>
    internal static unsafe void InitializePerAppDomain(CrtImplementationDetails.LanguageSupport* self)
    {
        SetGcRootTarget((StringGcRoot*)self, "Module start-up stopped in the step run for each application domain.\n");
        initializedPerAppDomain = CrtImplementationDetails.Progress.State.Started;
        _initatexit_app_domain();
        initializedPerAppDomain = CrtImplementationDetails.Progress.State.Finished;
    }

    internal static unsafe void DestroyPostDllMain()
    {
        DestructPostDllMain(postDllMain);
        Marshal.FreeHGlobal((IntPtr)postDllMain);
        postDllMain = null;
    }

    /// <summary>
    /// Whether per-process initializers exist: they do (the raw attach and the PostDllMain object).
    /// </summary>
    internal static bool HasPerProcess()
    {
        return true;
    }

    /// <summary>
    /// Whether native initializers exist in this assembly: none do.
    /// </summary>
    internal static bool HasNative()
    {
        return false;
    }

    /// <summary>
    /// Makes the default domain load the module. Managed code cannot enter the default domain from another one,
    /// so the do-nothing callback runs in the current domain.
    /// </summary>
    internal static unsafe void InitializeDefaultDomain()
    {
        _check_managed_app(null);
    }

    /// <summary>
    /// Ends the native side when the module was started in the default domain and that domain goes away.
    /// </summary>
    internal static unsafe void UninitializeDefaultDomain()
    {
        if (Entered && AppDomain.CurrentDomain.IsDefaultAppDomain())
        {
            OnNativeExit(null);
        }
    }

    /// <summary>
    /// Throws the module-load failure with the message of the step that failed.
    /// </summary>
    internal static void ThrowModuleLoadException(string message, Exception innerException)
    {
        throw new CrtImplementationDetails.ModuleLoadException(message, innerException);
    }

    internal static void ThrowModuleLoadException(string message)
    {
        throw new CrtImplementationDetails.ModuleLoadException(message);
    }

    /// <summary>
    /// Throws when cleaning up after a failed load failed too, with the first failure as the inner exception.
    /// </summary>
    internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
    {
        throw new CrtImplementationDetails.ModuleLoadExceptionHandlerException(
            "Module start-up had already failed, and cleaning up after that failure failed as well.\n",
            innerException);
    }

    /// <summary>
    /// Registers a handler for the domain's unload and the process exit.
    /// </summary>
    internal static void RegisterModuleUninitializer(EventHandler handler)
    {
        CrtImplementationDetails.ModuleUninitializer.Instance.AddHandler(handler);
    }

    #endregion

    #region exit tables and lock object

    /// <summary>
    /// Runs the process exit table, last entry first, and frees it.
    /// </summary>
    internal static unsafe void _exit_callback()
    {
        if (__exit_list_size != 0)
        {
            RunExitTable(ref __onexitbegin_m, ref __onexitend_m);
            __exit_list_size = 0;
            ReleaseLockReference();
        }
    }

    /// <summary>
    /// Runs the domain's exit table, last entry first, and frees it.
    /// </summary>
    internal static unsafe void _app_exit_callback()
    {
        if (__exit_list_size_app_domain != 0)
        {
            RunExitTable(ref __onexitbegin_app_domain, ref __onexitend_app_domain);
            __exit_list_size_app_domain = 0;
            ReleaseLockReference();
        }
    }

    /// <summary>
    /// Calls each entry from the end back to the start; an entry is cleared before it is called. A called function
    /// may add entries and so move the table; the walk then goes on from the new end.
    /// </summary>
    private static unsafe void RunExitTable(ref void* encodedBegin, ref void* encodedEnd)
    {
        void* encodedNull = _encoded_null();
        void* begin = _decode_pointer(encodedBegin);
        void* end = _decode_pointer(encodedEnd);
        void** entry = (void**)end;
        while (--entry >= (void**)begin)
        {
            if (*entry != null && *entry != encodedNull)
            {
                delegate*<void> function = (delegate*<void>)_decode_pointer(*entry);
                *entry = encodedNull;
                function();
                void* newBegin = _decode_pointer(encodedBegin);
                void* newEnd = _decode_pointer(encodedEnd);
                if (newBegin != begin || newEnd != end)
                {
                    begin = newBegin;
                    end = newEnd;
                    entry = (void**)end;
                }
            }
        }

        Marshal.FreeHGlobal((IntPtr)begin);
        encodedBegin = encodedNull;
        encodedEnd = encodedNull;
    }

    /// <summary>
    /// Adds a function to the process exit table. Returns 0, or -1 when there is no table or it cannot grow.
    /// </summary>
    internal static unsafe int _atexit_m(delegate*<void> func)
    {
        if (__exit_list_size == 0)
        {
            return -1;
        }

        void* begin = _decode_pointer(__onexitbegin_m);
        void* end = _decode_pointer(__onexitend_m);
        int result = _atexit_helper(_encode_pointer((void*)func), ref __exit_list_size, ref end, ref begin);
        __onexitbegin_m = _encode_pointer(begin);
        __onexitend_m = _encode_pointer(end);
        return result;
    }

    /// <summary>
    /// Appends an encoded entry under the lock. A full table grows by its size, at most 512 words at a time, or by
    /// 4 words when that much memory is not to be had.
    /// </summary>
    internal static unsafe int _atexit_helper(void* func, ref uint size, ref void* end, ref void* begin)
    {
        if (func == null)
        {
            return -1;
        }

        bool locked = EnterLock();
        try
        {
            long usedWords = ((byte*)end - (byte*)begin) / 4;
            uint entryWords = (uint)(sizeof(void*) / 4);
            if (usedWords + entryWords > size)
            {
                uint grow = Math.Min(size, 512U);
                IntPtr table;
                try
                {
                    table = Marshal.ReAllocHGlobal((IntPtr)begin, (IntPtr)((size + grow) * 4L));
                }
                catch (OutOfMemoryException)
                {
                    grow = 4U;
                    table = Marshal.ReAllocHGlobal((IntPtr)begin, (IntPtr)((size + grow) * 4L));
                }

                size += grow;
                begin = table.ToPointer();
                end = (byte*)begin + usedWords * 4;
            }

            *(void**)end = func;
            end = (byte*)end + sizeof(void*);
            return 0;
        }
        catch (OutOfMemoryException)
        {
            return -1;
        }
        finally
        {
            if (locked)
            {
                ExitLock();
            }
        }
    }

    /// <summary>
    /// The lock object, or null when there is none.
    /// </summary>
    internal static object GetLockObject()
    {
        ValueType handle = GetLockHandle();
        return handle != null ? ((GCHandle)handle).Target : null;
    }

    /// <summary>
    /// Sets the lock object, allocating its handle on first use.
    /// </summary>
    internal static unsafe void SetLockObject(object value)
    {
        if (lockHandle == null)
        {
            lockHandle = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
        }
        else
        {
            GCHandle handle = GCHandle.FromIntPtr((IntPtr)lockHandle);
            handle.Target = value;
        }
    }

    /// <summary>
    /// Frees the lock object's handle.
    /// </summary>
    internal static unsafe void FreeLockHandle()
    {
        if (lockHandle != null)
        {
            GCHandle.FromIntPtr((IntPtr)lockHandle).Free();
            lockHandle = null;
        }
    }

    #endregion

    #region native helpers

    [UnmanagedFunctionPointer(CallingConvention.ThisCall)]
    private delegate void VirtualMember(IntPtr self);

    /// <summary>
    /// boost's sp_counted_base::release: the control block is vptr +0, use count +4, weak count +8, at a 32-bit
    /// address. The last use calls dispose (vtable slot 1); the last weak reference then calls destroy (slot 2).
    /// </summary>
    internal static unsafe void ReleaseCountedBase(int pi)
    {
        int* block = (int*)(nint)(uint)pi;
        if (Interlocked.Decrement(ref block[1]) == 0)
        {
            CallVirtual(block, 1);
            if (Interlocked.Decrement(ref block[2]) == 0)
            {
                CallVirtual(block, 2);
            }
        }
    }

    private static unsafe void CallVirtual(int* self, int slot)
    {
        int* vtable = (int*)(nint)(uint)self[0];
        IntPtr function = (IntPtr)(nint)(uint)vtable[slot];
        VirtualMember member = (VirtualMember)Marshal.GetDelegateForFunctionPointer(function, typeof(VirtualMember));
        member((IntPtr)self);
    }

    /// <summary>
    /// CMap::RemoveAll for keys and values that need no destruction: frees the hash table (+4) and the blocks
    /// (+20), and empties the count (+12) and the free list (+16).
    /// </summary>
    internal static unsafe void RemoveAllAssocs(CMap* map)
    {
        int hashTable = *(int*)((nint)map + 4);
        if (hashTable != 0)
        {
            DeleteArray((void*)(nint)(uint)hashTable);
            *(int*)((nint)map + 4) = 0;
        }

        *(int*)((nint)map + 12) = 0;
        *(int*)((nint)map + 16) = 0;
        CPlexFreeDataChain((CPlex*)(nint)(uint)*(int*)((nint)map + 20));
        *(int*)((nint)map + 20) = 0;
    }

    /// <summary>
    /// Redraws the splash progress: the value shown is the position as a percentage of the maximum, kept at +24.
    /// The window that paints it is the host's.
    /// </summary>
    internal static unsafe void RedrawSplashProgress(MOPComponent.CMopSplahProgress* self)
    {
        int maximum = *(int*)((nint)self + 16);
        int position = *(int*)((nint)self + 20);
        int shown = maximum > 0 ? (int)(Math.Min(Math.Max(position, 0), maximum) * 100L / maximum) : 0;
        *(int*)((nint)self + 24) = shown;
    }

    /// <summary>
    /// Reads an integer setting from the settings file; the default when the file, the section, the name or a
    /// number is missing.
    /// </summary>
    internal static int GetProfileInt(string section, string entry, int defaultValue)
    {
        if (!File.Exists(settingsFile))
        {
            return defaultValue;
        }

        string currentSection = string.Empty;
        foreach (string fileLine in File.ReadAllLines(settingsFile))
        {
            string line = fileLine.Trim();
            if (line.StartsWith("[") && line.EndsWith("]"))
            {
                currentSection = line.Substring(1, line.Length - 2).Trim();
                continue;
            }

            int equals = line.IndexOf('=');
            if (equals >= 0 && string.Equals(currentSection, section, StringComparison.OrdinalIgnoreCase) &&
                string.Equals(line.Substring(0, equals).Trim(), entry, StringComparison.OrdinalIgnoreCase))
            {
                int value;
                return int.TryParse(line.Substring(equals + 1).Trim(), out value) ? value : defaultValue;
            }
        }

        return defaultValue;
    }

    [DllImport("user32.dll")]
    private static extern uint GetGuiResources(IntPtr process, uint flags);

    /// <summary>
    /// Fills the GDI (+8) and USER (+12) object counts. Only Windows has them; elsewhere they stay 0.
    /// </summary>
    internal static unsafe void ReadGuiObjectCounts(ManagedUtilLib.ProcessInfo* self)
    {
        if (Environment.OSVersion.Platform == PlatformID.Win32NT)
        {
            using (Process process = Process.GetCurrentProcess())
            {
                *(int*)((nint)self + 8) = (int)GetGuiResources(process.Handle, 0U);
                *(int*)((nint)self + 12) = (int)GetGuiResources(process.Handle, 1U);
            }
        }
    }

    #endregion
}
