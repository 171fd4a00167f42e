/*
 * Lottery games listed: Loto, EuroMillions, MegaMillions and PowerBall.
 */
namespace ResultatsLotoApp.Helpers
{
    public enum GameType
    {
        Loto,
        EuroMillions,
        MegaMillions,
        PowerBall,
    }
}
