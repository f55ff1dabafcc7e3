using Wishlist;

namespace Utils
{
    /// <summary>
    /// The program's services that the host hands to a component.
    /// </summary>
    public interface ITormeraInterfaces
    {
        WishlistBusinessLogicInterface getWishlistBussinessLogic();
    }
}
