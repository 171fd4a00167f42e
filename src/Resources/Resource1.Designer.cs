namespace ResultatsLotoApp.Resources {
    using System.Reflection;


    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resource1 {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resource1() {
        }
        
        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ResultatsLotoApp.Resources.Resource1", typeof(Resource1).GetTypeInfo().Assembly);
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
        
        internal static string ApparaissentIciToutesLesBoules {
            get {
                return ResourceManager.GetString("ApparaissentIciToutesLesBoules", resourceCulture);
            }
        }
        
        internal static string AucunFlash {
            get {
                return ResourceManager.GetString("AucunFlash", resourceCulture);
            }
        }
        
        internal static string AucunResultat {
            get {
                return ResourceManager.GetString("AucunResultat", resourceCulture);
            }
        }
        
        internal static string BienvenueSur {
            get {
                return ResourceManager.GetString("BienvenueSur", resourceCulture);
            }
        }
        
        internal static string CetEcranAffiche {
            get {
                return ResourceManager.GetString("CetEcranAffiche", resourceCulture);
            }
        }
        
        internal static string CetEcranRepresente {
            get {
                return ResourceManager.GetString("CetEcranRepresente", resourceCulture);
            }
        }
        
        internal static string Entre2Dates {
            get {
                return ResourceManager.GetString("Entre2Dates", resourceCulture);
            }
        }
        
        internal static string GrilleJouees {
            get {
                return ResourceManager.GetString("GrilleJouees", resourceCulture);
            }
        }
        
        internal static string GrillesAJouer {
            get {
                return ResourceManager.GetString("GrillesAJouer", resourceCulture);
            }
        }
        
        internal static string IlFautSelectionnerAuMoins {
            get {
                return ResourceManager.GetString("IlFautSelectionnerAuMoins", resourceCulture);
            }
        }
        
        internal static string LesParametresOntBienEtePrisEnCompte {
            get {
                return ResourceManager.GetString("LesParametresOntBienEtePrisEnCompte", resourceCulture);
            }
        }
        
        internal static string LesXDerniers {
            get {
                return ResourceManager.GetString("LesXDerniers", resourceCulture);
            }
        }
        
        internal static string Mars2017 {
            get {
                return ResourceManager.GetString("Mars2017", resourceCulture);
            }
        }
        
        internal static string ModifierDatesAnalyse {
            get {
                return ResourceManager.GetString("ModifierDatesAnalyse", resourceCulture);
            }
        }
        
        internal static string NumChance {
            get {
                return ResourceManager.GetString("NumChance", resourceCulture);
            }
        }
        
        internal static string Parametres {
            get {
                return ResourceManager.GetString("Parametres", resourceCulture);
            }
        }
        
        internal static string SelectionnerBoules {
            get {
                return ResourceManager.GetString("SelectionnerBoules", resourceCulture);
            }
        }
        
        internal static string SelectionnerLesBoules {
            get {
                return ResourceManager.GetString("SelectionnerLesBoules", resourceCulture);
            }
        }
        
        internal static string Septembre2016 {
            get {
                return ResourceManager.GetString("Septembre2016", resourceCulture);
            }
        }
        
        internal static string StatistiquesAvantTirage {
            get {
                return ResourceManager.GetString("StatistiquesAvantTirage", resourceCulture);
            }
        }
        
        internal static string Statistiquesboules {
            get {
                return ResourceManager.GetString("Statistiquesboules", resourceCulture);
            }
        }
        
        internal static string StatistiquesChance {
            get {
                return ResourceManager.GetString("StatistiquesChance", resourceCulture);
            }
        }
        
        internal static string SurUnNombreDeTirages {
            get {
                return ResourceManager.GetString("SurUnNombreDeTirages", resourceCulture);
            }
        }
        
        internal static string Tous {
            get {
                return ResourceManager.GetString("Tous", resourceCulture);
            }
        }
        
        internal static string TousTiragesApparaissent {
            get {
                return ResourceManager.GetString("TousTiragesApparaissent", resourceCulture);
            }
        }
        
        internal static string UneErreurEstSurvenue {
            get {
                return ResourceManager.GetString("UneErreurEstSurvenue", resourceCulture);
            }
        }
        
        internal static string VousNePouvezSelectionnerQue {
            get {
                return ResourceManager.GetString("VousNePouvezSelectionnerQue", resourceCulture);
            }
        }
    }
}
