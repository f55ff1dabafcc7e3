// Stand-in (stubs/SearchMusicNative): the program's services as the host hands them to the search
// model; here only the wishlist logic it was given.
using Utils;
using Wishlist;

/// <summary>
/// The host's services.
/// </summary>
public class TormeraInterfaces : ITormeraInterfaces
{
    private readonly WishlistBusinessLogicInterface wishlist;

    public TormeraInterfaces(WishlistBusinessLogicInterface wishlist)
    {
        this.wishlist = wishlist;
    }

    public WishlistBusinessLogicInterface getWishlistBussinessLogic()
    {
        return this.wishlist;
    }
}
