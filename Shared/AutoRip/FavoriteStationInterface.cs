namespace AutoRip
{
    /// <summary>
    /// A station kept in one of the user's favourite lists.
    /// </summary>
    public interface FavoriteStationInterface
    {
        /// <summary>
        /// Identifier of the favourite (unique over all lists).
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Time of the last change stored in the cloud; not positive while the change is not stored.
        /// </summary>
        double Modified { get; set; }

        int StationId { get; }

        int UberId { get; }

        bool IsMarkedToDelete { get; set; }

        string ListName { get; }

        int sortIndex { get; set; }

        /// <summary>
        /// True while the favourite has not been stored in the cloud.
        /// </summary>
        bool IsNew { get; }
    }
}
