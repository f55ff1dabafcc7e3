/*
 * Tests Module1 by acting as the native host for it. Each test builds the blocks the module reads
 * out of zeroed unmanaged memory at fixed 32-bit offsets, and stores managed objects in them as
 * GCHandle ints. It then calls Module1's functions and checks the words those functions write
 * back, or the managed objects they reach. The module keeps global state that the tests set or
 * observe. This includes the tab selector, the start-up and exit tables, the DLL main reasons and
 * the settings file path. So these tests rely on running one at a time.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using MainModuleHost;
using ManagedInterfaces;
using Xunit;

namespace MainModule.Tests
{
    /// <summary>
    /// Plays the native host: lays out its blocks with Marshal.AllocHGlobal at the offsets the module reads (32-bit
    /// layouts), hands in its managed objects as GCHandle ints and calls Module1's own functions. One class, so the
    /// tests run one after another, as the module's global state needs.
    /// </summary>
    public unsafe class Module1Tests
    {
        /// <summary>
        /// Static so that the static OnExit can reach it through the function pointer given to
        /// _atexit_m. OnExit appends the current count, so each call adds exactly one entry, and
        /// the count shows how many exit functions ran.
        /// </summary>
        private static readonly System.Collections.Generic.List<int> exitCalls = new System.Collections.Generic.List<int>();

        [Fact]
        public void MiniPlayerTabState()
        {
            // 212 bytes covers the player layout up to the remembered playlist at 196 and 200.
            // Allocate zero-fills it, so every field not set below starts at zero.
            CMiniplayData* player = (CMiniplayData*)Allocate(212);
            Module1.SetTabComponent(player, (CMiniplayData.ETabComponent)8);
            Module1.SetFoldingState(player, (CMiniplayData.EFoldingState)1);
            Module1.SetNewTrackMode(player, true);
            Module1.AddFile(player, Text("a.mp3"));
            Module1.AddFile(player, Text("b.mp3"));
            // Tab 8 with folding state 1 is expected to count as a folded hub link tab.
            Assert.Equal(8, (int)Module1.GetTabComponent(player));
            Assert.True(Module1.IsHubLinkTabFolded(player));
            Assert.True(Module1.IsNewTrackMode(player));
            // The file list starts at offset 56 and keeps its element count at 12 within it. Two
            // AddFile calls give 2, and RemoveAllFiles brings it back to 0.
            Assert.Equal(2, Int(player, 56 + 12));
            Module1.RemoveAllFiles(player);
            Assert.Equal(0, Int(player, 56 + 12));

            TabSelector selector = new TabSelector();
            // The module reads the selector from this static field, so the field must be set
            // before SelectTabButton. Its value stays in place for the tests that follow.
            TormeraGUI.MODlgWrapper.theTabSelector = selector;
            // Tab 8 read back from the player maps to one selection, EliteHubLink5.
            Module1.SelectTabButton(Module1.GetTabComponent(player));
            Assert.Equal(new[] { ETabButtonsSelection.EliteHubLink5 }, selector.Selections);
        }

        [Fact]
        public void HubLinkTabsAreSevenToNineAndFoldedOnlyInStatesOneAndTwo()
        {
            CMiniplayData* player = (CMiniplayData*)Allocate(212);
            Module1.SetFoldingState(player, (CMiniplayData.EFoldingState)2);
            // Tabs 6 and 10 sit just outside the 7 to 9 range, and 7 and 9 are its edges. With
            // folding state 2, the folded check matches the hub link check for every tab.
            foreach (int tab in new[] { 6, 7, 9, 10 })
            {
                Module1.SetTabComponent(player, (CMiniplayData.ETabComponent)tab);
                Assert.Equal(tab >= 7 && tab <= 9, Module1.IsHubLinkTab(player));
                Assert.Equal(tab >= 7 && tab <= 9, Module1.IsHubLinkTabFolded(player));
            }

            Module1.SetFoldingState(player, (CMiniplayData.EFoldingState)3);
            Assert.False(Module1.IsHubLinkTabFolded(player));
        }

        [Fact]
        public void TabsZeroAndSixLeaveTheSelectionAlone()
        {
            TabSelector selector = new TabSelector();
            TormeraGUI.MODlgWrapper.theTabSelector = selector;
            // Tabs 0 and 6 add nothing to Selections, so only tab 1's ExportToDevice is recorded.
            Module1.SelectTabButton((CMiniplayData.ETabComponent)0);
            Module1.SelectTabButton((CMiniplayData.ETabComponent)6);
            Module1.SelectTabButton((CMiniplayData.ETabComponent)1);
            Assert.Equal(new[] { ETabButtonsSelection.ExportToDevice }, selector.Selections);

            // Without a tab selector the request is dropped.
            TormeraGUI.MODlgWrapper.theTabSelector = null;
            // Record.Exception returns null when the call throws nothing.
            Assert.Null(Record.Exception(() => Module1.SelectTabButton((CMiniplayData.ETabComponent)2)));
        }

        [Fact]
        public void PlaylistHistoryRemembersTheTrack()
        {
            // Uses the same 212-byte player layout. The current playlist item sits at 184 (name,
            // id, view), and the remembered playlist's name and id sit at 196 and 200.
            CMiniplayData* player = (CMiniplayData*)Allocate(212);
            // Item is playlist id 42 shown in view 3.
            Module1.SetCurrentPlaylistItem(player, Item("Road trip", 42, 3));
            // RememberTrack copies the current playlist's name and id into the remembered slot.
            // The asserts at 196 and 200 read those copies back.
            Module1.RememberTrack(player, Text("Track 7"));
            Assert.Equal("Road trip", Read(player, 196));
            Assert.Equal(42, Int(player, 200));

            ATL.CStringT* track = Text("");
            // Returns true while the remembered id matches the current playlist, and copies the
            // track name into the given string.
            Assert.True(Module1.GetRememberedTrack(player, track));
            Assert.Equal("Track 7", Read(track, 0));
            // The item's first word holds its name string. After the destroy it reads 0.
            Module1.DestroyLastPlayListItem((CMpLastUsedPlaysets.sLAST_PLAY_LIST_ITEM*)((nint)player + 184));
            Assert.Equal(0, Int(player, 184));
        }

        [Fact]
        public void PlaylistsAreTheIdAndViewPairAndTheSpecialViewIsTen()
        {
            CMiniplayData* player = (CMiniplayData*)Allocate(212);
            // Current item is id 5 in view 3, and it is remembered with the track "Song".
            Module1.SetCurrentPlaylistItem(player, Item("Mix", 5, 3));
            Module1.RememberTrack(player, Text("Song"));
            // A rename matches on both id and view. Id 5 with view 4 misses the id 5, view 3 item,
            // so the name stays "Mix".
            Module1.RenamePlaylist(player, 5, (CPlayListSelectionMenu.PLAYLIST_VIEW)4, Text("Other view"));
            Assert.Equal("Mix", Read(player, 184));
            // Id 5 with view 3 matches, so both the current name at 184 and the remembered name at
            // 196 become "Renamed".
            Module1.RenamePlaylist(player, 5, (CPlayListSelectionMenu.PLAYLIST_VIEW)3, Text("Renamed"));
            Assert.Equal("Renamed", Read(player, 184));
            Assert.Equal("Renamed", Read(player, 196));

            // Only a slot showing view 10 takes the special item.
            Module1.SetCurrentPlaylistItem(player, Item("Special", 9, 10));
            // The current item shows view 10, so it is replaced by the new item with id 11. The
            // remembered name at 196 keeps "Renamed".
            Module1.UpdateSpecialPlaylistItem(player, Item("Special new", 11, 10));
            Assert.Equal("Special new", Read(player, 184));
            Assert.Equal(11, Int(player, 188));
            Assert.Equal("Renamed", Read(player, 196));

            // The remembered track counts only while its playlist is current.
            ATL.CStringT* track = Text("untouched");
            // Remembered id 5 no longer matches current id 11. The lookup fails and the output
            // string is left untouched.
            Assert.False(Module1.GetRememberedTrack(player, track));
            Assert.Equal("untouched", Read(track, 0));
            // Remembering an empty track name makes the lookup fail, even with the current
            // playlist remembered.
            Module1.RememberTrack(player, Text(""));
            Assert.False(Module1.GetRememberedTrack(player, track));
        }

        [Fact]
        public void MainWindowDeviceLicenceAndLogin()
        {
            // Managed objects sit in the window as handle ints: the data model at 2336, the
            // validator at 2344 and the login service at 2348. The word at 2340 receives a copy of
            // the device icon.
            CMoMainWndWithManagedData* window = (CMoMainWndWithManagedData*)Allocate(2352);
            GroupTabDataModel dataModel = new GroupTabDataModel();
            FeaturesValidator validator = new FeaturesValidator();
            LoginService login = new LoginService();
            SetInt(window, 2336, Handle(dataModel));
            SetInt(window, 2344, Handle(validator));
            SetInt(window, 2348, Handle(login));

            // Device type 1 maps to the icon asserted below. The icon is set both on the data
            // model and in the word at 2340.
            Module1.SetDeviceIcon(window, (CSelectDeviceMenu.EDeviceType)1, Text("My phone"));
            Module1.SetExistDeviceSelOrConfigured(window, true);
            Assert.Equal(EGroupTabMoDeviceIcon.TormeraMoDevTypeIconIPhone, dataModel.DeviceIcon);
            Assert.Equal((int)EGroupTabMoDeviceIcon.TormeraMoDevTypeIconIPhone, Int(window, 2340));
            Assert.Equal("My phone", dataModel.DeviceName);
            Assert.True(dataModel.ExistDeviceSelOrCofigured);

            // With the validator in its default state, this type's licence check fails.
            Assert.False(Module1.IsDeviceTypeAllowed(window, CSelectDeviceMenu.EDeviceType.DeviceType_Kindle));
            Assert.False(Module1.IsLoggedIn(window));
            Assert.False(Module1.Login(window, Text("user"), Text("secret")));
            Module1.OpenSignUpDialog(window);
            Assert.Equal(1, login.SignUpDialogRequests);
            // IsLoggedIn reads the login state held by the service's data model. Setting that
            // state directly flips the result, with no call to Login.
            login.DataModel.LoginState = EnumLoginState.esLOGGED_IN;
            Assert.True(Module1.IsLoggedIn(window));

            // Frees the handle in the window's 2336 word and zeroes the word.
            Module1.FreeGcRoot((bl*)((nint)window + 2336));
            Assert.Equal(0, Int(window, 2336));
        }

        [Fact]
        public void DeviceTypesFiveAndUnknownKeepTheIconAndOnlyKindleAndAudibleAskTheLicence()
        {
            CMoMainWndWithManagedData* window = (CMoMainWndWithManagedData*)Allocate(2352);
            GroupTabDataModel dataModel = new GroupTabDataModel();
            FeaturesValidator validator = new FeaturesValidator();
            SetInt(window, 2336, Handle(dataModel));
            SetInt(window, 2344, Handle(validator));
            // Types 23 and 24 map to two different icons. This shows that each call replaces the
            // previous icon.
            Module1.SetDeviceIcon(window, (CSelectDeviceMenu.EDeviceType)23, Text("Old"));
            Assert.Equal(EGroupTabMoDeviceIcon.TormeraMoDevTypeIconIPod, dataModel.DeviceIcon);
            Module1.SetDeviceIcon(window, (CSelectDeviceMenu.EDeviceType)24, Text("Old"));
            Assert.Equal(EGroupTabMoDeviceIcon.TormeraMoDevTypeIconBlackberry, dataModel.DeviceIcon);
            // Types 5 and 11 change nothing. The icon stays the one set for 24, the word at 2340
            // still equals it, and the name stays "Old".
            foreach (int type in new[] { 5, 11 })
            {
                Module1.SetDeviceIcon(window, (CSelectDeviceMenu.EDeviceType)type, Text("New"));
                Assert.Equal(EGroupTabMoDeviceIcon.TormeraMoDevTypeIconBlackberry, dataModel.DeviceIcon);
                Assert.Equal((int)EGroupTabMoDeviceIcon.TormeraMoDevTypeIconBlackberry, Int(window, 2340));
                Assert.Equal("Old", dataModel.DeviceName);
            }

            // Asking about this type consults the validator once. The asserted list shows that
            // type 4 was allowed without asking anything.
            Assert.False(Module1.IsDeviceTypeAllowed(window, CSelectDeviceMenu.EDeviceType.DeviceType_Audible));
            Assert.True(Module1.IsDeviceTypeAllowed(window, (CSelectDeviceMenu.EDeviceType)4));
            Assert.Equal(new[] { EnumTormeraFeatures.asAUDIBLE_SYNC_MOP }, validator.Asked);
        }

        [Fact]
        public void TabIconStates()
        {
            TabIconStates shown = new TabIconStates();
            TabIconStates other = new TabIconStates();
            // The wrapper keeps a handle to its TabIconStates in the word at offset 16.
            PlayerIconWrapperMOP* wrapper = (PlayerIconWrapperMOP*)Allocate(20);
            SetInt(wrapper, 16, Handle(shown));
            Module1.HidePlayingIcon(wrapper);
            Assert.False(shown.PlayingIconShouldBeVisible);

            TabIconStatesGcRoot* mine = (TabIconStatesGcRoot*)((nint)wrapper + 16);
            TabIconStatesGcRoot* theirs = (TabIconStatesGcRoot*)Allocate(4);
            SetInt(theirs, 0, Handle(other));
            // After the assignment, the wrapper's slot reaches "other", so HidePlayingIcon acts on
            // that object.
            Module1.AssignTabIconStates(mine, theirs);
            Module1.HidePlayingIcon(wrapper);
            Assert.False(other.PlayingIconShouldBeVisible);
            // Freeing the handle in "theirs" zeroes its word.
            Module1.FreeGcRoot(theirs);
            Assert.Equal(0, Int(theirs, 0));

            // A handle whose target is cleared is skipped.
            GCHandle cleared = GCHandle.FromIntPtr((IntPtr)Int(wrapper, 16));
            cleared.Target = null;
            // With a null target, HidePlayingIcon returns without touching any object.
            Assert.Null(Record.Exception(() => Module1.HidePlayingIcon(wrapper)));
        }

        [Fact]
        public void SplashProgress()
        {
            // Splash layout: progress type at 8, text at 12, range at 16, position at 20.
            // StartProgress(1, 4) gives type 1, range 4 and position 0.
            MOPComponent.CMopSplahProgress* splash = (MOPComponent.CMopSplahProgress*)Allocate(28);
            Module1.StartProgress(splash, (IMoProgress.EProgressType)1, 4);
            Assert.Equal(new[] { 1, 4, 0 }, new[] { Int(splash, 8), Int(splash, 16), Int(splash, 20) });
            Module1.SetPosition(splash, 1);
            Assert.Equal(1, Int(splash, 20));
            // Stepping adds to the position: 1 + 3 = 4.
            Module1.StepBy(splash, 3);
            Assert.Equal(4, Int(splash, 20));
            Assert.False(Module1.IsCancelled(splash));

            // No text for resource 681 ships, so the default display keeps an empty text.
            Module1.ShowDefaultProgress(splash);
            // The default display resets to type 2, range 1 and position 0.
            Assert.Equal(new[] { 2, 1, 0 }, new[] { Int(splash, 8), Int(splash, 16), Int(splash, 20) });
            Assert.Equal("", Read(splash, 12));
            Module1.DestroySplashProgress(splash);
        }

        [Fact]
        public void ModuleStartAndEnd()
        {
            // The module initializer ran the loader's start-up when the assembly loaded.
            Assert.Equal(1, Module1.initialized);
            Assert.Equal(1, Module1.allDomainsCount);
            Assert.Equal(CrtImplementationDetails.Progress.State.Finished, Module1.initializedPerProcess);
            Assert.Equal(CrtImplementationDetails.Progress.State.Finished, Module1.initializedPerAppDomain);
            Assert.True(Module1.defaultDomainInitializedPerProcess && Module1.defaultDomainInitializedNative && Module1.defaultDomainInitializedNativeFromCctor);
            Assert.True(Module1.HasLockObject());
            // postDllMain points at two words. The first holds 1, and the second holds the
            // instance handle, read below for the later detach call.
            Assert.Equal(1, *(int*)Module1.postDllMain);
            HINSTANCE__* instance = (HINSTANCE__*)(nint)((int*)Module1.postDllMain)[1];

            // More exit functions than the first table holds: it grows, and each one runs once.
            for (int i = 0; i < 20; i++)
            {
                // _atexit_m returns 0 each time a function is registered.
                Assert.Equal(0, Module1._atexit_m(&OnExit));
            }

            Module1.OnDomainUnload(null, EventArgs.Empty);
            // The second unload finds the exit table already run, so the count stays at 20.
            Module1.OnDomainUnload(null, EventArgs.Empty);
            Assert.Equal(20, exitCalls.Count);
            Assert.Equal(0, Module1.allDomainsCount);
            Assert.False(Module1.defaultDomainInitializedPerProcess || Module1.defaultDomainInitializedNative || Module1.defaultDomainInitializedNativeFromCctor);
            // Unloading returns the native start-up state to uninitialized and drops the lock
            // object.
            Assert.Equal(__enative_startup_state.__uninitialized, Module1.__native_startup_state);
            Assert.False(Module1.HasLockObject());

            // The exit table detached the DLL and the raw attach: a further detach finds nothing attached.
            Assert.True(Module1.postDllMain == null);
            // With postDllMain cleared, a detach with reason 0 through either entry point returns
            // 0.
            Assert.Equal(0, Module1.InternalDllMain(instance, 0U, null));
            Assert.Equal(0, Module1.RawDllMain(null, 0U, null));
        }

        private static void OnExit()
        {
            // Records its own call index, so after n calls the list holds 0 to n-1.
            exitCalls.Add(exitCalls.Count);
        }

        [Fact]
        public void OnlyOtherDllMainReasonsOrTheHelperReasonAreOutsideTheLoaderLock()
        {
            // With both reasons at their default uint.MaxValue, the code counts as outside the
            // loader lock.
            Assert.True(Module1.IsOutsideLoaderLock());
            try
            {
                // A DLL main reason of 1 counts as inside the lock, while 2 counts as outside.
                // Reason 0 together with a helper reason of 0 also counts as outside.
                Module1.__native_dllmain_reason = 1U;
                Assert.False(Module1.IsOutsideLoaderLock());
                Module1.__native_dllmain_reason = 2U;
                Assert.True(Module1.IsOutsideLoaderLock());
                Module1.__native_dllmain_reason = 0U;
                Module1.__native_vcclrit_reason = 0U;
                Assert.True(Module1.IsOutsideLoaderLock());
            }
            finally
            {
                // Restores both reasons to uint.MaxValue so later tests see the default state.
                Module1.__native_dllmain_reason = uint.MaxValue;
                Module1.__native_vcclrit_reason = uint.MaxValue;
            }
        }

        [Fact]
        public void SettingsMiniDumpProcessCountersAndParallels()
        {
            // A fresh file name in the temp folder ensures the file starts out absent.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ini");
            Module1.settingsFile = file;
            // With no file, both settings read as off and the mini dump type falls back to 324.
            Assert.True(Module1.IsFirstSettingOff());
            Assert.True(Module1.IsSecondSettingOff());
            Assert.Equal(324, (int)Module1.GetMiniDumpType());
            // The section and the two switch names are hidden native strings: empty here.
            File.WriteAllText(file, "MiniDumpType=2\n=1\n");
            try
            {
                // The MiniDumpType line overrides the default, and the "=1" line turns both
                // switches on.
                Assert.Equal(2, (int)Module1.GetMiniDumpType());
                Assert.False(Module1.IsFirstSettingOff());
                Assert.False(Module1.IsSecondSettingOff());
            }
            finally
            {
                // Deleted in finally so that a failed assert leaves no file behind.
                File.Delete(file);
            }

            // A 24-byte block is constructed in place. The readings come from the running test
            // process, so each should be positive.
            ManagedUtilLib.ProcessInfo* info = (ManagedUtilLib.ProcessInfo*)Allocate(24);
            Module1.ConstructProcessInfo(info);
            Assert.True(Module1.GetPrivateMemoryKb(info) > 0 && Module1.GetVirtualMemoryKb(info) > 0);
            Assert.True(Module1.GetThreadCount(info) > 0);

            // The fake setting is reported apart from the detection, which it leaves alone.
            bool fake = false;
            // The environment variable is set only around the first call. The second call runs
            // without it, and its detection result must be the same.
            Environment.SetEnvironmentVariable("BELSATRA_FAKE_PARALLELS", "1");
            bool parallels = Module1.IsRunningInParallels(&fake);
            Environment.SetEnvironmentVariable("BELSATRA_FAKE_PARALLELS", null);
            Assert.True(fake);
            Assert.Equal(Module1.IsRunningInParallels(&fake), parallels);
            Assert.False(fake);
        }

        [Fact]
        public void MfcHelpers()
        {
            // Both strings go to unmanaged memory, and the comparers take pointers to pointers. A
            // result of 1 means equal and 0 means different.
            char* text = (char*)Marshal.StringToHGlobalUni("abc");
            char* other = (char*)Marshal.StringToHGlobalUni("abd");
            Assert.Equal(1, Module1.CompareStringElements(Text("abc"), &text));
            Assert.Equal(0, Module1.CompareStringElements(Text("abc"), &other));
            int five = 5, six = 6;
            Assert.Equal(1, Module1.CompareIntElements(&five, &five));
            Assert.Equal(0, Module1.CompareIntElements(&five, &six));

            // An association goes to the free list; the last one empties the map.
            CMap* map = (CMap*)Allocate(28);
            CMap.CAssoc* first = (CMap.CAssoc*)Allocate(16);
            CMap.CAssoc* second = (CMap.CAssoc*)Allocate(16);
            SetInt(map, 12, 2);
            // Freeing the first of two associations puts it at the head of the free list and drops
            // the count to 1.
            Module1.FreeAssoc(map, first);
            Assert.Equal((int)first, Int(map, 16));
            Assert.Equal(1, Int(map, 12));
            // Freeing the second links it to the first and drops the count to 0. At 0 the free
            // list head is reset, so the map is empty.
            Module1.FreeAssoc(map, second);
            Assert.Equal((int)first, Int(second, 8));
            Assert.Equal(0, Int(map, 16));
            Assert.Equal(0, Int(map, 12));

            // A shared count (control block: vptr, uses, weak uses) at a 32-bit address, as in the 32-bit program.
            int* block = (int*)LowAllocate(12);
            block[1] = 3;
            block[2] = 1;
            boost.cb* pointer = (boost.cb*)Allocate(8);
            SetInt(pointer, 4, (int)block);
            // Each release lowers the use count by one (3 to 2 to 1). The weak count stays at 1.
            Module1.ReleaseSharedPtr(pointer);
            Module1.ReleaseSharedCount((boost.detail.shared_count*)((nint)pointer + 4));
            Assert.Equal(new[] { 1, 1 }, new[] { block[1], block[2] });
            // A pointer with a zero count word has nothing to release.
            boost.cb* empty = (boost.cb*)Allocate(8);
            Assert.Null(Record.Exception(() => Module1.ReleaseSharedPtr(empty)));

            // Destructors.
            CShareMyself* share = (CShareMyself*)Text("share");
            Module1.DestroyShareMyself(share);
            Assert.Equal(0, Int(share, 0));
            CSingleLock* singleLock = (CSingleLock*)Allocate(12);
            // Setting the word at 8 to 1 makes the destructor's reset of it to 0 visible.
            SetInt(singleLock, 8, 1);
            Module1.DestroySingleLock(singleLock);
            Assert.Equal(0, Int(singleLock, 8));
        }

        [Fact]
        public void NullElementPointersThrow()
        {
            char** text = (char**)Allocate(8);
            *text = (char*)Marshal.StringToHGlobalUni("abc");
            int* five = (int*)Allocate(4);
            // A null pointer on either side of a comparison throws ArgumentException.
            Assert.Throws<ArgumentException>(() => Module1.CompareStringElements(null, text));
            Assert.Throws<ArgumentException>(() => Module1.CompareStringElements(Text("abc"), null));
            Assert.Throws<ArgumentException>(() => Module1.CompareIntElements(five, null));
        }

        #region the host's memory

        /// <summary>
        /// Zero-fills the block byte by byte, so each field the test doesn't set reads as zero or
        /// null.
        /// </summary>
        private static void* Allocate(int size)
        {
            IntPtr memory = Marshal.AllocHGlobal(size);
            for (int i = 0; i < size; i++)
            {
                Marshal.WriteByte(memory, i, 0);
            }

            return memory.ToPointer();
        }

        [DllImport("libc", EntryPoint = "mmap")]
        private static extern IntPtr Mmap(IntPtr address, UIntPtr length, int protection, int flags, int file, IntPtr offset);

        /// <summary>
        /// A page below 4 GB, for blocks whose address the module keeps in a 32-bit word: mmap is asked for such
        /// addresses until it gives one.
        /// </summary>
        private static void* LowAllocate(int size)
        {
            // Tries hints from 0x10000000 up to 0xF0000000 in 0x10000000 steps. It accepts only a
            // result below 0xF0000000, so the address fits in an int. If no hint gives such a
            // page, it throws.
            for (long hint = 0x10000000; hint < 0x100000000; hint += 0x10000000)
            {
                // An anonymous mapping: file descriptor -1 and offset 0.
                IntPtr page = Mmap((IntPtr)hint, (UIntPtr)(uint)size, 3, 0x22, -1, IntPtr.Zero);
                if ((ulong)(long)page < 0xF0000000UL)
                {
                    return page.ToPointer();
                }
            }

            throw new OutOfMemoryException("no memory below 4 GB");
        }

        private static ATL.CStringT* Text(string text, ATL.CStringT* slot = null)
        {
            // Item passes its own first word here, so the name is built inside the item. Otherwise
            // a new zeroed 4-byte slot is used.
            slot = slot != null ? slot : (ATL.CStringT*)Allocate(4);
            fixed (char* chars = text)
            {
                // fixed pins the string's characters for the duration of this call.
                Module1.wd(slot, chars);
            }

            return slot;
        }

        private static CMpLastUsedPlaysets.sLAST_PLAY_LIST_ITEM* Item(string name, int id, int view)
        {
            // Item layout: name string at 0, id at 4 and view at 8.
            CMpLastUsedPlaysets.sLAST_PLAY_LIST_ITEM* item = (CMpLastUsedPlaysets.sLAST_PLAY_LIST_ITEM*)Allocate(12);
            Text(name, (ATL.CStringT*)item);
            SetInt(item, 4, id);
            SetInt(item, 8, view);
            return item;
        }

        private static string Read(void* block, int offset)
        {
            // Fetches the string's character pointer at the offset. new string copies the
            // characters up to the terminating zero.
            return new string(Module1.CStringGetString((ATL.CSimpleStringT*)((nint)block + offset)));
        }

        private static int Int(void* block, int offset)
        {
            // Reads a 32-bit word, matching the module's 32-bit layouts.
            return *(int*)((nint)block + offset);
        }

        private static void SetInt(void* block, int offset, int value)
        {
            *(int*)((nint)block + offset) = value;
        }

        /// <summary>
        /// The handle is allocated and never freed here, and is stored as an int to fit a 32-bit
        /// word. The module reaches the object through that handle.
        /// </summary>
        private static int Handle(object target)
        {
            return (int)GCHandle.ToIntPtr(GCHandle.Alloc(target));
        }

        #endregion
    }
}
