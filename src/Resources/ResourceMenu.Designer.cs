namespace ResultatsLotoApp.Resources {
    using System.Reflection;


    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ResourceMenu {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal ResourceMenu() {
        }
        
        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ResultatsLotoApp.Resources.ResourceMenu", typeof(ResourceMenu).GetTypeInfo().Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        /// Remplace la propriété CurrentUICulture du thread actuel pour toutes
        /// les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string Aide {
            get {
                return ResourceManager.GetString("Aide", resourceCulture);
            }
        }
        
        internal static string APropos {
            get {
                return ResourceManager.GetString("APropos", resourceCulture);
            }
        }
        
        internal static string Credits {
            get {
                return ResourceManager.GetString("Credits", resourceCulture);
            }
        }
        
        internal static string EnCours {
            get {
                return ResourceManager.GetString("EnCours", resourceCulture);
            }
        }
        
        internal static string ErreurChargementCredits {
            get {
                return ResourceManager.GetString("ErreurChargementCredits", resourceCulture);
            }
        }
        
        internal static string ErreurSurvenue2 {
            get {
                return ResourceManager.GetString("ErreurSurvenue2", resourceCulture);
            }
        }
        
        internal static string ErreurSurvenue3 {
            get {
                return ResourceManager.GetString("ErreurSurvenue3", resourceCulture);
            }
        }
        
        internal static string ErreurSurvenue4 {
            get {
                return ResourceManager.GetString("ErreurSurvenue4", resourceCulture);
            }
        }
        
        internal static string ErreurSurvenueRecupResultats {
            get {
                return ResourceManager.GetString("ErreurSurvenueRecupResultats", resourceCulture);
            }
        }
        
        internal static string FlashGagnant {
            get {
                return ResourceManager.GetString("FlashGagnant", resourceCulture);
            }
        }
        
        internal static string GrilleAnnulee {
            get {
                return ResourceManager.GetString("GrilleAnnulee", resourceCulture);
            }
        }
        
        internal static string GrilleDejaTombee {
            get {
                return ResourceManager.GetString("GrilleDejaTombee", resourceCulture);
            }
        }
        
        internal static string GrilleJouee {
            get {
                return ResourceManager.GetString("GrilleJouee", resourceCulture);
            }
        }
        
        internal static string GrillesAJouer {
            get {
                return ResourceManager.GetString("GrillesAJouer", resourceCulture);
            }
        }
        
        internal static string GrillesJouees {
            get {
                return ResourceManager.GetString("GrillesJouees", resourceCulture);
            }
        }
        
        internal static string MiseAJour2 {
            get {
                return ResourceManager.GetString("MiseAJour2", resourceCulture);
            }
        }
        
        internal static string MiseAjourResultatReussie {
            get {
                return ResourceManager.GetString("MiseAjourResultatReussie", resourceCulture);
            }
        }
        
        internal static string MonCompte {
            get {
                return ResourceManager.GetString("MonCompte", resourceCulture);
            }
        }
        
        internal static string Non {
            get {
                return ResourceManager.GetString("Non", resourceCulture);
            }
        }
        
        internal static string Oui {
            get {
                return ResourceManager.GetString("Oui", resourceCulture);
            }
        }
        
        internal static string Parametres {
            get {
                return ResourceManager.GetString("Parametres", resourceCulture);
            }
        }
        
        internal static string PeutEtre {
            get {
                return ResourceManager.GetString("PeutEtre", resourceCulture);
            }
        }
        
        internal static string RechargementCredits {
            get {
                return ResourceManager.GetString("RechargementCredits", resourceCulture);
            }
        }
        
        internal static string Resultats {
            get {
                return ResourceManager.GetString("Resultats", resourceCulture);
            }
        }
        
        internal static string StatistiquesBoules {
            get {
                return ResourceManager.GetString("StatistiquesBoules", resourceCulture);
            }
        }
        
        internal static string StatistiquesNumChance {
            get {
                return ResourceManager.GetString("StatistiquesNumChance", resourceCulture);
            }
        }
        
        internal static string Sure {
            get {
                return ResourceManager.GetString("Sure", resourceCulture);
            }
        }
        
        internal static string VousNavezPlusDeCredit {
            get {
                return ResourceManager.GetString("VousNavezPlusDeCredit", resourceCulture);
            }
        }
    }
}
