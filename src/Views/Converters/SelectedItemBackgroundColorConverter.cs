using System;
using System.Globalization;
using Xamarin.Forms;
using ResultatsLotoApp.Helpers;

namespace ResultatsLotoApp.Views.Converters
{
    /// <summary>
    /// Menu row: a selected row is dark when the game's menu shows white text and icons, else light grey.
    /// </summary>
    public class SelectedItemBackgroundColorConverter : BaseConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is bool) || !(bool)value)
            {
                return Color.Transparent;
            }

            return Color.FromHex(GameRules.GetRules().ColorSelectedItemMenu == "white" ? "#616161" : "#D6D6D6");
        }
    }
}
