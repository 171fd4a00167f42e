/*
 * Shows per-number statistics in a data grid bound to the view model passed in. The constructor
 * localizes the column titles and hides the ad view when GameRules reports IsPayant. OnAppearing
 * gives the grid to the ResultatsPeriodeViewModel, starts its refresh in the background and shows
 * a help message. Button taps pass an identifier to the view model, and selecting a grid row opens
 * an alert explaining that Boule's statistics.
 */
using System.Threading.Tasks;
using ResultatsLotoApp.Helpers;
using ResultatsLotoApp.ViewModels;

namespace ResultatsLotoApp.Views
{
	using System;

	using Xamarin.Forms;
	using Xamarin.Forms.DataGrid;

	using ResultatsLotoApp.Models;
	using ResultatsLotoApp.Resources;

	using ResultatsLotoApp.Utils;
	using ResultatsLotoApp.Views.Converters;

	public partial class ResultatsPeriodePage : ContentPage
	{
		static bool first = false;

		public ResultatsPeriodePage(BaseViewModel vm)
		{
			InitializeComponent();
			this.BindingContext = vm;

			if (GameRules.GetRules().IsPayant)
			{
				this.adView.IsVisible = false;
			}

			colNumero.Title = L10n.Localize(ResourceViews.GridStatHeaderNumero);
			colNb.Title = L10n.Localize(ResourceViews.GridStatHeaderNb);
			colRet.Title = L10n.Localize(ResourceViews.GridStatHeaderRet);
			colMoy.Title = L10n.Localize(ResourceViews.GridStatHeaderMoy);
			colRetSupMoy.Title = L10n.Localize(ResourceViews.GridStatHeaderRetSupMoy);
			colSerie.Title = L10n.Localize(ResourceViews.GridStatHeaderSerie);
			colSelection.Title = L10n.Localize(ResourceViews.GridStatHeaderSelection);

			first = true;
		}

		protected override async void OnAppearing()
		{
			first = true;
			if (first)
			{
				var vm = this.BindingContext as ResultatsPeriodeViewModel;
				
				// The help screen shown depends on whether the lucky-number stats are displayed.
				Core.Ecran target = vm.IsStatNumeroChance ? Core.Ecran.StatsChance : Core.Ecran.StatsBoule;

				// The view model keeps the first grid it receives.
				if (vm.Grid == null)
				{
					vm.Grid = this.grid;
				}

				// The outer task finishes as soon as DoRefresh returns its task, so nothing here
				// waits for the refresh before the help message.
				var t = new Task<Task>(() => vm.DoRefresh(false));
				t.Start();

				Core.ShowHelpMessage(target, this);
			}
			first = false;
		}

		void Button_Clicked(object sender, EventArgs e)
		{
			try
			{
				var viewArg = (ExtendedButton)sender;
				var vm = this.BindingContext as ResultatsPeriodeViewModel;
				// Any failure, such as a sender that is not an ExtendedButton, is ignored.
				vm.OnSelectionBoule(viewArg.Identifiant);
			}
			catch (Exception ex)
			{
			}
		}


		void DataGrid_ItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
			try
			{
				var b = e.SelectedItem as Boule;
				var vm = BindingContext as ResultatsPeriodeViewModel;
				// This also runs when the selection is cleared, so a null item returns with no
				// alert.
				if (b == null || vm == null)
					return;
				
				// The fourth argument depends on TiragesSansTomber: 0 gives AuDernierTirage, 1
				// gives IlyAUntirages, and 5 gives IlyaNTirages formatted with 5.
				string body = string.Format(
								L10n.Localize(ResourceViews.ExplicationStats),
								System.Environment.NewLine,
								b.Stat.NbOcc,
								b.Stat.MoyEcart,
								b.Stat.TiragesSansTomber == 0 ? L10n.Localize(ResourceViews.AuDernierTirage) :
								b.Stat.TiragesSansTomber == 1 ? L10n.Localize(ResourceViews.IlyAUntirages) :
																string.Format(
																	L10n.Localize(ResourceViews.IlyaNTirages), b.Stat.TiragesSansTomber),
								b.Stat.Retard);
				
				DisplayAlert(
					string.Format(L10n.Localize(ResourceViews.BouleNumero), b.Numero), 
					body, 
					L10n.Localize(ResourceViews.Ok));
			}
			catch
			{

			}
		}
	}
}
