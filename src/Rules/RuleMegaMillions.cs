/*
 * Describes one game to the shared code: the count and range of balls and of the lucky number, the
 * names, images and colours shown, the six-ball page factories, the price of a grid in the US
 * region, and the delegates that build, list and wrap its results. The rest of the app reads these
 * through the GameRules held in Rules.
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
    public class RuleMegaMillions : ARuleBase
    {
        /// <summary>
        /// Five balls up to 70 and one lucky number up to 25, drawn as a circle, make six numbers.
        /// That is why the six-ball page factories are chosen.
        /// </summary>
        public RuleMegaMillions()
        {
            // GetResultatInstance parses when it is given a line and otherwise builds from the two
            // lists. FactoryResultatsList fills ResultatsMegaCourants, and Cast throws on any
            // other type. The 2.0 price uses the US culture and region, which is also
            // SourceCurrencyRegion, so prices elsewhere are converted from it.
            Rules = new GameRules
            {
                GameType = GameType.MegaMillions,
                NbBoules = 5,
                NbNumChances = 1,
                MaxNumBoule = 70,
                MaxNumChance = 25,
                AppName = "Résultats Mega Millions",
                NomDuJeuAvecArticle = "le Mega Millions",
                NomDuJeuAvecDeterminant = "du Mega Millions",
                NumChanceLibelle = "Mega Ball",
                HeaderDataGridNumChance = "Mega Ball",
                CurrentVersion = "1.3.1",
                IconeLogoEtTexte = "logo_megamillions.png",
                IconeLancementApp = "icon_megamillions.png",
                NumChanceShapeType = ShapeType.Circle,
                CouleurNumChanceFlashGagnant = "#FFC107",
                BordureCouleurNumChanceFlashGagnant = "#FFE082",
                ColorSelectedItemMenu = "white",
                FactoryEcranResultats = PageFactory.ResultatsSixBoulesFactory(),
                FactoryEcranSeriesAJouer = PageFactory.SeriesAJouerSixBoulesFactory(),
                FactoryEcranSeriesJouees = PageFactory.SeriesJoueesSixBoulesFactory(),
                DefaultsPrices = new Dictionary<RegionInfo, Tuple<CultureInfo, double>> { { L10n.regionus.Value, Tuple.Create(L10n.cultureus.Value, 2.0) } },
                SourceCurrencyRegion = L10n.regionus.Value,
                GetResultatInstance = (ligneExcel, boules, chances) => ligneExcel != null ? new ResultatMegaMillions(ligneExcel) : new ResultatMegaMillions(boules, chances),
                GetResultatList = r => r.ResultatsMegaCourants.Cast<ResultatBase>().ToList(),
                FactoryResultatsList = r => new ResultatsCourantsList { ResultatsMegaCourants = r.Cast<ResultatMegaMillions>().ToList() },
                IsPayant = false
            };
        }
    }
}
