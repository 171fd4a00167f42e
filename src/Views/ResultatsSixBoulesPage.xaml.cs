/*
 * Shows past draws in a grid bound to a ResultatsLotoViewModel, with column titles set from game
 * rules and localized text. On appearing, it hands the grid to the view model, starts a background
 * refresh and shows a help message; row buttons and row selection are passed to view-model
 * methods.
 */
using System;
using ResultatsLotoApp.Models;
using ResultatsLotoApp.ViewModels;
using ResultatsLotoApp.Helpers;
using ResultatsLotoApp.Resources;
using System.Threading.Tasks;
using ResultatsLotoApp.Utils;
using Xamarin.Forms;

namespace ResultatsLotoApp.Views
{
	public partial class ResultatsSixBoulesPage : ContentPage
	{
		/// <summary>
		/// Static, so shared by every instance: each constructor sets it and OnAppearing clears it,
		/// so later appearances refresh only in played-series mode.
		/// </summary>
		static bool first;

		public ResultatsSixBoulesPage()
		{
			InitializeComponent ();
			colChance1.Title = GameRules.GetRules().HeaderDataGridNumChance;
			colDateTirage.Title = Helpers.L10n.Localize (ResourceViews.DateDuTirage);
			first = true;
		}

		public ResultatsSixBoulesPage(ResultatsLotoViewModel vm) : this()
		{
			BindingContext = vm;
		}

		protected override async void OnAppearing ()
		{
			ResultatsLotoViewModel vm = BindingContext as ResultatsLotoViewModel;
			if (first || vm.IsSeriesJouees) {
				adView.IsVisible = !GameRules.GetRules ().IsPayant;
				if (vm.Grid == null) {
					vm.Grid = this.grid;
				}
				var ecran = Core.Ecran.Resultats;
				if (vm.IsSeriesJouees)
					ecran = Core.Ecran.SeriesJouees;
				// Not awaited, so OnAppearing returns before the refresh finishes.
				Task.Factory.StartNew (() => vm.DoRefresh (false));
				Core.ShowHelpMessage (ecran,this);
			}
			first = false;
		}

		void Button_Clicked (object sender, EventArgs e)
		{
			// Any exception, such as a sender that is not an ExtendedButton, is swallowed and the
			// selection stays unchanged.
			try {
				ExtendedButton b = sender as ExtendedButton;
				ResultatsLotoViewModel vm = BindingContext as ResultatsLotoViewModel;
				SeriesLotoViewModel.ChangeSelectionState (b.StringIdentifiant, vm.ResultatsLoto);
			} catch {
			}
		}

		async void DataGrid_ItemSelected (object sender, SelectedItemChangedEventArgs e)
		{
			// This is null when the selection is cleared, and the null is still passed on.
			ResultatBase resultat = e.SelectedItem as ResultatBase;
			ResultatsLotoViewModel vm = BindingContext as ResultatsLotoViewModel;
			if (vm == null) {
				return;
			}
			await vm.DataGridSelected (resultat);
		}
	}
}
