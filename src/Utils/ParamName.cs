/*
 * Keys passed to SharedParameter, such as ParamDatePeriode, SeriesJouees and ResultatsLoto, to
 * store values.
 */
namespace ResultatsLotoApp.Utils
{
    public enum ParamName
    {
        UserId,
        ParamDatePeriode,
        SeriesJouees,
        ResultatsLoto,
        LastTimePubStatsTiragesPrecedent,
        CurrentCredits,
        CreditsDepenses,
    }
}
