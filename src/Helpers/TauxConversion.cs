/*
 * One cached exchange rate: an amount in From's currency times Taux gives To's currency.
 */
using System.Globalization;

namespace ResultatsLotoApp.Helpers
{
    public class TauxConversion
    {
        public RegionInfo From { get; set; }

        public RegionInfo To { get; set; }

        public double Taux { get; set; }
    }
}
