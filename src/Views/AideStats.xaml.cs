/*
 * Fills the statistics help page with localized text and adapts it to the current game rules. The
 * constructor builds the page from XAML, reads the rules once, hides the ad view when the rules
 * report IsPayant, and then sets every named span's text. Only one span takes values from the
 * rules; the rest are fixed localized strings.
 */
namespace ResultatsLotoApp.Views
{
    using ResultatsLotoApp.Helpers;
    using ResultatsLotoApp.Resources;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AideStats : ContentPage
    {
        public AideStats()
        {
            // Must run first, because it creates the named elements from XAML that every later
            // line assigns to.
            this.InitializeComponent();

            // The same rules instance drives both the ad visibility check and the values formatted
            // into the screen description.
            GameRules rules = GameRules.GetRules();
            if (rules.IsPayant)
            {
                // When IsPayant is false, the ad view keeps whatever visibility the XAML gives it.
                this.adView.IsVisible = false;
            }

            this.Title = L10n.Localize(ResourceMenu.Aide);
            this.spEcranStatistiques.Text = L10n.Localize(ResourceViews.EcranStatistiques + "\n");
            // The localized template gets three values in order: {0} is the chance-number label,
            // {1} the ball count, and {2} the chance-number count, so every translation must use
            // only these indexes or String.Format throws.
            this.spLesEcrans.Text = string.Format(
                L10n.Localize(ResourceViews.LesEcransStatistique), rules.NumChanceLibelle, rules.NbBoules, rules.NbNumChances);

            // From here on, each span is set from one resource with no rule values, mostly as a
            // short column heading followed by its explanation.
            this.spPourChauqeBoule.Text = L10n.Localize(ResourceViews.PourChaqueBoules);
            this.spStatsColonne.Text = L10n.Localize(ResourceViews.EcranStatsDescriptionColonnes);
            this.spNumero.Text = L10n.Localize(ResourceViews.Numero);
            this.spNumeroBoule.Text = L10n.Localize(ResourceViews.NumeroDeLaBoule);
            this.spNb.Text = L10n.Localize(ResourceViews.Nb);
            this.spNbFoisBouleApparue.Text = L10n.Localize(ResourceViews.NbFoisOuBouleApparue);
            this.spRet.Text = L10n.Localize(ResourceViews.Ret);
            this.spRetardCorrespond.Text = L10n.Localize(ResourceViews.LeRetardCorrespond);
            this.spMoy.Text = L10n.Localize(ResourceViews.Moy);
            this.spMoySerie.Text = L10n.Localize(ResourceViews.MoyenneSerie);
            this.spRetMoy.Text = L10n.Localize(ResourceViews.RetMoy);
            this.spretInhabituel.Text = L10n.Localize(ResourceViews.RetardInhabituel);
            this.spSerie.Text = L10n.Localize(ResourceViews.Serie);
            this.spfoisbouleApparue.Text = L10n.Localize(ResourceViews.FoisbouleApparue);
            this.spSelection.Text = L10n.Localize(ResourceViews.Selection);
            this.spPeutEtre.Text = L10n.Localize(ResourceViews.PeutEtre);
            this.spVousAvezPas.Text = L10n.Localize(ResourceViews.VousNavezPasAnalyser);
            this.spOui.Text = L10n.Localize(ResourceViews.Oui);
            this.spVousPensezQue.Text = L10n.Localize(ResourceViews.VousPensezQue);
            this.spSur.Text = L10n.Localize(ResourceViews.Sur);
            this.spVousEtesSur.Text = L10n.Localize(ResourceViews.VousEtesSur);
            this.spNon.Text = L10n.Localize(ResourceViews.Non);
            this.spVousPensez2.Text = L10n.Localize(ResourceViews.VousPensez2);
            this.spLesBoules1et22.Text = L10n.Localize(ResourceViews.LesBoules1a22);
        }
    }
}
