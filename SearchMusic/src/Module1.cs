using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using AmazonPurchase;

/// <summary>
/// The module's global functions: accessors of the native track items, the host's store dialogs,
/// the stored settings, the track buyer, native memory and tracing.
/// </summary>
internal static unsafe class Module1
{
    #region members
    private static readonly Stopwatch s_hpc = new Stopwatch();
    #endregion

    #region track items

    internal static bool IsVideoTrackItem(CSMTrackItem* item)
    {
        return item != null && item->m_bVideo != 0;
    }

    internal static bool IsSlideshowTrackItem(CSMTrackItem* item)
    {
        return item != null && item->m_bSlideshow != 0;
    }

    internal static int GetTrackItemUserRating(CSMTrackItem* item)
    {
        return item == null ? 0 : item->m_nUserRating;
    }

    /// <summary>
    /// True when the engine marked the item as not belonging to the searched track.
    /// </summary>
    internal static bool IsWrongTrackItem(CSMTrackItem* item)
    {
        return item != null && item->m_bWrong != 0;
    }

    internal static bool IsStoreSearchResult(CSMTrackItem* item)
    {
        return item != null && item->m_bStore != 0;
    }

    /// <summary>
    /// Frees a track item the search engine handed over.
    /// </summary>
    internal static void DeleteTrackItem(CSMTrackItem* item)
    {
        CSMTrackItem.Delete(item);
    }

    #endregion

    #region store dialogs

    internal static AmazonMessageBoxResult ShowAmazonLoginMessageBox(ITormeraManager* manager)
    {
        return CSMMessageBoxes.Show("AmazonLogin");
    }

    internal static AmazonMessageBoxResult ShowAmazonDeactivateMessageBox(ITormeraManager* manager, string login)
    {
        return CSMMessageBoxes.Show("AmazonDeactivate");
    }

    internal static AmazonMessageBoxResult ShowAmazonBuyMessageBox(ITormeraManager* manager, string login, string content, string price)
    {
        return CSMMessageBoxes.Show("AmazonBuy");
    }

    internal static AmazonMessageBoxResult ShowAmazonLoginErrorMessageBox(ITormeraManager* manager, string errMessage)
    {
        return CSMMessageBoxes.Show("AmazonLoginError");
    }

    internal static AmazonMessageBoxResult ShowAmazonDownloaderInstallMessageBox(ITormeraManager* manager)
    {
        return CSMMessageBoxes.Show("AmazonDownloaderInstall");
    }

    internal static AmazonMessageBoxResult ShowAmazonDownloaderInstalledMessageBox(ITormeraManager* manager)
    {
        return CSMMessageBoxes.Show("AmazonDownloaderInstalled");
    }

    internal static AmazonMessageBoxResult ShowAmazonDownloaderInstallFailedMessageBox(ITormeraManager* manager)
    {
        return CSMMessageBoxes.Show("AmazonDownloaderInstallFailed");
    }

    #endregion

    #region settings

    internal static void SetAmazonPurchaseActive(bool active)
    {
        CSMSettingsFile.Set("AmazonPurchaseActive", active);
    }

    internal static bool IsAmazonPurchaseAskAlways()
    {
        return CSMSettingsFile.GetBool("AmazonPurchaseAskAlways", false);
    }

    internal static void IncreaseManualSearchCount()
    {
        CSMSettingsFile.Set("ManualSearchCount", GetManualSearchCount() + 1);
    }

    internal static int GetManualSearchCount()
    {
        return CSMSettingsFile.GetInt("ManualSearchCount", 0);
    }

    internal static bool IsSatisfactionQuestionEnabled()
    {
        return CSMSettingsFile.GetBool("SatisfactionQuestionEnabled", true);
    }

    internal static void SetSatisfactionQuestionEnabled(bool enabled)
    {
        CSMSettingsFile.Set("SatisfactionQuestionEnabled", enabled);
    }

    #endregion

    #region track buyer

    /// <summary>
    /// Carries out the buyer's next operation; true while operations remain.
    /// </summary>
    internal static bool ProcessTrackBuyerOps(CSMTrackBuyer* buyer)
    {
        return CSMTrackBuyer.ProcessOps(buyer);
    }

    internal static void StopTrackBuyer(CSMTrackBuyer* buyer)
    {
        CSMTrackBuyer.Stop(buyer);
    }

    #endregion

    #region native memory

    /// <summary>
    /// Allocates and constructs the artist-synonym object; freed with DestructArtistSynonyme and delete.
    /// </summary>
    internal static CArtistSynonyme* NewArtistSynonyme()
    {
        return CArtistSynonyme.New();
    }

    internal static void DestructArtistSynonyme(CArtistSynonyme* synonyme)
    {
        CArtistSynonyme.Destruct(synonyme);
    }

    /// <summary>
    /// Frees native memory allocated by this module.
    /// </summary>
    internal static void delete(void* p)
    {
        Marshal.FreeHGlobal((IntPtr)p);
    }

    #endregion

    #region tracing

    /// <summary>
    /// Traces the code of each character, to find invisible differences between two texts.
    /// </summary>
    internal static void TraceStringCharacters(string text)
    {
        if (text == null)
        {
            Trace.WriteLine("(null)");
            return;
        }
        foreach (char c in text)
        {
            Trace.WriteLine(string.Format("'{0}' 0x{1:X4}", c, (int)c));
        }
    }

    /// <summary>
    /// Milliseconds since the system started.
    /// </summary>
    internal static uint GetTickCount()
    {
        return (uint)Environment.TickCount;
    }

    /// <summary>
    /// Starts timing the module's work anew.
    /// </summary>
    internal static void ResetModuleHpcs()
    {
        s_hpc.Restart();
    }

    /// <summary>
    /// Writes the time taken since ResetModuleHpcs to the trace.
    /// </summary>
    internal static void DumpModuleHpcs(bool trace)
    {
        if (trace)
        {
            Trace.WriteLine(string.Format("SearchMusic: {0:F3} ms", s_hpc.Elapsed.TotalMilliseconds));
        }
    }

    #endregion
}
