// Stand-in for the phone and Xamarin.Forms' renderer, written for this project: runs the app on
// a main thread of its own, marks each page shown as platform-enabled and sends it Appearing,
// prints the screen as text with the things a finger can touch numbered, and plays the touches.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Plugin.Settings;
using ResultatsLotoApp;
using ResultatsLotoApp.Helpers;
using ResultatsLotoApp.Interfaces;
using ResultatsLotoApp.Models.Download;
using ResultatsLotoApp.Rules;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using XFShapeView;

namespace Telephone
{
    public class Telephone : IDisposable
    {
        public static Telephone Actuel { get; private set; }

        private static readonly PropertyInfo IsPlatformEnabled = typeof(VisualElement).GetProperty("IsPlatformEnabled", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

        private readonly Options _options;
        private readonly BlockingCollection<Action> _file = new BlockingCollection<Action>();
        private readonly Thread _threadPrincipal;
        private readonly List<string> _messages = new List<string>();
        private readonly List<AlertArguments> _alertes = new List<AlertArguments>();
        private List<Action<string>> _touches = new List<Action<string>>();
        private long _actionsPostees;
        private Page _pageAffichee;

        public Telephone(Options options)
        {
            _options = options;
            _threadPrincipal = new Thread(Boucler) { IsBackground = true, Name = "principal" };
        }

        public bool EstThreadPrincipal { get { return Thread.CurrentThread == _threadPrincipal; } }

        public Page PageAffichee { get { return _pageAffichee; } }

        /// <summary>
        /// Sets up the platform and the phone's services, starts the app and gives its first screen.
        /// </summary>
        public string Demarrer()
        {
            Actuel = this;
            CrossSettings.Fichier = _options.Reglages;
            LotoDownloads.AdresseHistorique = _options.Serveur + "{0}.csv";
            L10n.AdresseConvertisseur = _options.Serveur + "finance/converter?a=1&from={0}&to={1}";

            Device.PlatformServices = new PlateformeServices();
            Device.Info = new InfoTelephone();
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, RessourcesSysteme>();
            DependencyService.RegisterSingleton<IRules>(Regles(_options.Jeu));
            DependencyService.RegisterSingleton<IMessage>(new Message());
            DependencyService.RegisterSingleton<ILocalize>(new Localisation(new CultureInfo(_options.Culture)));
            DependencyService.RegisterSingleton<IMyAdmobs>(new Publicites());
            // Xamarin.Forms sends each DisplayAlert as this message for the platform to show as a
            // dialog; here the alert is printed instead, and alerts with two buttons wait for yes
            // or no.
            MessagingCenter.Subscribe<Page, AlertArguments>(this, "Xamarin.SendAlert", (page, alerte) => Alerter(alerte));

            _threadPrincipal.Start();
            Invoquer(() => new App());
            return Ecran();
        }

        private static IRules Regles(string jeu)
        {
            switch (jeu)
            {
                case "loto": return new RuleLoto();
                case "euromillions": return new RuleEuroMillions();
                case "megamillions": return new RuleMegaMillions();
                case "powerball": return new RulePowerBall();
            }
            throw new ArgumentException("Jeu inconnu : " + jeu);
        }

        /// <summary>
        /// Plays one command (show, tap N, set N VALUE, pull, back, yes, no) and gives the screen
        /// once the app is quiet again.
        /// </summary>
        public string Executer(string ligne)
        {
            var mots = ligne.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            var commande = mots.Length > 0 ? mots[0] : string.Empty;
            var numero = 0;
            var touche = mots.Length > 1 && int.TryParse(mots[1], out numero) && numero >= 1 && numero <= _touches.Count ? _touches[numero - 1] : null;

            switch (commande)
            {
                case "show":
                    break;
                case "tap":
                case "set":
                    if (touche == null)
                    {
                        Afficher("Numéro inconnu");
                        break;
                    }
                    Invoquer(() => touche(mots.Length > 2 ? mots[2] : null));
                    break;
                case "pull":
                    Invoquer(Actualiser);
                    break;
                case "back":
                    Invoquer(Retour);
                    break;
                case "yes":
                case "no":
                    Invoquer(() => Repondre(commande == "yes"));
                    break;
                default:
                    Afficher("Commandes : show, tap N, set N VALEUR, pull, back, yes, no, quit");
                    break;
            }
            return Ecran();
        }

        public void Poster(Action action)
        {
            Interlocked.Increment(ref _actionsPostees);
            _file.Add(action);
        }

        public void Afficher(string texte)
        {
            lock (_messages)
            {
                _messages.Add(texte);
            }
        }

        public void Dispose()
        {
            MessagingCenter.Unsubscribe<Page, AlertArguments>(this, "Xamarin.SendAlert");
            _file.CompleteAdding();
        }

        private void Boucler()
        {
            SynchronizationContext.SetSynchronizationContext(new ContexteTelephone(this));
            foreach (var action in _file.GetConsumingEnumerable())
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    // An exception thrown by a queued action is printed and the loop goes on to
                    // the next action, where an unhandled exception on a phone ends the app.
                    Afficher("ERREUR " + ex.GetBaseException());
                }
            }
        }

