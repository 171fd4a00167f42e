/*
 * Holds one draw or one grid of numbers, serialised by data contract: its balls, lucky numbers,
 * draw date, winners and prizes per rank, and a text key. Subclasses either parse a draw line or
 * take chosen numbers, and they supply _Gains, which GetGains converts from the game's source
 * currency region. Whether a grid is played lives in IsSelected. Its setter also updates the Play
 * or Cancel label bound to SerieSelectionEtat.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using ResultatsLotoApp.Helpers;
using ResultatsLotoApp.Resources;

namespace ResultatsLotoApp.Models
{
    [DataContract]
    public abstract class ResultatBase : ObservableObject
    {
        [DataMember]
        public DateTime _dateCreation;

        private bool _isSelected;

        /// <summary>
        /// Used by subclass constructors that fill the fields themselves, such as those that parse
        /// a draw line.
        /// </summary>
        protected ResultatBase()
        {
        }

        protected ResultatBase(List<Boule> boules, List<Boule> numerosChance)
        {
            _dateCreation = DateTime.Now;
            Boules = boules;
            NumerosChance = numerosChance;
            // Runs last because the key is built from the lists set just above; DateTirage is
            // still null here, so the key has no date part.
            RefreshIdentifiant();
        }

        [DataMember]
        public DateTime? DateTirage { get; set; }

        [DataMember]
        public List<Boule> Boules { get; set; }

        [DataMember]
        public List<Boule> NumerosChance { get; set; }

        [DataMember]
        public List<int> NbGagnantParRang { get; set; }

        [DataMember]
        public List<double> GainsParRang { get; set; }

        [DataMember]
        public bool ResultatTirageVerified { get; set; }

        [DataMember]
        public string UniqueIdentifiant { get; set; }

        /// <summary>
        /// Each of these gives null when the list is null or too short, since ElementAtOrDefault
        /// returns null past the end rather than throwing.
        /// </summary>
        public Boule Boule1 { get { return Boules?.ElementAtOrDefault(0); } }

        public Boule Boule2 { get { return Boules?.ElementAtOrDefault(1); } }

        public Boule Boule3 { get { return Boules?.ElementAtOrDefault(2); } }

        public Boule Boule4 { get { return Boules?.ElementAtOrDefault(3); } }

        public Boule Boule5 { get { return Boules?.ElementAtOrDefault(4); } }

        /// <summary>
        /// A game with a single lucky number leaves NumeroChance2 null.
        /// </summary>
        public Boule NumeroChance { get { return NumerosChance?.ElementAtOrDefault(0); } }

        public Boule NumeroChance2 { get { return NumerosChance?.ElementAtOrDefault(1); } }

        [DataMember]
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                // Both names are raised because SerieSelectionEtat is computed from IsSelected.
                OnPropertyChanged("IsSelected");
                OnPropertyChanged("SerieSelectionEtat");
            }
        }

        public string SerieSelectionEtat
        {
            get { return L10n.Localize(IsSelected ? ResourceViews.Annuler : ResourceViews.Jouer); }
        }

        /// <summary>
        /// The date of a draw, or of the draw a played grid was checked against; a grid not yet
        /// drawn shows its cancel button instead.
        /// </summary>
        public bool ShowDate { get { return DateTirage.HasValue; } }

        public bool ShowCancelButton { get { return !ShowDate; } }

        /// <summary>
        /// Empty when there is no draw date.
        /// </summary>
        public string DateTirageStr { get { return DateTirage.HasValue ? DateTirage.Value.ToString("dd/MM/yyyy") : string.Empty; } }

        /// <summary>
        /// The numbers, then the draw date once it is set, so a played grid stops matching the
        /// suggestions with the same numbers after it has been checked against a draw.
        /// </summary>
        public void RefreshIdentifiant()
        {
            // Each Boule is written with its ToString and joined with "-", the two lists are split
            // by "*", and the date part starts with "@". Both lists must be set, because
            // string.Join throws on a null list.
            UniqueIdentifiant = string.Join("-", Boules) + "*" + string.Join("-", NumerosChance)
                + (DateTirage.HasValue ? "@" + DateTirage.Value.ToString("yyyyMMdd") : string.Empty);
        }

        public double GetGains()
        {
            // _Gains gives the prize as the game states it, and it is passed to
            // L10n.ConvertToRegion with the game's SourceCurrencyRegion.
            return L10n.ConvertToRegion(GameRules.GetRules().SourceCurrencyRegion, _Gains());
        }

        /// <summary>
        /// Each game maps its count of good numbers to a prize rank here.
        /// </summary>
        protected abstract double _Gains();
    }
}
