/*
 * Keeps one shared set of per-number statistics for the current game and runs all draw-related
 * work on the draws stored in DataContext. Downloaded draws are merged in by date and saved, at
 * most once per session, and saved tickets are then scored against the first later draw. Each
 * analysis picks a window of draws, counts how often each number came out and attaches a gap list
 * that GetEcartType builds lazily by walking back from the newest draw. RechercherSeries reads the
 * selection state left on the same Boule objects to build random tickets. Dispose drops the shared
 * instance, so the next Instance call rebuilds the number lists from the current GameRules.
 */
using ResultatsLotoApp.Data;
using ResultatsLotoApp.Extensions;
using ResultatsLotoApp.Helpers;
using ResultatsLotoApp.Models.Download;
using ResultatsLotoApp.Interfaces;
using ResultatsLotoApp.Resources;
using ResultatsLotoApp.Utils;
using Xamarin.Forms;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace ResultatsLotoApp.Models
{
    public class LotoCalculs
    {
        /// <summary>
        /// Static, so it outlives Dispose; it lets only one GetLotoResultats call download and
        /// merge at a time.
        /// </summary>
        private static SemaphoreSlim semaphoreSlim = new SemaphoreSlim (1, 1);

        private static LotoCalculs _LotoCalculs;

        /// <summary>
        /// Becomes true only after a download that added at least one new draw. It stays false when
        /// nothing new arrived, so the next call downloads again.
        /// </summary>
        public bool _resutlatsDownloaded;

        public List<Boule> BoulesAndStats { get; set; }

        public List<Boule> NumerosChanceAndStats { get; set; }

        /// <summary>
        /// Numbers run from 1 to the rule maximum inclusive. The rules are read only here, so a
        /// change of game needs Dispose before the lists match it.
        /// </summary>
        LotoCalculs ()
        {
            BoulesAndStats = new List<Boule> ();
            NumerosChanceAndStats = new List<Boule> ();

            var rule = GameRules.GetRules ();

            for (int i = 1; i <= rule.MaxNumBoule; i++) {
                BoulesAndStats.Add (new Boule { Numero = i });
            }
            for (int i = 1; i <= rule.MaxNumChance; i++) {
                NumerosChanceAndStats.Add (new Boule { Numero = i, IsNumeroChance = true });
            }
        }

        public static LotoCalculs Instance {
            get { if (_LotoCalculs == null) { _LotoCalculs = new LotoCalculs (); } return _LotoCalculs; }
        }

        public static void Dispose ()
        {
            _LotoCalculs = null;
        }

        /// <summary>
        /// Returns true once new draws have been merged this session. A later call skips the
        /// download but still returns true and still runs doAfter.
        /// </summary>
        public async Task<bool> GetLotoResultats (Action<bool> doAfter)
        {
            await semaphoreSlim.WaitAsync ();

            try {
                if (!_resutlatsDownloaded) {
                    var newResultats = await LotoDownloads.Download (GameRules.GetRules ());

                    var hasNewResultat = false;

                    foreach (var newResultat in newResultats) {

                        // Draws are matched by date only, so a downloaded draw with no date never
                        // matches and is always added.
                        if (DataContext.Instance.ResultatsCourants.FirstOrDefault (r => r.DateTirage.HasValue &&
                            newResultat.DateTirage.HasValue && r.DateTirage.Value == newResultat.DateTirage.Value) == null) {

                            DataContext.Instance.ResultatsCourants.Add (newResultat);

                            hasNewResultat = true;
                        }
                    }
                    // Returning false from inside the try still releases the semaphore through the
                    // finally, but it skips doAfter and leaves the flag false.
                    if (hasNewResultat)
                        DataContext.Instance.SaveResultatsCourants ();
                    else return false;

                    _resutlatsDownloaded = true;
                }
            } finally {
                semaphoreSlim.Release ();
            }

            // Runs after the semaphore is released, on the UI thread, so the callback can touch
            // the UI and can call this method again without blocking.
            if (doAfter != null)
                Device.BeginInvokeOnMainThread (() => { doAfter (_resutlatsDownloaded);});
            
            return _resutlatsDownloaded;
        }

        /// <summary>
        /// Scores each unchecked saved ticket against the draw that follows it, marks each matching
        /// number as Bonne, copies that draw's prize data, then saves all tickets.
        /// </summary>
        public void VerifierSeriesJouees ()
        {
            try {

                // First throws when no draws are stored. The catch below turns that into the error
                // notification.
                var lastTirage = DataContext.Instance.ResultatsCourants.OrderByDescending (r => r.DateTirage).First ();

                var anciennesSeries = new List<ResultatBase> ();
                foreach (var serieJouee in DataContext.Instance.SeriesJouees) {
                    if (!serieJouee.ResultatTirageVerified) {
                        if (serieJouee._dateCreation <= lastTirage.DateTirage.Value) {
                            anciennesSeries.Add (serieJouee);
                        }
                    }
                }
                // When every unchecked ticket is newer than the latest draw, none has its draw
                // yet: they stay unchecked until it is downloaded.
                if (!anciennesSeries.Any ()) {
                    return;
                }

                foreach (var serieJouee in anciennesSeries) {

                    // Takes the earliest draw whose date is after the ticket's creation, whatever
                    // the stored list order.
                    var tirageCorrespondant = DataContext.Instance.ResultatsCourants.Where (r => r.DateTirage.HasValue && r.DateTirage.Value > serieJouee._dateCreation).OrderBy (r => r.DateTirage).FirstOrDefault ();
                 
                    if (tirageCorrespondant == null)
                        tirageCorrespondant = lastTirage;
                
                    // Tickets without balls are left unchecked, so they are picked up again on the
                    // next run.
                    if (serieJouee.Boules != null) {

                        foreach (var boule in serieJouee.Boules) {
                            boule.Bonne = tirageCorrespondant.Boules.Any (b => b.Equals (boule));
                        }
                        foreach (var numeroChance in serieJouee.NumerosChance) {
                            numeroChance.Bonne = tirageCorrespondant.NumerosChance.Any (b => b.Equals (numeroChance));
                        }

                        serieJouee.DateTirage = tirageCorrespondant.DateTirage;
                        serieJouee.NbGagnantParRang = tirageCorrespondant.NbGagnantParRang;
                        serieJouee.GainsParRang = tirageCorrespondant.GainsParRang;
                        serieJouee.ResultatTirageVerified = true;
                        // Runs after DateTirage is set, so the ticket's identifier reflects its
                        // draw. RechercherSeries compares tickets through this identifier.
                        serieJouee.RefreshIdentifiant ();
                    }
                }

                if (anciennesSeries.Any ())
                    Core.NotifierLong (L10n.Localize (ResourceMenu.MiseAJour2));

                // Saves even when no ticket changed.
                DataContext.Instance.SaveSeriesJouees ();
            } catch (Exception ex) {
                Core.Notifier (L10n.Localize (ResourceMenu.ErreurSurvenue2));
            }
        }

        /// <summary>
        /// Fills Stat on every ball, or on every bonus number when isStatNumeroChance is true, and
        /// returns how many draws fell in the period; 0 means no data or an error.
        /// </summary>
        public async Task<int> Analyser (bool isStatNumeroChance)
        {
            if (!DataContext.Instance.ResultatsCourants.Any ())
                return 0;

            try {
                var tirages = DataContext.Instance.ResultatsCourants;

                IEnumerable<ResultatBase> tiragesRecents;
                // A draw count takes priority: the latest NbTirages draws fix the period's start
                // and end dates. With no count and no start date yet, the whole history becomes
                // the period. Otherwise the user's dates are kept.
                if (DataContext.Instance.DatePeriode.NbTirages != 0) {
                    tiragesRecents = tirages.OrderByDescending (r => r.DateTirage).Take (DataContext.Instance.DatePeriode.NbTirages);
                    DataContext.Instance.DatePeriode.DateDebut = tiragesRecents.Min (r => r.DateTirage) ?? DateTime.Now;
                    DataContext.Instance.DatePeriode.DateFin = tiragesRecents.Max (r => r.DateTirage) ?? DateTime.Now;
                } else if (DataContext.Instance.DatePeriode.DateDebut == DateTime.MinValue) {
                    DataContext.Instance.DatePeriode.DateDebut = tirages.Min (r => r.DateTirage) ?? DateTime.Now;
                    DataContext.Instance.DatePeriode.DateFin = tirages.Max (r => r.DateTirage) ?? DateTime.Now;
                }

                var resultatsAnalyse = tirages.Where (r =>
                     r.DateTirage.HasValue &&
                     r.DateTirage.Value >= DataContext.Instance.DatePeriode.DateDebut &&
                     r.DateTirage.Value <= DataContext.Instance.DatePeriode.DateFin).
                                               OrderByDescending (r => r.DateTirage).
                                               ToList ();

                // The newest draw actually in range is used as the end, so gaps are counted from
                // the last real draw and not from a later end date the user chose.
                var dateFin = DataContext.Instance.DatePeriode.DateFin;
                if (resultatsAnalyse.Any ()) {
                    dateFin = resultatsAnalyse.Max (r => r.DateTirage.Value);
                }

                if (isStatNumeroChance) {
                    foreach (var numeroChance in NumerosChanceAndStats) {
                        var tiragesNumeroChance = resultatsAnalyse.Where (r =>
                            r.NumerosChance.Any (n => n.Equals (numeroChance))).
                                                                                   ToList ();

                        // The gap list is a function handed to StatBouleLoto, so GetEcartType runs
                        // only when it calls it; it also records there whether the list stopped at
                        // ten gaps.
                        Func<StatBouleLoto, List<double>> derniersEcartsAction = stat => {
                            var allEcarts = new List<double> ();

                            // One day is added because GetEcartType counts only draws strictly
                            // before its end date; without it, the newest draw would be left out.
                            stat.NotAllEcarts = GetEcartType (resultatsAnalyse, tiragesNumeroChance, dateFin.AddDays (1), allEcarts);

                            return allEcarts;
                        };

                        numeroChance.Stat = new StatBouleLoto (tiragesNumeroChance.Count, derniersEcartsAction);
                    }
                } else {
                    foreach (var boule in BoulesAndStats) {
                        var tiragesBoules = resultatsAnalyse.Where (r =>
                               r.Boules.Any (b => b.Equals (boule))).
                                                                        ToList ();

                        Func<StatBouleLoto, List<double>> derniersEcartsAction = stat => {
                            var allEcarts = new List<double> ();

                            stat.NotAllEcarts = GetEcartType (resultatsAnalyse, tiragesBoules, dateFin.AddDays (1), allEcarts);

                            return allEcarts;
                        };

                        boule.Stat = new StatBouleLoto (tiragesBoules.Count, derniersEcartsAction);
                    }
                }
                return resultatsAnalyse.Count;
            } catch (Exception ex) {
                Core.Notifier (L10n.Localize (ResourceMenu.ErreurSurvenue3));
            }
            return 0;
        }

        /// <summary>
        /// Computes stats over the 90 most recent draws, ignoring the user's period, and returns
        /// the bonus numbers followed by the balls.
        /// </summary>
        public List<Boule> AnalyserForFlash ()
        {
            if (!DataContext.Instance.ResultatsCourants.Any ())
                return new List<Boule> ();

            try {
                var tirages = DataContext.Instance.ResultatsCourants;

                var tiragesRecents = tirages.OrderByDescending (r => r.DateTirage).Take (90);

                var dateDebut = tiragesRecents.Min (r => r.DateTirage) ?? DateTime.Now;
                var dateFin = tiragesRecents.Max (r => r.DateTirage) ?? DateTime.Now;

                var resultatsAnalyse = tirages.Where (r =>
                    r.DateTirage.HasValue &&
                    r.DateTirage.Value >= dateDebut &&
                    r.DateTirage.Value <= dateFin).OrderByDescending (r => r.DateTirage).ToList ();


                // Copies of the lists, so AddRange below never grows the shared lists; the Boule
                // objects are the same ones, so their Stat is updated in place.
                var numerosChanceSorted = NumerosChanceAndStats.ToList ();
                var bouleSorted = BoulesAndStats.ToList ();


                foreach (var numeroChance in numerosChanceSorted) {
                    var tiragesNumeroChance = resultatsAnalyse.Where (r =>
                        r.NumerosChance.Any (n => n.Equals (numeroChance))).
                                                                              ToList ();

                    Func<StatBouleLoto, List<double>> derniersEcartsAction = stat => {
                        var allEcarts = new List<double> ();

                        stat.NotAllEcarts = GetEcartType (resultatsAnalyse, tiragesNumeroChance, dateFin.AddDays (1), allEcarts);

                        return allEcarts;
                    };

                    numeroChance.Stat = new StatBouleLoto (tiragesNumeroChance.Count, derniersEcartsAction);
                }


                foreach (var boule in bouleSorted) {
                    var tiragesBoules = resultatsAnalyse.Where (r =>
                           r.Boules.Any (b => b.Equals (boule))).
                                                                    ToList ();

                    Func<StatBouleLoto, List<double>> derniersEcartsAction = stat => {
                        var allEcarts = new List<double> ();

                        stat.NotAllEcarts = GetEcartType (resultatsAnalyse, tiragesBoules, dateFin.AddDays (1), allEcarts);

                        return allEcarts;
                    };

                    boule.Stat = new StatBouleLoto (tiragesBoules.Count, derniersEcartsAction);
                }


                numerosChanceSorted.AddRange (bouleSorted);

                return numerosChanceSorted;
            } catch (Exception ex) {
                Core.Notifier (L10n.Localize (ResourceMenu.ErreurSurvenue3));
            }
            return new List<Boule> ();
        }

        /// <summary>
        /// Computes stats for the numbers of one draw, using only draws dated before it. Stat is
        /// written onto that draw's own Boule objects, and the method returns its balls followed by
        /// its bonus numbers.
        /// </summary>
        public async Task<List<Boule>> Analyser (ResultatBase resultatLoto)
        {
            try {
                if (!DataContext.Instance.ResultatsCourants.Any ())
                    return new List<Boule> ();

                var tirages = DataContext.Instance.ResultatsCourants;

                List<ResultatBase> resultatsAAnalyser = null;

                // With a draw count, Take keeps the NbTirages latest earlier draws. A draw whose
                // own date is null matches nothing, so every count is zero.
                if (DataContext.Instance.DatePeriode.NbTirages != 0) {
                    resultatsAAnalyser = tirages.Where (r =>
                    r.DateTirage.HasValue && r.DateTirage.Value < resultatLoto.DateTirage).OrderByDescending (r => r.DateTirage).Take (DataContext.Instance.DatePeriode.NbTirages).ToList ();
                } else {
                    //On recupere tout les resultats anterieurs a l'actuel et ceux de la periode
                    resultatsAAnalyser = tirages.Where (a =>
                                    a.DateTirage != null &&
                                    a.DateTirage < resultatLoto.DateTirage &&
                                    a.DateTirage >= DataContext.Instance.DatePeriode.DateDebut).ToList ();
                }

                // Gaps are measured back from the newest earlier draw. If there is none, the
                // period end is used and every gap is zero.
                var dateFin = DataContext.Instance.DatePeriode.DateFin;
                if (resultatsAAnalyser.Any ()) {
                    dateFin = resultatsAAnalyser.Max (r => r.DateTirage.Value);
                }

                foreach (var boule in resultatLoto.Boules) {
                    var tiragesBoules = resultatsAAnalyser.Where (r =>
                           r.Boules.Any (b => b.Equals (boule))).
                                                                    ToList ();

                    Func<StatBouleLoto, List<double>> derniersEcartsAction = stat => {
                        var allEcarts = new List<double> ();

                        stat.NotAllEcarts = GetEcartType (resultatsAAnalyser, tiragesBoules, dateFin.AddDays (1), allEcarts);

                        return allEcarts;
                    };

                    boule.Stat = new StatBouleLoto (tiragesBoules.Count, derniersEcartsAction);
                }

                foreach (var numeroChance in resultatLoto.NumerosChance) {
                    var tiragesNumeroChance = resultatsAAnalyser.Where (r =>
                        r.NumerosChance.Any (n => n.Equals (numeroChance))).
                                                                              ToList ();

                    Func<StatBouleLoto, List<double>> derniersEcartsAction = stat => {
                        var allEcarts = new List<double> ();

                        stat.NotAllEcarts = GetEcartType (resultatsAAnalyser, tiragesNumeroChance, dateFin.AddDays (1), allEcarts);

                        return allEcarts;
                    };

                    numeroChance.Stat = new StatBouleLoto (tiragesNumeroChance.Count, derniersEcartsAction);
                    // Set here because the draw's bonus-number objects may not carry the flag, and
                    // the returned list mixes both kinds.
                    numeroChance.IsNumeroChance = true;
                }

                var sorted = new List<Boule> ();
                sorted.AddRange (resultatLoto.Boules);
                sorted.AddRange (resultatLoto.NumerosChance);

                return sorted;
            } catch (Exception ex) {
                Core.Notifier (L10n.Localize (ResourceMenu.ErreurSurvenue3));
            }

            return new List<Boule> ();
        }

        /// <summary>
        /// Builds up to 50 random tickets from the candidate numbers. Base numbers must appear in
        /// every ticket, while Sélectionnée numbers are optional and are dropped at random when the
        /// pool is too big.
        /// </summary>
        public async Task<List<ResultatBase>> RechercherSeries ()
        {
            var resultats = new List<ResultatBase> ();
            try {
                if (!DataContext.Instance.ResultatsCourants.Any ())
                    return resultats;

                var rule = GameRules.GetRules ();

                var boules = BoulesAndStats.Where (b => b.BouleSelection == BouleSelection.Base ||
                b.BouleSelection == BouleSelection.Sélectionnée).ToList ();

                var numerosChance = NumerosChanceAndStats.Where (b => b.BouleSelection == BouleSelection.Base ||
                b.BouleSelection == BouleSelection.Sélectionnée).ToList ();

                // Keeps the ball pool below 20 so the number of combinations stays small. For
                // example, 25 selected balls lose 6 at random, leaving 19; Base balls are never
                // removed, so the loop stops once only they are left.
                while (boules.Count >= 20) {
                    var boule = boules.OrderBy (g => Guid.NewGuid ()).FirstOrDefault (b => b.BouleSelection == BouleSelection.Sélectionnée);
                    if (boule == null)
                        break;
                    boules.Remove (boule);
                }


                // Same cap for bonus numbers, scaled by how many a ticket holds: with NbNumChances
                // of 1 the pool is cut below 5.
                var nbNumeroMax = GameRules.GetRules ().NbNumChances * 5;
                while (numerosChance.Count >= nbNumeroMax) {

                    var numChance = numerosChance.OrderBy (g => Guid.NewGuid ()).FirstOrDefault (b => b.BouleSelection == BouleSelection.Sélectionnée);
                    if (numChance == null)
                        break;
                    numerosChance.Remove (numChance);
                }


                var allBouleCombi = boules.Select (r => r.Numero).Combinations (rule.NbBoules).ToList ();
                var allNumerosChanceCombi = numerosChance.Select (r => r.Numero).Combinations (rule.NbNumChances).ToList ();

                // Numbers marked Base are the required ones that every ticket must contain.
                var boulesSures = boules.Where (b => b.BouleSelection == BouleSelection.Base).Select (b => b.Numero).ToList ();
                var numerosChancesSurs = numerosChance.Where (b => b.BouleSelection == BouleSelection.Base).Select (b => b.Numero).ToList ();


                var loopCount = 0;
                foreach (var comb in allBouleCombi.OrderBy (c => Guid.NewGuid ())) {

                    // Stops after about 1000 ticket attempts or 50 tickets. A ball group that
                    // lacks a required ball is skipped without counting, so a strict filter can
                    // walk the whole list.
                    if (loopCount > 1000 || resultats.Count >= 50)
                        break;

                    var bouleCombi = comb.Select (c => new Boule { Numero = c }).OrderBy (b=>b.Numero).ToList ();

                    if (boulesSures.Any ()) {
                        //combi doit contenir toutes les boules sures
                        if (bouleCombi.Count (a => boulesSures.Contains (a.Numero)) != boulesSures.Count)
                            continue;
                    }

                    // The bonus-number groups are shuffled again for each ball group, so the same
                    // balls get different bonus numbers.
                    foreach (var comb2 in allNumerosChanceCombi.OrderBy (c => Guid.NewGuid ())) {
                        if (loopCount > 1000 || resultats.Count >= 50)
                            break;

                        loopCount++;

                        var numeroChanceCombi = comb2.Select (c => new Boule { Numero = c, IsNumeroChance = true }).OrderBy (b=>b.Numero).ToList ();
                        if (numerosChancesSurs.Any ()) {
                            //combi doit contenir toutes les boules sures
                            if (numeroChanceCombi.Count (a => numerosChancesSurs.Contains (a.Numero)) != numerosChancesSurs.Count)
                                continue;
                        }


                        // The ticket is created without a draw date.
                        var serie = GameRules.GetRules ().GetResultatInstance (null, bouleCombi.OrderBy(b=>b.Numero).ToList(), numeroChanceCombi.OrderBy(b=>b.Numero).ToList ());

                        resultats.Add (serie);
                    }
                }
            } catch (Exception ex) {
                Core.Notifier (L10n.Localize (ResourceMenu.ErreurSurvenue4));
            }
            // Runs even after an error, so whatever tickets were built before the failure are
            // still returned.
            var toReturn = resultats.OrderBy (c => Guid.NewGuid ()).Take (50).ToList ();

            // A suggestion identical to a saved ticket is shown as already selected.
            foreach (var serieToReturn in toReturn) {
                if (DataContext.Instance.SeriesJouees.FirstOrDefault (s => s.UniqueIdentifiant == serieToReturn.UniqueIdentifiant) != null) {
                    serieToReturn.IsSelected = true;
                }
            }

            return toReturn;
        }


        /// <summary>
        /// Walks back through the draws and records the gaps between appearances of one number,
        /// newest gap first. It returns true if it stopped after ten gaps and false if it reached
        /// the start of the window. Example: window draws D1 to D6, number drawn on D2 and D5, end
        /// set to one day after D6. The gaps recorded are 1 (D6), then 2 (D3 and D4), then 1 (D1),
        /// and the result is false.
        /// </summary>
        private bool GetEcartType (List<ResultatBase> allTiragesBoule, List<ResultatBase> tiragesBoule, DateTime dateFin, List<double> ecarts)
        {
            // Draws with a null date never pass the strict comparisons, so they are never counted.
            var tirageSorted = tiragesBoule.Where (r => r.DateTirage < dateFin).ToList ();

            if (tirageSorted.Any ()) {
                var lastTirage = tirageSorted.OrderByDescending (t => t.DateTirage).First ();

                // The gap is the number of window draws strictly between the number's latest
                // appearance and the current end date.
                var ecart = allTiragesBoule.Where (r => r.DateTirage > lastTirage.DateTirage && r.DateTirage < dateFin).Count ();
                ecarts.Add (ecart);
                // Each step moves the end date back to the appearance just used, so the recursion
                // always ends: either ten gaps are collected, or no earlier appearance is left.
                if (ecarts.Count > 9)
                    return true;
                return GetEcartType (allTiragesBoule, tiragesBoule, lastTirage.DateTirage.Value, ecarts);
            } else {
                // With no earlier appearance, the final gap counts every window draw before the
                // current end date, that is, since the window began.
                var ecart = allTiragesBoule.Where (r => r.DateTirage < dateFin).Count ();
                ecarts.Add (ecart);
                return false;
            }
        }
    }
}
