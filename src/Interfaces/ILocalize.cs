/*
 * Platform contract for reading the current culture and changing the locale.
 */
namespace ResultatsLotoApp.Interfaces
{
    using System.Globalization;

    public interface ILocalize
    {
        CultureInfo GetCurrentCultureInfo();

        void SetLocale(CultureInfo ci);
    }
}
