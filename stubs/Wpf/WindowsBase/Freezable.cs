// Stand-in (stubs/Wpf/WindowsBase): WPF's freezable object, as far as 003 calls it; WPF does not run here.
namespace System.Windows
{
    /// <summary>
    /// An object that can be made unchangeable.
    /// </summary>
    public class Freezable
    {
        /// <summary>
        /// True once Freeze was called.
        /// </summary>
        public bool IsFrozen { get; private set; }

        /// <summary>
        /// Makes the object unchangeable.
        /// </summary>
        public void Freeze()
        {
            this.IsFrozen = true;
        }
    }
}
