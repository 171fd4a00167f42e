/*
 * Builds one suggested grid for the flash page and lets the user play it. SetData calls
 * GenererSerie, which takes either the first grid built from selected numbers or a weighted random
 * draw from the analysed statistics. Tirer draws balls and lucky numbers apart, without repeats,
 * favouring numbers that came out more often. JouerSerie hands the shown grid to the shared play
 * or cancel logic.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using ResultatsLotoApp.Helpers;
using ResultatsLotoApp.Models;
using ResultatsLotoApp.Resources;
using ResultatsLotoApp.Utils;

namespace ResultatsLotoApp.ViewModels
{
    public class FlashViewModel : RefreshingViewModel
    {
        /// <summary>
        /// One generator is shared by all instances, because creating a Random for each draw in
        /// quick succession can repeat the same sequence.
        /// </summary>
        private static readonly Random Hasard = new Random();

        private ResultatBase _resultatLoto;

        private bool _flashOnSelectedNumeros;

        /// <summary>
        /// The grid shown.
        /// </summary>
        public ResultatBase ResultatLoto
        {
            get { return _resultatLoto; }
            set
            {
                _resultatLoto = value;
                OnPropertyChanged("ResultatLoto");
            }
        }

        /// <summary>
        /// When on, the grid is one of those built from the numbers selected on the statistics
        /// pages, else it is drawn from the statistics of the last draws.
        /// </summary>
        public bool FlashOnSelectedNumeros
        {
            get { return _flashOnSelectedNumeros; }
            set
            {
                _flashOnSelectedNumeros = value;
                OnPropertyChanged("FlashOnSelectedNumeros");
            }
        }

        public FlashViewModel()
        {
            Title = L10n.Localize(ResourceMenu.FlashGagnant);
        }

        public override async Task SetData()
        {
            await GenererSerie();
        }

        public async Task GenererSerie()
        {
            ResultatBase serie = null;

            if (FlashOnSelectedNumeros)
            {
                // Only the first grid found is used; finding none leaves serie null.
                serie = (await LotoCalculs.Instance.RechercherSeries()).FirstOrDefault();
            }
            else
            {
                var stats = LotoCalculs.Instance.AnalyserForFlash();
                // With no statistics nothing is drawn, and the user is told that there is no
                // flash.
                if (stats.Any())
                {
                    var rules = GameRules.GetRules();
                    // Passing null as the line makes GetResultatInstance build from the two drawn
                    // lists. Each list is drawn with its own count from its own candidates.
                    serie = rules.GetResultatInstance(null,
                        Tirer(stats.Where(b => !b.IsNumeroChance), rules.NbBoules, false),
                        Tirer(stats.Where(b => b.IsNumeroChance), rules.NbNumChances, true));
                }
            }

            if (serie == null)
            {
                Core.Notifier(L10n.Localize(Resource1.AucunFlash));
                return;
            }

            // Set only on success, so a failed attempt leaves the previous grid shown.
            ResultatLoto = serie;
        }

        /// <summary>
        /// Draws the given count of numbers without repeats, each with a chance that grows with
        /// the times it came out in the analysed draws.
        /// </summary>
        private static List<Boule> Tirer(IEnumerable<Boule> candidats, int nombre, bool isNumeroChance)
        {
            var restants = candidats.ToList();
            var tirees = new List<Boule>();

            while (tirees.Count < nombre && restants.Any())
            {
                // Each weight is NbOcc + 1, so a number with no occurrence still has weight 1. For
                // example, weights 1, 3 and 6 sum to 10, and a threshold of 5.2 drops to 4.2, then
                // 1.2, then -4.8, which picks the third number.
                var seuil = Hasard.NextDouble() * restants.Sum(b => b.Stat.NbOcc + 1);
                // Falls back to the last candidate if rounding leaves the threshold at or just
                // above zero after every subtraction.
                var boule = restants.FirstOrDefault(b => (seuil -= b.Stat.NbOcc + 1) < 0) ?? restants.Last();

                // Removing the pick keeps it from coming out twice. If the candidates run out, the
                // loop ends early and returns fewer numbers than asked.
                restants.Remove(boule);
                // A new Boule is made with the caller's flag, rather than reusing the statistics
                // object.
                tirees.Add(new Boule { Numero = boule.Numero, IsNumeroChance = isNumeroChance });
            }

            return tirees.OrderBy(b => b.Numero).ToList();
        }

        public void JouerSerie()
        {
            // There is nothing to play until a grid has been generated.
            if (ResultatLoto == null)
            {
                return;
            }

            // The shown grid is passed with its key inside a one-item collection.
            SeriesLotoViewModel.ChangeSelectionState(ResultatLoto.UniqueIdentifiant, new ObservableCollection<ResultatBase> { ResultatLoto });
        }
    }
}
