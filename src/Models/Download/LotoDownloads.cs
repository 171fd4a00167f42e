using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using ResultatsLotoApp.Helpers;
using ResultatsLotoApp.Resources;
using ResultatsLotoApp.Utils;

namespace ResultatsLotoApp.Models.Download
{
    public static class LotoDownloads
    {
        /// <summary>
        /// The address of each game's draw history, {0} being the game in lower case (loto,
        /// euromillions, megamillions, powerball); the start points it at its server.
        /// </summary>
        public static string AdresseHistorique = "http://127.0.0.1:5080/{0}.csv";

        /// <summary>
        /// Downloads the game's history, one draw a line, and keeps the lines that gave a dated
        /// draw; a failed download gives an empty list.
        /// </summary>
        public static async Task<List<ResultatBase>> Download(GameRules rules)
        {
            try
            {
                using (var client = new HttpClient())
                {
                    var url = string.Format(AdresseHistorique, rules.GameType.ToString().ToLowerInvariant());
                    var texte = await client.GetStringAsync(url);

                    return texte.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                        .Select(ligne => rules.GetResultatInstance(ligne, null, null))
                        .Where(r => r.DateTirage.HasValue)
                        .ToList();
                }
            }
            catch (Exception)
            {
                Core.Notifier(L10n.Localize(ResourceMenu.ErreurSurvenueRecupResultats));
                return new List<ResultatBase>();
            }
        }
    }
}
