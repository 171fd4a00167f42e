using System;
using System.Globalization;
using Xamarin.Forms;
using ResultatsLotoApp.Extensions;

namespace ResultatsLotoApp.Views.Converters
{
    /// <summary>
    /// Selection button text: black on the grey of Peut-être, else white.
    /// </summary>
    public class BouleSelectionTextColorConverter : BaseConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is BouleSelection && (BouleSelection)value != BouleSelection.Aucune ? Color.White : Color.Black;
        }
    }
}
