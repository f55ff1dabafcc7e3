// Stand-in (stubs/SearchMusicNative): the native artist-synonym object that the model allocates once
// and frees on dispose. Unmanaged; it gives the other spellings of a name that the artist search tries.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>
/// Resolves other spellings of an artist name.
/// </summary>
public unsafe struct CArtistSynonyme
{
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
    /// Frees what the object holds (not the object itself); the stand-in holds nothing of its own.
    /// </summary>
    public static void Destruct(CArtistSynonyme* synonyme)
    {
    }

    /// <summary>
    /// The name as given, then its other spelling: the article "The" moved to the end
    /// ("Lanterns, The"), moved to the front, or added.
    /// </summary>
    public static List<string> GetSynonymes(CArtistSynonyme* synonyme, string artist)
    {
        string name = artist.Trim();
        List<string> spellings = new List<string>();
        spellings.Add(name);
        if (name.StartsWith("The ", StringComparison.OrdinalIgnoreCase))
        {
            spellings.Add(name.Substring(4) + ", The");
        }
        else if (name.EndsWith(", The", StringComparison.OrdinalIgnoreCase))
        {
            spellings.Add("The " + name.Substring(0, name.Length - 5));
        }
        else
        {
            spellings.Add("The " + name);
        }
        return spellings;
    }
}
