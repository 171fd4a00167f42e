/*
 * Ad contract: one stats-screen ad call and an awaited credits ad returning bool.
 */
namespace ResultatsLotoApp.Interfaces
{
    using System.Threading.Tasks;

    public interface IMyAdmobs
    {
        void ShowPubStatsTiragesPrecedent();
        Task<bool> ShowPubToGetCredits();
    }
}
