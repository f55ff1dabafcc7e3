using System;

namespace ManagedInterfaces
{
    /// <summary>
    /// A track of an album or of a search, ordered against other tracks.
    /// </summary>
    public interface ITrack : IComparable<ITrack>
    {
        string Artist { get; }

        string Title { get; }

        /// <summary>
        /// Position on the album; 0 for the album-level track.
        /// </summary>
        ushort SequenceNumber { get; }

        bool IsWished { get; }
    }
}
