/*
 * Describes one game to the shared code: the count and range of balls and of the lucky number, the
 * names, images and colours shown, the six-ball page factories, the price of a grid, and the
 * delegates that build, list and wrap its results. Its lucky-number labels come from localized
 * resources, unlike the literal labels of the other games.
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
    public class RuleLoto : ARuleBase
    {
        /// <summary>
        /// Five balls up to 49 and one lucky number up to 10, drawn as a circle, make six numbers.
        /// That is why the six-ball page factories are chosen.
        /// </summary>
        public RuleLoto()
        {
            // GetResultatInstance parses when it is given a line and otherwise builds from the two
            // lists. FactoryResultatsList wraps a list back into ResultatsLotoCourants, and Cast
            // throws if it holds another type. The 2.2 price is keyed by the French region, which
            // is also SourceCurrencyRegion, so the fallback price lookup finds it.
            Rules = new GameRules
            {
                GameType = GameType.Loto,
                NbBoules = 5,
                NbNumChances = 1,
                MaxNumBoule = 49,
                MaxNumChance = 10,
                AppName = "Résultats Loto",
                NomDuJeuAvecArticle = "le Loto",
                NomDuJeuAvecDeterminant = "du Loto",
                NumChanceLibelle = L10n.Localize(Resource1.NumChance),
                HeaderDataGridNumChance = L10n.Localize(ResourceViews.DataGridNumeroChance),
                CurrentVersion = "1.3.1",
                IconeLogoEtTexte = "logo_loto.png",
                IconeLancementApp = "icon_loto.png",
                NumChanceShapeType = ShapeType.Circle,
                CouleurNumChanceFlashGagnant = "#e53935",
                BordureCouleurNumChanceFlashGagnant = "#ff8a80",
                ColorSelectedItemMenu = "white",
                FactoryEcranResultats = PageFactory.ResultatsSixBoulesFactory(),
                FactoryEcranSeriesAJouer = PageFactory.SeriesAJouerSixBoulesFactory(),
                FactoryEcranSeriesJouees = PageFactory.SeriesJoueesSixBoulesFactory(),
                DefaultsPrices = new Dictionary<RegionInfo, Tuple<CultureInfo, double>> { { L10n.regionfr.Value, Tuple.Create(L10n.culturefr.Value, 2.2) } },
                SourceCurrencyRegion = L10n.regionfr.Value,
                GetResultatInstance = (ligneExcel, boules, chances) => ligneExcel != null ? new ResultatLoto(ligneExcel) : new ResultatLoto(boules, chances),
                GetResultatList = r => r.ResultatsLotoCourants.Cast<ResultatBase>().ToList(),
                FactoryResultatsList = r => new ResultatsCourantsList { ResultatsLotoCourants = r.Cast<ResultatLoto>().ToList() },
                IsPayant = false
            };
        }
    }
}
