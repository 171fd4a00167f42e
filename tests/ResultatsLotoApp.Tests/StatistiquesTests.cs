/*
 * Recomputes each number's statistics from the draws file and compares them with the rows of the
 * statistics pages. It then checks sorting, the Oui/Sûre/Non/Peut-être cycle with its cap on Sûre
 * numbers, and the period set in Paramètres that decides how many draws the statistics cover.
 * Statistique rebuilds a row from CSV lines that Tirages reads newest first, and the rows are
 * compared only up to the selection button.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace ResultatsLotoApp.Tests
{
    /// <summary>
    /// Statistiques boules, Statistiques numéro chance (étoiles) and Paramètres.
    /// </summary>
    public class StatistiquesTests
    {
        /// <summary>
        /// Formats decimals with a comma, as the app shows them in fr-FR.
        /// </summary>
        private static readonly CultureInfo Fr = new CultureInfo("fr-FR");

        /// <summary>
        /// The row that a number's statistics over these draws (newest first) must show: count,
        /// delay, mean gap, delay above the mean, and the gaps, newest first, ten at most.
        /// </summary>
        private static string Statistique(List<string[]> tirages, IEnumerable<int> colonnes, int numero)
        {
            // positions are indices into tirages, 0 being the newest draw, of each draw whose
            // given columns hold the number.
            var positions = Enumerable.Range(0, tirages.Count).Where(i => colonnes.Any(c => int.Parse(tirages[i][c]) == numero)).ToList();
            var ecarts = new List<double>();
            var precedente = -1;
            foreach (var position in positions.Take(10))
            {
                // Because precedente starts at -1, the first gap is the number of draws since the
                // newest occurrence. Each following gap counts the draws between two occurrences.
                ecarts.Add(position - precedente - 1);
                precedente = position;
            }
            // With fewer than ten gaps, a last gap runs from the oldest occurrence to the end of
            // the period. A number never drawn in 30 draws gets the single gap 30, a mean of 30
            // and a delay of 0.
            if (ecarts.Count < 10)
            {
                ecarts.Add(tirages.Count - precedente - 1);
            }
            // Example over 30 draws with the number at positions 2 and 7: gaps 2, 4 and 22, mean
            // 9.33, delay 2 − 9.33 = −7.33, giving "Non".
            var moyenne = Math.Round(ecarts.Sum() / ecarts.Count, 2);
            var retard = Math.Round(ecarts[0] - moyenne, 2);
            // "-..." marks gaps cut at ten, and only when ten or more occurrences supplied all
            // ten. Nine occurrences plus the trailing gap also make ten gaps, but without the
            // mark.
            return string.Join(" | ", numero, positions.Count, retard.ToString(Fr), moyenne.ToString(Fr), retard > moyenne ? "Oui" : "Non",
                string.Join("-", ecarts) + (ecarts.Count == 10 && positions.Count >= 10 ? "-..." : string.Empty));
        }

        private static List<string[]> Tirages(Session session, int nombre)
        {
            // Skips the header line; the lines right after it are the newest draws.
            return File.ReadAllLines(session.FichierTirages).Skip(1).Take(nombre).Select(l => l.Split(';')).ToList();
        }

        [Theory]
        [InlineData("loto", 49)]
        [InlineData("euromillions", 50)]
        public void LesBoulesOntLeursStatistiquesSurLaPeriodeEtSeSelectionnent(string jeu, int maxBoule)
        {
            using (var session = new Session(jeu))
            {
                session.Demarrer();
                session.Toucher("Statistiques boules");

                Assert.Contains("== Statistiques boules (30) ==", session.Ecran);
                var tirages = Tirages(session, 30);
                // Thirty draws with balls in columns 4 to 8. Each row is cut after its last "[",
                // so the selection button's text is left out.
                Assert.Equal(Enumerable.Range(1, maxBoule).Select(n => Statistique(tirages, Enumerable.Range(4, 5), n) + " | [" ),
                    session.Lignes().Select(l => l.Substring(0, l.LastIndexOf('[') + 1)));

                // A first touch on the *Nb* header sorts by count ascending, and a second sorts
                // descending.
                session.Toucher("*Nb*");
                var occurrences = session.Lignes().Select(l => int.Parse(l.Split(" | ")[1])).ToList();
                Assert.Equal(occurrences.OrderBy(n => n), occurrences);
                session.Toucher("*Nb*");
                occurrences = session.Lignes().Select(l => int.Parse(l.Split(" | ")[1])).ToList();
                Assert.Equal(occurrences.OrderByDescending(n => n), occurrences);

                // Four taps on 1 walk the whole cycle from unmarked.
                Assert.Equal(new[] { "Oui", "Sûre", "Non", "Peut-être" }, Enumerable.Range(0, 4).Select(i => session.Selectionner(1)));
                foreach (var numero in Enumerable.Range(1, 5))
                {
                    // Whatever state 1 was left in, two taps bring each of 1 to 5 to Sûre.
                    session.Selectionner(numero);
                    Assert.Equal("Sûre", session.Selectionner(numero));
                }
                // A sixth Sûre is refused: the second tap on 6 gives Non along with a toast.
                session.Selectionner(6);
                Assert.Equal("Non", session.Selectionner(6));
                Assert.Contains("TOAST Vous ne pouvez pas avoir plus de 5 numéro(s) « Sûre »", session.Ecran);

                session.Toucher("7 | ");
                Assert.Contains("ALERTE Numéro 7", session.Ecran);
            }
        }

        [Theory]
        [InlineData("loto", "numéro chance", 10, 1)]
        [InlineData("euromillions", "étoile", 12, 2)]
        public void LesNumerosChanceOntLeursStatistiquesEtAuPlusLeurNombreDeSures(string jeu, string libelle, int maxChance, int nbChances)
        {
            using (var session = new Session(jeu))
            {
                session.Demarrer();
                session.Toucher("Statistiques " + libelle);

                Assert.Contains("== Statistiques " + libelle + " (30) ==", session.Ecran);
                var tirages = Tirages(session, 30);
                // Chances come from column 9 on. The cap on Sûre equals nbChances, so number
                // nbChances + 1 ends Non.
                Assert.Equal(Enumerable.Range(1, maxChance).Select(n => Statistique(tirages, Enumerable.Range(9, nbChances), n) + " | ["),
                    session.Lignes().Select(l => l.Substring(0, l.LastIndexOf('[') + 1)));

                foreach (var numero in Enumerable.Range(1, nbChances + 1))
                {
                    session.Selectionner(numero);
                    Assert.Equal(numero <= nbChances ? "Sûre" : "Non", session.Selectionner(numero));
                }
                Assert.Contains("TOAST Vous ne pouvez pas avoir plus de " + nbChances + " numéro(s) « Sûre »", session.Ecran);
            }
        }

        private static string Date(Session session, string champ)
        {
            // Touch number of the field after the "Date de début*" or "Date de fin*" label, read
            // from its "[N" button.
            return Regex.Match(session.Ecran, @"Date de " + champ + @"\* \| \[(\d+)").Groups[1].Value;
        }

        [Fact]
        public void LaPeriodeValideeEstCelleDesStatistiques()
        {
            using (var session = new Session(Session.JeuDuProcessus))
            {
                session.Demarrer();
                session.Toucher("Paramètres");
                // Sets the list marked ▼ to entry 2, which the next assertion shows covers all 40
                // draws.
                session.Faire("set " + session.Numero("▼") + " 2");
                session.Toucher("Valider");
                Assert.Contains("TOAST Les paramètres ont bien été pris en compte.", session.Ecran);
                session.Toucher("Statistiques boules");
                Assert.Contains("== Statistiques boules (40) ==", session.Ecran);

                session.Toucher("Paramètres");
                session.Toucher("non");
                // A single day with no draw is rejected with a toast.
                session.Faire("set " + Date(session, "début") + " 17/09/2026");
                session.Faire("set " + Date(session, "fin") + " 17/09/2026");
                session.Toucher("Valider");
                Assert.Contains("TOAST Aucun tirage entre ces deux dates.", session.Ecran);

                session.Faire("set " + Date(session, "début") + " 01/10/2026");
                session.Faire("set " + Date(session, "fin") + " 30/10/2026");
                session.Toucher("Valider");
                session.Toucher("Statistiques boules");
                // Expected count of October draws, computed from the file with the same inclusive
                // bounds.
                var octobre = File.ReadAllLines(session.FichierTirages).Skip(1).Select(l => DateTime.ParseExact(l.Split(';')[2], "dd/MM/yyyy", Fr))
                    .Count(d => d >= new DateTime(2026, 10, 1) && d <= new DateTime(2026, 10, 30));
                Assert.Contains("== Statistiques boules (" + octobre + ") ==", session.Ecran);
            }
        }
    }
}
