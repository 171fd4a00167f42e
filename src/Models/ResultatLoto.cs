/*
 * ResultatLoto is a draw result for the game with five balls and one chance number. It can be
 * built from ball lists or from one semicolon-separated text line. When built from a line, it
 * reads the date, the sorted balls, the chance number, the rank-1 winner count and nine prize
 * amounts. _Gains turns the numbers marked right into a prize by indexing GainsParRang, and it
 * gives 0 until the result has been verified.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using ResultatsLotoApp.Helpers;

namespace ResultatsLotoApp.Models
{
    [DataContract]
    public class ResultatLoto : ResultatBase
    {
        public ResultatLoto()
            : base()
        {
        }
        public ResultatLoto(List<Boule> boules, List<Boule> numerosChance)
            : base(boules, numerosChance)
        {
        }

        public ResultatLoto(string ligneExcel)
        {
            try
            {
                _dateCreation = DateTime.Now;
                //Type du tirage;Num du tirage;Tirage du;Date de vérification des gagnants;N°1;N°2;N°3;N°4;N°5;N°chance
                string[] tab = ligneExcel.Split(';');
                // The date column is read in fr-FR order (day/month/year), then rebuilt with the
                // time fixed at 20:30.
                this.DateTirage = DateTime.Parse(tab[2], L10n.culturefr.Value);
                this.DateTirage = new DateTime(this.DateTirage.Value.Year, this.DateTirage.Value.Month, this.DateTirage.Value.Day, 20, 30, 0);
                this.Boules = new List<Boule>
                {
                    new Boule { Numero = int.Parse(tab[4], L10n.culturefr.Value) },
                    new Boule { Numero = int.Parse(tab[5], L10n.culturefr.Value) },
                    new Boule { Numero = int.Parse(tab[6], L10n.culturefr.Value) },
                    new Boule { Numero = int.Parse(tab[7], L10n.culturefr.Value) },
                    new Boule { Numero = int.Parse(tab[8], L10n.culturefr.Value) }
                };
                // Sorting by number does not depend on the column order of the line.
                this.Boules = Boules.OrderBy(b => b.Numero).ToList();
                this.NumerosChance = new List<Boule>
                    {
                      new Boule { Numero = int.Parse(tab[9], L10n.culturefr.Value) , IsNumeroChance = true }
                    };
               
                // Only the rank-1 winner count (column 11) is kept. It divides the jackpot in
                // _Gains.
                this.NbGagnantParRang = new List<int>
                {
                    int.Parse(tab[11], L10n.culturefr.Value)
                };
                this.GainsParRang = new List<double>();
                // Nine prize amounts, read from the even columns 12 to 28, become GainsParRang[0]
                // to [8] in order.
                foreach (var num in new int[] { 12, 14, 16, 18, 20, 22, 24, 26, 28 }){
                    this.GainsParRang.Add(double.Parse(tab[num], L10n.culturefr.Value));
                }
                this.Boules = Boules.OrderBy(b => b.Numero).ToList();
            }
            catch (Exception ex)
            {
                // Une ligne illisible donne un tirage sans date, que le téléchargement écarte.
                this.DateTirage = null;

            }
        }

        /// <summary>
        /// The index depends on the count of right balls and on the chance number: 5 balls gives 0
        /// or 1, 4 gives 2 or 3, 3 gives 4 or 5, 2 gives 6 or 7 (the lower index when the chance
        /// number is right). With fewer balls, a right chance number gives 8, otherwise the prize
        /// is 0.
        /// </summary>
        protected override double _Gains()
        {
            // Rien saisi à ce tirage
            if (!this.ResultatTirageVerified)
            {
                return 0;
            }

            var bnBon = this.NumeroChance.Bonne ?? false;
            var iNbBoulesBonnes = this.Boules.Count(b=>b.Bonne ?? false);
            var gainUnGagant = 0d;
            if (iNbBoulesBonnes == 5)
            {        
                var iNbGagant = this.NbGagnantParRang[0];
                // The jackpot is split among the recorded winners plus one. Example: 3,000,000
                // with 2 winners gives 1,000,000.
                gainUnGagant = (GainsParRang.ElementAt(0) / (iNbGagant + 1));
                return bnBon ? gainUnGagant : GainsParRang.ElementAt(1);
            }
            else if (iNbBoulesBonnes == 4)
            {
                return bnBon ? GainsParRang.ElementAt(2) : GainsParRang.ElementAt(3);
            }
            else if (iNbBoulesBonnes == 3)
            {
                return bnBon ? GainsParRang.ElementAt(4) : GainsParRang.ElementAt(5);
            }
            else if (iNbBoulesBonnes == 2)
            {
                return bnBon ? GainsParRang.ElementAt(6) : GainsParRang.ElementAt(7);
            }
            else if (bnBon)
            {
                return GainsParRang.ElementAt(8);
            }
            return 0;
        }
    }
}
