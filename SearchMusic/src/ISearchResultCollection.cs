using System;
using ManagedInterfaces;

namespace SearchMusic
{
    /// <summary>
    /// The shown list of tracks, search results and "show all" items.
    /// </summary>
    public interface ISearchResultCollection
    {
        void AddTrack(ITrack track);

        void AddSearchResult(ISearchResult searchResult);

        void AddShowAllItem(ShowAllResultsOfTrackItem showAllItem);

        void Remove(object item);
    }
}
