/*
 * Shows number series in a grid page, hiding ads when the rules are paid, and on appearing links
 * the grid to the view model and refreshes it in the background.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using ResultatsLotoApp.Helpers;
using ResultatsLotoApp.Resources;
using ResultatsLotoApp.Utils;
using ResultatsLotoApp.ViewModels;

namespace ResultatsLotoApp.Views
{
	public partial class SeriesSixBoules : ContentPage
    {
		static bool first = false;
        public SeriesSixBoules()
        {
            InitializeComponent();
			// The game rules decide whether the ad banner shows and what the chance column header
			// reads.
			var rules = GameRules.GetRules();
			if (rules.IsPayant)
				this.adView.IsVisible = false;
			this.colChance1.Title = rules.HeaderDataGridNumChance;
			this.colSelect.Title = L10n.Localize(ResourceViews.GridSeriesSelect);

			SeriesSixBoules.first = true;
        }

		protected override async void OnAppearing()
		{
			first = true;
			if (first)
			{
				SeriesLotoViewModel vm = BindingContext as SeriesLotoViewModel;
				if (vm.Grid == null)
				{
					// The grid is handed over only when the view model has none, so later
					// appearances keep that reference.
					vm.Grid = grid;
				}
				// The refresh is not awaited, so the page finishes appearing while the data loads.
				Task.Factory.StartNew(() => vm.DoRefresh(false));

				Utils.Core.ShowHelpMessage(Core.Ecran.SeriesAJouer, this);
			}

			first = false;
		}

		void Button_Clicked(object sender, EventArgs e)
		{
			try
			{
				ExtendedButton but = sender as ExtendedButton;
				SeriesLotoViewModel vm = BindingContext as SeriesLotoViewModel;
				SeriesLotoViewModel.ChangeSelectionState(but.StringIdentifiant, vm.Series);
			}
			catch
			{ 
			}
		}


    }
}
