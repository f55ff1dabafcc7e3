namespace ManagedInterfaces
{
    /// <summary>
    /// Tells whether the licence allows a feature.
    /// </summary>
    public interface IFeaturesValidator
    {
        bool isFeatureAllowed(EnumTormeraFeatures feature, bool flag);
    }
}
