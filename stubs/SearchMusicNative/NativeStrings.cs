// Stand-in (stubs/SearchMusicNative): the native side's NUL-terminated UTF-16 strings, kept in
// unmanaged memory so the native structs hold no managed reference.
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Makes, reads and frees the native strings of the stand-in structs.
/// </summary>
public static unsafe class NativeStrings
{
    /// <summary>
    /// A native copy of the text; null for null.
    /// </summary>
    public static char* Alloc(string text)
    {
        return text == null ? null : (char*)Marshal.StringToHGlobalUni(text);
    }

    /// <summary>
    /// The managed text of a native string; empty for null.
    /// </summary>
    public static string Read(char* text)
    {
        return text == null ? string.Empty : new string(text);
    }

    /// <summary>
    /// Frees a native string made by Alloc and clears the slot.
    /// </summary>
    public static void Free(char** slot)
    {
        if (*slot != null)
        {
            Marshal.FreeHGlobal((IntPtr)(*slot));
            *slot = null;
        }
    }

    /// <summary>
    /// Replaces the native string in the slot with a copy of the text.
    /// </summary>
    public static void Set(char** slot, string text)
    {
        Free(slot);
        *slot = Alloc(text);
    }
}
