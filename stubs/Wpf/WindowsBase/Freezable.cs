// Stand-in (stubs/Wpf/WindowsBase): WPF's freezable object, as far as SearchMusic calls it; WPF does not run here.
namespace System.Windows
{
    /// <summary>
    /// An object that can be made unchangeable.
    /// </summary>
    public class Freezable
    {
        /// <summary>
        /// Makes the object unchangeable; the stand-in keeps nothing that could change.
        /// </summary>
        public void Freeze()
        {
        }
    }
}