        private void Invoquer(Action action)
        {
            using (var fait = new ManualResetEventSlim())
            {
                _file.Add(() =>
                {
                    try
                    {
                        action();
                    }
                    finally
                    {
                        fait.Set();
                    }
                });
                fait.Wait();
            }
        }

        /// <summary>
        /// Waits until nothing has run on the main thread, at most two small jobs on the thread pool
        /// (a test host runs its own), and the process has hardly used the processor, for 400 ms,
        /// showing the page that became current on the way.
        /// </summary>
        private void Attendre()
        {
            var calme = 0;
            var actionsAvant = -1L;
            var travauxAvant = ThreadPool.CompletedWorkItemCount;
            var tempsAvant = TimeSpan.Zero;
            var limite = DateTime.UtcNow.AddSeconds(30);
            while (calme < 4 && DateTime.UtcNow < limite)
            {
                Thread.Sleep(100);
                Invoquer(MontrerPageCourante);
                var actions = Interlocked.Read(ref _actionsPostees);
                var travaux = ThreadPool.CompletedWorkItemCount;
                var temps = System.Diagnostics.Process.GetCurrentProcess().TotalProcessorTime;
                var tranquille = actions == actionsAvant && travaux - travauxAvant <= 2 && ThreadPool.PendingWorkItemCount == 0 && temps - tempsAvant < TimeSpan.FromMilliseconds(20);
                calme = tranquille ? calme + 1 : 0;
                actionsAvant = actions;
                travauxAvant = travaux;
                tempsAvant = temps;
            }
        }

        /// <summary>
        /// As a renderer does: the page on screen is platform-enabled and gets Appearing, the one
        /// it replaces Disappearing.
        /// </summary>
        private void MontrerPageCourante()
        {
            var page = Application.Current?.MainPage;
            while (page != null)
            {
                IsPlatformEnabled.SetValue(page, true);
                // Only a flyout page's detail and a navigation page's current page are followed;
                // any other container, such as a tabbed page, is taken as the page on screen
                // itself, where a renderer would go on to the child it shows.
                var suivante = (page as FlyoutPage)?.Detail ?? (page as NavigationPage)?.CurrentPage;
                if (suivante == null)
                {
                    break;
                }
                page = suivante;
            }

            if (page == null || page == _pageAffichee)
            {
                return;
            }

            _pageAffichee?.SendDisappearing();
            _pageAffichee = page;
            page.SendAppearing();
        }

