// Stand-in for the ad networks: no ad is shown, each call prints the ad it stands for.
using System;

public class AdsManager
{
    public static readonly AdsManager Instance = new AdsManager();

    public void ShowAdmobNative()
    {
        Console.WriteLine("[ad] AdMob native ad");
    }

    public void ShowAppLovinInterstitial()
    {
        Console.WriteLine("[ad] AppLovin interstitial");
    }

    public void ShowUnityAds()
    {
        Console.WriteLine("[ad] Unity Ads interstitial");
    }
}
