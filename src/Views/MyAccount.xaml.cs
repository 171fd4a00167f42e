/*
 * Code-behind for the account page: the constructor switches ad and credit controls and label
 * texts between paid and free rules, and each appearance refreshes the bound view model's numbers.
 */
using ResultatsLotoApp.ViewModels;
using ResultatsLotoApp.Helpers;
using ResultatsLotoApp.Resources;
using Xamarin.Forms;

namespace ResultatsLotoApp.Views
{
	public partial class MyAccount : ContentPage
	{
		public MyAccount()
		{
			InitializeComponent();

			// Paid mode hides the ad, free section and recharge button, and relabels counters as
			// grids played.
			if (GameRules.GetRules().IsPayant)
			{
				adView.IsVisible = false;
				labelCredits.Text = L10n.Localize(ResourceViews.Grilles);
				stackGratuit.IsVisible = false;
				labelCreditsDepenses.Text = L10n.Localize(ResourceViews.Jouees);
				btRechargerCredits.IsVisible = false;
			}
			else
			{
				adView.IsVisible = true;
				labelCredits.Text = L10n.Localize(ResourceViews.Credits);
				stackGratuit.IsVisible = true;
				labelCreditsDepenses.Text = L10n.Localize(ResourceViews.Depenses);
				btRechargerCredits.IsVisible = true;
			}

			lbActuel.Text = L10n.Localize(ResourceViews.Actuels);
			// The button text takes its amount from CreditsParPub.
			btRechargerCredits.Text = string.Format(L10n.Localize(ResourceViews.RegarderUnePubPour5Credits), MyAccountViewModel.CreditsParPub);
			lbSimulationEnEuro.Text = string.Format(L10n.Localize(ResourceViews.SimulationsEnEuro), L10n.CurrentCulture().NumberFormat.CurrencySymbol);
			lbDepensees.Text = L10n.Localize(ResourceViews.Depenseees);
			lbGains.Text = L10n.Localize(ResourceViews.Gains);
			lbResultat.Text = L10n.Localize(ResourceViews.Resultat);
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();

			MyAccountViewModel vm = this.BindingContext as MyAccountViewModel;

			// Without a MyAccountViewModel binding context, nothing is refreshed.
			if (vm == null)
				return;

			vm.UpdateNumbers();
		}
	}
}
