// Stand-in (stubs/SearchMusicNative): the native search engine's found track. An unmanaged struct
// in unmanaged memory, safe on 64 bits: strings are native UTF-16 strings (see NativeStrings).
using System;
using System.Runtime.InteropServices;

/// <summary>
/// One track the native search engine found, with its extra info once retrieved.
/// </summary>
public unsafe struct CSMTrackItem
{
    public char* m_pszTitle;
    public char* m_pszArtist;
    public char* m_pszClipUID;
    public char* m_pszPluginName;
    public char* m_pszFullTitle;
    public int m_nBitrate;
    public int m_nRating;
    public int m_nUserRating;
    public byte m_bVideo;
    public byte m_bSlideshow;
    public byte m_bStore;
    /// <summary>Set when the found item does not belong to a track of the search.</summary>
    public byte m_bWrong;
    public char* m_pszDuration;
    public char* m_pszUploadDate;
    public char* m_pszNoOfViews;
    public char* m_pszCommentCount;
    public char* m_pszLikesCount;
    public char* m_pszDislikesCount;
    public char* m_pszDescription;
    public char* m_pszCategories;
    public char* m_pszTags;
    /// <summary>Local path of the fetched preview image.</summary>
    public char* m_pszPreviewPath;

    /// <summary>
    /// A new, zeroed item in unmanaged memory.
    /// </summary>
    public static CSMTrackItem* Create()
    {
        CSMTrackItem* item = (CSMTrackItem*)Marshal.AllocHGlobal(sizeof(CSMTrackItem));
        *item = default(CSMTrackItem);
        return item;
    }

    /// <summary>
    /// Frees the item and every string it holds.
    /// </summary>
    public static void Delete(CSMTrackItem* item)
    {
        if (item == null)
        {
            return;
        }
        NativeStrings.Free(&item->m_pszTitle);
        NativeStrings.Free(&item->m_pszArtist);
        NativeStrings.Free(&item->m_pszClipUID);
        NativeStrings.Free(&item->m_pszPluginName);
        NativeStrings.Free(&item->m_pszFullTitle);
        NativeStrings.Free(&item->m_pszDuration);
        NativeStrings.Free(&item->m_pszUploadDate);
        NativeStrings.Free(&item->m_pszNoOfViews);
        NativeStrings.Free(&item->m_pszCommentCount);
        NativeStrings.Free(&item->m_pszLikesCount);
        NativeStrings.Free(&item->m_pszDislikesCount);
        NativeStrings.Free(&item->m_pszDescription);
        NativeStrings.Free(&item->m_pszCategories);
        NativeStrings.Free(&item->m_pszTags);
        NativeStrings.Free(&item->m_pszPreviewPath);
        Marshal.FreeHGlobal((IntPtr)item);
    }
}
