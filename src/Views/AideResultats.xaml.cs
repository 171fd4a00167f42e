/*
 * Sets up a localized help page for the results screen, hiding the ad banner when the game rules
 * say the app is paid, and fills three text spans.
 */
using System;
using Xamarin.Forms;
using ResultatsLotoApp.Resources;
using ResultatsLotoApp.Helpers;

using ResultatsLotoApp.Data;
using ResultatsLotoApp.ViewModels;

namespace ResultatsLotoApp.Views
{
	public partial class AideResultats : ContentPage
	{
		public AideResultats ()
		{
			InitializeComponent ();
            if (GameRules.GetRules().IsPayant) { adView.IsVisible = false; }

            Title = L10n.Localize(ResourceMenu.Aide);

            spEcranResultats.Text = L10n.Localize(ResourceViews.EcranResultat + "\n");
            // The earliest date known to the shared data context fills the format placeholder in
            // the localized text.
            spLecran.Text = String.Format(L10n.Localize(ResourceViews.LEcranResultat),DataContext.Instance.GetMinDate() );
            spCeTableau.Text = L10n.Localize(ResourceViews.CeTableau);

		}

	}
}
