// Stand-in for MarcTron.Plugin (AdMob views, not served here): the ad service is not rebuilt; the
// banner is an empty view.
using Xamarin.Forms;

namespace MarcTron.Plugin.Controls
{
    public class MTAdView : View
    {
        public string AdsId { get; set; }
    }
}
