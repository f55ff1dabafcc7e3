namespace ManagedInterfaces
{
    /// <summary>
    /// Whether the user is signed in.
    /// </summary>
    public enum EnumLoginState
    {
        esLOGGED_OUT,
        esLOGGED_IN
    }
}
