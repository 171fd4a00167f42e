/*
 * ResultatMegaMillions is a draw result with five balls and one chance number. It can be built
 * from ball lists or from one comma-separated line holding the month, day, year and numbers. The
 * prize table is fixed in the code rather than read from the line, and there are no winner counts.
 * _Gains picks a prize from the count of right balls and whether the chance number is right, and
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
    public class ResultatMegaMillions : ResultatBase
    {
        public ResultatMegaMillions()
            : base()
        {
        }
        public ResultatMegaMillions(List<Boule> boules, List<Boule> numerosChance)
            : base(boules, numerosChance)
        {
        }

        public ResultatMegaMillions(string ligneExcel)
        {
            try
            {
                _dateCreation = DateTime.Now;
                // Columns 1 to 3 hold the month, day and year as separate integers, so no
                // date-string parsing is needed.
                string[] tab = ligneExcel.Split(',');
                var month = int.Parse(tab[1], L10n.cultureus.Value);
                var day = int.Parse(tab[2], L10n.cultureus.Value);
                var year = int.Parse(tab[3], L10n.cultureus.Value);
                this.DateTirage = new DateTime(year, month, day, 20, 30, 0);
                this.Boules = new List<Boule>
                {
                    new Boule { Numero = int.Parse(tab[4], L10n.cultureus.Value) },
                    new Boule { Numero = int.Parse(tab[5],L10n.cultureus.Value) },
                    new Boule { Numero = int.Parse(tab[6], L10n.cultureus.Value) },
                    new Boule { Numero = int.Parse(tab[7], L10n.cultureus.Value) },
                    new Boule { Numero = int.Parse(tab[8], L10n.cultureus.Value) }
                };
                this.Boules = Boules.OrderBy(b => b.Numero).ToList();
                this.NumerosChance = new List<Boule>
                    {
                      new Boule { Numero = int.Parse(tab[9], L10n.cultureus.Value) , IsNumeroChance = true}
                    };
                // NbGagnantParRang stays empty, so no prize here is divided between winners.
                this.NbGagnantParRang = new List<int>();
                // Eight fixed amounts, indexed by rank in _Gains.
                this.GainsParRang = new List<double> { 1000000, 10000, 500, 200, 10, 10, 4, 2 };
            }
            catch (Exception ex)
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

            var bnBon = this.NumeroChance.Bonne ?? false;
            var iNbBoulesBonnes = this.Boules.Count(b=>b.Bonne ?? false);

            // Five right balls give rank 0 whether or not the chance number is right. Later
            // branches are tested in order, so each count is checked with the chance number before
            // the count alone.
            if (iNbBoulesBonnes == 5)
            {      
                return GainsParRang[0];
            }
            if (bnBon && iNbBoulesBonnes == 4)
            {
                return GainsParRang[1];
            }
            else if (iNbBoulesBonnes == 4)
            {
                return GainsParRang[2]; // 500 €
            }
            else if (bnBon && iNbBoulesBonnes == 3)
            {
                return GainsParRang[3]; // 200 €
            }
            else if (iNbBoulesBonnes == 3)
            {
                return GainsParRang[4]; // 10 €
            }
            else if (bnBon && iNbBoulesBonnes == 2)
            {
                return GainsParRang[5]; // 10 €
            }
            else if (bnBon && iNbBoulesBonnes == 1)
            {
                return GainsParRang[6]; // 4 €
            }
            else if (bnBon)
            {
                return GainsParRang[7]; // 2 €
            }
            // Reached when the chance number is wrong and fewer than three balls are right.
            // Example: two balls right without the chance number gives 0.
            return 0;
        }
    }
}
