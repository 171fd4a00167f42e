/*
 * Decides whether viewing a past draw's statistics must first be gated by an ad, through one
 * lazily created shared instance. Paid rules never gate; otherwise the stored last-shown time
 * decides.
 */
using ResultatsLotoApp.Helpers;
using System;

namespace ResultatsLotoApp.Utils
{
    public class AdsManager
    {
        private static AdsManager _manager;

        public static AdsManager Instance
        {
            get
            {
                if (_manager == null)
                {
                    _manager = new AdsManager();
                }

                return _manager;
            }
        }

        public bool ShowPubStatsTiragesPrecedent()
        {
            if (GameRules.GetRules().IsPayant)
            {
                return false;
            }


            // Null when nothing was ever stored, which gates. Shown yesterday 23:00 and checked
            // today 08:00: the dates differ, so true. Shown today 07:00: false.
            DateTime? lastTimePubShown = SharedParameter<DateTime?>.GetParamValue(ParamName.LastTimePubStatsTiragesPrecedent, null);
            
            //on compare avec la date du jour pour l'affichage d'une pub par jour 
            if ((lastTimePubShown == null) || (lastTimePubShown.HasValue && lastTimePubShown.Value.Date < DateTime.Now.Date))
            {
                return true;
            }

            return false;
        }
    }
}
