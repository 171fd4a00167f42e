/*
 * Fills the help page for played grids with localized text, hiding the ad banner for paid editions
 * and putting the application name into the screen description.
 */
using ResultatsLotoApp.Helpers;
using ResultatsLotoApp.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ResultatsLotoApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AideGrillesJouees : ContentPage
    {
        public AideGrillesJouees()
        {
            InitializeComponent();
            var rules = GameRules.GetRules();
            if (rules.IsPayant)
            {
                adView.IsVisible = false;

            }
            Title = Helpers.L10n.Localize(ResourceMenu.Aide);
            spEcranGrilleJouees.Text = Helpers.L10n.Localize(ResourceViews.EcranGrillesJouees + "\n");
            // The app name from the game rules fills the localized description's format
            // placeholder.
            splEcranGrillesJouees.Text = string.Format(Helpers.L10n.Localize(ResourceViews.lEcranGrillesJouees), rules.AppName);
        }
    }
}
