/*
 * Describes one game to the shared code: the count and range of balls and lucky numbers, the
 * names, images and colours shown, the seven-ball page factories, the price of a grid, and the
 * delegates that build, list and wrap its results. The rest of the app reads these through the
 * GameRules held in Rules instead of knowing the game.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ResultatsLotoApp.Helpers;
using ResultatsLotoApp.Models;
using ResultatsLotoApp.Resources;
using XFShapeView;

namespace ResultatsLotoApp.Rules
{
    public class RuleEuroMillions : ARuleBase
    {
        /// <summary>
        /// Five balls up to 50 and two lucky numbers up to 12, drawn as star shapes, make seven
        /// numbers. That is why the seven-ball page factories are chosen.
        /// </summary>
        public RuleEuroMillions()
        {
            // GetResultatInstance parses when it is given a line and otherwise builds from the two
            // lists, so callers pass null for the part they don't use. FactoryResultatsList is the
            // inverse of GetResultatList, and Cast throws if the list holds another game's type.
            // The 2.5 price is keyed by the French region, which is also SourceCurrencyRegion, so
            // the fallback price lookup finds it.
            Rules = new GameRules
            {
                GameType = GameType.EuroMillions,
                NbBoules = 5,
                NbNumChances = 2,
                MaxNumBoule = 50,
                MaxNumChance = 12,
                AppName = "Résultats EuroMillions",
                NomDuJeuAvecArticle = "l'EuroMillions",
                NomDuJeuAvecDeterminant = "de l'EuroMillions",
                NumChanceLibelle = "étoile",
                HeaderDataGridNumChance = "Étoile {0}",
                CurrentVersion = "1.3.1",
                IconeLogoEtTexte = "logo_euromillions.png",
                IconeLancementApp = "icon_euromillions.png",
                NumChanceShapeType = ShapeType.Star,
                CouleurNumChanceFlashGagnant = "#FBC02D",
                BordureCouleurNumChanceFlashGagnant = "#FFF176",
                ColorSelectedItemMenu = "white",
                FactoryEcranResultats = PageFactory.ResultatsSeptBoulesFactory(),
                FactoryEcranSeriesAJouer = PageFactory.SeriesAJouerSeptBoulesFactory(),
                FactoryEcranSeriesJouees = PageFactory.SeriesJoueesSeptBoulesFactory(),
                DefaultsPrices = new Dictionary<RegionInfo, Tuple<CultureInfo, double>> { { L10n.regionfr.Value, Tuple.Create(L10n.culturefr.Value, 2.5) } },
                SourceCurrencyRegion = L10n.regionfr.Value,
                GetResultatInstance = (ligneExcel, boules, chances) => ligneExcel != null ? new ResultatEuroMillions(ligneExcel) : new ResultatEuroMillions(boules, chances),
                GetResultatList = r => r.ResultatsEuroCourants.Cast<ResultatBase>().ToList(),
                FactoryResultatsList = r => new ResultatsCourantsList { ResultatsEuroCourants = r.Cast<ResultatEuroMillions>().ToList() },
                IsPayant = false
            };
        }
    }
}
