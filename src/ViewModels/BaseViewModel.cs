/*
 * Base of the page models: holds the page title and tells bound views when it changes.
 */
using ResultatsLotoApp.Helpers;

namespace ResultatsLotoApp.ViewModels
{
    public class BaseViewModel : ObservableObject
    {
        private string _title;

        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                OnPropertyChanged("Title");
            }
        }
    }
}
