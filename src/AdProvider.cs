/*
 * Contract for an ad source with separate interstitial and video flows: Init, then load, check
 * readiness and show, with load completion and finish reported through bool events. It also
 * reports which provider backs each flow and the platforms it supports.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public enum M_InterstitialProvider
{
    None,
    AdMob,
    iAd,
    Chartboost
}

public enum M_VideoProvider
{
    None,
    UnityAds,
    Vungle,
    AdColony,
    Chartboost
}

public interface AdProvider
{
    void Init();

    event Action<bool> OnInterstitialFinished;
    event Action<bool> OnInterstitialLoadComplete;

    void LoadInterstitial();
    void ShowInterstitial();

    bool IsInterstitialReady { get; }

    event Action<bool> OnVideoFinished;
    event Action<bool> OnVideoLoadComplete;

    void LoadVideo();
    void ShowVideo();

    bool IsVideoReady { get; }

    M_InterstitialProvider InterstitialProvider { get; }
    M_VideoProvider VideoProvider { get; }

    List<RuntimePlatform> AvaliablePlatfroms { get; }
}
