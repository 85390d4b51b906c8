// Stand-in for the ad service's API (AppodealAds.Unity.Api.Appodeal). No ad network is reached:
// initialize marks the given ad types as loaded, show prints what would be shown.
using System;

namespace AppodealAds.Unity.Api
{
    public static class Appodeal
    {
        public const int INTERSTITIAL = 1;
        public const int BANNER = 2;
        public const int BANNER_BOTTOM = 4;
        public const int REWARDED_VIDEO = 8;

        internal static int loaded;

        public static void disableLocationPermissionCheck() { }

        public static void initialize(string appKey, int adTypes) { loaded |= adTypes; }

        public static bool isLoaded(int adTypes) { return adTypes != 0 && (loaded & adTypes) == adTypes; }

        /// <summary>BANNER_BOTTOM shows the loaded banner at the bottom of the screen.</summary>
        public static bool show(int adTypes)
        {
            if (!isLoaded(adTypes == BANNER_BOTTOM ? BANNER : adTypes)) return false;
            Console.WriteLine("Ad shown: " + Describe(adTypes));
            return true;
        }

        public static void hide(int adTypes) { Console.WriteLine("Ad hidden: " + Describe(adTypes)); }

        static string Describe(int adTypes)
        {
            switch (adTypes)
            {
                case INTERSTITIAL: return "interstitial";
                case BANNER: return "banner";
                case BANNER_BOTTOM: return "banner at the bottom";
                case REWARDED_VIDEO: return "rewarded video";
                default: return "ad types " + adTypes;
            }
        }
    }
}
