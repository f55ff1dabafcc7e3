// Stand-in (stubs/SearchMusicNative): the native track buyer that carries out store purchases. It is
// billing: nothing is ever bought, so it never has an operation to process.
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Carries out queued buy operations.
/// </summary>
public unsafe struct CSMTrackBuyer
{
    /// <summary>Buy operations waiting to be carried out.</summary>
    public int m_nPendingOps;
    /// <summary>Set once the buyer is stopped.</summary>
    public byte m_bStopped;

    /// <summary>
    /// A new buyer in unmanaged memory.
    /// </summary>
    public static CSMTrackBuyer* New()
    {
        CSMTrackBuyer* buyer = (CSMTrackBuyer*)Marshal.AllocHGlobal(sizeof(CSMTrackBuyer));
        *buyer = default(CSMTrackBuyer);
        return buyer;
    }

    /// <summary>
    /// Carries out one waiting operation; true while operations remain. Unpaid: none is ever queued.
    /// </summary>
    public static bool ProcessOps(CSMTrackBuyer* buyer)
    {
        if (buyer == null || buyer->m_bStopped != 0 || buyer->m_nPendingOps == 0)
        {
            return false;
        }
        buyer->m_nPendingOps--;
        return buyer->m_nPendingOps > 0;
    }

    /// <summary>
    /// Stops the buyer and drops waiting operations.
    /// </summary>
    public static void Stop(CSMTrackBuyer* buyer)
    {
        if (buyer != null)
        {
            buyer->m_bStopped = 1;
            buyer->m_nPendingOps = 0;
        }
    }
}
