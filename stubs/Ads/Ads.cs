// Stand-in for the ad SDKs (Chartboost, Google Mobile Ads): no ad network here, each call prints
// what it would show; AdSize, AdRequest and AdFailedToLoadEventArgs are the types IBannerClient names.
using System;
using UnityEngine;

public class ChartboostExample : MonoBehaviour
{
    public void CacheInter()
    {
        Console.WriteLine("ad: interstitial cached");
    }

    public void ShowInter()
    {
        Console.WriteLine("ad: interstitial shown");
    }
}

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public void ShowBanner()
    {
        Console.WriteLine("ad: banner shown");
    }
}

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
    }

    public class AdRequest
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }
}
