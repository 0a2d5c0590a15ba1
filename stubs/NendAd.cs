// Stand-in for the nend ad SDK (NendUnityPlugin.AD): ads are not rebuilt here, so Show only says
// that an interstitial ad would show.
using System;

namespace NendUnityPlugin.AD
{
    public class NendAdInterstitial
    {
        public static NendAdInterstitial Instance { get; } = new NendAdInterstitial();

        public void Load(string apiKey, string spotId)
        {
        }

        public void Show() => Console.WriteLine("[ad] an interstitial ad would show here");
    }
}
