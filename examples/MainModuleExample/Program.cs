using System;
using System.Runtime.InteropServices;
using MainModuleHost;

namespace MainModuleExample
{
    /// <summary>
    /// Plays the native host of the module: lays out a mini-player and a main-window block as the host does, hands in
    /// its managed objects, calls a few of Module1's functions and prints what they did.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// The offsets used below, such as 184 or 2336, are where the fields are written or read,
        /// so each size passed to Allocate has to cover every offset used on that block.
        /// </summary>
        private static unsafe void Main()
        {
            Console.WriteLine("module started: initialized={0}, domains={1}, per-process={2}", Module1.initialized, Module1.allDomainsCount, Module1.initializedPerProcess);

            // The mini-player: tab, folding state and the playlist history.
            CMiniplayData* miniPlayer = (CMiniplayData*)Allocate(212);
            // The selector is put in MODlgWrapper's static slot before SelectTabButton is called,
            // and the print reads Selections[0] back from the same object.
            TabSelector tabSelector = new TabSelector();
            TormeraGUI.MODlgWrapper.theTabSelector = tabSelector;
            Module1.SetTabComponent(miniPlayer, (CMiniplayData.ETabComponent)8);
            Module1.SetFoldingState(miniPlayer, (CMiniplayData.EFoldingState)2);
            Module1.SelectTabButton(Module1.GetTabComponent(miniPlayer));
            Console.WriteLine("tab {0}: hub link={1}, folded={2}, button selected={3}", (int)Module1.GetTabComponent(miniPlayer),
                Module1.IsHubLinkTab(miniPlayer), Module1.IsHubLinkTabFolded(miniPlayer), tabSelector.Selections[0]);

            // A 12-byte item: a string slot at offset 0, then two ints written directly at offsets
            // 4 and 8.
            CMpLastUsedPlaysets.sLAST_PLAY_LIST_ITEM* item = (CMpLastUsedPlaysets.sLAST_PLAY_LIST_ITEM*)Allocate(12);
            SetText((ATL.CStringT*)item, "Road trip");
            *(int*)((nint)item + 4) = 42;
            *(int*)((nint)item + 8) = 3;
            Module1.SetCurrentPlaylistItem(miniPlayer, item);
            ATL.CStringT* track = (ATL.CStringT*)Allocate(4);
            SetText(track, "Track 7");
            Module1.RememberTrack(miniPlayer, track);
            // The 42 passed here is the same value written at offset 4 of the item; the print
            // below reads the playlist's name from offset 184 of the mini-player.
            Module1.RenamePlaylist(miniPlayer, 42, (CPlayListSelectionMenu.PLAYLIST_VIEW)3, SetText((ATL.CStringT*)Allocate(4), "Long road trip"));
            ATL.CStringT* remembered = (ATL.CStringT*)Allocate(4);
            // remembered starts as an empty zeroed slot, and the print shows the returned flag
            // together with whatever text the slot holds afterwards.
            bool found = Module1.GetRememberedTrack(miniPlayer, remembered);
            Console.WriteLine("playlist \"{0}\": remembered track found={1} \"{2}\"", Text((ATL.CStringT*)((nint)miniPlayer + 184)), found, Text(remembered));

            // The main window with its managed slots: data model, features validator, sign-in.
            CMoMainWndWithManagedData* mainWindow = (CMoMainWndWithManagedData*)Allocate(2352);
            // The three handles written below fill offsets 2336, 2344 and 2348 of the block;
            // offset 2340 is not written here, and the print after SetDeviceIcon reads it as the
            // cached icon.
            GroupTabDataModel dataModel = new GroupTabDataModel();
            LoginService login = new LoginService();
            *(int*)((nint)mainWindow + 2336) = Handle(dataModel);
            *(int*)((nint)mainWindow + 2344) = Handle(new FeaturesValidator());
            *(int*)((nint)mainWindow + 2348) = Handle(login);
            Module1.SetDeviceIcon(mainWindow, (CSelectDeviceMenu.EDeviceType)6, SetText((ATL.CStringT*)Allocate(4), "Pixel"));
            Console.WriteLine("device icon {0} (cached {1}), name \"{2}\"", dataModel.DeviceIcon, *(int*)((nint)mainWindow + 2340), dataModel.DeviceName);
            Console.WriteLine("Kindle allowed={0}, Audible allowed={1}, USB allowed={2}",
                Module1.IsDeviceTypeAllowed(mainWindow, CSelectDeviceMenu.EDeviceType.DeviceType_Kindle),
                Module1.IsDeviceTypeAllowed(mainWindow, CSelectDeviceMenu.EDeviceType.DeviceType_Audible),
                Module1.IsDeviceTypeAllowed(mainWindow, (CSelectDeviceMenu.EDeviceType)4));
            // Login's return value and IsLoggedIn are printed separately, since they are two
            // different calls.
            bool loggedIn = Module1.Login(mainWindow, SetText((ATL.CStringT*)Allocate(4), "user"), SetText((ATL.CStringT*)Allocate(4), "secret"));
            Console.WriteLine("login accepted={0}, logged in={1}", loggedIn, Module1.IsLoggedIn(mainWindow));

            // The player's tab icons, and two of MFC's helpers.
            TabIconStates iconStates = new TabIconStates();
            // A 20-byte block whose only field written is the icon-states handle at offset 16.
            PlayerIconWrapperMOP* wrapper = (PlayerIconWrapperMOP*)Allocate(20);
            *(int*)((nint)wrapper + 16) = Handle(iconStates);
            Module1.HidePlayingIcon(wrapper);
            // fixed pins the literal, so the pointer whose address goes to CompareStringElements
            // stays valid for that call.
            fixed (char* name = "Pixel")
            {
                char* element = name;
                Console.WriteLine("playing icon visible={0}; device name equals \"Pixel\": {1}", iconStates.PlayingIconShouldBeVisible,
                    Module1.CompareStringElements(SetText((ATL.CStringT*)Allocate(4), dataModel.DeviceName), &element));
            }

            // The splash progress.
            MOPComponent.CMopSplahProgress* splash = (MOPComponent.CMopSplahProgress*)Allocate(28);
            // Eight steps are started and two are taken; the print reads the int at offset 20 next
            // to "of 8" and the int at offset 24 as the shown percentage.
            Module1.StartProgress(splash, (IMoProgress.EProgressType)1, 8);
            Module1.StepBy(splash, 2);
            Console.WriteLine("splash at {0} of 8: shows {1}%", *(int*)((nint)splash + 20), *(int*)((nint)splash + 24));

            // A 24-byte zeroed block that ConstructProcessInfo fills before the two getters read
            // it.
            ManagedUtilLib.ProcessInfo* info = (ManagedUtilLib.ProcessInfo*)Allocate(24);
            Module1.ConstructProcessInfo(info);
            bool fakeParallels;
            // fakeParallels is written by the call through its pointer and printed next to the
            // result.
            bool inParallels = Module1.IsRunningInParallels(&fakeParallels);
            Console.WriteLine("process: {0} KB private, {1} threads; minidump type {2}; in Parallels={3}, fake Parallels setting={4}",
                Module1.GetPrivateMemoryKb(info), Module1.GetThreadCount(info), (int)Module1.GetMiniDumpType(), inParallels, fakeParallels);

            // The host unloads the domain: the exit tables run, the DLL detaches, the lock object goes.
            Module1.OnDomainUnload(null, EventArgs.Empty);
            // Printed after OnDomainUnload, so these values are the ones the unload leaves behind.
            Console.WriteLine("module ended: domains={0}, lock object={1}, native state={2}", Module1.allDomainsCount, Module1.HasLockObject(),
                Module1.__native_startup_state);
        }

