/*
 * Shows per-number draw statistics in a data grid, with localized column headers and an ad view
 * hidden when the game rules report IsPayant. The constructor takes the view model as binding
 * context. Each OnAppearing gives the view model this page's grid if it has none, starts a
 * background refresh, and shows the screen's help message. Selecting a row opens an alert with
 * that number's occurrence count, mean gap, last appearance and Retard value.
 */
using System;

using Xamarin.Forms;
using ResultatsLotoApp.ViewModels;
using ResultatsLotoApp.Utils;
using ResultatsLotoApp.Resources;

namespace ResultatsLotoApp.Views
{
    public partial class StatsTirage : ContentPage
    {
        /// <summary>
        /// Static, so one value is shared by every instance of this page.
        /// </summary>
        private static Boolean first;
        
        public StatsTirage(StatsTirageViewModel vm)
        {
            InitializeComponent();
            this.BindingContext = vm;
            // check purchase status for ads
            if (Helpers.GameRules.GetRules().IsPayant)
            {
                adView.IsVisible = false;
            }
            colNumero.Title = ResultatsLotoApp.Helpers.L10n.Localize(ResourceViews.GridStatHeaderNumero);
            colNb.Title = ResultatsLotoApp.Helpers.L10n.Localize(ResourceViews.GridStatHeaderNb);
            colRet.Title = ResultatsLotoApp.Helpers.L10n.Localize(ResourceViews.GridStatHeaderRet);
            colMoy.Title = ResultatsLotoApp.Helpers.L10n.Localize(ResourceViews.GridStatHeaderMoy);
            colRetSupMoy.Title = ResultatsLotoApp.Helpers.L10n.Localize(ResourceViews.GridStatHeaderRetSupMoy);
            colSerie.Title = ResultatsLotoApp.Helpers.L10n.Localize(ResourceViews.GridStatHeaderSerie);            
            first = true;
        }

        protected override void OnAppearing()
        {
            // Because the flag is set just before the check, the block runs on every appearance.
            first = true;
            if (first)
            {
                Core.Ecran ecran = Core.Ecran.StatsTirage;
                StatsTirageViewModel vm = this.BindingContext as StatsTirageViewModel;
                // The view model keeps the first grid it receives and never replaces it.
                if (vm.Grid == null)
                    vm.Grid = grid;
                // The refresh is started and not awaited, so the help message can appear before
                // the data has loaded.
                System.Threading.Tasks.Task.Factory.StartNew(() => vm.DoRefresh(false));
                Core.ShowHelpMessage(ecran, this);
            }
            first = false;
        }

        private void DataGrid_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            try
            {
                var currentBoule = e.SelectedItem as Models.Boule;
                var vm = this.BindingContext as StatsTirageViewModel;
                if ((currentBoule == null) || (vm == null))
                    return;

                string message;
                // The third argument picks a phrase from TiragesSansTomber: 0 gives
                // AuTiragePrecedent, 1 gives IlYAvaitUnTirage, and any other count such as 4 is
                // formatted into IlYAvaitXTirages.
                message = String.Format(ResultatsLotoApp.Helpers.L10n.Localize(ResourceViews.ElleEtaitTombee), Environment.NewLine,
                       currentBoule.Stat.NbOcc,
                       currentBoule.Stat.MoyEcart,
                       currentBoule.Stat.TiragesSansTomber == 0 ? ResultatsLotoApp.Helpers.L10n.Localize(ResourceViews.AuTiragePrecedent) : currentBoule.Stat.TiragesSansTomber == 1 ? ResultatsLotoApp.Helpers.L10n.Localize(ResourceViews.IlYAvaitUnTirage) : String.Format(ResultatsLotoApp.Helpers.L10n.Localize(ResourceViews.IlYAvaitXTirages), currentBoule.Stat.TiragesSansTomber),
                       currentBoule.Stat.Retard
                       );

                // If DateTirage has no value, Value throws and the empty catch suppresses it, so
                // no alert is shown.
                this.DisplayAlert(String.Format(ResultatsLotoApp.Helpers.L10n.Localize(ResourceViews.BouleNumeroAvant), currentBoule.Numero, vm.ResultatLoto.DateTirage.Value.ToString("dd/MM/yyyy")), message, ResultatsLotoApp.Helpers.L10n.Localize(ResourceViews.Ok));
            }
            catch
            {
            }
        }
    }
}
