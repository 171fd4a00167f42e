/*
 * Page model of the about page: it sets the localized title and a command that opens the risks
 * link, taken from the resources, with Device.OpenUri.
 */
using System;
using System.Windows.Input;
using ResultatsLotoApp.Helpers;
using ResultatsLotoApp.Resources;
using Xamarin.Forms;

namespace ResultatsLotoApp.ViewModels
{
    public class AboutViewModel : BaseViewModel
    {
        public ICommand OpenWebCommand { get; }

        public AboutViewModel()
        {
            Title = L10n.Localize(ResourceViews.APropos);

            OpenWebCommand = new Command(() => Device.OpenUri(new Uri(ResourceViews.LienRisques)));
        }
    }
}
