using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using ResultatsLotoApp.Data;
using ResultatsLotoApp.Models;
using ResultatsLotoApp.Rules;
using Newtonsoft.Json;
using Server;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ResultatsLotoApp.Tests
{
    /// <summary>
    /// One user's phone for one game, started by the start program (stubs/Device) against the
    /// stand-in server (stubs/Server) serving a copy of its sample files. The game of this test
    /// process, Loto, runs in the process; the others run the start program in a process of
    /// their own, as GameRules keeps the first game for the whole process.
    /// </summary>
    public sealed class Session : IDisposable
    {
        public const string JeuDuProcessus = "loto";

        private readonly HttpListener _serveur;
        private readonly int _port;
        private Telephone.Telephone _telephone;
        private Process _processus;

        public Session(string jeu, string culture = "fr-FR")
        {
            Jeu = jeu;
            Culture = culture;
            Dossier = Directory.CreateTempSubdirectory("resultatsloto-").FullName;
            foreach (var fichier in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "donnees")))
            {
                File.Copy(fichier, Path.Combine(Dossier, Path.GetFileName(fichier)));
            }
            var libre = new TcpListener(IPAddress.Loopback, 0);
            libre.Start();
            _port = ((IPEndPoint)libre.LocalEndpoint).Port;
            libre.Stop();
            _serveur = Serveur.Demarrer(_port, Dossier);
        }

        public string Jeu { get; }

        public string Culture { get; }

        public string Dossier { get; }

        public string Reglages { get { return Path.Combine(Dossier, "reglages.json"); } }

        /// <summary>
        /// The page on screen, for the game of this process.
        /// </summary>
        public Xamarin.Forms.Page Page { get { return _telephone.PageAffichee; } }

        public string FichierTirages { get { return Path.Combine(Dossier, Jeu + ".csv"); } }

        /// <summary>
        /// The last screen printed.
        /// </summary>
        public string Ecran { get; private set; }

        /// <summary>
        /// Stores a value as the app stores it (SharedParameter's key and JSON), before the start.
        /// </summary>
        public void Semer(string cle, object valeur)
        {
            var reglages = File.Exists(Reglages) ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(Reglages)) : new Dictionary<string, string>();
            reglages[cle + "Json"] = JsonConvert.SerializeObject(valeur);
            File.WriteAllText(Reglages, JsonConvert.SerializeObject(reglages));
        }

        /// <summary>
        /// The numbers of each row of the grid on screen, the row's own touch number left out.
        /// </summary>
        public List<string> Lignes()
        {
            return Regex.Matches(Ecran, @"^\[\d+\] (\d.*)$", RegexOptions.Multiline).Select(m => m.Groups[1].Value.Trim()).ToList();
        }

        /// <summary>
        /// Touches the selection button of a number's row, and gives the button's new text.
        /// </summary>
        public string Selectionner(int numero)
        {
            var bouton = Regex.Match(Ecran, @"^\[\d+\] " + numero + @" \|.*\[(\d+) ([^\]]+)\]$", RegexOptions.Multiline);
            Faire("tap " + bouton.Groups[1].Value);
            return Regex.Match(Ecran, @"^\[\d+\] " + numero + @" \|.*\[\d+ ([^\]]+)\]$", RegexOptions.Multiline).Groups[1].Value;
        }

        /// <summary>
        /// Stores a played grid not yet checked, as if played on that date.
        /// </summary>
        public void SemerGrilleJouee(string boules, string chances, DateTime creation)
        {
            var regles = (Jeu == "loto" ? new RuleLoto() : Jeu == "euromillions" ? new RuleEuroMillions() : Jeu == "megamillions" ? (ARuleBase)new RuleMegaMillions() : new RulePowerBall()).Rules;
            var grille = regles.GetResultatInstance(null, boules.Split('-').Select(n => new Boule { Numero = int.Parse(n) }).ToList(),
                chances.Split('-').Select(n => new Boule { Numero = int.Parse(n), IsNumeroChance = true }).ToList());
            grille._dateCreation = creation;
            grille.IsSelected = true;
            Semer("SeriesJouees", regles.FactoryResultatsList(new List<ResultatBase> { grille }));
        }

        public string Demarrer()
        {
            var options = new[] { "--jeu", Jeu, "--serveur", "http://127.0.0.1:" + _port + "/", "--reglages", Reglages, "--culture", Culture };
            if (Jeu == JeuDuProcessus)
            {
                // A new start of the app in this process: nothing kept but what is stored.
                DataContext.Dispose();
                LotoCalculs.Dispose();
                _telephone = new Telephone.Telephone(new Telephone.Options(options));
                return Ecran = _telephone.Demarrer();
            }

            var depart = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, StandardOutputEncoding = Encoding.UTF8 };
            depart.ArgumentList.Add(typeof(Telephone.Telephone).Assembly.Location);
            options.ToList().ForEach(depart.ArgumentList.Add);
            _processus = Process.Start(depart);
            return Ecran = Lire();
        }

        public string Faire(string commande)
        {
            if (_telephone != null)
            {
                return Ecran = _telephone.Executer(commande);
            }
            _processus.StandardInput.WriteLine(commande);
            return Ecran = Lire();
        }

        /// <summary>
        /// Touches what the last screen shows with this text: "[N texte]" or "[N] texte".
        /// </summary>
        public string Toucher(string texte)
        {
            return Faire("tap " + Numero(texte));
        }

        public int Numero(string texte)
        {
            var trouve = Regex.Match(Ecran, @"\[(\d+)(\] | )" + Regex.Escape(texte));
            Assert.True(trouve.Success, "« " + texte + " » n'est pas à l'écran :\n" + Ecran);
            return int.Parse(trouve.Groups[1].Value);
        }

        public void Arreter()
        {
            if (_processus != null)
            {
                _processus.StandardInput.WriteLine("quit");
                _processus.WaitForExit(10000);
                _processus.Dispose();
                _processus = null;
            }
            _telephone?.Dispose();
            _telephone = null;
        }

        public void ArreterServeur()
        {
            _serveur.Stop();
        }

        public void Dispose()
        {
            Arreter();
            if (_serveur.IsListening)
            {
                _serveur.Stop();
            }
            Directory.Delete(Dossier, true);
        }

        private string Lire()
        {
            var lu = new StringBuilder();
            var lecture = _processus.StandardOutput.ReadLineAsync();
            while (lecture.Wait(60000) && lecture.Result != null && lecture.Result != ">")
            {
                lu.AppendLine(lecture.Result);
                lecture = _processus.StandardOutput.ReadLineAsync();
            }
            return lu.ToString();
        }
    }
}
