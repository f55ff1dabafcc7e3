namespace ManagedInterfaces
{
    /// <summary>
    /// The signed-in user's account with the program's cloud store.
    /// </summary>
    public interface ITormeraLoginAccount
    {
        /// <summary>
        /// The whole authentication header line, "Name: value".
        /// </summary>
        string AuthenticationHeader { get; }

        /// <summary>
        /// Address of the cloud store, ending with '/'; the user name follows it.
        /// </summary>
        string BaseUrl { get; }

        string Username { get; }
    }
}
