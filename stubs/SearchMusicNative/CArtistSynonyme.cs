// Stand-in (stubs/SearchMusicNative): the native artist-synonym object that the model allocates once
// and frees on dispose. Unmanaged; the artist search adds what it resolves.
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Resolves other spellings of an artist name.
/// </summary>
public unsafe struct CArtistSynonyme
{
    /// <summary>The last artist name looked up.</summary>
    public char* m_pszArtist;

    /// <summary>
    /// A new object in unmanaged memory.
    /// </summary>
    public static CArtistSynonyme* New()
    {
        CArtistSynonyme* synonyme = (CArtistSynonyme*)Marshal.AllocHGlobal(sizeof(CArtistSynonyme));
        *synonyme = default(CArtistSynonyme);
        return synonyme;
    }

    /// <summary>
    /// Frees what the object holds (not the object itself).
    /// </summary>
    public static void Destruct(CArtistSynonyme* synonyme)
    {
        NativeStrings.Free(&synonyme->m_pszArtist);
    }
}
