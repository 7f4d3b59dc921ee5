using System.ComponentModel;
using System.Runtime.CompilerServices;
using BrilaVel.Annotations;

namespace BrilaVel.ViewModel
{
    /// <summary>
    /// Base class that raises PropertyChanged for its subclasses. The view models below implement
    /// INotifyPropertyChanged themselves and do not derive from it.
    /// </summary>
    public class BaseViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        // This method is called by the Set accessor of each property.
        // The CallerMemberName attribute that is applied to the optional propertyName
        // parameter causes the property name of the caller to be substituted as an argument.
        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The null-conditional call means nothing happens when no handler is attached.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
