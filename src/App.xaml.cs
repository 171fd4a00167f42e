/*
 * Starts the app: loads the XAML resources, then shows the main page.
 */
using ResultatsLotoApp.Views;
using Xamarin.Forms;

namespace ResultatsLotoApp
{
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();

            MainPage = new MainPage();
        }
    }
}
