using System;
using System.Globalization;
using Xamarin.Forms;
using ResultatsLotoApp.Utils;

namespace ResultatsLotoApp.Views.Converters
{
    /// <summary>
    /// Text colour of a number on the statistics of a draw: red for a chance number.
    /// </summary>
    public class NumeroChanceTexteFontConverter : BaseConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool && (bool)value ? Color.FromHex(Colors.Rouge) : Color.Black;
        }
    }
}
