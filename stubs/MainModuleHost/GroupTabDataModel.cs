// Stand-in for the host's GUI data model of the main window's device tab: holds what it is given.
using ManagedInterfaces;

namespace MainModuleHost
{
    /// <summary>
    /// What the device tab shows.
    /// </summary>
    public class GroupTabDataModel : IGroupTabMoDataModel
    {
        public EGroupTabMoDeviceIcon DeviceIcon { get; set; }

        public string DeviceName { get; set; }

        public bool ExistDeviceSelOrCofigured { get; set; }
    }
}
