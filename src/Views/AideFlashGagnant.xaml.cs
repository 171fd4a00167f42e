/*
 * Sets up a localized help page about the flash screen, hiding ads when the rules mark the app as
 * paid and filling spans with localized text, one with the app name.
 */
using ResultatsLotoApp.Helpers;
using ResultatsLotoApp.Resources;

using Xamarin.Forms;

namespace ResultatsLotoApp.Views
{
    public partial class AideFlashGagnant : ContentPage
    {
        public AideFlashGagnant()
        {
            // Loads the XAML first, so adView and the spans exist before they are changed.
            InitializeComponent();

            var rules = GameRules.GetRules();
            if (rules.IsPayant) adView.IsVisible = false;

            Title = L10n.Localize(ResourceMenu.Aide);
            spFlashGagnant.Text = L10n.Localize(ResourceViews.FlashGagnant + "\n");
            spLecranFlashGagnant.Text = string.Format(L10n.Localize(ResourceViews.LEcranFlashGagnant), rules.AppName);
            spIlContient.Text = L10n.Localize(ResourceViews.IlContient);
        }
    }
}
