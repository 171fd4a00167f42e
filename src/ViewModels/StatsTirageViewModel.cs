/*
 * Backs the statistics page for one draw. SetData asks LotoCalculs to analyse that draw and shows
 * the resulting per-ball list, and the title spells out the draw itself.
 */
using ResultatsLotoApp.Helpers;
using ResultatsLotoApp.Models;
using ResultatsLotoApp.Resources;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace ResultatsLotoApp.ViewModels
{
    public class StatsTirageViewModel : RefreshingViewModel
    {
        ObservableCollection<Boule> stats { get; set; }
        public ObservableCollection<Boule> Stats
        {
            get { return stats; }
            set { stats = value; OnPropertyChanged("Stats"); }
        }

        private string _titreTableau;

        public string TitreTableau
        {
            get
            {
                return _titreTableau; 
                
            }
            set
            {
                _titreTableau = value;
                OnPropertyChanged("TitreTableau");
            }
        }

        
        public ResultatBase ResultatLoto { get; set; }

        public StatsTirageViewModel(ResultatBase resultatLoto)
        {
            Stats = new ObservableCollection<Boule>();

            ResultatLoto = resultatLoto;

            SetTitle();
        }

        public void SetTitle()
        {
            // Balls joined by dashes, then '*' and the chance numbers, then the date. Balls
            // 3,12,25,33,41 with chance 7 give "3-12-25-33-41*7 - " followed by the dd/MM/yyyy
            // date. Needs a draw date.
            Title = string.Format("{0}*{2} - {1}", string.Join("-", ResultatLoto.Boules), ResultatLoto.DateTirage.Value.ToString("dd/MM/yyyy"), string.Join("-", ResultatLoto.NumerosChance));
        }

        private async Task<List<Boule>> FillCollection()
        {
            // With no draw, the page shows an empty list instead of running the analysis.
            if (ResultatLoto == null)
            {
                return new List<Boule>();
            }

            return await LotoCalculs.Instance.Analyser(ResultatLoto);
        }

        public override async Task SetData()
        {
            var stats = await FillCollection();

            // Replacing the collection raises the Stats change, so the view picks up the new list.
            Stats = new ObservableCollection<Boule>(stats);

            SetTitle();
        }
    }
}
