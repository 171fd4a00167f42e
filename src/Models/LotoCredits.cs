using System;
using ResultatsLotoApp.Data;
using ResultatsLotoApp.Helpers;
using ResultatsLotoApp.Resources;
using ResultatsLotoApp.Utils;
using ResultatsLotoApp.Views;

namespace ResultatsLotoApp.Models
{
    /// <summary>
    /// The credits of the free app: playing a grid spends one, cancelling it gives it back, and an
    /// ad watched adds some. A paid app plays without credits and only counts the grids played.
    /// </summary>
    public class LotoCredits
    {
        public const int CreditsInitiaux = 10;

        public int CurrentCredits
        {
            get { return SharedParameter<int>.GetParamValue(ParamName.CurrentCredits, CreditsInitiaux); }
            private set { SharedParameter<int>.SetParamValue(ParamName.CurrentCredits, value); }
        }

        public int CreditsDepenses
        {
            get { return SharedParameter<int>.GetParamValue(ParamName.CreditsDepenses, 0); }
            private set { SharedParameter<int>.SetParamValue(ParamName.CreditsDepenses, value); }
        }

        public string GetCurrentCreditsString
        {
            get { return string.Format(L10n.Localize(ResourceMenu.Credits), CurrentCredits); }
        }

        /// <summary>
        /// A grid already checked against its draw can't be played or cancelled any more, and a
        /// grid can't be played with no credit left.
        /// </summary>
        public bool CanJouerSerie(ResultatBase serie)
        {
            if (serie.DateTirage.HasValue)
            {
                Core.Notifier(L10n.Localize(ResourceMenu.GrilleDejaTombee));
                return false;
            }

            if (!serie.IsSelected && !GameRules.GetRules().IsPayant && CurrentCredits <= 0)
            {
                Core.Notifier(L10n.Localize(ResourceMenu.VousNavezPlusDeCredit));
                return false;
            }

            return true;
        }

        public void JouerSerie(ResultatBase serie)
        {
            serie._dateCreation = DateTime.Now;
            DataContext.Instance.SeriesJouees.Add(serie);
            DataContext.Instance.SaveSeriesJouees();

            ChangerCredits(-1);
            Core.Notifier(L10n.Localize(ResourceMenu.GrilleJouee));
        }

        public void AnnulerSerie(ResultatBase serie)
        {
            DataContext.Instance.SeriesJouees.RemoveAll(s => s.UniqueIdentifiant == serie.UniqueIdentifiant);
            DataContext.Instance.SaveSeriesJouees();

            ChangerCredits(1);
            Core.Notifier(L10n.Localize(ResourceMenu.GrilleAnnulee));
        }

        public void AjouterCredits(int nbCredits)
        {
            CurrentCredits += nbCredits;
            MettreAJourToolBar();
        }

        private void ChangerCredits(int nbCredits)
        {
            if (!GameRules.GetRules().IsPayant)
            {
                CurrentCredits += nbCredits;
            }
            CreditsDepenses -= nbCredits;
            MettreAJourToolBar();
        }

        private static void MettreAJourToolBar()
        {
            if (MainPage.StaticMainPage != null)
            {
                MainPage.StaticMainPage.PropertyChangedToolBarItem();
            }
        }
    }
}
