/*
 * Adds to a Xamarin.Forms switch the same integer and string identifiers as the extended button,
 * as bindable properties shared by bindings and code.
 */
using Xamarin.Forms;

namespace ResultatsLotoApp
{
    public class ExtendedSwitch : Switch
    {
        public int Identifiant { get { return (int)GetValue(IdentifiantProperty); } set { SetValue(IdentifiantProperty, value); } }
        /// <summary>
        /// Unset, the integer reads as 1, not 0, and the string below reads as empty, not null.
        /// </summary>
        public static readonly BindableProperty IdentifiantProperty =
          BindableProperty.Create("Identifiant", typeof(int), typeof(ExtendedSwitch), 1);

        public string StringIdentifiant { get { return (string)GetValue(StringIdentifiantProperty); } set { SetValue(StringIdentifiantProperty, value); } }
        public static readonly BindableProperty StringIdentifiantProperty =
          BindableProperty.Create("StringIdentifiant", typeof(string), typeof(ExtendedSwitch), string.Empty);
    }
}
