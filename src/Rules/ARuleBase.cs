using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ResultatsLotoApp.Helpers;
namespace ResultatsLotoApp.Rules
{
    public abstract class ARuleBase
    {
        public GameRules Rules { get; set; }
    }
}
