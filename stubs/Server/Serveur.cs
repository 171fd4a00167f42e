// Stand-in for the draw-history and currency-converter servers, written for this project: serves the
// files of one folder (one draw per line) and answers /finance/converter from the rates in taux.txt.
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace Server
{
    public static class Serveur
    {
        public static HttpListener Demarrer(int port, string dossier)
        {
            var ecouteur = new HttpListener();
            ecouteur.Prefixes.Add(string.Format(CultureInfo.InvariantCulture, "http://127.0.0.1:{0}/", port));
            ecouteur.Start();
            var fil = new Thread(() => Boucler(ecouteur, dossier)) { IsBackground = true, Name = "Serveur" };
            fil.Start();
            return ecouteur;
        }

        public static void Main(string[] args)
        {
            int port = 5080;
            string dossier = Path.Combine(AppContext.BaseDirectory, "donnees");
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--port")
                {
                    port = int.Parse(args[++i], CultureInfo.InvariantCulture);
                }
                else if (args[i] == "--dossier")
                {
                    dossier = Path.GetFullPath(args[++i]);
                }
            }
            Demarrer(port, dossier);
            Console.WriteLine("Serveur: http://127.0.0.1:{0}/ ({1})", port, dossier);
            Thread.Sleep(Timeout.Infinite);
        }

        private static void Boucler(HttpListener ecouteur, string dossier)
        {
            while (ecouteur.IsListening)
            {
                HttpListenerContext contexte;
                try
                {
                    contexte = ecouteur.GetContext();
                }
                catch (Exception)
                {
                    return; // l'écouteur a été arrêté
                }
                ThreadPool.QueueUserWorkItem(_ => Traiter(contexte, dossier));
            }
        }

        private static void Traiter(HttpListenerContext contexte, string dossier)
        {
            try
            {
                string chemin = contexte.Request.RawUrl ?? "";
                int interrogation = chemin.IndexOf('?');
                if (interrogation >= 0)
                {
                    chemin = chemin.Substring(0, interrogation);
                }
                string nom = chemin.StartsWith('/') ? Uri.UnescapeDataString(chemin.Substring(1)) : "";
                string reponse = null;
                string type = "text/plain; charset=utf-8";
                bool get = contexte.Request.HttpMethod == "GET";
                if (get && chemin == "/finance/converter")
                {
                    reponse = Convertir(contexte.Request.QueryString["a"], contexte.Request.QueryString["from"], contexte.Request.QueryString["to"], dossier);
                    type = "text/html; charset=utf-8";
                }
                else if (get && nom.Length > 0 && nom.IndexOfAny(new[] { '/', '\\' }) < 0 && !nom.Contains("..") && File.Exists(Path.Combine(dossier, nom)))
                {
                    reponse = Lire(Path.Combine(dossier, nom));
                }
                Repondre(contexte.Response, reponse, type);
            }
            catch (Exception)
            {
                try
                {
                    contexte.Response.Abort();
                }
                catch (Exception)
                {
                }
            }
        }

        private static string Convertir(string montant, string de, string vers, string dossier)
        {
            double valeur;
            if (montant == null || de == null || vers == null
                || !double.TryParse(montant, NumberStyles.Float, CultureInfo.InvariantCulture, out valeur))
            {
                return null;
            }
            de = de.Trim().ToUpperInvariant();
            vers = vers.Trim().ToUpperInvariant();
            double taux = de == vers ? 1 : LireTaux(de, vers, dossier);
            if (double.IsNaN(taux))
            {
                return null;
            }
            return string.Format(CultureInfo.InvariantCulture,
                "<div id=currency_converter_result>{0} {1} = <span class=bld>{2:0.0000} {3}</span></div>",
                valeur, de, valeur * taux, vers);
        }

        private static double LireTaux(string de, string vers, string dossier)
        {
            string fichier = Path.Combine(dossier, "taux.txt");
            if (!File.Exists(fichier))
            {
                return double.NaN;
            }
            foreach (string ligne in Lire(fichier).Split('\n'))
            {
                string[] champs = ligne.Split(';');
                double taux;
                if (champs.Length != 3 || !double.TryParse(champs[2].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out taux) || taux <= 0)
                {
                    continue;
                }
                string a = champs[0].Trim().ToUpperInvariant();
                string b = champs[1].Trim().ToUpperInvariant();
                if (a == de && b == vers)
                {
                    return taux;
                }
                if (a == vers && b == de)
                {
                    return 1 / taux;
                }
            }
            return double.NaN;
        }

        private static string Lire(string fichier)
        {
            // relu à chaque requête, sans gêner qui écrit le fichier en même temps
            using (var flux = new FileStream(fichier, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            using (var lecteur = new StreamReader(flux, Encoding.UTF8))
            {
                return lecteur.ReadToEnd();
            }
        }

        private static void Repondre(HttpListenerResponse reponse, string contenu, string type)
        {
            reponse.StatusCode = contenu == null ? 404 : 200;
            reponse.ContentType = contenu == null ? "text/plain; charset=utf-8" : type;
            byte[] octets = Encoding.UTF8.GetBytes(contenu ?? "Introuvable\n");
            reponse.ContentLength64 = octets.Length;
            reponse.OutputStream.Write(octets, 0, octets.Length);
            reponse.Close();
        }
    }
}
