/*
 * GameRules holds one game's settings: ball counts and ranges, display names, ad and icon
 * identifiers, colours, page factories, default prices, and delegates that build and convert
 * result objects. GetRules builds it once and caches it in the static _rules. Later calls return
 * that same instance. In test mode it is a fixed MegaMillions setup, and the properties it does
 * not set stay null. Otherwise it comes from the platform's IRules implementation through
 * DependencyService.
 */
using ResultatsLotoApp.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using ResultatsLotoApp.Resources;
using System.Globalization;
using ResultatsLotoApp.Models;
using XFShapeView;
using Xamarin.Forms;

namespace ResultatsLotoApp.Helpers
{
    public class GameRules
    {
        public GameType GameType { get; set; }
        /// <summary>
        /// FactoryResultatsList and GetResultatList convert in opposite directions between a
        /// ResultatsCourantsList and a flat List&lt;ResultatBase&gt;, for the game's own list.
        /// </summary>
        public Func<List<ResultatBase>, ResultatsCourantsList> FactoryResultatsList { get; set; }
        public Func<ResultatsCourantsList, List<ResultatBase>> GetResultatList { get; set; }
        public int NbBoules { get; set; }
        public int NbNumChances { get; set; }

        public int MaxNumBoule { get; set; }
        public int MaxNumChance { get; set; }
        public string AppName { get; set; }
        public string NomDuJeuAvecArticle { get; set; }
        public string NomDuJeuSansArticle { get; set; }
        public string NomDuJeuAvecDeterminant { get; set; }
        public string NumChanceLibelle { get; set; }
        public string CurrentVersion { get; set; }
        public string IconeLogoEtTexte { get; set; }
        public string IconeLancementApp { get; set; }
        public string HeaderDataGridNumChance { get; set; }
        public string AdmobAppId { get; set; }
        public string PubBasDePage { get; set; }
        public string PubStatsTirage { get; set; }
        public string PubRewardedCredits { get; set; }
        public ShapeType NumChanceShapeType { get; set; }
        public string CouleurNumChanceFlashGagnant { get; set; }
        public string BordureCouleurNumChanceFlashGagnant { get; set; }
        public string TexteCouleurNumChanceFlashGagnant { get; set; }
        public string CouleurNumFlashGagnant { get; set; }
        public string BordureCouleurNumFlashGagnant { get; set; }
        public string TexteCouleurNumFlashGagnant { get; set; }
        public Func<ContentPage> FactoryEcranResultats { get; set; }
        public Func<ContentPage> FactoryEcranSeriesAJouer { get; set; }
        public Func<ContentPage> FactoryEcranSeriesJouees { get; set; }
        /// <summary>
        /// Maps each region to the culture used to format its price and the default price. In test
        /// mode this is only en-US with a price of 2.
        /// </summary>
        public Dictionary<RegionInfo, Tuple<CultureInfo, double>> DefaultsPrices { get; set; }
        public RegionInfo SourceCurrencyRegion { get; set; }
        /// <summary>
        /// Builds a result from a text line when one is given, and from the two ball lists when the
        /// line is null.
        /// </summary>
        public Func<string, List<Boule>, List<Boule>, ResultatBase> GetResultatInstance { get; set; }
        public bool IsPayant { get; set; }

        public string ColorSelectedItemMenu { get; set; }

        private static GameRules _rules;

        public static GameRules GetRules()
        {
            // The first call decides the configuration. Later calls return the cached object, even
            // if the test-mode flag has changed since.
            if (_rules == null)
            {
                if (Utils.Core.IsInTestMode)
                {
                    // Test configuration: 5 balls numbered up to 70, plus 1 chance number up to
                    // 25.
                    _rules = new GameRules { GameType = GameType.MegaMillions, MaxNumBoule = 70, MaxNumChance = 25, NbBoules = 5, NbNumChances = 1,  GetResultatInstance = (string ligneExcel, List<Boule> boules, List<Boule> chances) =>  ligneExcel != null ? new ResultatMegaMillions(ligneExcel) : new ResultatMegaMillions(boules, chances) };
                    _rules.DefaultsPrices = new Dictionary<RegionInfo, Tuple<CultureInfo, double>> { { L10n.regionus.Value, Tuple.Create<CultureInfo, double>(L10n.cultureus.Value, 2)} };
                    _rules.GetResultatList = (ResultatsCourantsList r) => r.ResultatsMegaCourants.Cast<ResultatBase>().ToList();
                    // Cast throws if the list holds any result that is not a ResultatMegaMillions.
                    _rules.FactoryResultatsList = (List<ResultatBase> r) => new ResultatsCourantsList { ResultatsMegaCourants = r.Cast<ResultatMegaMillions>().ToList() };
                    _rules.SourceCurrencyRegion = L10n.regionus.Value;
                }
                else
                {
                    _rules = DependencyService.Get<Interfaces.IRules>().GetCurrentRules();
                }
            }
            return _rules;
        }
    }
}
