// Stand-in for the host's tab selector of the main window: keeps the selections it is asked for.
using System.Collections.Generic;
using ManagedInterfaces;
using TormeraGUI;

namespace MainModuleHost
{
    /// <summary>
    /// The main window's tab buttons.
    /// </summary>
    public class TabSelector : ITabSelector
    {
        #region members
        private readonly List<ETabButtonsSelection> m_selections = new List<ETabButtonsSelection>();
        #endregion

        /// <summary>
        /// Every selection asked for, in order; the last one is current.
        /// </summary>
        public IList<ETabButtonsSelection> Selections
        {
            get { return m_selections; }
        }

        public void SwitchCurrentTabSelection(ETabButtonsSelection selection)
        {
            m_selections.Add(selection);
        }
    }
}
