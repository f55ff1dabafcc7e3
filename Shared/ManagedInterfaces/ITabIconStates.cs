namespace ManagedInterfaces
{
    /// <summary>
    /// The icons a tab shows.
    /// </summary>
    public interface ITabIconStates
    {
        bool PlayingIconShouldBeVisible { set; }
    }
}
