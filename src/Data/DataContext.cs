/*
 * Keeps one shared store of the played series, the current draw results, the planned series and
 * the chosen date period. The saved lists and the period are read from SharedParameter on first
 * access and written back whenever a setter runs. Dispose drops the shared instance, so the next
 * Instance reloads everything from storage.
 */
namespace ResultatsLotoApp.Data
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using ResultatsLotoApp.Helpers;
    using ResultatsLotoApp.Models;
    using ResultatsLotoApp.Resources;
    using ResultatsLotoApp.Utils;

    public class DataContext
    {
        private DatePeriode _datePeriode;

        private List<ResultatBase> _SeriesJouees;
        private List<ResultatBase> _ResultatsCourants;

        public List<ResultatBase> SeriesAJouer { get; set; }

        public List<ResultatBase> SeriesJouees
        {
            get
            {
                // Loads on first read only, and later reads return the cached list, so a list
                // changed in place is stored only after a Save call.
                return _SeriesJouees = _SeriesJouees ?? GetSeriesJouees();
            }
            set
            {
                _SeriesJouees = value;
                SaveSeriesJouees();
            }
        }

        public List<ResultatBase> ResultatsCourants
        {
            get
            {
                return _ResultatsCourants = _ResultatsCourants ?? GetResultatsCourants();
            }
            set
            {
                _ResultatsCourants = value;
                SaveResultatsCourants();
            }
        }

        /// <summary>
        /// Gives the earliest draw date among the dated results, or the current time when there is
        /// none, for example on first run.
        /// </summary>
        public DateTime GetMinDate()
        {
            var tiragesDates = ResultatsCourants.Where(r => r.DateTirage.HasValue).ToList();
            if (tiragesDates.Count > 0)
            {
                return tiragesDates.Min(r => r.DateTirage.Value);
            }

            return DateTime.Now;
        }

        public DatePeriode DatePeriode
        {
            get
            {
                // When no period is stored, the default covers the last 30 draws, with a localised
                // name built from the same 30.
                return _datePeriode = _datePeriode ?? SharedParameter<DatePeriode>.GetParamValue(ParamName.ParamDatePeriode, new DatePeriode { NbTirages = 30, Name = string.Format(L10n.Localize(Resource1.LesXDerniers), 30) });
            }
            set
            {
                _datePeriode = value;
                SharedParameter<DatePeriode>.SetParamValue(ParamName.ParamDatePeriode, _datePeriode);
            }
        }

        private static DataContext _DataContext;

        public static DataContext Instance
        {
            get
            {
                if (_DataContext == null)
                {
                    _DataContext = new DataContext();
                }

                return _DataContext;
            }
        }

        private DataContext()
        {
            SeriesAJouer = new List<ResultatBase>();
        }

        /// <summary>
        /// Clears only the static reference; the next Instance call builds a new context that
        /// reloads its lists.
        /// </summary>
        public static void Dispose()
        {
            _DataContext = null;
        }

        public void SaveSeriesJouees()
        {
            // Undated entries sort as DateTime.MaxValue, so they come first, and dated entries
            // follow newest first.
            var listeSeries = SeriesJouees.OrderByDescending(r => r.DateTirage ?? DateTime.MaxValue).ToList();
            var rules = GameRules.GetRules();
            // The current GameRules turns the list into the ResultatsCourantsList form that is
            // stored.
            SharedParameter<ResultatsCourantsList>.SetParamValue(ParamName.SeriesJouees, rules.FactoryResultatsList(listeSeries));
        }

        public void SaveResultatsCourants()
        {
            var listeResultats = ResultatsCourants.OrderByDescending(r => r.DateTirage ?? DateTime.MaxValue).ToList();
            var rules = GameRules.GetRules();
            SharedParameter<ResultatsCourantsList>.SetParamValue(ParamName.ResultatsLoto, rules.FactoryResultatsList(listeResultats));
        }

        public List<ResultatBase> GetSeriesJouees()
        {
            var rules = GameRules.GetRules();
            var series = SharedParameter<ResultatsCourantsList>.GetParamValue(ParamName.SeriesJouees, rules.FactoryResultatsList(new List<ResultatBase>()));
            // If nothing is stored, the default passed above is used. A null result gives an empty
            // list.
            var liste = series == null ? new List<ResultatBase>() : rules.GetResultatList(series);

            if (liste.Any() && correctBug(liste, ParamName.SeriesJouees))
            {
                // correctBug has just replaced the stored list with an empty one, so this second
                // read normally finds nothing and stops.
                return GetSeriesJouees();
            }

            return liste;
        }

        public List<ResultatBase> GetResultatsCourants()
        {
            var rules = GameRules.GetRules();
            var resultatsLoto = SharedParameter<ResultatsCourantsList>.GetParamValue(ParamName.ResultatsLoto, rules.FactoryResultatsList(new List<ResultatBase>()));
            var liste = resultatsLoto == null ? new List<ResultatBase>() : rules.GetResultatList(resultatsLoto);

            if (liste.Any() && correctBug(liste, ParamName.ResultatsLoto))
            {
                return GetResultatsCourants();
            }

            return liste;
        }

        private bool correctBug(List<ResultatBase> series , ParamName p)
        {
            // V1.3.1 corrrige un bug qui permet d'avoir des séries nulles.
            if (series[0].Boule1 == null)
            {
                // Only the first entry is checked. A null Boule1 there makes the whole stored list
                // be replaced by an empty one.
                SharedParameter<ResultatsCourantsList>.SetParamValue(p, new ResultatsCourantsList());
                return true;
            }

            return false;
        }
    }
}
