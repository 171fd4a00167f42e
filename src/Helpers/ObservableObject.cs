/*
 * Base for bindable objects: subclasses call OnPropertyChanged with a property name so that bound
 * views read that value again.
 */
using System.ComponentModel;

namespace ResultatsLotoApp.Helpers
{
    public class ObservableObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