        private void Alerter(AlertArguments alerte)
        {
            Afficher("ALERTE " + alerte.Title + Environment.NewLine + "  " + (alerte.Message ?? string.Empty).Replace(Environment.NewLine, Environment.NewLine + "  ")
                + Environment.NewLine + "  " + (alerte.Accept == null ? "[" + alerte.Cancel + "]" : "[yes: " + alerte.Accept + "] [no: " + alerte.Cancel + "]"));
            // An alert with only a cancel button is answered false at once, without waiting for a
            // touch as a real dialog does.
            if (alerte.Accept == null)
            {
                alerte.SetResult(false);
                return;
            }
            lock (_alertes)
            {
                _alertes.Add(alerte);
            }
        }

        private void Repondre(bool oui)
        {
            AlertArguments alerte;
            lock (_alertes)
            {
                alerte = _alertes.FirstOrDefault();
                _alertes.Remove(alerte);
            }
            if (alerte == null)
            {
                Afficher("Aucune alerte n'attend de réponse");
                return;
            }
            alerte.SetResult(oui);
        }

        private void Retour()
        {
            var navigation = ((Application.Current.MainPage as FlyoutPage)?.Detail ?? Application.Current.MainPage) as NavigationPage;
            // With no page to pop only a message is printed, where the Android back key at the
            // root of the stack leaves the app.
            if (navigation == null || navigation.Navigation.NavigationStack.Count < 2)
            {
                Afficher("Aucune page à fermer");
                return;
            }
            // The page's OnBackButtonPressed is never called here, unlike with the device's back
            // key, so a page cannot stop this pop.
            navigation.PopAsync();
        }

        /// <summary>
        /// A pull on the first list of the page that can be refreshed.
        /// </summary>
        private void Actualiser()
        {
            var liste = Descendants(_pageAffichee).OfType<RefreshView>().FirstOrDefault(r => r.IsVisible);
            if (liste == null)
            {
                Afficher("Rien à actualiser");
                return;
            }
            // A pull only sets IsRefreshing; no finger gesture or pull animation is played on the
            // list.
            liste.IsRefreshing = true;
        }

        public static IEnumerable<Element> Descendants(Element element)
        {
            return ((IElementController)element).LogicalChildren.SelectMany(e => new[] { e }.Concat(Descendants(e)));
        }

        private string Ecran()
        {
            Attendre();
            string texte = null;
            Invoquer(() => texte = Imprimer());
            return texte;
        }

        private string Imprimer()
        {
            var ecran = new StringBuilder();
            lock (_messages)
            {
                _messages.ForEach(m => ecran.AppendLine(m));
                _messages.Clear();
            }

            _touches = new List<Action<string>>();
            var menu = (Application.Current.MainPage as FlyoutPage)?.Flyout as ContentPage;
            if (menu != null)
            {
                Bloc(menu.Content, ecran);
            }

            var page = _pageAffichee;
            if (page != null)
            {
                ecran.AppendLine("== " + page.Title + " ==" + string.Concat(page.ToolbarItems.Select(i => " " + Touche(string.IsNullOrEmpty(i.Text) ? "?" : i.Text, _ => ((IMenuItemController)i).Activate()))));
                Bloc((page as ContentPage)?.Content, ecran);
            }

            lock (_alertes)
            {
                if (_alertes.Any())
                {
                    ecran.AppendLine("(une alerte attend : yes / no)");
                }
            }
            return ecran.ToString();
        }

        /// <summary>
        /// A view as lines: layouts one child a line (a grid one row a line), the rest on one line.
        /// </summary>
        private void Bloc(View vue, StringBuilder ecran)
        {
            if (vue == null || !vue.IsVisible)
            {
                return;
            }

            if (!vue.GestureRecognizers.OfType<TapGestureRecognizer>().Any() && !(vue is ShapeView))
            {
                var contenu = (vue as ContentView)?.Content ?? (vue as ScrollView)?.Content;
                var grille = vue as Grid;
                var layout = vue as Layout<View>;
                if (contenu != null)
                {
                    Bloc(contenu, ecran);
                    return;
                }
                if (grille != null)
                {
                    foreach (var rang in grille.Children.Where(v => v.IsVisible).GroupBy(Grid.GetRow).OrderBy(g => g.Key))
                    {
                        Ajouter(string.Join(" | ", rang.Select(Ligne).Where(t => t.Length > 0)), ecran);
                    }
                    return;
                }
                if (layout != null && (vue as StackLayout)?.Orientation != StackOrientation.Horizontal)
                {
                    foreach (var enfant in layout.Children)
                    {
                        Bloc(enfant, ecran);
                    }
                    return;
                }
            }
            Ajouter(Ligne(vue), ecran);
        }

