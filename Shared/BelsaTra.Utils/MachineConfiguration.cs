using System;
using System.IO;

namespace BelsaTra.Utils
{
    /// <summary>
    /// Facts about the machine the program runs on.
    /// </summary>
    public static class MachineConfiguration
    {
        #region members
        private static readonly string[] m_firmwareFiles = { "/sys/class/dmi/id/sys_vendor", "/sys/class/dmi/id/product_name", "/sys/class/dmi/id/board_vendor" };
        #endregion

        /// <summary>
        /// The setting that makes the program act as if it ran in a Parallels virtual machine: the environment
        /// variable BELSATRA_FAKE_PARALLELS set to 1 or true.
        /// </summary>
        public static bool isFakeParallels()
        {
            string value = Environment.GetEnvironmentVariable("BELSATRA_FAKE_PARALLELS");
            return value == "1" || string.Equals(value, "true", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Whether the machine is a Parallels virtual machine, by the maker its firmware names.
        /// </summary>
        public static bool isRunningInParallels()
        {
            foreach (string file in m_firmwareFiles)
            {
                try
                {
                    if (File.Exists(file) && File.ReadAllText(file).IndexOf("Parallels", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        return true;
                    }
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }

            return false;
        }
    }
}
