// Stand-in for the Chartboost SDK (ads): caching and showing an ad only print what the ad would do.
using UnityEngine;

namespace ChartboostSDK
{
    public class CBLocation
    {
        readonly string _name;
        CBLocation(string name) { _name = name; }
        public static readonly CBLocation Default = new CBLocation("Default");
        public override string ToString() { return _name; }
    }

    public static class Chartboost
    {
        /// <summary>
        /// These only log, while the real SDK loads and displays ads.
        /// </summary>
        public static void cacheInterstitial(CBLocation location) { Debug.Log("Chartboost: interstitial cached at " + location); }
        public static void cacheRewardedVideo(CBLocation location) { Debug.Log("Chartboost: rewarded video cached at " + location); }
        public static void showInterstitial(CBLocation location) { Debug.Log("Chartboost: interstitial shown at " + location); }
        public static void showRewardedVideo(CBLocation location) { Debug.Log("Chartboost: rewarded video shown at " + location); }
    }
}
