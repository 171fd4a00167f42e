/*
 * Selection states of a ball: Base, Sélectionnée, Aucune and Retirée.
 */
namespace ResultatsLotoApp.Extensions
{
    public enum BouleSelection
    {
        Base,
        Sélectionnée,
        Aucune,
        Retirée
    }
}
