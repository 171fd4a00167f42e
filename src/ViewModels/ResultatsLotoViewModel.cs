/*
 * Backs the list of either published draw results or the user's played series, chosen at
 * construction. SetData first shows whatever DataContext already holds, then starts a background
 * fetch through LotoCalculs. When new results arrive, its callback reloads the list with a success
 * notice while the refresh indicator is shown. Tapping an entry opens draw statistics, possibly
 * behind a once-a-day ad, or, for a played series, shows its winnings.
 */
using ResultatsLotoApp.Data;
using ResultatsLotoApp.Helpers;
using ResultatsLotoApp.Models;
using ResultatsLotoApp.Resources;
using ResultatsLotoApp.Utils;
using ResultatsLotoApp.Views;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Device = Xamarin.Forms.Device;

namespace ResultatsLotoApp.ViewModels
{
    public class ResultatsLotoViewModel : RefreshingViewModel
    {
        public bool IsSeriesJouees { get; set; }

        private System.Collections.ObjectModel.ObservableCollection<ResultatBase> resultatsLoto;
        public System.Collections.ObjectModel.ObservableCollection<ResultatBase> ResultatsLoto
        {
            get { return resultatsLoto; }
            set
            {
                resultatsLoto = value;
                OnPropertyChanged("ResultatsLoto");
            }
        }
        
        public ResultatsLotoViewModel(bool isSeriesJouees = false)
        {
            ResultatsLoto = new System.Collections.ObjectModel.ObservableCollection<ResultatBase>();

            IsSeriesJouees = isSeriesJouees;

            SetTitle();
        }

        public ResultatsLotoViewModel() : this(false)
        { }

        public override void DoBeforeRefresh()
        {
            // Clears the _resutlatsDownloaded flag of LotoCalculs ahead of the refresh.
            LotoCalculs.Instance._resutlatsDownloaded = false;
        }

        public override async Task SetData()
        {
            System.Diagnostics.Debug.WriteLine(GetType().Name + ".SetData()");

            await Task.Delay(15);

            if (IsSeriesJouees)
            {
                //on recherche les résultats posterieurs à la date de fin d'inscription à chacune des séries
                LotoCalculs.Instance.VerifierSeriesJouees();
            }

            // Shows the cached data at once, before any download completes.
            DoOnDataLoaded();

            // Called by GetLotoResultats with whether new results came in; on false nothing
            // happens. The indicator is set and cleared through the main thread because the
            // callback can run on the background task. The finally clears it even if reloading
            // throws.
            Action<bool> doAfter = async (newResultats) =>
            {
                if (newResultats)
                {
                    try
                    {
                        await Task.Delay(300);

                        //On est en attente de nouveaux résultats, afficher l'indicateur d'activité
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            IsRefreshing = true;
                        });

                        if (IsSeriesJouees)
                        {
                            //on recherche les résultats posterieurs à la date de fin d'inscription à chacune des séries
                            LotoCalculs.Instance.VerifierSeriesJouees();
                        }

                        DoOnDataLoaded(true);
                    }

                    finally
                    {
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            IsRefreshing = false;
                        });
                    }
                }
            };

            //On est en attente de nouveaux résultats, afficher l'indicateur d'activité
            if ((IsSeriesJouees ? DataContext.Instance.SeriesJouees : DataContext.Instance.ResultatsCourants).Count == 0 && !IsSeriesJouees)
            {
                // The condition only holds in results mode with no stored results, so a first
                // launch shows the indicator here while the played-series list never does.
                Device.BeginInvokeOnMainThread(() =>
                {
                    IsRefreshing = true;
                });
            }

            // Started without awaiting, so SetData returns while results are still being fetched;
            // doAfter carries the outcome back.
            var task = Task.Factory.StartNew(async() =>
            {
                return LotoCalculs.Instance.GetLotoResultats(doAfter);
            });
        }

        private void DoOnDataLoaded(bool newResultats = false)
        {
            var resultats = IsSeriesJouees ? DataContext.Instance.SeriesJouees : DataContext.Instance.ResultatsCourants;
            
            // Newest first. Undated entries get DateTime.MaxValue and so sort above every dated
            // draw.
            resultats = resultats.OrderByDescending(l => l.DateTirage ?? DateTime.MaxValue).ToList();

            // Replacing the whole collection raises the ResultatsLoto change; SetTitle then counts
            // the new list.
            ResultatsLoto = new System.Collections.ObjectModel.ObservableCollection<ResultatBase>(resultats);
            

            if (newResultats)
            {
                Core.NotifierLong(L10n.Localize(ResourceMenu.MiseAjourResultatReussie));
            }

            SetTitle();

            OnPropertyChanged("ResultatsLoto");
        }

        public void SetTitle()
        {
            // Localized label plus the entry count: 12 entries give the label followed by " (12)".
            Title = (IsSeriesJouees ? L10n.Localize(ResourceMenu.GrillesJouees) : L10n.Localize(ResourceMenu.Resultats)) + " " + string.Format("({0})", ResultatsLoto.Count);
        }

        public async Task DataGridSelected(ResultatBase selected)
        {
            try
            {
                if (selected == null)
                {
                    return;
                }

                // A played series with no draw date yet has nothing to report, so the tap does
                // nothing.
                if (IsSeriesJouees && selected.DateTirage.HasValue)
                {
                    var gain = selected.GetGains();

                    var titre = string.Format(L10n.Localize(ResourceViews.Le), selected.DateTirage.Value.ToString("dd/MM/yyyy"));

                    var message = string.Format(L10n.Localize(ResourceViews.VousAvezGagner), gain);

                    await MainPage.StaticMainPage.DisplayAlert(titre, message, L10n.Localize(ResourceViews.Ok));
                }

                else if (!IsSeriesJouees)
                {
                    // When the gate applies, the user must accept an ad first; declining leaves
                    // the screen as it is. Accepting shows the ad and stores now as the last ad
                    // time, so further taps today go straight through, then opens the stats.
                    if (AdsManager.Instance.ShowPubStatsTiragesPrecedent())
                    {
                        var titre = L10n.Localize(ResourceViews.StatsAvantTirage);

                        var msg = L10n.Localize(ResourceViews.VousDevezDabordUneFois);

                        bool reponse = await MainPage.StaticMainPage.DisplayAlert(titre, msg,
                            L10n.Localize(ResourceMenu.Oui), L10n.Localize(ResourceMenu.Non));

                        if (reponse)
                        {
                            var admob = DependencyService.Get<Interfaces.IMyAdmobs>();

                            admob.ShowPubStatsTiragesPrecedent();

                            SharedParameter<DateTime>.SetParamValue(ParamName.LastTimePubStatsTiragesPrecedent, DateTime.Now);

                            ShowStats(selected);
                        }
                    }

                    else
                    {
                        ShowStats(selected);
                    }
                }
            }

            catch (Exception ex)
            {
                // Any failure in the alerts, the ad or navigation ends in a generic error notice
                // instead of propagating.
                Core.Notifier(L10n.Localize(ResourceMenu.ErreurSurvenue2));
            }
        }

        private void ShowStats(ResultatBase resultatLoto)
        {
            var factory = PageFactory.StatsTirageFactory(() => new StatsTirageViewModel(resultatLoto));
       
            Page page = factory();

            // In test mode the page is built but never pushed onto the navigation stack.
            if (Core.IsInTestMode)
            {
                return;
            }

            MainPage.StaticMainPage.Detail.Navigation.PushAsync(page);
        }
    }
}
