// Stand-in for the host's GUI model of a tab's icons: holds what it is given.
using ManagedInterfaces;

namespace MainModuleHost
{
    /// <summary>
    /// The icons of a tab; the playing icon shows until hidden.
    /// </summary>
    public class TabIconStates : ITabIconStates
    {
        public TabIconStates()
        {
            this.PlayingIconShouldBeVisible = true;
        }

        public bool PlayingIconShouldBeVisible { get; set; }
    }
}
