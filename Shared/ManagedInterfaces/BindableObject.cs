using System.ComponentModel;

namespace ManagedInterfaces
{
    /// <summary>
    /// Base of the objects the GUI binds to: raises PropertyChanged for a named property.
    /// </summary>
    public class BindableObject : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised after a bound property changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Tells the bindings that the named property changed.
        /// </summary>
        protected void Notify(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Drops every binding, so a disposed object keeps no subscriber alive.
        /// </summary>
        public virtual void Dispose()
        {
            PropertyChanged = null;
        }
    }
}
