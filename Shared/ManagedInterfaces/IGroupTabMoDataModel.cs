namespace ManagedInterfaces
{
    /// <summary>
    /// The data the main window's device tab shows.
    /// </summary>
    public interface IGroupTabMoDataModel
    {
        EGroupTabMoDeviceIcon DeviceIcon { get; set; }

        string DeviceName { set; }

        bool ExistDeviceSelOrCofigured { set; }
    }
}
