// Stand-in (stubs/SearchMusicNative): the store plugin's dialog answers.
namespace AmazonPurchase
{
    /// <summary>
    /// What the user chose in a store dialog; AMR_None means dismissed without a choice.
    /// </summary>
    public enum AmazonMessageBoxResult
    {
        AMR_None = 0,
        AMR_Login,
        AMR_AccountCreate,
        AMR_DoNotShowAgain,
        AMR_LoginChangeAccount,
        AMR_Buy,
        AMR_Install
    }
}
