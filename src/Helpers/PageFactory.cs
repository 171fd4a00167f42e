/*
 * Each method returns a deferred constructor instead of a page, so every call of the returned
 * delegate builds a fresh ContentPage. The results screens and the played-series screens use the
 * same page classes, ResultatsSeptBoulesPage and ResultatsSixBoulesPage, and differ only in the
 * view model they get: a plain ResultatsLotoViewModel or one built with true. The period and
 * statistics factories take a view model factory instead of a view model and call it inside the
 * lambda. A new view model is therefore made for each page built, not once when the factory is set
 * up.
 */
namespace ResultatsLotoApp.Helpers
{
    using System;

    using Xamarin.Forms;

    using ResultatsLotoApp.Models;
    using ResultatsLotoApp.ViewModels;
    using ResultatsLotoApp.Views;

    public class PageFactory
    {
        public static Func<ContentPage> AboutPageFactory()
        {
            return () => new AboutPage();
        }

        public static Func<ContentPage> AidePageFactory()
        {
            return () => new Aide();
        }

        public static Func<ContentPage> FlashLotoPageFactory()
        {
            return () => new FlashLotoPage();
        }

        public static Func<ContentPage> MyAccountPageFactory()
        {
            return () => new MyAccount();
        }

        public static Func<ContentPage> OptionsPageFactory()
        {
            return () => new Options();
        }

        public static Func<ContentPage> ResultatsSeptBoulesFactory()
        {
            // A parameterless ResultatsLotoViewModel gives the draw-results screen, while
            // SeriesJoueesSeptBoulesFactory passes true to the same page type for the played
            // series.
            return () => new ResultatsSeptBoulesPage(new ResultatsLotoViewModel());
        }

        public static Func<ContentPage> ResultatsSixBoulesFactory()
        {
            return () => new ResultatsSixBoulesPage(new ResultatsLotoViewModel());
        }

        public static Func<ContentPage> SeriesJoueesSeptBoulesFactory()
        {
            // Passing true is the only difference from ResultatsSeptBoulesFactory, since both
            // build a ResultatsSeptBoulesPage.
            return () => new ResultatsSeptBoulesPage(new ResultatsLotoViewModel(true));
        }

        public static Func<ContentPage> SeriesJoueesSixBoulesFactory()
        {
            return () => new ResultatsSixBoulesPage(new ResultatsLotoViewModel(true));
        }

        public static Func<ContentPage> SeriesAJouerSeptBoulesFactory()
        {
            return () => new SeriesSeptBoules();
        }

        public static Func<ContentPage> SeriesAJouerSixBoulesFactory()
        {
            return () => new SeriesSixBoules();
        }

        public static Func<ContentPage> ResultatsPeriodePageFactory(Func<BaseViewModel> vm)
        {
            // vm runs only when the returned delegate runs, so each page gets its own view model,
            // and a failing vm surfaces at page creation, not here.
            return () => new ResultatsPeriodePage(vm());
        }

        public static Func<ContentPage> StatsTirageFactory(Func<StatsTirageViewModel> vm)
        {
            // As with the period page, vm is called once per StatsTirage built.
            return () => new StatsTirage(vm());
        }

        public static Func<ContentPage> AideResultatsPageFactory()
        {
            return () => new AideResultats();
        }

        public static Func<ContentPage> AideFlashGagnaPageFactory()
        {
            return () => new AideFlashGagnant();
        }

        public static Func<ContentPage> AideGrillesJoueesPageFactory()
        {
            return () => new AideGrillesJouees();
        }

        public static Func<ContentPage> AideGrillesAJouerPageFactory()
        {
            return () => new AideGrillesAJouer();
        }

        public static Func<ContentPage> AideMonComptePageFactory()
        {
            return () => new AideMonCompte();
        }

        public static Func<ContentPage> AideOptionsPageFactory()
        {
            return () => new AideOptions();
        }

        public static Func<ContentPage> AideStatsPageFactory()
        {
            return () => new AideStats();
        }
    }
}
