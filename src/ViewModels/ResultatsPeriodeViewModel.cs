/*
 * Backs a per-number statistics screen for either the main balls or the chance numbers, chosen at
 * construction. SetData runs the LotoCalculs analysis, copies the matching stats list and shows
 * the number of analysed draws in the title. Tapping a number cycles its selection state, with a
 * cap on how many numbers can be in the Base state.
 */
using ResultatsLotoApp.Extensions;
using ResultatsLotoApp.Helpers;
using ResultatsLotoApp.Models;
using ResultatsLotoApp.Resources;
using ResultatsLotoApp.Utils;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace ResultatsLotoApp.ViewModels
{
    public class ResultatsPeriodeViewModel : RefreshingViewModel
    {
        public bool IsStatNumeroChance { get; set; }

        ObservableCollection<Boule> stats { get; set; }   
        public ObservableCollection<BouleSelection> BoulesSelection { get; set; }  

        public ObservableCollection<Boule> Stats
        {
            get { return stats; }
            set { stats = value; OnPropertyChanged("Stats"); }
        }

        public ICommand CommandSelectionnerBoule { get; set; }
        

        public ResultatsPeriodeViewModel(bool isStatNumeroChance)
        {
            CommandSelectionnerBoule = new Command<int>(OnSelectionBoule);

            IsStatNumeroChance = isStatNumeroChance;

            Stats = new ObservableCollection<Boule>();

            // Every BouleSelection value, exposed for binding.
            var etatsSelection = System.Enum.GetValues(typeof(BouleSelection)).Cast<BouleSelection>().ToList();

            BoulesSelection = new ObservableCollection<BouleSelection>(etatsSelection);

            SetTitle();
        }

        /// <summary>
        /// Expects exactly one entry with that number. The cycle is Aucune, then Sélectionnée, then
        /// Base, then Retirée, and back to Aucune.
        /// </summary>
        public void OnSelectionBoule(int numero)
        {
            var boule = Stats.Single(s => s.Numero == numero);

            BouleSelection stateSelection = boule.BouleSelection;

            switch (stateSelection)
            {
                case BouleSelection.Sélectionnée:

                    GameRules rules = GameRules.GetRules();
                  
                    var nbMaxBoules = IsStatNumeroChance ? rules.NbNumChances : rules.NbBoules; 
                   
                    // Counts the balls already in Base; the tapped ball is still Sélectionnée, so
                    // it is not included. With 5 allowed and 5 already in Base, the tapped ball
                    // skips Base, goes to Retirée, and the user is told the limit.
                    int nbBoulesSures = Stats.Count(s => s.BouleSelection == BouleSelection.Base);

                    if (nbBoulesSures >= nbMaxBoules)
                    {
                        boule.BouleSelection = BouleSelection.Retirée;
                        Core.Notifier(string.Format(L10n.Localize(Resource1.VousNePouvezSelectionnerQue), nbMaxBoules));
                        return;
                    }

                    boule.BouleSelection = BouleSelection.Base;
                    break;

                case BouleSelection.Retirée:
                    boule.BouleSelection = BouleSelection.Aucune;
                    break;

                case BouleSelection.Aucune:
                    boule.BouleSelection = BouleSelection.Sélectionnée;
                    break;

                case BouleSelection.Base:
                    boule.BouleSelection = BouleSelection.Retirée;
                    break;
            }
        }

        public override async Task SetData()
        {
            await Task.Delay(15);

            // Awaited first because the stats lists are read from LotoCalculs right after. Its
            // result is the draw count put in the title.
            var nbResultatsAnalyses = await LotoCalculs.Instance.Analyser(IsStatNumeroChance);

            var stats = IsStatNumeroChance ? LotoCalculs.Instance.NumerosChanceAndStats : LotoCalculs.Instance.BoulesAndStats;

            Stats = new ObservableCollection<Boule>(stats);

            SetTitle(nbResultatsAnalyses);
        }

        public void SetTitle(int nbResultatsAnalyse = 0)
        {
            // Before data loads, the count defaults to 0, so the title ends in "(0)".
            string subtile = string.Empty;

            subtile = string.Format("({0})", nbResultatsAnalyse);

            if (IsStatNumeroChance)
            {
                Title = string.Format(L10n.Localize(ResourceMenu.StatistiquesNumChance), GameRules.GetRules().NumChanceLibelle);
            }

            else
            {
                Title = L10n.Localize(ResourceMenu.StatistiquesBoules);
            }

            Title = Title + " " + subtile;
        }
    }
}
