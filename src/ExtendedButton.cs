/*
 * Gives a Xamarin.Forms button an integer and a string identifier, stored as bindable properties
 * so XAML bindings and code share one value.
 */
using Xamarin.Forms;

namespace ResultatsLotoApp
{
    public class ExtendedButton : Button
    {
        public int Identifiant { get { return (int)GetValue(IdentifiantProperty); } set { SetValue(IdentifiantProperty, value); } }
        /// <summary>
        /// Unset, the integer reads back as 1 and the string, below, as empty.
        /// </summary>
        public static readonly BindableProperty IdentifiantProperty =
          BindableProperty.Create("Identifiant", typeof(int), typeof(ExtendedButton), 1);

        public string StringIdentifiant { get { return (string)GetValue(StringIdentifiantProperty); } set { SetValue(StringIdentifiantProperty, value); } }
        public static readonly BindableProperty StringIdentifiantProperty =
          BindableProperty.Create("StringIdentifiant", typeof(string), typeof(ExtendedButton), string.Empty);
    }
}
