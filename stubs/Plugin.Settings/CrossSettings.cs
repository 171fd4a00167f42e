// Stand-in for the Xam.Plugins.Settings package, written for this project: the values are kept in
// one JSON file (CrossSettings.Fichier, set by the start), so they survive a restart of the app.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        public static string Fichier = Path.Combine(Path.GetTempPath(), "ResultatsLotoApp.settings.json");

        public static Settings Current { get; } = new Settings();
    }

    public class Settings
    {
        private readonly object _verrou = new object();

        public string GetValueOrDefault(string key, string defaultValue, string fileName = null)
        {
            lock (_verrou)
            {
                string valeur;
                return Lire().TryGetValue(key, out valeur) ? valeur : defaultValue;
            }
        }

        public bool AddOrUpdateValue(string key, string value, string fileName = null)
        {
            lock (_verrou)
            {
                var valeurs = Lire();
                valeurs[key] = value;
                File.WriteAllText(CrossSettings.Fichier, JsonConvert.SerializeObject(valeurs));
                return true;
            }
        }

        private static Dictionary<string, string> Lire()
        {
            return File.Exists(CrossSettings.Fichier)
                ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(CrossSettings.Fichier))
                : new Dictionary<string, string>();
        }
    }
}
