/*
 * Abstract base for rule providers: it holds a GameRules value in a settable property and
 * GetCurrentRules returns it unchanged.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ResultatsLotoApp.Helpers;
using ResultatsLotoApp.Interfaces;
namespace ResultatsLotoApp.Rules
{
    public abstract class ARuleBase : IRules
    {
        public GameRules Rules { get; set; }

        public GameRules GetCurrentRules()
        {
            return Rules;
        }
    }
}
