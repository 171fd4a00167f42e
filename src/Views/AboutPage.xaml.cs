/*
 * Fills the about page's labels, version text and logo from the current game rules, localizing
 * resource strings and inserting the app or game name, and hides the ad view when the rules mark
 * the app as paid.
 */
using Xamarin.Forms;

namespace ResultatsLotoApp.Views
{
    public partial class AboutPage : ContentPage
    {
        public AboutPage()
        {
            // Must run first, since it creates the named elements that the following lines set.
            InitializeComponent();

            var rules = Helpers.GameRules.GetRules();

            if (rules.IsPayant)
                adView.IsVisible = false;

            spLotoGagnant.Text = Helpers.L10n.Localize("\n" + rules.AppName);
            // The localized template is formatted with the app name as its only argument.
            spLotoGagnant2.Text = string.Format(Helpers.L10n.Localize(ResultatsLotoApp.Resources.ResourceViews.EstUneAppliMobile), rules.AppName);
            spLoto.Text = rules.NomDuJeuAvecDeterminant;
            spCesStats.Text = string.Format(Helpers.L10n.Localize(ResultatsLotoApp.Resources.ResourceViews.CesStats), rules.NomDuJeuAvecArticle);
            spFaitesAttention.Text = Helpers.L10n.Localize(ResultatsLotoApp.Resources.ResourceViews.FaitesAttention);
			btApprendrePlus.Text = Helpers.L10n.Localize(ResultatsLotoApp.Resources.ResourceViews.EnApprendrePlus);
			spCurrentVersion.Text = rules.CurrentVersion;
			imgLogo.Source = rules.IconeLogoEtTexte;
		}
    }

	
}
