using System;
using System.Globalization;
using Xamarin.Forms;

namespace ResultatsLotoApp.Views.Converters
{
    /// <summary>
    /// Jouer / Annuler button text: white once the grid is played, else black.
    /// </summary>
    public class BoutonSelectionTextColorConverter : BaseConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool && (bool)value ? Color.White : Color.Black;
        }
    }
}
