/*
 * Models a draw of five balls and two stars, built either from chosen numbers or from one
 * semicolon-separated history line. Parsing fills the date, the sorted balls and stars, and the
 * winners and prize for each of 13 ranks. _Gains counts the balls and stars marked Bonne and looks
 * that pair up in Rangs to pick the prize.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using ResultatsLotoApp.Helpers;

namespace ResultatsLotoApp.Models
{
    [DataContract]
    public class ResultatEuroMillions : ResultatBase
    {
        /// <summary>
        /// The 13 ranks as (good balls, good stars), in the order of the prizes of a line.
        /// </summary>
        private static readonly int[,] Rangs = { { 5, 2 }, { 5, 1 }, { 5, 0 }, { 4, 2 }, { 4, 1 }, { 4, 0 }, { 3, 2 }, { 2, 2 }, { 3, 1 }, { 3, 0 }, { 1, 2 }, { 2, 1 }, { 2, 0 } };

        public ResultatEuroMillions()
            : base()
        {
        }
        public ResultatEuroMillions(List<Boule> boules, List<Boule> numerosChance)
            : base(boules, numerosChance)
        {
        }

        public ResultatEuroMillions(string ligneExcel)
        {
            try
            {
                _dateCreation = DateTime.Now;
                //Num du tirage;Jour;Tirage du;Forclusion;N°1;N°2;N°3;N°4;N°5;Etoile 1;Etoile 2;Boules;Etoiles;puis par rang : gagnants en France;gagnants en Europe;rapport
                string[] tab = ligneExcel.Split(';');
                // Column 2 holds the draw date, read with the French culture, so the day comes
                // before the month.
                this.DateTirage = DateTime.Parse(tab[2], L10n.culturefr.Value);
                // Keeps only the calendar day and sets the time to 21:00, dropping any parsed time
                // of day.
                this.DateTirage = new DateTime(this.DateTirage.Value.Year, this.DateTirage.Value.Month, this.DateTirage.Value.Day, 21, 0, 0);
                // Columns 4 to 8 are the five balls, sorted ascending so that the grid reads in
                // order.
                this.Boules = Enumerable.Range(4, 5).Select(i => new Boule { Numero = int.Parse(tab[i], L10n.culturefr.Value) }).OrderBy(b => b.Numero).ToList();
                // Columns 9 and 10 are the two stars, flagged IsNumeroChance and also sorted.
                this.NumerosChance = Enumerable.Range(9, 2).Select(i => new Boule { Numero = int.Parse(tab[i], L10n.culturefr.Value), IsNumeroChance = true }).OrderBy(b => b.Numero).ToList();
                this.NbGagnantParRang = new List<int>();
                this.GainsParRang = new List<double>();
                // From column 13 on, each rank takes three columns: winners in France, winners in
                // Europe, payout. The code reads the second and third of each; rank 0 reads
                // columns 14 and 15, and rank 12 reads columns 50 and 51.
                for (int rang = 0; rang < 13; rang++)
                {
                    this.NbGagnantParRang.Add(int.Parse(tab[14 + 3 * rang], L10n.culturefr.Value));
                    this.GainsParRang.Add(double.Parse(tab[15 + 3 * rang], L10n.culturefr.Value));
                }
            }
            catch (Exception)
            {
                // Une ligne illisible donne un tirage sans date, que le téléchargement écarte.
                this.DateTirage = null;
            }
        }

        protected override double _Gains()
        {
            // Rien saisi à ce tirage
            if (!this.ResultatTirageVerified)
            {
                return 0;
            }

            // A null Bonne counts as not good.
            var iNbBoulesBonnes = this.Boules.Count(b => b.Bonne ?? false);
            var iNbEtoilesBonnes = this.NumerosChance.Count(b => b.Bonne ?? false);

            // The first row matching both counts wins. For example, 3 balls and 1 star match row
            // 8, the ninth prize. Pairs missing from Rangs, such as 1 ball and 1 star, fall
            // through to 0.
            for (int rang = 0; rang < Rangs.GetLength(0); rang++)
            {
                if (Rangs[rang, 0] == iNbBoulesBonnes && Rangs[rang, 1] == iNbEtoilesBonnes)
                {
                    // GainsParRang must hold an entry for this rank, as parsing fills it;
                    // ElementAt throws if the list is shorter.
                    return GainsParRang.ElementAt(rang);
                }
            }
            return 0;
        }
    }
}
