/*
 * Drives the grid pages through Session's text screens. Marking numbers as Oui or Sûre on the
 * statistics pages shapes the proposed and flash grids. Playing a grid spends a credit, and
 * cancelling it gives the credit back until its draw is in the list. Played grids are checked
 * against the first draw after them. Each test starts its own Session, seeds stored values before
 * Demarrer, then taps by visible text or by touch numbers parsed from rows. Credits start at 10
 * unless seeded, as the 9 left after one play and the 10 after one cancel show.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using ResultatsLotoApp.Models;
using ResultatsLotoApp.Utils;
using Xamarin.Forms;
using Xunit;

namespace ResultatsLotoApp.Tests
{
    /// <summary>
    /// Grilles à jouer, Grilles jouées, Flash gagnant, Mon compte and the credits of the toolbar.
    /// </summary>
    public class GrillesTests
    {
        /// <summary>
        /// Each tap on a row's button moves the number one step through Oui, Sûre, Non, Peut-être.
        /// The taps on 1, 2, 1, 2 therefore make both Sûre, a number given once in oui ends Oui,
        /// and one given twice ends Sûre. On the chance page each of 1 to nbChances is tapped twice
        /// and becomes Sûre. Both pages must start unmarked for these counts to hold.
        /// </summary>
        private static void MarquerSures(Session session, string libelle, int nbChances, params int[] oui)
        {
            session.Toucher("Statistiques boules");
            foreach (var numero in new[] { 1, 2, 1, 2 }.Concat(oui))
            {
                session.Selectionner(numero);
            }
            session.Toucher("Statistiques " + libelle);
            foreach (var numero in Enumerable.Range(1, nbChances).SelectMany(n => new[] { n, n }))
            {
                session.Selectionner(numero);
            }
        }

        /// <summary>
        /// Takes the touch number of the "[N word]" button that ends a row, such as 12 from "… |
        /// [12 Jouer]". A row without such a button gives an empty string.
        /// </summary>
        private static string Bouton(string ligne)
        {
            return Regex.Match(ligne, @"\[(\d+) \w+\]$").Groups[1].Value;
        }

        [Theory]
        [InlineData("loto", "numéro chance", 1)]
        [InlineData("euromillions", "étoile", 2)]
        public void LesGrillesAJouerTiennentLesSuresEtLesOuiEtSeJouentAvecLesCredits(string jeu, string libelle, int nbChances)
        {
            using (var session = new Session(jeu))
            {
                // One credit only, so the second play below finds none left.
                session.Semer("CurrentCredits", 1);
                session.Demarrer();
                session.Toucher("Grilles à jouer");
                Assert.Contains("== Grilles à jouer (0) ==", session.Ecran);
                // With nothing marked no grid is proposed, and the toast names the minimum: five
                // balls and every chance number of the game.
                Assert.Contains("TOAST Aucune grille à proposer : sélectionnez au moins 5 boules et " + nbChances + " " + libelle, session.Ecran);

                MarquerSures(session, libelle, nbChances, 3, 4, 5, 6);
                session.Toucher("Grilles à jouer");
                // Four grids: the assertions below allow only 1 and 2 with three of 3, 4, 5, 6,
                // and there are exactly four such sets.
                Assert.Contains("== Grilles à jouer (4) ==", session.Ecran);
                var grilles = session.Lignes();
                // For nbChances 2 this is "1 | 2", the Sûre chances that every row must carry.
                var chances = string.Join(" | ", Enumerable.Range(1, nbChances));
                foreach (var grille in grilles)
                {
                    // The first five fields of a row are the balls, which must be ascending
                    // without repeats.
                    var boules = grille.Split(" | ").Take(5).Select(int.Parse).ToList();
                    Assert.Equal(boules.OrderBy(b => b).Distinct(), boules);
                    Assert.True(boules.Contains(1) && boules.Contains(2) && boules.All(b => b <= 6), grille);
                    Assert.Contains(" | " + chances + " | [", grille);
                }

                // Playing the first grid takes the single credit. 11 is the touch number of the
                // toolbar's credit count, which now reads 0, and the row's button turns to
                // Annuler.
                session.Faire("tap " + Bouton(grilles[0]));
                Assert.Contains("TOAST Grille jouée : un crédit a été utilisé.", session.Ecran);
                Assert.Contains("[11 0 crédits]", session.Ecran);
                Assert.EndsWith("Annuler]", session.Lignes()[0]);
                // Without credit the second grid is refused and keeps its Jouer button.
                session.Faire("tap " + Bouton(grilles[1]));
                Assert.Contains("TOAST Vous n'avez plus de crédit : regardez une publicité pour en obtenir.", session.Ecran);
                Assert.EndsWith("Jouer]", session.Lignes()[1]);
                // Cancelling the first grid before its draw refunds the credit, so the count goes
                // back to 1.
                session.Faire("tap " + Bouton(grilles[0]));
                Assert.Contains("TOAST Grille annulée : votre crédit vous a été rendu.", session.Ecran);
                Assert.Contains("[11 1 crédits]", session.Ecran);
            }
        }

        /// <summary>
        /// The seeded grid dated jour is checked against the next draw: a loto grid from 13/12/2026
        /// goes to the 14/12/2026 draw, with 9, 10, 23 and chance 8 marked by asterisks. gain is
        /// what that match pays.
        /// </summary>
        [Theory]
        [InlineData("loto", "1-2-9-10-23", "8", 13, "1 | 2 | *9* | *10* | *23* | *8* | 14/12/2026", "78,30 €")]
        [InlineData("euromillions", "1-2-4-24-26", "4-5", 10, "1 | 2 | *4* | *24* | *26* | *4* | *5* | 11/12/2026", "39,30 €")]
        public void LesGrillesJoueesSontVerifieesAvecLeTirageQuiLesSuit(string jeu, string boules, string chances, int jour, string verifiee, string gain)
        {
            using (var session = new Session(jeu))
            {
                // Played before the draw before the last one: checked against that draw.
                session.SemerGrilleJouee(boules, chances, new DateTime(2026, 12, jour));
                session.Demarrer();
                session.Toucher("Flash gagnant");
                session.Toucher("Jouer");
                // The grid played today waits for its draw, and can still be cancelled.
                session.Toucher("Grilles jouées");

                // Two rows: today's grid from Flash gagnant first, the seeded one second.
                Assert.Contains("== Grilles jouées (2) ==", session.Ecran);
                Assert.Equal(verifiee, session.Lignes()[1]);
                Assert.EndsWith("Annuler]", session.Lignes()[0]);

                session.Toucher(verifiee);
                // The alert names the draw by the date that ends the checked row.
                Assert.Contains("ALERTE Tirage du " + verifiee.Split(" | ").Last(), session.Ecran);
                Assert.Contains("Vous avez gagné " + gain + " avec cette grille.", session.Ecran);
                session.Faire("tap " + Bouton(session.Lignes()[0]));
                Assert.Contains("TOAST Grille annulée : votre crédit vous a été rendu.", session.Ecran);
                // Back to 10: the credit spent by the flash play returns, and seeding the grid
                // took none.
                Assert.Contains("[11 10 crédits]", session.Ecran);
            }
        }

        /// <summary>
        /// Only the comparison with "(" uses forme: a loto grid has six "(", for the five balls and
        /// the chance, while the other game has five.
        /// </summary>
        [Theory]
        [InlineData("loto", "numéro chance", 49, 10, 1, "(")]
        [InlineData("euromillions", "étoile", 50, 12, 2, "★")]
        public void LeFlashDonneUneGrilleDesStatistiquesOuDeLaSelection(string jeu, string libelle, int maxBoule, int maxChance, int nbChances, string forme)
        {
            using (var session = new Session(jeu))
            {
                session.Demarrer();
                session.Toucher("Flash gagnant");
                // Reads the flash grid afresh from the current screen at each call, as the first
                // line that begins with "(".
                Func<string> grille = () => Regex.Match(session.Ecran, @"^\(.*$", RegexOptions.Multiline).Value;
                var premiere = grille();
                var numeros = Regex.Matches(premiere, @"\d+").Select(m => int.Parse(m.Value)).ToList();
                Assert.Equal(5 + nbChances, numeros.Count);
                Assert.Equal(numeros.Take(5).OrderBy(n => n).Distinct(), numeros.Take(5));
                // Balls lie in 1..maxBoule and chances in 1..maxChance, for example 1..49 and
                // 1..10 for loto.
                Assert.True(numeros.Take(5).All(n => n >= 1 && n <= maxBoule) && numeros.Skip(5).All(n => n >= 1 && n <= maxChance), premiere);
                // Chance numbers never repeat within a grid, so EuroMillions gives two different
                // ones.
                Assert.Equal(nbChances, numeros.Skip(5).Distinct().Count());
                Assert.Equal(5 + (forme == "(" ? 1 : 0), premiere.Count(c => c == '('));

                session.Toucher("Régénérer");
                Assert.NotEqual(premiere, grille());
                var jouee = grille();
                session.Toucher("Jouer");
                Assert.Contains("TOAST Grille jouée : un crédit a été utilisé.", session.Ecran);
                Assert.Contains("[11 9 crédits]", session.Ecran);
                session.Toucher("Grilles jouées");
                // The played grid heads Grilles jouées with the same numbers once the asterisks
                // are stripped.
                Assert.StartsWith(string.Join(" | ", Regex.Matches(jouee, @"\d+").Select(m => m.Value)), session.Lignes()[0].Replace("*", string.Empty));

                // Checked against its draw once it is out, the grid can't be cancelled any more.
                var lignes = File.ReadAllLines(session.FichierTirages).ToList();
                // lignes[1] is the newest draw after the header. Its copy, dated tomorrow and put
                // first, is a draw later than today's grid, which then belongs to it.
                var tirage = lignes[1].Split(';');
                tirage[2] = DateTime.Today.AddDays(1).ToString("dd/MM/yyyy");
                lignes.Insert(1, string.Join(";", tirage));
                File.WriteAllLines(session.FichierTirages, lignes);
                session.Toucher("Résultats");
                session.Faire("pull");
                session.Toucher("Grilles jouées");
                Assert.Contains(" | " + tirage[2], session.Ecran);
                session.Toucher("Flash gagnant");
                session.Toucher("Annuler");
                // Once its draw is in the list, the grid can no longer be cancelled from Flash
                // gagnant.
                Assert.Contains("TOAST Le tirage de cette grille a déjà eu lieu : elle ne peut plus être jouée ni annulée.", session.Ecran);

                // 3, 4 and 5 are given twice, so 1 to 5 all become Sûre along with the chance
                // numbers.
                MarquerSures(session, libelle, nbChances, 3, 4, 5, 3, 4, 5);
                session.Toucher("Flash gagnant");
                session.Toucher("non");
                session.Toucher("Régénérer");
                // With five Sûre balls and every chance Sûre, regeneration has no choice left: 1 2
                // 3 4 5, then the chances in order.
                Assert.Equal("1 2 3 4 5 " + string.Join(" ", Enumerable.Range(1, nbChances)), string.Join(" ", Regex.Matches(grille(), @"\d+").Select(m => m.Value)));
            }
        }

        /// <summary>
        /// The grid from 15/12/2026 is checked against the 16/12/2026 draw. With the default fr-FR
        /// culture every amount is in euros, and solde is gains less spending: 53,20 − 2,20 = 51,00
        /// for loto, and 184,00 − 1,84 = 182,16 for megamillions.
        /// </summary>
        [Theory]
        [InlineData("loto", "1-2-5-14-29", "9", "2,20 €", "53,20 €", "51,00 €")]
        [InlineData("megamillions", "1-2-3-35-37", "14", "1,84 €", "184,00 €", "182,16 €")]
        public void MonCompteMontreLesCreditsEtLesSommesDansLaMonnaieDuTelephone(string jeu, string boules, string chances, string prix, string gains, string solde)
        {
            using (var session = new Session(jeu))
            {
                session.SemerGrilleJouee(boules, chances, new DateTime(2026, 12, 15));
                session.Demarrer();
                session.Toucher("Grilles jouées");
                session.Toucher("Mon compte");

                // Seeding a played grid spends no credit, so the count stays at 10.
                Assert.Contains("Actuels : 10", session.Ecran);
                Assert.Contains("Dépenses : " + prix + " (1 x " + prix + ")", session.Ecran);
                Assert.Contains("Gains : " + gains, session.Ecran);
                Assert.Contains("Solde : " + solde, session.Ecran);

                session.Toucher("Regarder une publicité pour 5 crédits");
                // Accepts the rewarded video, which adds 5 credits.
                session.Faire("yes");
                Assert.Contains("PUB vidéo récompensée regardée", session.Ecran);
                Assert.Contains("Actuels : 15", session.Ecran);
            }
        }

        [Fact]
        public void LesBoutonsEtLesNumerosJouesOntLeursCouleurs()
        {
            // In-process game only, since Session.Page reads the page from the phone object built
            // in this process.
            using (var session = new Session(Session.JeuDuProcessus))
            {
                session.SemerGrilleJouee("1-2-5-14-29", "9", new DateTime(2026, 12, 15));
                session.Demarrer();
                session.Toucher("Statistiques boules");
                // Two taps make 1 Sûre, shown green; one tap makes 2 Oui, shown yellow.
                session.Selectionner(1);
                session.Selectionner(1);
                session.Selectionner(2);
                var boutons = Telephone.Telephone.Descendants(session.Page).OfType<ExtendedButton>().ToList();
                Assert.Equal(Color.FromHex(Colors.Vert), boutons.Single(b => b.Identifiant == 1).BackgroundColor);
                Assert.Equal(Color.FromHex(Colors.Jaune), boutons.Single(b => b.Identifiant == 2).BackgroundColor);

                session.Toucher("Grilles jouées");
                // Labels bound to the played grid: 5, found in the 16/12/2026 draw, is green and
                // bold, while 1, not drawn, is red.
                var numeros = Telephone.Telephone.Descendants(session.Page).OfType<Label>().Where(l => l.BindingContext is ResultatBase).ToList();
                var sorti = numeros.First(l => l.Text == "5");
                Assert.Equal(Color.FromHex(Colors.Vert), sorti.TextColor);
                Assert.Equal(FontAttributes.Bold, sorti.FontAttributes);
                Assert.Equal(Color.FromHex(Colors.Rouge), numeros.First(l => l.Text == "1").TextColor);
            }
        }

        [Fact]
        public void LesCreditsDeLaBarreOuvrentMonCompteEtSuiventLesGrillesJouees()
        {
            using (var session = new Session(Session.JeuDuProcessus))
            {
                session.Demarrer();
                session.Toucher("Flash gagnant");
                session.Toucher("Jouer");
                foreach (var page in new[] { "Flash gagnant", "Grilles à jouer", "Grilles jouées" })
                {
                    session.Toucher(page);
                    // After the one flash play, the toolbar item reads 9 crédits on each of the
                    // three pages.
                    session.Toucher("9 crédits");
                    Assert.Contains("== Mon compte ==", session.Ecran);
                    Assert.Contains("Actuels : 9", session.Ecran);
                    // Back must return to the page the credits were touched from.
                    session.Faire("back");
                    Assert.Contains("== " + page, session.Ecran);
                }
            }
        }
    }
}
