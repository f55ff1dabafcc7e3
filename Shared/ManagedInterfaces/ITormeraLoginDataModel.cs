namespace ManagedInterfaces
{
    /// <summary>
    /// The state of the sign-in.
    /// </summary>
    public interface ITormeraLoginDataModel
    {
        EnumLoginState LoginState { get; }
    }
}
