/*
 * Sets up a localized help page for the settings screen, hiding the ad view when the game rules
 * mark the app as paid, then filling the title and two text spans.
 */
using ResultatsLotoApp.Helpers;
using ResultatsLotoApp.Resources;

using Xamarin.Forms;

namespace ResultatsLotoApp.Views
{
    public partial class AideOptions : ContentPage
    {
        public AideOptions()
        {
            InitializeComponent();

            if (GameRules.GetRules().IsPayant) adView.IsVisible = false;

            Title = L10n.Localize(ResourceMenu.Aide);
            spEcranParametres.Text = L10n.Localize(ResourceViews.EcranParametres + "\n");
            spEcranParametresPermets.Text = L10n.Localize(ResourceViews.lEcranParametresPermets);
        }
    }
}
