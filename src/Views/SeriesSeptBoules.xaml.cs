/*
 * Code-behind for a page holding a data grid of series. The constructor hides the ad banner for
 * paid rules and sets column titles. Each appearance gives the view model this page's grid if it
 * has none, starts a refresh on a background task and shows a help message. A button click changes
 * a series' selection state through the view model.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.DataGrid;

using ResultatsLotoApp.Helpers;
using ResultatsLotoApp.ViewModels;
using ResultatsLotoApp.Resources;
using ResultatsLotoApp.Utils;

namespace ResultatsLotoApp.Views
{
	public partial class SeriesSeptBoules : ContentPage
	{
        private static bool first;
		public SeriesSeptBoules ()
		{
			InitializeComponent ();
            var rules = GameRules.GetRules();
            if (rules.IsPayant)
            {
                this.adView.IsVisible = false;
            }
            // The rules' header format receives the chance column's number, 1 here and 2 below.
            colChance1.Title = string.Format(rules.HeaderDataGridNumChance, 1);
            colChanceNumero2.Title = string.Format(rules.HeaderDataGridNumChance, 2);
            colSelect.Title = ResourceViews.GridSeriesSelect;
            first = true;
        }
        protected override async void OnAppearing()
        {
            first = true;
            if (first)
            {
                var vm = BindingContext as SeriesLotoViewModel;
                // The view model's grid is set only when empty, so a grid it already holds is
                // kept.
                if (vm.Grid == null)
                {
                    vm.Grid = this.grid;
                }
                // The returned task is not awaited, so the help message shows while the refresh
                // may still be running.
                var t = Task.Factory.StartNew(() =>
                {
                   return vm.DoRefresh(false);
                });

                Core.ShowHelpMessage(Core.Ecran.SeriesAJouer , this);
            }
            first = false;
        }
        private void Button_Clicked(object sender, EventArgs e)
        {
            try
            {
                // If the sender isn't an ExtendedButton, b is null and the resulting exception is
                // swallowed by the empty catch.
                var b = sender as ExtendedButton;
                SeriesLotoViewModel vm = BindingContext as SeriesLotoViewModel;
                SeriesLotoViewModel.ChangeSelectionState(b.StringIdentifiant,vm.Series);
            }
            catch { }
        }
    }
}
