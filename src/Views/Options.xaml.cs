/*
 * Sets up an analysis-options page: it hides the ad view when the game rules report IsPayant,
 * fills the labels, picker title and button with localized text, and formats both date pickers in
 * the current culture's short date pattern.
 */
using Xamarin.Forms;
using ResultatsLotoApp.Helpers;
using ResultatsLotoApp.ViewModels;

namespace ResultatsLotoApp.Views
{
    public partial class Options : ContentPage
    {
        public Options()
        {
            // InitializeComponent must run first, since it creates adView, the labels and the
            // pickers that the following lines set.
            InitializeComponent();
			
            if (ResultatsLotoApp.Helpers.GameRules.GetRules().IsPayant)
            {
                this.adView.IsVisible = false;
            }
			
            this.lbAnalyseResultat.Text = L10n.Localize(ResultatsLotoApp.Resources.ResourceViews.AnalyseResultats);
			this.pickerDates.Title = L10n.Localize(ResultatsLotoApp.Resources.ResourceViews.SelectionnerPeriodeAAnalyser);
            this.lbDateDebut.Text = L10n.Localize(ResultatsLotoApp.Resources.ResourceViews.DateDebut);
            this.lbDateFin.Text = L10n.Localize(ResultatsLotoApp.Resources.ResourceViews.DateFin);
            this.btValider.Text=L10n.Localize(ResultatsLotoApp.Resources.ResourceViews.Valider);

            // Both pickers share one culture pattern, so start and end dates display alike.
            this.pickerDateDebut.Format = L10n.CurrentCulture().DateTimeFormat.ShortDatePattern;
            this.pickerDateFin.Format = L10n.CurrentCulture().DateTimeFormat.ShortDatePattern;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Called on every appearance of the page, passing this page to the helper.
            ResultatsLotoApp.Utils.Core.ShowHelpMessage(ResultatsLotoApp.Utils.Core.Ecran.Parametres, this);
        }
    }
}
