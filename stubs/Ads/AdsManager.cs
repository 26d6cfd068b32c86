// Stand-in for the ad SDK's own manager (SdkTools.AdsManager), handing on to the interstitial
// stand-in, so its loads and shows are reported through DCGInterstitialAds' events.
namespace SdkTools
{
    public class AdsManager
    {
        const string ObjectName = "AdsManager";
        static AdsManager instance;

        public static AdsManager Instance
        {
            get { return instance ?? (instance = new AdsManager()); }
        }

        public void Init()
        {
            DCGAds.InitializeSDK(ObjectName, string.Empty, string.Empty, string.Empty, string.Empty);
        }

        public void LoadInterstitialAds(string slotId)
        {
            DCGInterstitialAds.LoadAd(ObjectName, slotId);
        }

        public void ShowInterstitialAds(string slotId)
        {
            DCGInterstitialAds.ShowAd(ObjectName, slotId);
        }
    }
}
