// Stand-in (stubs/Wpf/PresentationCore): when an image's file is read; WPF does not run here.
namespace System.Windows.Media.Imaging
{
    public enum BitmapCacheOption
    {
        Default = 0,
        OnDemand = 0,
        OnLoad = 1,
        None = 2
    }
}
