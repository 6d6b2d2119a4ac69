// Stand-in for the AdMob ad service (a plain stand-in, not its plugin): loads and shows an
// interstitial and shows a banner once it is given its ad ids, and says so on the console.
using System;

namespace admob
{
    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public static class AdPosition
    {
        public const int TOP_CENTER = 1;
    }

    public class Admob
    {
        static Admob instance;
        string bannerId, interstitialId;
        bool interstitialReady;

        public static Admob Instance() { return instance ?? (instance = new Admob()); }

        public void initAdmob(string bannerID, string fullID)
        {
            bannerId = bannerID;
            interstitialId = fullID;
        }

        // Without ids from initAdmob there is nothing to load or show.
        public void loadInterstitial()
        {
            if (interstitialId == null) return;
            interstitialReady = true;
            Console.WriteLine("Ad: interstitial " + interstitialId + " loaded");
        }

        public bool isInterstitialReady() { return interstitialReady; }

        public void showInterstitial()
        {
            interstitialReady = false;
            Console.WriteLine("Ad: interstitial " + interstitialId + " shown");
        }

        public void showBannerRelative(AdSize size, int position, int marginY)
        {
            if (bannerId != null) Console.WriteLine("Ad: banner " + bannerId + " shown");
        }
    }
}
