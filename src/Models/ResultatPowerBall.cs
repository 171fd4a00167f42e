using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace ResultatsLotoApp.Models
{
    /// <summary>
    /// A Powerball draw: its line has the layout of a Mega Millions line, with fixed prizes for the
    /// 9 ranks 5+PB, 5, 4+PB, 4, 3+PB, 3, 2+PB, 1+PB and PB.
    /// </summary>
    [DataContract]
    public class ResultatPowerBall : ResultatMegaMillions
    {
        public ResultatPowerBall()
            : base()
        {
        }
        public ResultatPowerBall(List<Boule> boules, List<Boule> numerosChance)
            : base(boules, numerosChance)
        {
        }

        public ResultatPowerBall(string ligneExcel)
            : base(ligneExcel)
        {
            this.GainsParRang = new List<double> { 20000000, 1000000, 50000, 100, 100, 7, 7, 4, 4 };
        }

        protected override double _Gains()
        {
            // Rien saisi à ce tirage
            if (!this.ResultatTirageVerified)
            {
                return 0;
            }

            var bnBon = this.NumeroChance.Bonne ?? false;
            var iNbBoulesBonnes = this.Boules.Count(b => b.Bonne ?? false);

            if (iNbBoulesBonnes >= 3)
            {
                return GainsParRang[(5 - iNbBoulesBonnes) * 2 + (bnBon ? 0 : 1)];
            }
            if (bnBon)
            {
                return GainsParRang[8 - iNbBoulesBonnes];
            }
            return 0;
        }
    }
}
