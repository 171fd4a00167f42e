/*
 * Builds the account help page: it loads the XAML, hides the ad banner when the game rules report
 * a paid version, then sets the title and two text spans from localized resources.
 */
using ResultatsLotoApp.Helpers;
using ResultatsLotoApp.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ResultatsLotoApp.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AideMonCompte : ContentPage
	{
		public AideMonCompte()
		{
            // Must run first, because adView and both spans are created here and would be null
            // before it.
            InitializeComponent();
            if (GameRules.GetRules().IsPayant)
            {
                adView.IsVisible = false;
            }
            Title = L10n.Localize(ResourceMenu.Aide);
            spEcranMonCompte.Text = L10n.Localize(ResourceViews.EcranMonCompte+"\n");
            spLecranMonCompte.Text = L10n.Localize(ResourceViews.lEcranMonCompte);
        }
	}
}
