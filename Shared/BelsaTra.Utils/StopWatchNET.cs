using System;
using System.Diagnostics;

namespace BelsaTra.Utils
{
    /// <summary>
    /// Measures the block it is used in: logs the elapsed time under its name when disposed.
    /// </summary>
    public class StopWatchNET : IDisposable
    {
        #region members
        private readonly string m_name;
        private readonly Stopwatch m_watch;
        private bool m_disposed;
        #endregion

        public StopWatchNET(string name)
        {
            m_name = name;
            m_watch = Stopwatch.StartNew();
        }

        public void Dispose()
        {
            if (!m_disposed)
            {
                m_disposed = true;
                m_watch.Stop();
                Logger.Instance().WriteLog(LogLevels.LL_DEBUG, m_name + " took " + m_watch.ElapsedMilliseconds + " ms");
            }
        }
    }
}
