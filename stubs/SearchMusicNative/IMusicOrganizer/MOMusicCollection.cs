// Stand-in (stubs/SearchMusicNative): the music organizer's search of the user's own music collection (not
// rebuilt): the files in a folder and its subfolders, named "Artist - Title.ext" or "Title.ext" (artist unknown).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace IMusicOrganizer
{
    /// <summary>
    /// The user's music collection.
    /// </summary>
    public static unsafe class MOMusicCollection
    {
        /// <summary>
        /// The collection's tracks with this title (compared as CSMClipCatalogue.Fold does) whose artist is
        /// the given one or unknown, as native results; free each with Free. No folder: none.
        /// </summary>
        public static List<IntPtr> Search(string folder, string artist, string title)
        {
            List<IntPtr> hits = new List<IntPtr>();
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
            {
                return hits;
            }
            foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
            {
                string name = Path.GetFileNameWithoutExtension(file);
                int separator = name.IndexOf(" - ", StringComparison.Ordinal);
                string fileArtist = separator < 0 ? string.Empty : name.Substring(0, separator);
                string fileTitle = separator < 0 ? name : name.Substring(separator + 3);
                if (CSMClipCatalogue.Fold(fileTitle) == CSMClipCatalogue.Fold(title)
                    && (fileArtist.Length == 0 || CSMClipCatalogue.Fold(fileArtist) == CSMClipCatalogue.Fold(artist)))
                {
                    MOTrackSearchResult* hit = (MOTrackSearchResult*)Marshal.AllocHGlobal(sizeof(MOTrackSearchResult));
                    *hit = default(MOTrackSearchResult);
                    hit->artist.SetString(fileArtist);
                    hit->title.SetString(fileTitle);
                    hit->path.SetString(file);
                    hits.Add((IntPtr)hit);
                }
            }
            return hits;
        }

        /// <summary>
        /// Frees a result of Search.
        /// </summary>
        public static void Free(MOTrackSearchResult* hit)
        {
            hit->artist.Free();
            hit->title.Free();
            hit->path.Free();
            Marshal.FreeHGlobal((IntPtr)hit);
        }
    }
}
