/*
 * Creates and keeps Unity service wrappers on request: initialize builds the ads, analytics or
 * purchasing object for the named service and stores it in a property with a private setter. Cloud
 * build and multiplayer requests change nothing.
 */
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.Purchasing;

using TW.Reactor.Single;

public enum UNITY_SERVICE : byte
{
    ADS,
    ANALYTICS,
    CLOUD_BUILD,
    IN_APP_PURCHASING,
    MULTI_PLAYER,
}

public class CUnityServiceManager : CSingletonMonobehaviour<CUnityServiceManager>
{
    /// <summary>
    /// Null until initialize gets ADS, and each such call replaces the earlier object.
    /// </summary>
    public CUnityAds ads { get; private set; }

    public CUnityAnalytics analytics { get; private set; }
    
    public CUnityInAppPurchasing inapp { get; private set; }

    public void initialize(UNITY_SERVICE service)
    {
        switch(service)
        {
            case UNITY_SERVICE.ADS:
                {
                    ads = new CUnityAds();
                }
                break;
            case UNITY_SERVICE.ANALYTICS:
                {
                    analytics = new CUnityAnalytics();
                }
                break;
            case UNITY_SERVICE.CLOUD_BUILD:
                break;
            case UNITY_SERVICE.IN_APP_PURCHASING:
                {
                    inapp = new CUnityInAppPurchasing();
                    // Purchasing is the only service also started in the same call.
                    inapp.InitializePurchasing();
                }
                break;
            case UNITY_SERVICE.MULTI_PLAYER:
                break;
        }
    }
}
