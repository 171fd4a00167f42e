/*
 * Maps a number's selection state to its button background: Base, Sélectionnée and Retirée take
 * the shared Vert, Jaune and Rouge colours, and any other state gets light grey.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using ResultatsLotoApp.Extensions;
using ResultatsLotoApp.Utils;

namespace ResultatsLotoApp.Views.Converters
{
    /// <summary>
    /// Selection button of a number: Sûre green, Oui orange, Non red, Peut-être grey.
    /// </summary>
    public class BouleSelectionBackgroundColorConverter : BaseConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-BouleSelection value counts as Aucune and gets the grey, on which the
            // text converter writes black.
            switch (value is BouleSelection ? (BouleSelection)value : BouleSelection.Aucune)
            {
                case BouleSelection.Base:
                    return Color.FromHex(Colors.Vert);
                case BouleSelection.Sélectionnée:
                    return Color.FromHex(Colors.Jaune);
                case BouleSelection.Retirée:
                    return Color.FromHex(Colors.Rouge);
            }
            return Color.FromHex("#E0E0E0");
        }
    }
}
