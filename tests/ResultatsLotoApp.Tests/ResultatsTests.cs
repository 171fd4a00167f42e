/*
 * Checks the Résultats list as downloaded from the local server, refreshed by a pull, and kept
 * across a restart when the server is down. It also checks the statistics page a touched draw
 * opens, where each number is counted over the 30 draws before it. Expected values are recomputed
 * from the CSV file the server serves, whose first line is a header and whose following lines run
 * newest first.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;

namespace ResultatsLotoApp.Tests
{
    /// <summary>
    /// Résultats and the statistics before a draw, on the six-ball pages (Loto) and the seven-ball
    /// pages (EuroMillions).
    /// </summary>
    public class ResultatsTests
    {
        [Theory]
        [InlineData("loto", "5 | 14 | 29 | 36 | 49 | 9 | 16/12/2026")]
        [InlineData("euromillions", "9 | 31 | 33 | 40 | 41 | 2 | 5 | 15/12/2026")]
        public void LesTiragesSeTelechargentSActualisentEtRestentApresUnRedemarrage(string jeu, string dernier)
        {
            using (var session = new Session(jeu))
            {
                session.Demarrer();
                // Row dates are the last " | " field, parsed exactly as dd/MM/yyyy, and the list
                // must run newest first.
                var dates = session.Lignes().Select(l => DateTime.ParseExact(l.Split(" | ").Last(), "dd/MM/yyyy", CultureInfo.InvariantCulture)).ToList();
                Assert.Contains("== Résultats (40) ==", session.Ecran);
                Assert.Equal(dernier, session.Lignes().First());
                Assert.Equal(dates.OrderByDescending(d => d), dates);

                // The server gains a draw, and a line that does not parse.
                var lignes = File.ReadAllLines(session.FichierTirages).ToList();
                // A copy of the newest draw dated 19/12/2026, with a line above it that must be
                // skipped, so the count goes from 40 to 41 and not to 42.
                lignes.Insert(1, lignes[1].Replace(dernier.Split(" | ").Last(), "19/12/2026"));
                lignes.Insert(1, "ligne illisible");
                File.WriteAllLines(session.FichierTirages, lignes);
                session.Faire("pull");
                Assert.Contains("== Résultats (41) ==", session.Ecran);
                Assert.EndsWith("19/12/2026", session.Lignes().First());

                // Restarted without a server, the app reports the failed download yet still lists
                // the 41 draws it stored.
                session.Arreter();
                session.ArreterServeur();
                session.Demarrer();
                Assert.Contains("TOAST Une erreur est survenue lors du téléchargement des résultats des tirages.", session.Ecran);
                Assert.Contains("== Résultats (41) ==", session.Ecran);
            }
        }

        [Fact]
        public void SansServeurNiTirageLaListeEstVide()
        {
            using (var session = new Session(Session.JeuDuProcessus))
            {
                // Nothing stored and no server: the error toast and an empty list.
                session.ArreterServeur();
                session.Demarrer();

                Assert.Contains("TOAST Une erreur est survenue lors du téléchargement des résultats des tirages.", session.Ecran);
                Assert.Contains("== Résultats (0) ==", session.Ecran);
            }
        }

        [Theory]
        [InlineData("loto", "5 | 14 | 29 | 36 | 49 | 9 | 16/12/2026", "5-14-29-36-49*9 - 16/12/2026")]
        [InlineData("euromillions", "9 | 31 | 33 | 40 | 41 | 2 | 5 | 15/12/2026", "9-31-33-40-41*2-5 - 15/12/2026")]
        public void UnTirageTouchéMontreLesStatistiquesDeSesNumerosAvantLui(string jeu, string tirage, string titre)
        {
            using (var session = new Session(jeu))
            {
                // Only the oldest draws at first, so the draws before the newest one come in on a
                // pull, after the others in the stored list.
                var fichier = File.ReadAllLines(session.FichierTirages);
                File.WriteAllLines(session.FichierTirages, fichier.Take(1).Concat(fichier.Skip(31)));
                session.Demarrer();
                File.WriteAllLines(session.FichierTirages, fichier);
                session.Faire("pull");

                // On a new phone, the ad before these statistics is due at the first touch.

                session.Toucher(tirage);
                // The touch first asks to confirm the ad, and declining stays on Résultats.
                Assert.Contains("[yes: Oui] [no: Non]", session.Ecran);
                session.Faire("no");
                Assert.Contains("== Résultats (40) ==", session.Ecran);
                session.Toucher(tirage);
                session.Faire("yes");
                Assert.Contains("PUB plein écran", session.Ecran);
                Assert.Contains("== " + titre + " ==", session.Ecran);

                // Each number of the draw, with its count over the 30 draws before it.
                var numeros = titre.Split(' ')[0].Split('-', '*');
                // Skips the header and the touched draw, which is the newest, to keep the 30 draws
                // before it.
                var avant = File.ReadAllLines(session.FichierTirages).Skip(2).Take(30).Select(l => l.Split(';')).ToList();
                // Both games have five balls, so the chances start at index 5.
                var debutChances = numeros.Length - (jeu == "loto" ? 1 : 2);
                var lignes = session.Lignes();
                Assert.Equal(numeros.Length, lignes.Count);
                for (int i = 0; i < numeros.Length; i++)
                {
                    // Balls are in CSV columns 4 to 8 and chances start at column 9, one column
                    // for loto and two for EuroMillions.
                    var colonnes = i < debutChances ? Enumerable.Range(4, 5) : Enumerable.Range(9, numeros.Length - debutChances);
                    // A draw counts once if any of those columns holds the number.
                    var nbOcc = avant.Count(t => colonnes.Any(c => t[c] == numeros[i]));
                    Assert.StartsWith(numeros[i] + " | " + nbOcc + " | ", lignes[i]);
                }

                session.Toucher(numeros[0] + " | ");
                Assert.Contains("ALERTE Numéro " + numeros[0] + " avant le tirage du " + titre.Split(' ').Last(), session.Ecran);
                session.Faire("back");
                Assert.Contains("== Résultats (40) ==", session.Ecran);
            }
        }
    }
}
