// Stand-in (stubs/SearchMusicNative): the program's licence. It always refuses: no feature that needs
// a licence or a bought plugin is allowed.
/// <summary>
/// The licence check of the search screen.
/// </summary>
public static class CSMLicence
{
    /// <summary>
    /// Whether the wishlist may be used; refused.
    /// </summary>
    public static bool IsWishlistAllowed()
    {
        return false;
    }

    /// <summary>
    /// Whether the user owns any plugin; none.
    /// </summary>
    public static bool IsAnyUserPluginLicensed()
    {
        return false;
    }
}
