// Stand-in for the Plugin.MtAdmob ad banner (an ad service, not served here): an empty view that shows no ad.
using Xamarin.Forms;

namespace MarcTron.Plugin.Controls
{
    public class MTAdView : View
    {
        public string AdsId { get; set; }
    }
}
