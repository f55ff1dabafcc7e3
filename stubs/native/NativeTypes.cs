// Stand-in declarations of the native types that Module1 names: MFC, ATL, the C++ standard library, boost, the CRT,
// Win32 and the native main program. They are not part of this project; only their names, the nested enums the code
// uses and the sizes where the code reads offsets are declared. All layouts are those of the 32-bit program: a pointer
// and a CString slot are 4 bytes. Types that appear only in extern signatures are empty.
using System.Runtime.InteropServices;

namespace ATL
{
    /// <summary>MFC CString (CStringT&lt;wchar_t, StrTraitMFC&gt;): one 4-byte slot.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct CStringT
    {
    }

    /// <summary>CSimpleStringT&lt;wchar_t&gt;, the base of CString, at the same address.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct CSimpleStringT
    {
    }

    internal struct IAtlStringMgr
    {
    }
}

namespace std
{
    internal struct exception
    {
    }

    internal struct l
    {
    }
}

namespace boost
{
    /// <summary>A shared_ptr: the object pointer at +0, the shared count at +4.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct cb
    {
    }

    /// <summary>A second shared_ptr, laid out as <see cref="cb"/>.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct cc
    {
    }

    namespace detail
    {
        /// <summary>shared_count: the 32-bit pointer to the control block (sp_counted_base) at +0.</summary>
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        internal struct shared_count
        {
        }
    }
}

namespace AudioCutterCore
{
    internal struct IAudioCutterCore
    {
    }
}

namespace MOPComponent
{
    /// <summary>
    /// The splash window's progress: vptr +0, the host's window +4, type +8, text (CString) +12, maximum +16,
    /// position +20, last drawn value +24.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    internal struct CMopSplahProgress
    {
    }
}

namespace ManagedUtilLib
{
    /// <summary>Six ints: private KB, virtual KB, GDI objects, USER objects, threads, handles.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    internal struct ProcessInfo
    {
    }
}

/// <summary>The mini-player's data: tab +20, folding state +24, file list +56, new-track mode +84, playlist items +184 and +196, remembered track +208.</summary>
[StructLayout(LayoutKind.Sequential, Size = 212)]
internal struct CMiniplayData
{
    internal enum ETabComponent
    {
    }

    internal enum EFoldingState
    {
    }
}

internal struct CMpLastUsedPlaysets
{
    /// <summary>A playlist item: name (CString) +0, id +4, view +8.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)]
    internal struct sLAST_PLAY_LIST_ITEM
    {
    }
}

internal struct CPlayListSelectionMenu
{
    internal enum PLAYLIST_VIEW
    {
    }
}

internal struct CSelectDeviceMenu
{
    /// <summary>Device types; the values 0 to 10, 23 and 24 are switched on by number.</summary>
    internal enum EDeviceType
    {
        DeviceType_Kindle = 25,
        DeviceType_Audible = 26
    }
}

/// <summary>The main window (2336 bytes) followed by its managed slots: data model +2336, cached icon +2340, features validator +2344, login +2348.</summary>
[StructLayout(LayoutKind.Sequential, Size = 2352)]
internal struct CMoMainWndWithManagedData
{
}

/// <summary>The player icon wrapper; the handle of its tab icon states sits at +16.</summary>
[StructLayout(LayoutKind.Sequential, Size = 20)]
internal struct PlayerIconWrapperMOP
{
}

internal struct IMoProgress
{
    internal enum EProgressType
    {
    }
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct CShareMyself
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct CFormatString
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct CResString
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct CUniqueTormeraId
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct CObject
{
}

/// <summary>MFC CSingleLock: sync object +0, its handle +4, acquired flag +8.</summary>
[StructLayout(LayoutKind.Sequential, Size = 12)]
internal struct CSingleLock
{
}

/// <summary>MFC CStringList: vptr +0, head +4, tail +8, count +12, free nodes +16, blocks +20, block size +24.</summary>
[StructLayout(LayoutKind.Sequential, Size = 28)]
internal struct CStringList
{
}

/// <summary>MFC CMap with 4-byte keys and values: vptr +0, hash table +4, its size +8, count +12, free list +16, blocks +20, block size +24.</summary>
[StructLayout(LayoutKind.Sequential, Size = 28)]
internal struct CMap
{
    /// <summary>An association: key +0, value +4, next +8, hash value +12.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct CAssoc
    {
    }
}

/// <summary>gcroot: a GCHandle kept as a 32-bit int at +0.</summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct o
{
}

/// <summary>gcroot&lt;ITabIconStates^&gt;.</summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct TabIconStatesGcRoot
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct bl
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct bm
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct bn
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct bo
{
}

/// <summary>gcroot&lt;String^&gt;.</summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct StringGcRoot
{
}

/// <summary>MFC's post-DllMain object: the module-is-a-DLL flag +0, the instance handle +4.</summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct PostDllMain
{
}

internal struct PostRawDllMain
{
}

internal struct HINSTANCE__
{
}

internal enum __enative_startup_state
{
    __uninitialized,
    __initializing,
    __initialized
}

internal enum _MINIDUMP_TYPE
{
}

internal enum TraceLevel
{
}

internal struct CExportToPlayerFeature
{
    internal enum EPlayer
    {
    }
}

internal struct CMoCollDb
{
    internal struct ConfigInfo
    {
    }
}

internal struct CMoUtils
{
    internal enum ECollectionType
    {
    }
}

internal struct CTormeraMediaFileTypes
{
    internal enum EType
    {
    }
}

internal struct CUVViewHelper
{
    internal enum EViewsCategory
    {
    }
}

internal struct CPlex
{
}

internal struct CTormeraShareThread
{
}

internal struct _s__ThrowInfo
{
}

internal struct CArchive
{
}

internal struct __POSITION
{
}

internal struct CArtistWishList
{
}

internal struct CSyncObject
{
}

internal struct _RTL_CRITICAL_SECTION
{
}

internal struct CMoTabDlg
{
}

internal struct CMoMainWnd
{
}

internal struct CMopWorkingProgressDlg
{
}

internal struct CMiniplayDlg
{
}

internal struct HWND__
{
}

internal struct tagRECT
{
}

internal struct HRGN__
{
}

internal struct CWnd
{
}

internal struct StopWatch
{
}

internal struct AFX_MODULE_STATE
{
}

internal struct AFX_MAINTAIN_STATE2
{
}

internal struct CDialog
{
}

internal struct CTormeraShare
{
}

internal struct CTormeraShareStatistics
{
}

internal struct CFeatures
{
}

internal struct CRingHeroFeature
{
}

internal struct CCDWizardFeature
{
}

internal struct CAudioCutterFeature
{
}

internal struct CNeroFeature
{
}

internal struct IRSConfigListener
{
}

internal struct CMpSearchResultCollection
{
}

internal struct CMoCollManager
{
}

internal struct CPostProcessingConfig
{
}

internal struct IUsageStatistics
{
}

internal struct IUrlOpener
{
}

internal struct CLoggerEx
{
}

internal struct CMoWPDManager
{
}

internal struct CMoUSBManager
{
}

internal struct CMOPApp
{
}

internal struct RSConfig
{
}

internal struct CRSModule
{
}

internal struct CTranslatableStrings
{
}

internal struct CStringArray
{
}

internal struct CMusicOrganizer
{
}

internal struct CMOP
{
}

internal struct ISkinParser
{
}

internal struct ITormeraManager
{
}

internal struct _EXCEPTION_POINTERS
{
}

internal struct _MEMORY_BASIC_INFORMATION
{
}
