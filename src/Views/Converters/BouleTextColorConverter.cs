using System;
using System.Globalization;
using Xamarin.Forms;
using ResultatsLotoApp.Models;
using ResultatsLotoApp.Utils;

namespace ResultatsLotoApp.Views.Converters
{
    /// <summary>
    /// A number of a played grid: green when the draw holds it, red when it does not, black before the draw.
    /// </summary>
    public class BouleTextColorConverter : BaseConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var boule = value as Boule;
            if (boule == null || !boule.Bonne.HasValue)
            {
                return Color.Black;
            }

            return Color.FromHex(boule.Bonne.Value ? Colors.Vert : Colors.Rouge);
        }
    }
}
