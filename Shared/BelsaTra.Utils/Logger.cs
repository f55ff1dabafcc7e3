using System;
using System.Diagnostics;

namespace BelsaTra.Utils
{
    /// <summary>
    /// The program's log: one instance, writing each entry with its level through System.Diagnostics.Trace.
    /// </summary>
    public class Logger
    {
        #region members
        private static readonly Logger m_instance = new Logger();
        #endregion

        private Logger()
        {
        }

        /// <summary>
        /// The one logger of the process.
        /// </summary>
        public static Logger Instance()
        {
            return m_instance;
        }

        /// <summary>
        /// Writes one entry, marked with its level and the time.
        /// </summary>
        public void WriteLog(LogLevels level, string message)
        {
            Trace.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + message, level.ToString());
        }
    }
}
