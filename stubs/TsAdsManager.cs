// Stand-in for the ads and store service: each call prints one line saying what it would show.
// No network, no ad is shown and nothing is bought.
using System;

public static class TsAdsManager
{
    public static void ShowAdmobInterstitial()
    {
        Console.WriteLine("TsAdsManager: an interstitial ad would show here");
    }

    public static void ShowChartboost()
    {
        Console.WriteLine("TsAdsManager: a Chartboost ad would show here");
    }

    public static void RateUs()
    {
        Console.WriteLine("TsAdsManager: the store's rate page would open here");
    }
}
