// Stand-in for the phone, written for this project: starts the app for one game in a console,
// prints each screen as text and takes the user's touches on standard input.
using System;

namespace Telephone
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var options = new Options(args);
            using (var telephone = new Telephone(options))
            {
                // Each screen ends with the prompt ">" on a line of its own.
                Console.Write(telephone.Demarrer() + ">" + Environment.NewLine);
                string ligne;
                while ((ligne = Console.ReadLine()) != null && ligne.Trim() != "quit")
                {
                    Console.Write(telephone.Executer(ligne) + ">" + Environment.NewLine);
                }
            }
            return 0;
        }
    }

    /// <summary>
    /// --jeu loto|euromillions|megamillions|powerball, --serveur http://127.0.0.1:5080/,
    /// --reglages FILE (the phone's stored settings), --culture fr-FR.
    /// </summary>
    public class Options
    {
        public string Jeu = "loto";
        public string Serveur = "http://127.0.0.1:5080/";
        public string Reglages;
        public string Culture = "fr-FR";

        public Options(params string[] args)
        {
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--jeu": Jeu = args[i + 1].ToLowerInvariant(); break;
                    case "--serveur": Serveur = args[i + 1].TrimEnd('/') + "/"; break;
                    case "--reglages": Reglages = args[i + 1]; break;
                    case "--culture": Culture = args[i + 1]; break;
                    default: throw new ArgumentException("Option inconnue : " + args[i]);
                }
            }
            Reglages = Reglages ?? System.IO.Path.Combine(System.IO.Path.GetTempPath(), "resultatsloto-" + Jeu + ".json");
        }
    }
}
