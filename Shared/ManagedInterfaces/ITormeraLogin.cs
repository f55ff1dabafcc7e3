namespace ManagedInterfaces
{
    /// <summary>
    /// The program's sign-in service.
    /// </summary>
    public interface ITormeraLogin
    {
        ITormeraLoginDataModel getDataModel();

        void openSignUpDialog();

        bool login(string userName, string password);
    }
}
