// Stand-in for the host's features validator, which is a licence check: it refuses every feature.
using System.Collections.Generic;
using ManagedInterfaces;

namespace MainModuleHost
{
    /// <summary>
    /// The licence check the host hands to the main window. No licence is present, so nothing is allowed.
    /// </summary>
    public class FeaturesValidator : IFeaturesValidator
    {
        #region members
        private readonly List<EnumTormeraFeatures> m_asked = new List<EnumTormeraFeatures>();
        #endregion

        /// <summary>
        /// The features asked for, in order.
        /// </summary>
        public IList<EnumTormeraFeatures> Asked
        {
            get { return m_asked; }
        }

        public bool isFeatureAllowed(EnumTormeraFeatures feature, bool flag)
        {
            m_asked.Add(feature);
            return false;
        }
    }
}
