namespace ManagedInterfaces
{
    /// <summary>
    /// The icon of the connected device in the main window's device tab.
    /// </summary>
    public enum EGroupTabMoDeviceIcon
    {
        TormeraMoDevTypeIconUnknown,
        TormeraMoDevTypeIconIPhone,
        TormeraMoDevTypeIconIPod,
        TormeraMoDevTypeIconMTP,
        TormeraMoDevTypeIconUSB,
        TormeraMoDevTypeIconAndroid,
        TormeraMoDevTypeIconWindows,
        TormeraMoDevTypeIconBlackberry,
        TormeraMoDevTypeIconWebOs,
        TormeraMoDevTypeIconSymbian
    }
}
