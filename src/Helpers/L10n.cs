/*
 * L10n gives the current culture and region, fixed en-US cultures and regions, and currency
 * conversion. CurrentCulture and CurrentRegion are each computed once and then cached, and the
 * region is derived from the culture's name. ConvertToRegion multiplies an amount by a rate from
 * GetTauxConversion. That rate is 1 for the same currency, otherwise it comes from the in-memory
 * _Taux cache or from an HTTP lookup whose result is then cached. Any failure yields a rate of 1.
 */
using Newtonsoft.Json.Linq;
using Plugin.Settings;
using ResultatsLotoApp.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Xamarin.Forms;
using System.Globalization;

namespace ResultatsLotoApp.Helpers
{
    public static class L10n
    {

        public static Lazy<RegionInfo> regionus = new Lazy<RegionInfo>(() => { return new RegionInfo("en-US"); });
        public static Lazy<RegionInfo> regiongb = new Lazy<RegionInfo>(() => { return new RegionInfo("en-GB"); });
        public static Lazy<RegionInfo> regionfr = new Lazy<RegionInfo>(() => { return new RegionInfo("fr-FR"); });
        public static Lazy<CultureInfo> culturefr = new Lazy<CultureInfo>(() => { return new CultureInfo("fr-FR"); });
        public static Lazy<CultureInfo> cultureus = new Lazy<CultureInfo>(() => { return new CultureInfo("en-US"); });
        public static Lazy<CultureInfo> culturegb = new Lazy<CultureInfo>(() => { return new CultureInfo("en-GB"); });

        /// <summary>
        /// Format template whose {0} and {1} receive the source and target ISO currency codes.
        /// </summary>
        public static string AdresseConvertisseur = "https://finance.google.com/finance/converter?a=1&from={0}&to={1}";

        /// <summary>
        /// Holds the rates fetched so far for this process. Nothing is ever removed from it.
        /// </summary>
        private static Lazy<List<TauxConversion>> _Taux = new Lazy<List<TauxConversion>>(() => { return new List<TauxConversion>(); });

        private static CultureInfo _CurrentCulture = null;

        /// <summary>
        /// En-US in test mode, otherwise the culture that the platform's ILocalize implementation
        /// reports.
        /// </summary>
        public static CultureInfo CurrentCulture()
        {
            if (_CurrentCulture == null)
            {
                if (Utils.Core.IsInTestMode)
                {
                    _CurrentCulture = new CultureInfo("en-US");
                }
                else
                {
                    _CurrentCulture = DependencyService.Get<ILocalize>().GetCurrentCultureInfo();
                }
            }
            return _CurrentCulture;
        }

        private static RegionInfo _CurrentRegion = null;

        public static RegionInfo CurrentRegion()
        {
            if (_CurrentRegion == null)
            {
                // RegionInfo is built from the full culture name, so a neutral culture name such
                // as "fr" would make this throw.
                _CurrentRegion = new RegionInfo(CurrentCulture().Name);
            }
            return _CurrentRegion;
        }

        /// <summary>
        /// Example: a price of 2 from the en-US region with a cached USD to EUR rate of 0.9 gives
        /// 1.8.
        /// </summary>
        public static double ConvertToRegion(RegionInfo from, double monnaie)
        {
            return GetTauxConversion(from) * monnaie;
        }

        private static double GetTauxConversion(RegionInfo from)
        {
            // Regions are compared by currency code, so two regions that share a currency never
            // trigger a lookup.
            if (L10n.CurrentRegion().ISOCurrencySymbol == from.ISOCurrencySymbol)
                return 1;
            // Cache hit: a rate whose source is from's currency and whose target is the current
            // region's currency.
            var taux = _Taux.Value.FirstOrDefault(t => t.From.ISOCurrencySymbol == from.ISOCurrencySymbol && t.To.ISOCurrencySymbol == L10n.CurrentRegion().ISOCurrencySymbol);
            if (taux != null)
            {
                return taux.Taux;
            }
            else
            {
                try
                {
                    using (var client = new HttpClient())
                    {
                        var url = string.Format(AdresseConvertisseur, from.ISOCurrencySymbol, L10n.CurrentRegion().ISOCurrencySymbol, 1);
                        var response = client.GetStringAsync(url).Result;
                        // Takes the text after the first occurrence of the marker span, cuts it at
                        // the first space and parses it with the invariant culture.
                        var conversion = Double.Parse(response.Split(new string[] { "<span class=bld>" }, StringSplitOptions.None)[1].Split(' ')[0], System.Globalization.CultureInfo.InvariantCulture);
                        _Taux.Value.Add(new TauxConversion() { From = from, To = L10n.CurrentRegion(), Taux = conversion });
                        return conversion;
                    }
                }
                catch
                {
                    // The failure is not cached, so the next call tries the HTTP lookup again.
                    return 1;
                }
            }
        }

        public static string Localize(string label)
        {
            // Turns the two characters backslash and n found in resource strings into the
            // platform's newline.
            var localizedString = label.Replace("\\n", Environment.NewLine);
            return localizedString;
        }
    }
}
