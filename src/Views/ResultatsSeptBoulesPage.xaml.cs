/*
 * Shows lottery draw results in a data grid whose column titles come from the current game rules
 * and are localized in the constructor. Each time the page appears, it refreshes when the static
 * flag is set or the view model asks for played series: it hands the page's grid to the view model
 * once, starts the refresh in the background and shows the help message for the matching screen.
 * Button taps and grid row selections are passed to the view models.
 */
using Newtonsoft.Json.Linq;
using ResultatsLotoApp.Helpers;
using ResultatsLotoApp.Resources;
using ResultatsLotoApp.Utils;
using ResultatsLotoApp.ViewModels;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.DataGrid;
using Xamarin.Forms.Xaml;
using ResultatsLotoApp.Models;
using Plugin.Settings;

namespace ResultatsLotoApp.Views
{
    public partial class ResultatsSeptBoulesPage : ContentPage
    {
        /// <summary>
        /// Static, so all instances share it; each constructor call sets it and the first
        /// OnAppearing clears it.
        /// </summary>
        static bool first;

        public ResultatsSeptBoulesPage()
        {
            this.InitializeComponent();

            var rules = ResultatsLotoApp.Helpers.GameRules.GetRules();
           
            // The rules' header format takes the chance-number index, 1 here and 2 below, before
            // localizing.
            this.colChance1.Title = L10n.Localize(string.Format(rules.HeaderDataGridNumChance, 1));
            this.colChanceNumero2.Title = L10n.Localize(string.Format(rules.HeaderDataGridNumChance, 2));
            this.colDateTirage.Title = L10n.Localize(ResourceViews.DateDuTirage);

            first = true;
        }

        public ResultatsSeptBoulesPage(ResultatsLotoViewModel vm) : this()
        {
            this.BindingContext = vm;
        }

        protected override async void OnAppearing()
        {
            // Refresh si on arrive sur cette page ( vm.IsSeriesJouees est positionné dynamiquement par le code)
            var vm = this.BindingContext as ResultatsLotoViewModel;

            if (first || vm.IsSeriesJouees)
            {
                // The ad banner is hidden when the game rules mark the game as paid.
                this.adView.IsVisible = !GameRules.GetRules().IsPayant;

                // Init du constructor de la vm
                if (vm.Grid == null)
                {
                    // The grid is given only once, so later appearances reuse the same one.
                    vm.Grid = this.grid;
                }

                // Lance le rafraichissement des données : dernier tirage ou series jouees
                var ecranAAfficherOuvert = vm.IsSeriesJouees ? Core.Ecran.SeriesJouees : Core.Ecran.Resultats;

                // The refresh is not awaited, so the help message below shows without waiting for
                // the data.
                Task.Factory.StartNew(() => vm.DoRefresh(false));
               
                Core.ShowHelpMessage(ecranAAfficherOuvert, this);
            }

            first = false;
        }

        void Button_Clicked(object sender, EventArgs e)
        {
            try
            {
                ExtendedButton but = sender as ExtendedButton;
                var vm = this.BindingContext as ResultatsLotoViewModel;
                // The button's StringIdentifiant picks which entry of the view model's results has
                // its selection state toggled.
                SeriesLotoViewModel.ChangeSelectionState(but.StringIdentifiant, vm.ResultatsLoto);
            }
            catch { }
        }

        async void DataGrid_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing the selection or selecting a non-ResultatBase item gives null, which is
            // still passed on.
            ResultatBase res = e.SelectedItem as ResultatBase;
            ResultatsLotoViewModel viewModel = this.BindingContext as ResultatsLotoViewModel;
            if (viewModel == null)
                return;
            await viewModel.DataGridSelected(res);
        }
    }
}
