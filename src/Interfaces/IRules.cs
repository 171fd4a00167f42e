/*
 * Contract that gives the game rules currently in use as GameRules.
 */
namespace ResultatsLotoApp.Interfaces
{
    using ResultatsLotoApp.Helpers;

    public interface IRules
    {
        GameRules GetCurrentRules();
    }
}
