/*
 * Backs the list of series to play. SetData gets them from LotoCalculs.RechercherSeries. When none
 * come back, it tells the user the minimum numbers to select under the game rules.
 * ChangeSelectionState toggles a series and keeps the played list in step through LotoCredits.
 */
using ResultatsLotoApp.Data;
using ResultatsLotoApp.Helpers;
using ResultatsLotoApp.Models;
using ResultatsLotoApp.Resources;
using ResultatsLotoApp.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace ResultatsLotoApp.ViewModels
{
    public class SeriesLotoViewModel : RefreshingViewModel
    {
        private ObservableCollection<ResultatBase> series;
        public ObservableCollection<ResultatBase> Series
        {
            get { return series; }
            set
            {
                series = value;
                OnPropertyChanged("Series");
            }
        }
        
        public SeriesLotoViewModel()
        {
            Series = new ObservableCollection<ResultatBase>();
      
            SetTitle();
        }

        public override async Task SetData()
        {
            System.Diagnostics.Debug.WriteLine(GetType().Name + ".SetData()");

            await Task.Delay(15);

            List<ResultatBase> series = await LotoCalculs.Instance.RechercherSeries();

            Series = new ObservableCollection<ResultatBase>(series);
            
            SetTitle();

            var rules = GameRules.GetRules();

            // An empty result gets a long notice built from the rules' ball count, chance count
            // and chance label.
            if(!Series.Any())
            {
                Core.NotifierLong(string.Format(L10n.Localize(Resource1.IlFautSelectionnerAuMoins), rules.NbBoules, rules.NbNumChances, rules.NumChanceLibelle));
            }
        }

        public void SetTitle()
        {    
            Title =  L10n.Localize(ResourceMenu.GrillesAJouer) + " " + string.Format("({0})", Series.Count);
        }

        /// <summary>
        /// Works on the passed collection rather than on Series. The LotoCredits check comes before
        /// the toggle, so a refused series keeps its state and nothing else changes.
        /// </summary>
        public static void ChangeSelectionState(string uniqueIdentifiantSerie, ObservableCollection<ResultatBase> series)
        {
            ResultatBase selectedSerie = series.FirstOrDefault(s => s.UniqueIdentifiant == uniqueIdentifiantSerie);

            bool canJouer = new LotoCredits().CanJouerSerie(selectedSerie);
            
            if (!canJouer)
            {
                return;
            }

            if (selectedSerie != null)
            {
                selectedSerie.IsSelected = !selectedSerie.IsSelected;
            }

            // At most one played entry may share the identifier.
            var serieJouee = DataContext.Instance.SeriesJouees.SingleOrDefault(s => s.UniqueIdentifiant == selectedSerie.UniqueIdentifiant);
           
            // Toggling to selected with no played entry plays the series; toggling to unselected
            // with a played entry cancels it. Any other combination only flips IsSelected.
            if (selectedSerie.IsSelected && serieJouee == null)
            {
                LotoCredits credit = new LotoCredits();

                credit.JouerSerie(selectedSerie);
               
                return;
            }

            if (!selectedSerie.IsSelected && serieJouee != null)
            {
                new LotoCredits().AnnulerSerie(selectedSerie);
               
                return;
            }
        }
    }
}
