using System;
using System.Globalization;
using Xamarin.Forms;
using ResultatsLotoApp.Utils;

namespace ResultatsLotoApp.Views.Converters
{
    /// <summary>
    /// Jouer / Annuler button of a grid: green once the grid is played, else grey.
    /// </summary>
    public class BoutonSelectionBackgroundColorConverter : BaseConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool && (bool)value ? Color.FromHex(Colors.Vert) : Color.FromHex("#E0E0E0");
        }
    }
}
