using ManagedInterfaces;

namespace TormeraGUI
{
    /// <summary>
    /// Selects the main window's tab buttons.
    /// </summary>
    public interface ITabSelector
    {
        void SwitchCurrentTabSelection(ETabButtonsSelection selection);
    }
}
