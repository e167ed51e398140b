using System.ComponentModel;

namespace WpfResources.Utils
{
    /// <summary>
    /// Base of the view models: raises PropertyChanged for a property by name.
    /// </summary>
    public abstract class NotifyPropertyChanged : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
