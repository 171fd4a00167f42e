/*
 * Fills the help page once, when it is constructed. After the XAML controls exist, it reads the
 * game rules, hides the ad view when the rules are paid, and sets each span's text from localized
 * resource strings. Some of those strings are formatted with rule values or the earliest data
 * date, and the logo image is set from the rules.
 */
using Xamarin.Forms;
using ResultatsLotoApp.Data;
using ResultatsLotoApp.Helpers;
using ResultatsLotoApp.Resources;
using ResultatsLotoApp.ViewModels;

namespace ResultatsLotoApp.Views
{
    /// <summary>
    /// Page d'aide explicative sur l'application
    /// </summary>
    public partial class Aide : ContentPage
    {
        public Aide()
        {
            // This must run first, because it creates the named spans, adView and imgLogo used
            // below.
            InitializeComponent();
            // One rules instance supplies the ad visibility, the formatted values and the logo for
            // the whole page.
            GameRules gameRules = GameRules.GetRules();
            if (gameRules.IsPayant)
            {
                this.adView.IsVisible = false;// on cache le adview de la page
            }


            spCommentCaMarche.Text = L10n.Localize(ResourceViews.CommentCaMarche);
            spEcranResultats.Text = L10n.Localize(ResourceViews.EcranResultat);
            // The earliest date from DataContext fills placeholder {0}. The localized text must
            // hold matching placeholders, or string.Format throws a FormatException.
            spLecran.Text = string.Format(L10n.Localize(ResourceViews.LEcranResultat),
                                          DataContext.Instance.GetMinDate());
            spCeTableau.Text = L10n.Localize(ResourceViews.CeTableau);
            // Section headings pass their resource text to L10n.Localize with two line breaks in
            // front of it.
            spFlashGagnant.Text = L10n.Localize("\n\n" + ResourceViews.FlashGagnant);

            spLecranFlashGagnant.Text = string.Format(L10n.Localize(ResourceViews.LEcranFlashGagnant),
                                      gameRules.AppName);

            spIlContient.Text = L10n.Localize(ResourceViews.IlContient);

            spEcranParametres.Text = L10n.Localize("\n\n" + ResourceViews.EcranParametres);
            spEcranParametresPermets.Text = L10n.Localize(ResourceViews.lEcranParametresPermets);

            spEcranStatistiques.Text = L10n.Localize("\n\n" + ResourceViews.EcranStatistiques);
            // Three values fill {0} to {2}: the chance-number label, the ball count and the
            // chance-number count. For example, with NbBoules 49 and NbNumChances 10, {1} shows 49
            // and {2} shows 10.
            spLesEcrans.Text = string.Format(L10n.Localize(ResourceViews.LesEcransStatistique),
                                             gameRules.NumChanceLibelle, gameRules.NbBoules, gameRules.NbNumChances);
            // The spans from here to spfoisbouleApparue pair each statistics column abbreviation
            // with its description.
            spPourChauqeBoule.Text = L10n.Localize(ResourceViews.PourChaqueBoules);
            spStatsColonne.Text = L10n.Localize(ResourceViews.EcranStatsDescriptionColonnes);
            spNumero.Text = L10n.Localize(ResourceViews.Numero);
            spNumeroBoule.Text = L10n.Localize(ResourceViews.NumeroDeLaBoule);
            spNb.Text = L10n.Localize(ResourceViews.Nb);
            spNbFoisBouleApparue.Text = L10n.Localize(ResourceViews.NbFoisOuBouleApparue);
            spRet.Text = L10n.Localize(ResourceViews.Ret);
            spRetardCorrespond.Text = L10n.Localize(ResourceViews.LeRetardCorrespond);
            spMoy.Text = L10n.Localize(ResourceViews.Moy);
            spMoySerie.Text = L10n.Localize(ResourceViews.MoyenneSerie);
            spRetMoy.Text = L10n.Localize(ResourceViews.RetMoy);
            spretInhabituel.Text = L10n.Localize(ResourceViews.RetardInhabituel);
            spSerie.Text = L10n.Localize(ResourceViews.Serie);
            spfoisbouleApparue.Text = L10n.Localize(ResourceViews.FoisbouleApparue);

            // Each answer span (Oui, Sur, Non) is followed by the explanation span that goes with
            // it.
            spSelection.Text = L10n.Localize(ResourceViews.Selection);
            spPeutEtre.Text = L10n.Localize(ResourceViews.PeutEtre);
            spVousAvezPas.Text = L10n.Localize(ResourceViews.VousNavezPasAnalyser);
            spOui.Text = L10n.Localize(ResourceViews.Oui);
            spVousPensezQue.Text = L10n.Localize(ResourceViews.VousPensezQue);
            spSur.Text = L10n.Localize(ResourceViews.Sur);
            spVousEtesSur.Text = L10n.Localize(ResourceViews.VousEtesSur);
            spNon.Text = L10n.Localize(ResourceViews.Non);
            spVousPensez2.Text = L10n.Localize(ResourceViews.VousPensez2);
            spLesBoules1et22.Text = L10n.Localize(ResourceViews.LesBoules1a22);

            spEcranGrilleAJouer.Text = L10n.Localize("\n\n" + ResourceViews.EcranGrillesAJouer);
            spLecranGrilleAjouer.Text = L10n.Localize(ResourceViews.lEcranGrilleAJouer);

            spEcranGrilleJouees.Text = L10n.Localize("\n\n" + ResourceViews.EcranGrillesJouees);
            // As in the Flash Gagnant text, the application name fills {0}.
            splEcranGrillesJouees.Text = string.Format(L10n.Localize(ResourceViews.lEcranGrillesJouees),
                                                       gameRules.AppName);

            spEcranMonCompte.Text = L10n.Localize("\n\n" + ResourceViews.EcranMonCompte);
            spLecranMonCompte.Text = L10n.Localize(ResourceViews.lEcranMonCompte);
            // The logo comes from the rules, so each game shows its own logo and text image.
            imgLogo.Source = gameRules.IconeLogoEtTexte;
        }
    }
}
