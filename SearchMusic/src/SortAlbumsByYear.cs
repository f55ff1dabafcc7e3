using System;
using System.Collections.Generic;
using ManagedInterfaces;

namespace SearchMusic
{
    /// <summary>
    /// Orders albums by release year, oldest first; albums without a year come first.
    /// </summary>
    public class SortAlbumsByYear : IComparer<IAlbum>
    {
        public int Compare(IAlbum a, IAlbum b)
        {
            return GetYear(a).CompareTo(GetYear(b));
        }

        private static short GetYear(IAlbum album)
        {
            SearchResultsAlbum searchResultsAlbum = album as SearchResultsAlbum;
            return searchResultsAlbum == null ? (short)0 : searchResultsAlbum.Year;
        }
    }
}
