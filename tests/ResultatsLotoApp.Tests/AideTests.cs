/*
 * Drives the app through a Session, tapping visible labels and checking the screen text it
 * returns: the main help page, the "?" help of each screen and the way back from it, the help
 * alerts of a first visit, and the link to the risks on the about page.
 */
using Xunit;

namespace ResultatsLotoApp.Tests
{
    /// <summary>
    /// Aide, the help pages of the toolbar, the help alerts of a first visit, and À propos.
    /// </summary>
    public class AideTests
    {
        [Fact]
        public void LAideDonneLesValeursDuJeuEtChaqueEcranASaPageDAide()
        {
            using (var session = new Session(Session.JeuDuProcessus))
            {
                session.Demarrer();
                session.Toucher("Aide");
                Assert.Contains("== Aide ==", session.Ecran);
                Assert.Contains("Comment ça marche ?", session.Ecran);
                // The help text must show the figures of the game chosen for the process, such as
                // its counts of balls and bonus numbers, not fixed wording.
                Assert.Contains("depuis le 16/09/2026", session.Ecran);
                Assert.Contains("5 boules et de 1 numéro chance(s)", session.Ecran);

                foreach (var ecran in new[] { "Résultats", "Flash gagnant", "Statistiques boules", "Grilles à jouer", "Grilles jouées", "Paramètres", "Mon compte" })
                {
                    session.Toucher(ecran);
                    session.Toucher("?");
                    Assert.Contains("== Aide ==", session.Ecran);
                    // The help of the stats screen covers the statistics screens together, so its
                    // title does not follow the "Écran " plus name pattern of the others.
                    Assert.Contains(ecran == "Statistiques boules" ? "Écrans Statistiques" : "Écran " + ecran, session.Ecran);
                    // Going back must return to the screen where "?" was tapped, not to the main
                    // help page.
                    session.Faire("back");
                    Assert.Contains("== " + ecran, session.Ecran);
                }
            }
        }

        [Fact]
        public void LAlerteDAideNeSAfficheQuALaPremiereVisite()
        {
            using (var session = new Session(Session.JeuDuProcessus))
            {
                Assert.Contains("ALERTE Bienvenue sur Résultats Loto", session.Demarrer());
                Assert.Contains("ALERTE Statistiques des boules", session.Toucher("Statistiques boules"));
                session.Toucher("Résultats");
                // A second visit in the same run shows no alert, so the screen is remembered as
                // seen once its alert has shown.
                Assert.DoesNotContain("ALERTE", session.Toucher("Statistiques boules"));

                // After a stop and a new start the welcome alert is still absent, so the seen
                // state must outlive the restart of the session.
                session.Arreter();
                Assert.DoesNotContain("ALERTE", session.Demarrer());
            }
        }

        [Fact]
        public void AProposOuvreLeLienSurLesRisques()
        {
            using (var session = new Session(Session.JeuDuProcessus))
            {
                session.Demarrer();
                session.Toucher("À propos");
                Assert.Contains("Résultats Loto 1.3.1", session.Ecran);
                Assert.Contains("Résultats Loto est une application mobile", session.Ecran);

                session.Toucher("En savoir plus sur les risques du jeu");
                // The tap is checked through the text that Ecran reports for an opened link.
                Assert.Contains("LIEN OUVERT https://www.joueurs-info-service.fr/", session.Ecran);
            }
        }
    }
}
