/*
 * Represents one numbered ball as a serializable, observable model. It carries a selection state
 * and optional statistics, and exposes localized yes/no labels derived from them for display.
 * Changing the selection or the statistics raises property-change notifications, including one for
 * the derived selection label. Plain equality compares only the number, while EqualsDeep compares
 * only the statistics.
 */
using System;
using ResultatsLotoApp.Extensions;
using System.Runtime.Serialization;
using ResultatsLotoApp.Helpers;
using ResultatsLotoApp.Resources;

namespace ResultatsLotoApp.Models
{
    [DataContract]
    public class Boule : Helpers.ObservableObject
    {       
        public string NumChanceStr
        {
            get 
            {
                return this.IsNumeroChance? L10n.Localize(ResourceMenu.Oui): L10n.Localize(ResourceMenu.Non);
            }
        }

        /// <summary>
        /// Maps each of the four selection states to a localized label; any other enum value falls
        /// through to the empty string.
        /// </summary>
        public string BouleSelectionEtat
        {
            get 
            {
                switch(this.BouleSelection)
                {
                    case BouleSelection.Aucune:
                        return L10n.Localize(ResourceMenu.PeutEtre);
                    case BouleSelection.Retirée:
                        return L10n.Localize(ResourceMenu.Non);
                    case BouleSelection.Sélectionnée:
                        return L10n.Localize(ResourceMenu.Oui);
                    case BouleSelection.Base:
                        return L10n.Localize(ResourceMenu.Sure);
                }
                return string.Empty;
            }
        }

        [DataMember]
        BouleSelection _bouleSelection;

        public Boule()
        {
            // New balls start unselected, so BouleSelectionEtat initially shows the PeutEtre
            // label.
            _bouleSelection = BouleSelection.Aucune;
        }

        [DataMember]
        public bool? Bonne { get; set; }
        [DataMember]
        public int Numero { get; set; }
        [DataMember]
        public bool IsNumeroChance { get; set; }

        [DataMember]
        public BouleSelection BouleSelection
        {
            get { return _bouleSelection; }
            set
            { 
                _bouleSelection = value;
                OnPropertyChanged ("BouleSelection");
                OnPropertyChanged ("BouleSelectionEtat");
            }
        }

        public override string ToString()
        {
            return Numero.ToString();
        }

        [DataMember]
        StatBouleLoto _stat;
        [DataMember]
        public StatBouleLoto Stat
        {
            get
            {
                return _stat;
            }
            set
            {
                _stat = value;
                OnPropertyChanged("Stat");
            }
        }

        /// <summary>
        /// Two balls with the same Numero are equal even if their selection or statistics differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is Boule && ((Boule)obj).Numero == Numero;
        }

        /// <summary>
        /// Ignores Numero and compares only Stat; returns false if obj is not a Boule or if this
        /// ball has no Stat.
        /// </summary>
        public bool EqualsDeep(object obj)
        {
            Boule boule = obj as Boule;
            if (boule == null)
                return false;

            return Stat != null && Stat.Equals(boule.Stat);
        }
    }
}
