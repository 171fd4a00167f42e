/*
 * Fills a help page with localized text, hiding the ad banner for paid editions and putting the
 * game's ball and lucky-number counts into the selection explanation.
 */
using ResultatsLotoApp.Helpers;
using ResultatsLotoApp.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ResultatsLotoApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AideGrillesAJouer : ContentPage
    {
        public AideGrillesAJouer()
        {
            InitializeComponent();
            var rules = GameRules.GetRules();
            if (rules.IsPayant)
            {
                adView.IsVisible = false;

            }
            Title = Helpers.L10n.Localize(ResourceMenu.Aide);
            spEcranGrilleAJouer.Text = Helpers.L10n.Localize(ResourceViews.EcranGrillesAJouer + "\n");
            spLecranGrilleAjouer.Text = Helpers.L10n.Localize(ResourceViews.lEcranGrilleAJouer);
            // The rule values fill the localized format string in order: ball count, lucky-number
            // count, then the lucky-number label.
            var whyNoBoules = string.Format(Helpers.L10n.Localize("\n\n" + Resource1.IlFautSelectionnerAuMoins), rules.NbBoules, rules.NbNumChances, rules.NumChanceLibelle);
            spWhyNoBoules.Text = whyNoBoules;
        }
    }
}
