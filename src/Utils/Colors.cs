/*
 * Three named colour constants, kept as hex RGB strings for shared use.
 */
namespace ResultatsLotoApp.Utils
{
    public class Colors
    {
        public const string Rouge = "#e53935";
        public const string Vert = "#43A047";
        public const string Jaune = "#FB8C00";
    }
}
