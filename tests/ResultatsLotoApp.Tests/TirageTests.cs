/*
 * Checks the four game result types against lines read from CSV files under donnees next to the
 * test binaries. One theory parses a draw line and an unreadable line. A fact reads winner counts
 * and prizes per rank. A theory fed by Rangs builds a grid with a chosen number of matching balls
 * and calls the private _Gains method by reflection. Rangs supplies, for each game, a prize table,
 * the counts of matching balls and chance numbers, and the expected gain.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using ResultatsLotoApp.Models;
using Xunit;

namespace ResultatsLotoApp.Tests
{
    /// <summary>
    /// The draw lines of each game as the server gives them, and the prize of each rank.
    /// </summary>
    public class TirageTests
    {
        /// <summary>
        /// Reads the whole file on each call and returns one line by zero-based index. A missing
        /// file or an index past the end throws, which fails the test.
        /// </summary>
        private static string Ligne(string fichier, int index)
        {
            return File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "donnees", fichier))[index];
        }

        [Theory]
        [InlineData("loto.csv", 1, typeof(ResultatLoto), "16/12/2026 20:30", "5-14-29-36-49", "9")]
        [InlineData("euromillions.csv", 1, typeof(ResultatEuroMillions), "15/12/2026 21:00", "9-31-33-40-41", "2-5")]
        [InlineData("megamillions.csv", 0, typeof(ResultatMegaMillions), "15/12/2026 20:30", "1-35-37-43-44", "14")]
        [InlineData("powerball.csv", 0, typeof(ResultatPowerBall), "16/12/2026 20:30", "2-12-14-37-55", "1")]
        public void UneLigneDonneSonTirageEtUneLigneIllisibleAucuneDate(string fichier, int index, Type type, string date, string boules, string chances)
        {
            var tirage = (ResultatBase)Activator.CreateInstance(type, Ligne(fichier, index));
            var illisible = (ResultatBase)Activator.CreateInstance(type, index == 1 ? Ligne(fichier, 0) : "Powerball,12,xx,2026");

            // DateTirage is read through Value, so a null date fails here with an exception rather
            // than an assertion.
            Assert.Equal(date, tirage.DateTirage.Value.ToString("dd/MM/yyyy HH:mm"));
            Assert.Equal(boules, string.Join("-", tirage.Boules));
            // Both lists are compared in their joined form, e.g. "2-5" for the two Euro chance
            // numbers.
            Assert.Equal(chances, string.Join("-", tirage.NumerosChance));
            Assert.Null(illisible.DateTirage);
        }

        [Fact]
        public void LesGainsDUneLigneSontLusParRang()
        {
            var loto = new ResultatLoto(Ligne("loto.csv", 1));
            var euro = new ResultatEuroMillions(Ligne("euromillions.csv", 1));

            // Loto is expected to give a single winner count against nine prizes, while the Euro
            // line gives one count per rank, of which the first four are checked.
            Assert.Equal(new[] { 2 }, loto.NbGagnantParRang);
            Assert.Equal(new[] { 12000000, 149295.4, 1148.3, 324.7, 53.2, 19.3, 11.1, 4.1, 2.2 }, loto.GainsParRang);
            Assert.Equal(13, euro.GainsParRang.Count);
            Assert.Equal(new[] { 2, 4, 3, 23 }, euro.NbGagnantParRang.Take(4));
            Assert.Equal(new[] { 19000000, 875542.2, 50564.9, 2929.6 }, euro.GainsParRang.Take(4));
        }

        public static IEnumerable<object[]> Rangs()
        {
            // The expected 4000000 for five balls plus chance is a third of the 12000000 in the
            // table, with NbGagnantParRang set to 2 in ChaqueRangDonneSonGain.
            var loto = new[] { 12000000, 149295.4, 1148.3, 324.7, 53.2, 19.3, 11.1, 4.1, 2.2 };
            // Loto: the first rank is shared with its two winners of the draw.
            yield return new object[] { typeof(ResultatLoto), loto, 5, 1, 4000000 };
            // The other Loto cases take prizes from the table in order; one ball without chance
            // expects 0.
            yield return new object[] { typeof(ResultatLoto), loto, 5, 0, 149295.4 };
            yield return new object[] { typeof(ResultatLoto), loto, 4, 1, 1148.3 };
            yield return new object[] { typeof(ResultatLoto), loto, 4, 0, 324.7 };
            yield return new object[] { typeof(ResultatLoto), loto, 3, 1, 53.2 };
            yield return new object[] { typeof(ResultatLoto), loto, 3, 0, 19.3 };
            yield return new object[] { typeof(ResultatLoto), loto, 2, 1, 11.1 };
            yield return new object[] { typeof(ResultatLoto), loto, 2, 0, 4.1 };
            yield return new object[] { typeof(ResultatLoto), loto, 1, 1, 2.2 };
            yield return new object[] { typeof(ResultatLoto), loto, 1, 0, 0 };
            // Euro prizes run 10, 20 … 130, and row r of rangsEuro expects euro[r]. For example,
            // row 8, three balls and one chance number, expects 90, ranking below two balls and
            // two chance numbers.
            var euro = Enumerable.Range(1, 13).Select(r => r * 10.0).ToArray();
            var rangsEuro = new[,] { { 5, 2 }, { 5, 1 }, { 5, 0 }, { 4, 2 }, { 4, 1 }, { 4, 0 }, { 3, 2 }, { 2, 2 }, { 3, 1 }, { 3, 0 }, { 1, 2 }, { 2, 1 }, { 2, 0 } };
            for (int r = 0; r < 13; r++)
            {
                yield return new object[] { typeof(ResultatEuroMillions), euro, rangsEuro[r, 0], rangsEuro[r, 1], euro[r] };
            }
            // One ball and one chance number match no row, so the expected gain is 0.
            yield return new object[] { typeof(ResultatEuroMillions), euro, 1, 1, 0 };
            // Eight prizes serve nine winning pairs here: five balls without chance also expect
            // 1000000, and two balls without chance expect 0.
            var mega = new double[] { 1000000, 10000, 500, 200, 10, 10, 4, 2 };
            foreach (var rang in new[] { new[] { 5, 1, 1000000 }, new[] { 5, 0, 1000000 }, new[] { 4, 1, 10000 }, new[] { 4, 0, 500 }, new[] { 3, 1, 200 }, new[] { 3, 0, 10 }, new[] { 2, 1, 10 }, new[] { 1, 1, 4 }, new[] { 0, 1, 2 }, new[] { 2, 0, 0 } })
            {
                yield return new object[] { typeof(ResultatMegaMillions), mega, rang[0], rang[1], (double)rang[2] };
            }
            // The nine prizes line up in order with the nine winning pairs; two balls without
            // chance expect 0.
            var powerBall = new double[] { 20000000, 1000000, 50000, 100, 100, 7, 7, 4, 4 };
            foreach (var rang in new[] { new[] { 5, 1, 20000000 }, new[] { 5, 0, 1000000 }, new[] { 4, 1, 50000 }, new[] { 4, 0, 100 }, new[] { 3, 1, 100 }, new[] { 3, 0, 7 }, new[] { 2, 1, 7 }, new[] { 1, 1, 4 }, new[] { 0, 1, 4 }, new[] { 2, 0, 0 } })
            {
                yield return new object[] { typeof(ResultatPowerBall), powerBall, rang[0], rang[1], (double)rang[2] };
            }
        }

        [Theory]
        [MemberData(nameof(Rangs))]
        public void ChaqueRangDonneSonGain(Type type, double[] gains, int boulesBonnes, int chancesBonnes, double gain)
        {
            var nbChances = type == typeof(ResultatEuroMillions) ? 2 : 1;
            // Matching balls are the lowest numbers: with boulesBonnes 3, balls 1 to 3 are Bonne
            // and 4 and 5 are not. Chance numbers follow the same rule.
            var grille = (ResultatBase)Activator.CreateInstance(type,
                Enumerable.Range(1, 5).Select(n => new Boule { Numero = n, Bonne = n <= boulesBonnes }).ToList(),
                Enumerable.Range(1, nbChances).Select(n => new Boule { Numero = n, IsNumeroChance = true, Bonne = n <= chancesBonnes }).ToList());
            grille.GainsParRang = gains.ToList();
            // Gives the first rank two winners, which the Loto expectation of 4000000 depends on.
            grille.NbGagnantParRang = new List<int> { 2 };
            // _Gains is not public, so it is fetched from the concrete type with instance and
            // non-public binding flags.
            var gains_ = type.GetMethod("_Gains", BindingFlags.Instance | BindingFlags.NonPublic);

            // Until ResultatTirageVerified is set, any grid, even a full match, must return 0.
            Assert.Equal(0d, gains_.Invoke(grille, null));
            grille.ResultatTirageVerified = true;
            // The comparison uses six decimal places, so a share such as 12000000 divided by three
            // passes despite double rounding.
            Assert.Equal(gain, (double)gains_.Invoke(grille, null), 6);
        }
    }
}
