/*
 * Starts the app for each game and walks every entry of the side menu, then builds each page once
 * through PageFactory, so that a failure while building any page fails a test.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using ResultatsLotoApp.Helpers;
using ResultatsLotoApp.ViewModels;
using Xamarin.Forms;
using Xunit;

namespace ResultatsLotoApp.Tests
{
    public class DemarrageTests
    {
        /// <summary>
        /// The side menu in its expected order; "{0}" takes the name the game gives its extra
        /// number, so for euromillions "Statistiques {0}" becomes "Statistiques étoile".
        /// </summary>
        private static readonly string[] Menu = { "Résultats", "Flash gagnant", "Statistiques boules", "Statistiques {0}", "Grilles à jouer", "Grilles jouées", "Paramètres", "Mon compte", "Aide", "À propos" };

        /// <summary>
        /// Each row pairs a game with the name of its extra number, which the menu entry for its
        /// statistics carries.
        /// </summary>
        [Theory]
        [InlineData("loto", "numéro chance")]
        [InlineData("euromillions", "étoile")]
        [InlineData("megamillions", "Mega Ball")]
        [InlineData("powerball", "Powerball")]
        public void LeTelephoneOuvreResultatsPuisChaqueEntreeDuMenu(string jeu, string numChance)
        {
            using (var session = new Session(jeu))
            {
                session.Demarrer();

                Assert.Contains("== Résultats (40) ==", session.Ecran);
                var entrees = Menu.Select(e => string.Format(e, numChance)).ToList();
                // Session.Numero must give the positions 1 to 10 in this order, so the menu holds
                // exactly these ten entries in this sequence.
                Assert.Equal(Enumerable.Range(1, 10), entrees.Select(session.Numero));
                foreach (var entree in entrees)
                {
                    session.Toucher(entree);
                    // Only the start of the heading is matched, which lets a screen add text after
                    // its name, as Résultats does with its count.
                    Assert.Contains("== " + entree, session.Ecran);
                }
            }
        }

        [Fact]
        public async Task ChaquePageSeConstruit()
        {
            using (var session = new Session(Session.JeuDuProcessus))
            {
                session.Demarrer();
                // StatsTirageViewModel needs a draw, so the first current result is taken; this
                // needs the start to have loaded at least one result.
                var tirage = Data.DataContext.Instance.ResultatsCourants.First();
                // MainPage is built by the start; each other page of src/Views is built here once.
                var fabriques = new Func<ContentPage>[]
                {
                    PageFactory.AboutPageFactory(), PageFactory.AidePageFactory(), PageFactory.FlashLotoPageFactory(), PageFactory.MyAccountPageFactory(),
                    PageFactory.OptionsPageFactory(), PageFactory.ResultatsSeptBoulesFactory(), PageFactory.ResultatsSixBoulesFactory(),
                    PageFactory.SeriesJoueesSeptBoulesFactory(), PageFactory.SeriesJoueesSixBoulesFactory(), PageFactory.SeriesAJouerSeptBoulesFactory(),
                    PageFactory.SeriesAJouerSixBoulesFactory(), PageFactory.ResultatsPeriodePageFactory(() => new ResultatsPeriodeViewModel(true)),
                    PageFactory.StatsTirageFactory(() => new StatsTirageViewModel(tirage)), PageFactory.AideResultatsPageFactory(),
                    PageFactory.AideFlashGagnaPageFactory(), PageFactory.AideGrillesJoueesPageFactory(), PageFactory.AideGrillesAJouerPageFactory(),
                    PageFactory.AideMonComptePageFactory(), PageFactory.AideOptionsPageFactory(), PageFactory.AideStatsPageFactory()
                };

                foreach (var fabrique in fabriques)
                {
                    // Each factory runs on the main thread and its page is awaited; a null page or
                    // an exception thrown while building it fails the test.
                    Assert.NotNull(await Device.InvokeOnMainThreadAsync(fabrique));
                }
            }
        }
    }
}
