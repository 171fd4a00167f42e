/*
 * Holds app-wide helpers: short and long toast notifications posted to the UI thread, a help
 * dialog shown once per screen, and a list comparison. ShowHelpMessage builds localized text from
 * GameRules and keeps a bool per screen in SharedParameter, so each dialog appears once.
 * IsInTestMode turns off the toasts and, through SharedParameter, replaces device settings with an
 * in-memory store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ResultatsLotoApp.Models;
using Xamarin.Forms;
using ResultatsLotoApp.Helpers;
using ResultatsLotoApp.Interfaces;
using ResultatsLotoApp.Resources;

namespace ResultatsLotoApp.Utils
{
    public static class Core
    {
        /// <summary>
        /// Set by tests; when true, nothing is posted to the UI thread and settings reads and
        /// writes go to SharedParameter.UnitTestValues.
        /// </summary>
        public static bool IsInTestMode = false;

        public enum Ecran { Resultats, StatsBoule, StatsChance, SeriesAJouer, SeriesJouees, Parametres, StatsTirage }

        public static void Notifier(string message)
        {
            if (IsInTestMode)
                return;
            // The alert service is resolved inside the posted action, so callers on background
            // threads can notify without touching the UI themselves.
            Device.BeginInvokeOnMainThread(() =>
             DependencyService.Get<IMessage>().ShortAlert(message));
        }

        public static void NotifierLong(string message)
        {
            if (IsInTestMode)
                return;

            Device.BeginInvokeOnMainThread(() =>
                DependencyService.Get<IMessage>().LongAlert(message));
        }

        public static void ShowHelpMessage(Ecran ecran, Page page)
        {
            var text = string.Empty;
            var title = string.Empty;
            var buttonMessage = "Ok";
            var paramName = string.Empty;

            // The rules supply the app name and, for the grids screen, the ball counts and the
            // label inserted into the format string.
            var rules = GameRules.GetRules();

            // Each screen picks its text, its title and the settings key that records whether its
            // help was shown; a value not listed here leaves the key empty.
            switch (ecran)
            {
                case Core.Ecran.Resultats:
                    text = L10n.Localize(Resource1.TousTiragesApparaissent);
                    title = string.Format(L10n.Localize(Resource1.BienvenueSur), rules.AppName);
                    paramName = Utils.Core.EcranResultats;
                    break;
                case Core.Ecran.StatsBoule:
                    text = L10n.Localize(Resource1.SelectionnerBoules);
                    title = L10n.Localize(Resource1.Statistiquesboules);
                    paramName = Utils.Core.EcranStatsBoule;
                    break;
                case Core.Ecran.StatsChance:
                    text = L10n.Localize(Resource1.SelectionnerLesBoules);
                    title = L10n.Localize(Resource1.StatistiquesChance);
                    paramName = Utils.Core.EcranStatsChance;
                    break;
                case Core.Ecran.SeriesAJouer:
                    text = string.Format(L10n.Localize(Resource1.ApparaissentIciToutesLesBoules), rules.NbBoules, rules.NbNumChances, rules.NumChanceLibelle);
                    title = L10n.Localize(Resource1.GrillesAJouer);
                    paramName = Utils.Core.EcranSeriesAJouer;
                    break;
                case Core.Ecran.SeriesJouees:
                    text = L10n.Localize(Resource1.CetEcranRepresente);
                    title =  L10n.Localize(Resource1.GrilleJouees);
                    paramName = Utils.Core.EcranSeriesJouees;
                    break;
                case Core.Ecran.Parametres:
                    text = L10n.Localize(Resource1.ModifierDatesAnalyse);
                    title = L10n.Localize(Resource1.Parametres);
                    paramName = Utils.Core.EcranParametres;
                    break;
                case Core.Ecran.StatsTirage:
                    text = L10n.Localize(Resource1.CetEcranAffiche);
                    title = L10n.Localize(Resource1.StatistiquesAvantTirage);
                    paramName = Utils.Core.EcranStatsTirage;
                    break;
            }

            // The stored flag becomes true once the help has been shown, so a true value ends the
            // method without any dialog.
            bool shouldDisplayHelp = SharedParameter<bool>.GetParamValue(paramName, false);

            if (shouldDisplayHelp)
                return;

            // DisplayAlert is not awaited, so the flag is written as soon as the dialog opens, not
            // when it is dismissed.
            page.DisplayAlert(title, text, buttonMessage);
            SharedParameter<bool>.SetParamValue(paramName, true); //Il ne l'a plus vue
        }
        /// <summary>
        /// Keys for the help flags of each screen; SharedParameter appends Json to each one before
        /// storing it.
        /// </summary>
        public const string EcranResultats = "EcranResultats";
        public const string EcranStatsBoule = "EcranStatsBoule";
        public const string EcranStatsChance = "EcranStatsChance";
        public const string EcranSeriesAJouer = "EcranSeriesAJouer";
        public const string EcranSeriesJouees = "EcranSeriesJouees";
        public const string EcranParametres = "EcranParametres";
        public const string EcranStatsTirage = "EcranStatsTirage";
        public static void DisplayMessage()
        {
        }

        /// <summary>
        /// Order is ignored: each item of liste1 must be found in liste2 by Equals, and Boule items
        /// must also pass EqualsDeep. Counts per item are not tracked, so liste1 [a, a] and liste2
        /// [a, b] compare as equal.
        /// </summary>
        public static bool AreEquals<T>(List<T> liste1, List<T> liste2) where T : class
        {
            if (liste1 == null || liste2 == null)
                return false;

            if (liste1.Count != liste2.Count)
                return false;

            foreach (var item1 in liste1)
            {
                var item2 = liste2.FirstOrDefault(t => t.Equals(item1));
                if (item2 == null)
                    return false;

                //On doit egalement vérifié que les boules soit les mêmes.
                if (item1 as Boule != null && (item1 as Boule).EqualsDeep(item2) == false)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// With the Conditional attribute, the compiler drops every call when DEBUG is not defined,
        /// so release builds never throw from here.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        public static void ThrowIfDebug(Exception ex)
        {
            throw ex;
        }
    }
}
