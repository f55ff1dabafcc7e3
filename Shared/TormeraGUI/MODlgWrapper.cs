namespace TormeraGUI
{
    /// <summary>
    /// The managed side of the main dialog: holds the tab selector once the host has built it.
    /// </summary>
    public static class MODlgWrapper
    {
        /// <summary>
        /// The tab selector the host hands in; null until then.
        /// </summary>
        public static ITabSelector theTabSelector;
    }
}
