namespace ResultatsLotoApp.Resources {
    using System.Reflection;
    
    
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ResourceViews {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal ResourceViews() {
        }
        
        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ResultatsLotoApp.Resources.ResourceViews", typeof(ResourceViews).GetTypeInfo().Assembly);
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
        
        internal static string Actuels {
            get {
                return ResourceManager.GetString("Actuels", resourceCulture);
            }
        }
        
        internal static string AnalyseResultats {
            get {
                return ResourceManager.GetString("AnalyseResultats", resourceCulture);
            }
        }
        
        internal static string Annuler {
            get {
                return ResourceManager.GetString("Annuler", resourceCulture);
            }
        }
        
        internal static string APropos {
            get {
                return ResourceManager.GetString("APropos", resourceCulture);
            }
        }
        
        internal static string AuDernierTirage {
            get {
                return ResourceManager.GetString("AuDernierTirage", resourceCulture);
            }
        }
        
        internal static string AuTiragePrecedent {
            get {
                return ResourceManager.GetString("AuTiragePrecedent", resourceCulture);
            }
        }
        
        internal static string BouleNumero {
            get {
                return ResourceManager.GetString("BouleNumero", resourceCulture);
            }
        }
        
        internal static string BouleNumeroAvant {
            get {
                return ResourceManager.GetString("BouleNumeroAvant", resourceCulture);
            }
        }
        
        internal static string CesStats {
            get {
                return ResourceManager.GetString("CesStats", resourceCulture);
            }
        }
        
        internal static string CeTableau {
            get {
                return ResourceManager.GetString("CeTableau", resourceCulture);
            }
        }
        
        internal static string CommentCaMarche {
            get {
                return ResourceManager.GetString("CommentCaMarche", resourceCulture);
            }
        }
        
        internal static string Credits {
            get {
                return ResourceManager.GetString("Credits", resourceCulture);
            }
        }
        
        internal static string DataGridNumeroChance {
            get {
                return ResourceManager.GetString("DataGridNumeroChance", resourceCulture);
            }
        }
        
        internal static string DateDebut {
            get {
                return ResourceManager.GetString("DateDebut", resourceCulture);
            }
        }
        
        internal static string DateDuTirage {
            get {
                return ResourceManager.GetString("DateDuTirage", resourceCulture);
            }
        }
        
        internal static string DateFin {
            get {
                return ResourceManager.GetString("DateFin", resourceCulture);
            }
        }
        
        internal static string Depenseees {
            get {
                return ResourceManager.GetString("Depenseees", resourceCulture);
            }
        }
        
        internal static string Depenses {
            get {
                return ResourceManager.GetString("Depenses", resourceCulture);
            }
        }
        
        internal static string EcranGrillesAJouer {
            get {
                return ResourceManager.GetString("EcranGrillesAJouer", resourceCulture);
            }
        }
        
        internal static string EcranGrillesJouees {
            get {
                return ResourceManager.GetString("EcranGrillesJouees", resourceCulture);
            }
        }
        
        internal static string EcranMonCompte {
            get {
                return ResourceManager.GetString("EcranMonCompte", resourceCulture);
            }
        }
        
        internal static string EcranParametres {
            get {
                return ResourceManager.GetString("EcranParametres", resourceCulture);
            }
        }
        
        internal static string EcranResultat {
            get {
                return ResourceManager.GetString("EcranResultat", resourceCulture);
            }
        }
        
        internal static string EcranStatistiques {
            get {
                return ResourceManager.GetString("EcranStatistiques", resourceCulture);
            }
        }
        
        internal static string EcranStatsDescriptionColonnes {
            get {
                return ResourceManager.GetString("EcranStatsDescriptionColonnes", resourceCulture);
            }
        }
        
        internal static string ElleEtaitTombee {
            get {
                return ResourceManager.GetString("ElleEtaitTombee", resourceCulture);
            }
        }
        
        internal static string EnApprendrePlus {
            get {
                return ResourceManager.GetString("EnApprendrePlus", resourceCulture);
            }
        }
        
        internal static string EstUneAppliMobile {
            get {
                return ResourceManager.GetString("EstUneAppliMobile", resourceCulture);
            }
        }
        
        internal static string ExplicationStats {
            get {
                return ResourceManager.GetString("ExplicationStats", resourceCulture);
            }
        }
        
        internal static string FaitesAttention {
            get {
                return ResourceManager.GetString("FaitesAttention", resourceCulture);
            }
        }
        
        internal static string FlashGagnant {
            get {
                return ResourceManager.GetString("FlashGagnant", resourceCulture);
            }
        }
        
        internal static string FoisbouleApparue {
            get {
                return ResourceManager.GetString("FoisbouleApparue", resourceCulture);
            }
        }
        
        internal static string Gains {
            get {
                return ResourceManager.GetString("Gains", resourceCulture);
            }
        }
        
        internal static string GenererGrille {
            get {
                return ResourceManager.GetString("GenererGrille", resourceCulture);
            }
        }
        
        internal static string GridSeriesSelect {
            get {
                return ResourceManager.GetString("GridSeriesSelect", resourceCulture);
            }
        }
        
        internal static string GridStatHeaderMoy {
            get {
                return ResourceManager.GetString("GridStatHeaderMoy", resourceCulture);
            }
        }
        
        internal static string GridStatHeaderNb {
            get {
                return ResourceManager.GetString("GridStatHeaderNb", resourceCulture);
            }
        }
        
        internal static string GridStatHeaderNumero {
            get {
                return ResourceManager.GetString("GridStatHeaderNumero", resourceCulture);
            }
        }
        
        internal static string GridStatHeaderRet {
            get {
                return ResourceManager.GetString("GridStatHeaderRet", resourceCulture);
            }
        }
        
        internal static string GridStatHeaderRetSupMoy {
            get {
                return ResourceManager.GetString("GridStatHeaderRetSupMoy", resourceCulture);
            }
        }
        
        internal static string GridStatHeaderSelection {
            get {
                return ResourceManager.GetString("GridStatHeaderSelection", resourceCulture);
            }
        }
        
        internal static string GridStatHeaderSerie {
            get {
                return ResourceManager.GetString("GridStatHeaderSerie", resourceCulture);
            }
        }
        
        internal static string Grilles {
            get {
                return ResourceManager.GetString("Grilles", resourceCulture);
            }
        }
        
        internal static string IlContient {
            get {
                return ResourceManager.GetString("IlContient", resourceCulture);
            }
        }
        
        internal static string IlyaNTirages {
            get {
                return ResourceManager.GetString("IlyaNTirages", resourceCulture);
            }
        }
        
        internal static string IlyAUntirages {
            get {
                return ResourceManager.GetString("IlyAUntirages", resourceCulture);
            }
        }
        
        internal static string IlYAvaitUnTirage {
            get {
                return ResourceManager.GetString("IlYAvaitUnTirage", resourceCulture);
            }
        }
        
        internal static string IlYAvaitXTirages {
            get {
                return ResourceManager.GetString("IlYAvaitXTirages", resourceCulture);
            }
        }
        
        internal static string Jouees {
            get {
                return ResourceManager.GetString("Jouees", resourceCulture);
            }
        }
        
        internal static string Jouer {
            get {
                return ResourceManager.GetString("Jouer", resourceCulture);
            }
        }
        
        internal static string Le {
            get {
                return ResourceManager.GetString("Le", resourceCulture);
            }
        }
        
        internal static string LEcranFlashGagnant {
            get {
                return ResourceManager.GetString("LEcranFlashGagnant", resourceCulture);
            }
        }
        
        internal static string lEcranGrilleAJouer {
            get {
                return ResourceManager.GetString("lEcranGrilleAJouer", resourceCulture);
            }
        }
        
        internal static string lEcranGrillesJouees {
            get {
                return ResourceManager.GetString("lEcranGrillesJouees", resourceCulture);
            }
        }
        
        internal static string lEcranMonCompte {
            get {
                return ResourceManager.GetString("lEcranMonCompte", resourceCulture);
            }
        }
        
        internal static string lEcranParametresPermets {
            get {
                return ResourceManager.GetString("lEcranParametresPermets", resourceCulture);
            }
        }
        
        internal static string LEcranResultat {
            get {
                return ResourceManager.GetString("LEcranResultat", resourceCulture);
            }
        }
        
        internal static string LeRetardCorrespond {
            get {
                return ResourceManager.GetString("LeRetardCorrespond", resourceCulture);
            }
        }
        
        internal static string LesBoules1a22 {
            get {
                return ResourceManager.GetString("LesBoules1a22", resourceCulture);
            }
        }
        
        internal static string LesEcransStatistique {
            get {
                return ResourceManager.GetString("LesEcransStatistique", resourceCulture);
            }
        }
        
        internal static string LienRisques {
            get {
                return ResourceManager.GetString("LienRisques", resourceCulture);
            }
        }
        
        internal static string Moy {
            get {
                return ResourceManager.GetString("Moy", resourceCulture);
            }
        }
        
        internal static string MoyenneSerie {
            get {
                return ResourceManager.GetString("MoyenneSerie", resourceCulture);
            }
        }
        
        internal static string Nb {
            get {
                return ResourceManager.GetString("Nb", resourceCulture);
            }
        }
        
        internal static string NbFoisOuBouleApparue {
            get {
                return ResourceManager.GetString("NbFoisOuBouleApparue", resourceCulture);
            }
        }
        
        internal static string Non {
            get {
                return ResourceManager.GetString("Non", resourceCulture);
            }
        }
        
        internal static string Numero {
            get {
                return ResourceManager.GetString("Numero", resourceCulture);
            }
        }
        
        internal static string NumeroDeLaBoule {
            get {
                return ResourceManager.GetString("NumeroDeLaBoule", resourceCulture);
            }
        }
        
        internal static string Ok {
            get {
                return ResourceManager.GetString("Ok", resourceCulture);
            }
        }
        
        internal static string OuGenererSurVosStats {
            get {
                return ResourceManager.GetString("OuGenererSurVosStats", resourceCulture);
            }
        }
        
        internal static string Oui {
            get {
                return ResourceManager.GetString("Oui", resourceCulture);
            }
        }
        
        internal static string PeutEtre {
            get {
                return ResourceManager.GetString("PeutEtre", resourceCulture);
            }
        }
        
        internal static string PourChaqueBoules {
            get {
                return ResourceManager.GetString("PourChaqueBoules", resourceCulture);
            }
        }
        
        internal static string RegarderUnePubPour5Credits {
            get {
                return ResourceManager.GetString("RegarderUnePubPour5Credits", resourceCulture);
            }
        }
        
        internal static string Regenerer {
            get {
                return ResourceManager.GetString("Regenerer", resourceCulture);
            }
        }
        
        internal static string Resultat {
            get {
                return ResourceManager.GetString("Resultat", resourceCulture);
            }
        }
        
        internal static string Ret {
            get {
                return ResourceManager.GetString("Ret", resourceCulture);
            }
        }
        
        internal static string RetardInhabituel {
            get {
                return ResourceManager.GetString("RetardInhabituel", resourceCulture);
            }
        }
        
        internal static string RetMoy {
            get {
                return ResourceManager.GetString("RetMoy", resourceCulture);
            }
        }
        
        internal static string Selection {
            get {
                return ResourceManager.GetString("Selection", resourceCulture);
            }
        }
        
        internal static string SelectionnerPeriodeAAnalyser {
            get {
                return ResourceManager.GetString("SelectionnerPeriodeAAnalyser", resourceCulture);
            }
        }
        
        internal static string Serie {
            get {
                return ResourceManager.GetString("Serie", resourceCulture);
            }
        }
        
        internal static string SimulationsEnEuro {
            get {
                return ResourceManager.GetString("SimulationsEnEuro", resourceCulture);
            }
        }
        
        internal static string StatsAvantTirage {
            get {
                return ResourceManager.GetString("StatsAvantTirage", resourceCulture);
            }
        }
        
        internal static string Sur {
            get {
                return ResourceManager.GetString("Sur", resourceCulture);
            }
        }
        
        internal static string Valider {
            get {
                return ResourceManager.GetString("Valider", resourceCulture);
            }
        }
        
        internal static string VoulezVousRegarderPub {
            get {
                return ResourceManager.GetString("VoulezVousRegarderPub", resourceCulture);
            }
        }
        
        internal static string VousAvezGagner {
            get {
                return ResourceManager.GetString("VousAvezGagner", resourceCulture);
            }
        }
        
        internal static string VousDevezDabordUneFois {
            get {
                return ResourceManager.GetString("VousDevezDabordUneFois", resourceCulture);
            }
        }
        
        internal static string VousEtesSur {
            get {
                return ResourceManager.GetString("VousEtesSur", resourceCulture);
            }
        }
        
        internal static string VousNavezPasAnalyser {
            get {
                return ResourceManager.GetString("VousNavezPasAnalyser", resourceCulture);
            }
        }
        
        internal static string VousPensez2 {
            get {
                return ResourceManager.GetString("VousPensez2", resourceCulture);
            }
        }
        
        internal static string VousPensezQue {
            get {
                return ResourceManager.GetString("VousPensezQue", resourceCulture);
            }
        }
    }
}