        private static void Ajouter(string ligne, StringBuilder ecran)
        {
            if (!string.IsNullOrWhiteSpace(ligne))
            {
                ecran.AppendLine(ligne.TrimEnd());
            }
        }

        /// <summary>
        /// A view on one line; what a finger can touch gets its number in brackets.
        /// </summary>
        private string Ligne(View vue)
        {
            if (vue == null || !vue.IsVisible)
            {
                return string.Empty;
            }
            var tap = vue.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
            return (tap == null ? string.Empty : Touche(null, _ => tap.SendTapped(vue)) + " ") + Contenu(vue);
        }

        private string Contenu(View vue)
        {
            switch (vue)
            {
                case Label label:
                    var texte = label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(s => s.Text)) : (label.Text ?? string.Empty).Trim();
                    return label.FontAttributes.HasFlag(FontAttributes.Bold) && texte.Length > 0 ? "*" + texte + "*" : texte;
                case Button bouton:
                    return Touche(bouton.Text, _ => bouton.SendClicked());
                case Switch interrupteur:
                    return Touche(interrupteur.IsToggled ? "oui" : "non", v => interrupteur.IsToggled = v == null ? !interrupteur.IsToggled : v == "oui" || v == "true");
                case Picker liste:
                    return Touche("▼ " + (liste.SelectedIndex >= 0 ? liste.Items[liste.SelectedIndex] : liste.Title), v => liste.SelectedIndex = Choix(liste, v))
                        + " (" + string.Join(" | ", liste.Items.Select((t, i) => i + ": " + t)) + ")";
                case DatePicker date:
                    return Touche(date.Date.ToString("dd/MM/yyyy"), v => date.Date = DateTime.ParseExact(v, "dd/MM/yyyy", CultureInfo.InvariantCulture));
                case ShapeView forme:
                    return forme.ShapeType == ShapeType.Star ? "★" + Ligne(forme.Content) : "(" + Ligne(forme.Content) + ")";
                case AdControlView _:
                    return "[publicité]";
                case ListView menu:
                    return string.Join("  ", Cellules(menu));
                case ContentView vueContenu:
                    return Ligne(vueContenu.Content);
                case ScrollView defilement:
                    return Ligne(defilement.Content);
                case Layout<View> layout:
                    return string.Join(layout is Grid ? " | " : " ", layout.Children.Select(Ligne).Where(t => t.Length > 0));
            }
            return string.Empty;
        }

        private List<string> Cellules(ListView liste)
        {
            var cellules = ((ITemplatedItemsView<Cell>)liste).TemplatedItems;
            var lignes = new List<string>();
            for (int i = 0; i < cellules.Count; i++)
            {
                var index = i;
                var cellule = cellules[i];
                lignes.Add(Touche(null, _ => liste.NotifyRowTapped(index, cellule)) + " " + Contenu((cellule as ViewCell)?.View));
            }
            return lignes;
        }

        private static int Choix(Picker liste, string valeur)
        {
            int index;
            return int.TryParse(valeur, out index) ? index : liste.Items.IndexOf(valeur);
        }

        private string Touche(string texte, Action<string> action)
        {
            _touches.Add(action);
            return "[" + _touches.Count + (texte == null ? string.Empty : " " + texte) + "]";
        }

        private class ContexteTelephone : SynchronizationContext
        {
            private readonly Telephone _telephone;

            public ContexteTelephone(Telephone telephone)
            {
                _telephone = telephone;
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                _telephone.Poster(() => d(state));
            }
        }
    }
}
