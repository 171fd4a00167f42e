/*
 * Backs the settings screen that picks which draws later analyses use: either the latest N draws
 * from a preset list, or every draw between two dates. The constructor rebuilds the screen from
 * the period stored in DataContext. ValiderParametres checks the choice against the current
 * results and writes a period back to that same DataContext property. Changing IsAnalyseDates also
 * refreshes the bound IsAnalyseNTirages and LegendLabel.
 */
using ResultatsLotoApp.Data;
using ResultatsLotoApp.Helpers;
using ResultatsLotoApp.Models;
using ResultatsLotoApp.Resources;
using ResultatsLotoApp.Utils;
using System;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
using System.Collections.ObjectModel;
using System.Collections.Generic;

namespace ResultatsLotoApp.ViewModels
{
    public class OptionViewModel : BaseViewModel
    {
        private bool _IsAnalyseDates;

        /// <summary>
        /// In date mode this can hold the stored period rather than one of the presets in
        /// DatesPeriode.
        /// </summary>
        DatePeriode selectedDatePeriode;
       
        public DateTime MaxiDate { get; set; }

        public DateTime MiniDate { get; set; }

        public DateTime DateDebut { get; set; }

        public DateTime DateFin { get; set; }

        public ICommand ValiderCommand { get; set; }
        public ObservableCollection<DatePeriode> DatesPeriode { get; set; }

        /// <summary>
        /// Raising the two derived names here is what updates the inverse flag and the legend text
        /// on screen, since neither has a setter of its own.
        /// </summary>
        public bool IsAnalyseDates
        {
            get
            {
                return _IsAnalyseDates;
            }
            set
            {
                _IsAnalyseDates = value;
                OnPropertyChanged("IsAnalyseDates");
                OnPropertyChanged("IsAnalyseNTirages");
                OnPropertyChanged("LegendLabel");
            }
        }

        public bool IsAnalyseNTirages
        {
            get
            {
                return !IsAnalyseDates;
            }
        }

        public DatePeriode SelectedDatePeriode
        {
            get
            {
                return selectedDatePeriode;
            }
            set
            {
                selectedDatePeriode = value;
                OnPropertyChanged("SelectedDatePeriode");
            }
        }

        public string LegendLabel
        {
            get
            {
                return IsAnalyseDates ? L10n.Localize(Resource1.Entre2Dates) : L10n.Localize(Resource1.SurUnNombreDeTirages);
            }
        }

        public OptionViewModel()
        {
            Title = L10n.Localize(ResourceMenu.Parametres);

            var list = new List<DatePeriode>();
         
            list.Add(new DatePeriode() { Name = string.Format(L10n.Localize(Resource1.LesXDerniers), 30), NbTirages = 30 });
            list.Add(new DatePeriode() { Name = string.Format(L10n.Localize(Resource1.LesXDerniers), 60), NbTirages = 60 });
            list.Add(new DatePeriode() { Name = string.Format(L10n.Localize(Resource1.LesXDerniers), 90), NbTirages = 90 });
            // NbTirages 0 is the 'all draws' marker, which ValiderParametres reads as no limit.
            list.Add(new DatePeriode() { Name = L10n.Localize(Resource1.Tous), NbTirages = 0 });
            DatesPeriode = new ObservableCollection<DatePeriode>(list);

            var datePeriode = DataContext.Instance.DatePeriode;
            IsAnalyseDates = datePeriode.IsAnalyseDates;

            MaxiDate = DateTime.Now;
            MiniDate = DataContext.Instance.GetMinDate();
            
            if (!IsAnalyseDates)
            {
                // Picks the preset whose count matches the stored one; an unmatched count leaves
                // no preset selected. The date pickers fall back to the whole available range.
                SelectedDatePeriode = DatesPeriode.FirstOrDefault(d => d.NbTirages == datePeriode.NbTirages);
                
                DateDebut = MiniDate;
                DateFin = MaxiDate;
            }

            else
            {
                SelectedDatePeriode = datePeriode;
                DateFin = datePeriode.DateFin;
                DateDebut = datePeriode.DateDebut;
            }
       
            ValiderCommand = new Command(ValiderParametres);
        }

        public void ValiderParametres()
        {
            var resultats = DataContext.Instance.ResultatsCourants;
            var datePeriode = SelectedDatePeriode;

            if (IsAnalyseDates)
            {
                // Both bounds are inclusive and undated draws are left out. If nothing falls
                // inside, the user is told and the stored period stays unchanged.
                int nbTirages = resultats.Where(r => r.DateTirage.HasValue)
                    .Where(r => r.DateTirage.Value >= DateDebut && r.DateTirage.Value <= DateFin).Count();

                if (nbTirages == 0)
                {
                    Core.Notifier(L10n.Localize(Resource1.AucunResultat));
                    
                    return;
                }

                // A period of its own, so that the preset still chosen keeps its number of draws.
                datePeriode = new DatePeriode();
                datePeriode.DateDebut = DateDebut;
                datePeriode.DateFin = DateFin;

                datePeriode.IsAnalyseDates = true;
                datePeriode.NbTirages = 0;
            }

            else
            {
                // A count of 0 keeps every result; otherwise only the most recent ones are kept.
                // With preset 30 and 100 results, the 30 latest draws remain, and their oldest and
                // newest dates become the period bounds.
                IEnumerable<ResultatBase> resultatsFiltered = SelectedDatePeriode.NbTirages == 0 ? resultats :
                    resultats.OrderByDescending(r => r.DateTirage).Take(SelectedDatePeriode.NbTirages);
                      
                // Min and Max give null when no kept draw has a date, so the bound falls back to
                // now. The preset object itself is updated and stored, so DataContext holds the
                // same instance as the list entry.
                SelectedDatePeriode.DateDebut = resultatsFiltered.Min(r => r.DateTirage)  ?? DateTime.Now;
                SelectedDatePeriode.DateFin = resultatsFiltered.Max(r => r.DateTirage) ?? DateTime.Now;

                SelectedDatePeriode.IsAnalyseDates = false;
            }

            DataContext.Instance.DatePeriode = datePeriode;
            
            Core.Notifier(L10n.Localize(Resource1.LesParametresOntBienEtePrisEnCompte));
        }
    }
}
