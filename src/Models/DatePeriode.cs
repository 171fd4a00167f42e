/*
 * Plain data holder for a named date range with a draw count and an analysis flag.
 */
using System;

namespace ResultatsLotoApp.Models
{
    public class DatePeriode
    {
        public string Name { get; set; }
        public int NbTirages { get; set; }
        public DateTime DateDebut { get; set; }
        public DateTime DateFin { get; set; }
        public bool IsAnalyseDates { get; set; }
    }
}
