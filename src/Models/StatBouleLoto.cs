/*
 * StatBouleLoto gives statistics for one ball: its occurrence count and figures derived from a
 * list of gaps, measured in draws. That list comes from a delegate passed to the constructor, runs
 * on first use and is then cached. The first gap counts as the draws since the ball last came out.
 * The mean gap, the delay against that mean and a dashed text of the series are all computed from
 * it on each read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ResultatsLotoApp.Helpers;
using ResultatsLotoApp.Resources;

namespace ResultatsLotoApp.Models
{
    public class StatBouleLoto : ObservableObject
    {
        public int NbOcc { get; private set; }

        /// <summary>
        /// Example: gaps [3, 5, 10] give 3 here.
        /// </summary>
        public double TiragesSansTomber { get { return DerniersEcartsD.Any() ? DerniersEcartsD.First() : 0; } }

        public bool IsRetardAuDessusMoy { get { return Retard > MoyEcart; } }

        public string IsRetardAuDessusMoyStr { get { return this.IsRetardAuDessusMoy ? L10n.Localize(ResourceMenu.Oui) : L10n.Localize(ResourceMenu.Non); } }

        public bool IsDernierTirageAuDessusMoy { get { return this.TiragesSansTomber > MoyEcart; } }

        public double MoyEcart
        {
            get
            {
                if (DerniersEcartsD.Count() > 0)
                    return Math.Round((DerniersEcartsD.Sum() / DerniersEcartsD.Count()), 2);
                return 0;
            }
        }

        /// <summary>
        /// With gaps [3, 5, 10], this gives 3 - 6 = -3, so IsRetardAuDessusMoy is false.
        /// </summary>
        public double Retard { get { return Math.Round(TiragesSansTomber - MoyEcart, 2); } }
        /// <summary>
        /// Gaps [3, 5, 10] give "3-5-10", with "-..." added when NotAllEcarts is set.
        /// </summary>
        public string Series { get { return string.Join<double>("-", DerniersEcartsD) + (NotAllEcarts ? "-..." : ""); } }

        public bool NotAllEcarts { get; set; }

        private Func<StatBouleLoto, List<double>> DerniersEcartsDAction { get; set; }
        private List<double> _derniersEcart;

        /// <summary>
        /// The delegate runs only on the first read, and later reads reuse its list.
        /// </summary>
        private List<double> DerniersEcartsD
        {
            get
            {
                if (this._derniersEcart == null)
                    _derniersEcart = this.DerniersEcartsDAction(this);
                return _derniersEcart;
            }
        }

        public StatBouleLoto(int nbOccurence, Func<StatBouleLoto, List<double>> derniersEcartAction)
        {
            this.NbOcc = nbOccurence;
            // A null delegate becomes one that returns an empty list, so every gap-based value is
            // 0.
            this.DerniersEcartsDAction = derniersEcartAction ?? (a => { return new List<double>(); });
        }

        /// <summary>
        /// Two instances are equal when NbOcc matches and the gap lists match value by value. This
        /// forces both lazy lists to load.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as StatBouleLoto;
            if (other == null)
                return false;
            if (other.NbOcc != this.NbOcc)
                return false;
            if (other.DerniersEcartsD.Count != this.DerniersEcartsD.Count)
                return false;
            for (int i = 0; i < this.DerniersEcartsD.Count; i++)
            {
                var x = this.DerniersEcartsD[i];
                var y = other.DerniersEcartsD[i];
                if (x != y)
                    return false;
            }
            return true;
        }
    }
}
