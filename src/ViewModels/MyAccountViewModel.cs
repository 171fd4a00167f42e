/*
 * Shows the account page: credits left, credits spent, money spent on played grids, winnings and
 * the balance. UpdateNumbers recomputes all of these from the stored credits and played grids,
 * then raises a change for each. CmdAddCredits asks for consent, shows a rewarded ad through the
 * platform service and adds CreditsParPub credits when the service reports success. It then
 * refreshes the figures in both cases.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ResultatsLotoApp.Data;
using ResultatsLotoApp.Helpers;
using ResultatsLotoApp.Interfaces;
using ResultatsLotoApp.Models;
using ResultatsLotoApp.Resources;
using ResultatsLotoApp.Utils;
using ResultatsLotoApp.Views;
using Xamarin.Forms;

namespace ResultatsLotoApp.ViewModels
{
    public class MyAccountViewModel : BaseViewModel
    {
        /// <summary>
        /// Credits given for each ad watched, also shown in the consent question.
        /// </summary>
        public const int CreditsParPub = 5;

        public int CurrentCredits { get; private set; }

        public int CreditsDepenses { get; private set; }

        public double DepensesEuros { get; private set; }

        public string BaseM { get; private set; }

        public double GainsEuros { get; private set; }

        public double SoldeEuros { get; private set; }

        public ICommand CmdAddCredits { get; }

        public MyAccountViewModel()
        {
            Title = L10n.Localize(ResourceMenu.MonCompte);

            CmdAddCredits = new Command(async () => await AddCredits());
        }

        /// <summary>
        /// After the user agrees, shows the ad and adds its credits once it has been watched.
        /// </summary>
        private async Task AddCredits()
        {
            // MainPage.StaticMainPage must be set, because the alert is shown on it.
            var reponse = await MainPage.StaticMainPage.DisplayAlert(L10n.Localize(ResourceMenu.MonCompte),
                string.Format(L10n.Localize(ResourceViews.VoulezVousRegarderPub), CreditsParPub),
                L10n.Localize(ResourceMenu.Oui), L10n.Localize(ResourceMenu.Non));

            if (!reponse)
            {
                // Declining leaves both the credits and the figures untouched.
                return;
            }

            Core.Notifier(L10n.Localize(ResourceMenu.RechargementCredits));

            // The platform service returns whether the ad was watched; credits are added only
            // then.
            if (await DependencyService.Get<IMyAdmobs>().ShowPubToGetCredits())
            {
                new LotoCredits().AjouterCredits(CreditsParPub);
            }
            else
            {
                Core.Notifier(L10n.Localize(ResourceMenu.ErreurChargementCredits));
            }

            UpdateNumbers();
        }

        public void UpdateNumbers()
        {
            var rules = GameRules.GetRules();
            var credits = new LotoCredits();
            var seriesJouees = DataContext.Instance.SeriesJouees;

            // The price of a grid where the phone is, else the game's own price converted.
            Tuple<CultureInfo, double> prix;
            // The fallback reads DefaultsPrices[SourceCurrencyRegion], so each game's source
            // region must be a key of its DefaultsPrices, or the indexer throws.
            if (!rules.DefaultsPrices.TryGetValue(L10n.CurrentRegion(), out prix))
            {
                prix = Tuple.Create(L10n.CurrentCulture(), L10n.ConvertToRegion(rules.SourceCurrencyRegion, rules.DefaultsPrices[rules.SourceCurrencyRegion].Item2));
            }

            CurrentCredits = credits.CurrentCredits;
            CreditsDepenses = credits.CreditsDepenses;
            // Every played grid is counted at today's price. For example, 4 grids at 2.2 give 8.8,
            // whatever price applied when each grid was played.
            DepensesEuros = seriesJouees.Count * prix.Item2;
            // The unit price is formatted as currency in the price's own culture.
            BaseM = string.Format("({0} x {1})", seriesJouees.Count, prix.Item2.ToString("C", prix.Item1));
            GainsEuros = seriesJouees.Sum(s => s.GetGains());
            // Negative when spending is larger than winnings.
            SoldeEuros = GainsEuros - DepensesEuros;

            // The setters are private and raise nothing, so each name is raised here once all the
            // values are set.
            foreach (var propriete in new[] { "CurrentCredits", "CreditsDepenses", "DepensesEuros", "BaseM", "GainsEuros", "SoldeEuros" })
            {
                OnPropertyChanged(propriete);
            }
        }
    }
}
