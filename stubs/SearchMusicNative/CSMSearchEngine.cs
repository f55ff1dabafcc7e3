// Stand-in (stubs/SearchMusicNative): the native search engine (not rebuilt). It looks for each searched
// track, on a thread of its own, among the clips it knows (CSMClipCatalogue) and in the user's music
// collection (MOMusicCollection), and reports what it found for the track as one batch. A clip of the track's
// artist whose title holds the track's title belongs to the track; one that only shares a word of five or
// more letters with it (the sites' loose match) is reported too, marked wrong. After Stop returns, the
// searches running before report nothing more.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using IMusicOrganizer;

/// <summary>
/// The search engine of the search screen.
/// </summary>
public unsafe class CSMSearchEngine
{
    /// <summary>
    /// Receives one batch: the found items (they belong to the receiver) and the collection's hits (freed
    /// by the engine once the receiver returns).
    /// </summary>
    public delegate void FoundCallback(CSMTrackItem** items, int itemCount, MOTrackSearchResult** hits, int hitCount);

    private readonly object m_lock = new object();
    private int m_nGeneration;

    /// <summary>
    /// Starts the search for the tracks (artists[i], titles[i]); the collection is the folder given.
    /// </summary>
    public void Search(string[] artists, string[] titles, string collectionFolder, FoundCallback callback)
    {
        int generation;
        lock (m_lock)
        {
            generation = m_nGeneration;
        }
        ThreadPool.QueueUserWorkItem(delegate
        {
            for (int i = 0; i < titles.Length; ++i)
            {
                lock (m_lock)
                {
                    if (generation != m_nGeneration)
                    {
                        return;
                    }
                    SearchTrack(artists[i], titles[i], collectionFolder, callback);
                }
            }
        });
    }

    /// <summary>
    /// Ends every running search.
    /// </summary>
    public void Stop()
    {
        lock (m_lock)
        {
            m_nGeneration++;
        }
    }

    private static void SearchTrack(string artist, string title, string collectionFolder, FoundCallback callback)
    {
        string foldedArtist = CSMClipCatalogue.Fold(artist);
        string foldedTitle = CSMClipCatalogue.Fold(title);
        List<IntPtr> items = new List<IntPtr>();
        foreach (string[] clip in CSMClipCatalogue.Clips)
        {
            if (clip[CSMClipCatalogue.Plugin] == CSMClipCatalogue.StorePlugin || CSMClipCatalogue.Fold(clip[CSMClipCatalogue.Artist]) != foldedArtist)
            {
                continue;
            }
            string found = CSMClipCatalogue.Fold(clip[CSMClipCatalogue.Title]).Replace(foldedArtist, " ");
            bool belongs = found.Contains(foldedTitle);
            if (belongs || Array.Exists(foldedTitle.Split(' '), w => w.Length >= 5 && found.Contains(" " + w + " ")))
            {
                items.Add((IntPtr)NewItem(clip, belongs ? title : clip[CSMClipCatalogue.Title], !belongs));
            }
        }
        List<IntPtr> hits = MOMusicCollection.Search(collectionFolder, artist, title);
        try
        {
            if (items.Count + hits.Count > 0)
            {
                CSMTrackItem*[] itemArray = new CSMTrackItem*[items.Count + 1];
                MOTrackSearchResult*[] hitArray = new MOTrackSearchResult*[hits.Count + 1];
                for (int i = 0; i < items.Count; ++i)
                {
                    itemArray[i] = (CSMTrackItem*)items[i];
                }
                for (int i = 0; i < hits.Count; ++i)
                {
                    hitArray[i] = (MOTrackSearchResult*)hits[i];
                }
                fixed (CSMTrackItem** pItems = itemArray)
                fixed (MOTrackSearchResult** pHits = hitArray)
                {
                    callback(pItems, items.Count, pHits, hits.Count);
                }
            }
        }
        finally
        {
            hits.ForEach(h => MOMusicCollection.Free((MOTrackSearchResult*)h));
        }
    }

    /// <summary>
    /// A found item for the clip, under the given title (the searched track's, or the clip's own).
    /// </summary>
    private static CSMTrackItem* NewItem(string[] clip, string title, bool wrong)
    {
        CSMTrackItem* item = CSMTrackItem.Create();
        NativeStrings.Set(&item->m_pszTitle, title);
        NativeStrings.Set(&item->m_pszArtist, clip[CSMClipCatalogue.Artist]);
        NativeStrings.Set(&item->m_pszClipUID, clip[CSMClipCatalogue.ClipUID]);
        NativeStrings.Set(&item->m_pszPluginName, clip[CSMClipCatalogue.Plugin]);
        NativeStrings.Set(&item->m_pszFullTitle, clip[CSMClipCatalogue.Title]);
        item->m_nBitrate = int.Parse(clip[CSMClipCatalogue.Bitrate], CultureInfo.InvariantCulture);
        item->m_nRating = int.Parse(clip[CSMClipCatalogue.Rating], CultureInfo.InvariantCulture);
        item->m_bVideo = (byte)(clip[CSMClipCatalogue.Video] == "1" ? 1 : 0);
        item->m_bWrong = (byte)(wrong ? 1 : 0);
        return item;
    }
}
