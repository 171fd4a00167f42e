/*
 * Page model of the help page; it only sets the localized title.
 */
using ResultatsLotoApp.Helpers;
using ResultatsLotoApp.Resources;

namespace ResultatsLotoApp.ViewModels
{
    public class AideViewModel : BaseViewModel
    {
        public AideViewModel()
        {
            Title = L10n.Localize(ResourceMenu.Aide);
        }
    }
}
