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
    public class RulePowerBall : ARuleBase
    {
        /// <summary>
        /// Five balls up to 69 and one lucky number up to 26, drawn as a circle, make six numbers.
        /// That is why the six-ball page factories are chosen.
        /// </summary>
        public RulePowerBall()
        {
            // GetResultatInstance parses when it is given a line and otherwise builds from the two
            // lists. FactoryResultatsList fills ResultatsPowerBallCourants, and Cast throws on any
            // other type. The 2.0 price uses the US culture and region, which is also
            // SourceCurrencyRegion, so prices elsewhere are converted from it.
            Rules = new GameRules
            {
                GameType = GameType.PowerBall,
                NbBoules = 5,
                NbNumChances = 1,
                MaxNumBoule = 69,
                MaxNumChance = 26,
                AppName = "Résultats Powerball",
                NomDuJeuAvecArticle = "le Powerball",
                NomDuJeuAvecDeterminant = "du Powerball",
                NumChanceLibelle = "Powerball",
                HeaderDataGridNumChance = "Powerball",
                CurrentVersion = "1.3.1",
                IconeLogoEtTexte = "logo_powerball.png",
                IconeLancementApp = "icon_powerball.png",
                NumChanceShapeType = ShapeType.Circle,
                CouleurNumChanceFlashGagnant = "#D32F2F",
                BordureCouleurNumChanceFlashGagnant = "#EF9A9A",
                ColorSelectedItemMenu = "white",
                FactoryEcranResultats = PageFactory.ResultatsSixBoulesFactory(),
                FactoryEcranSeriesAJouer = PageFactory.SeriesAJouerSixBoulesFactory(),
                FactoryEcranSeriesJouees = PageFactory.SeriesJoueesSixBoulesFactory(),
                DefaultsPrices = new Dictionary<RegionInfo, Tuple<CultureInfo, double>> { { L10n.regionus.Value, Tuple.Create(L10n.cultureus.Value, 2.0) } },
                SourceCurrencyRegion = L10n.regionus.Value,
                GetResultatInstance = (ligneExcel, boules, chances) => ligneExcel != null ? new ResultatPowerBall(ligneExcel) : new ResultatPowerBall(boules, chances),
                GetResultatList = r => r.ResultatsPowerBallCourants.Cast<ResultatBase>().ToList(),
                FactoryResultatsList = r => new ResultatsCourantsList { ResultatsPowerBallCourants = r.Cast<ResultatPowerBall>().ToList() },
                IsPayant = false
            };
        }
    }
}
