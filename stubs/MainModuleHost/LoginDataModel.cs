// Stand-in for the host's sign-in data model: holds the state it is given.
using ManagedInterfaces;

namespace MainModuleHost
{
    /// <summary>
    /// The sign-in state, logged out until set.
    /// </summary>
    public class LoginDataModel : ITormeraLoginDataModel
    {
        public EnumLoginState LoginState { get; set; }
    }
}
