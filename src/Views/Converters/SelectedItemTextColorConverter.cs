using System;
using System.Globalization;
using Xamarin.Forms;
using ResultatsLotoApp.Helpers;

namespace ResultatsLotoApp.Views.Converters
{
    /// <summary>
    /// Menu row text: white on a dark selected row, else black.
    /// </summary>
    public class SelectedItemTextColorConverter : BaseConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool && (bool)value && GameRules.GetRules().ColorSelectedItemMenu == "white" ? Color.White : Color.Black;
        }
    }
}
