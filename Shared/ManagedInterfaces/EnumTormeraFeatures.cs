namespace ManagedInterfaces
{
    /// <summary>
    /// Features the licence may allow.
    /// </summary>
    public enum EnumTormeraFeatures
    {
        asKINDLE_SYNC_MOP,
        asAUDIBLE_SYNC_MOP
    }
}