        /// <summary>
        /// Zero-fills byte by byte because AllocHGlobal leaves memory uninitialized, and every
        /// field not written by hand has to read as zero.
        /// </summary>
        private static unsafe void* Allocate(int size)
        {
            IntPtr memory = Marshal.AllocHGlobal(size);
            for (int i = 0; i < size; i++)
            {
                Marshal.WriteByte(memory, i, 0);
            }

            return memory.ToPointer();
        }

        /// <summary>
        /// Pins the text only for the wd call and returns the same slot, so calls can nest inline,
        /// as in RenamePlaylist and Login.
        /// </summary>
        private static unsafe ATL.CStringT* SetText(ATL.CStringT* slot, string text)
        {
            fixed (char* chars = text)
            {
                Module1.wd(slot, chars);
            }

            return slot;
        }

        private static unsafe string Text(ATL.CStringT* slot)
        {
            // Reads through the CSimpleStringT view of the slot; new string(char*) copies
            // characters up to the first null character.
            return new string(Module1.CStringGetString((ATL.CSimpleStringT*)slot));
        }

        /// <summary>
        /// Allocates a normal GCHandle, which keeps the target alive, and narrows its IntPtr to int
        /// to fit the 4-byte slots the blocks hold.
        /// </summary>
        private static int Handle(object target)
        {
            return (int)GCHandle.ToIntPtr(GCHandle.Alloc(target));
        }
    }
}
