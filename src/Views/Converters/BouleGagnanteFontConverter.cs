using System;
using System.Globalization;
using Xamarin.Forms;
using ResultatsLotoApp.Models;

namespace ResultatsLotoApp.Views.Converters
{
    /// <summary>
    /// A number of a played grid that the draw holds is shown in bold.
    /// </summary>
    public class BouleGagnanteFontConverter : BaseConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var boule = value as Boule;
            return boule != null && (boule.Bonne ?? false) ? Font.Default.WithAttributes(FontAttributes.Bold) : Font.Default;
        }
    }
}
