using Xamarin.Forms;

namespace ResultatsLotoApp
{
    /// <summary>
    /// The ad banner at the foot of the pages; the phone's renderer draws the ad into it.
    /// </summary>
    public class AdControlView : View
    {
    }
}
