/*
 * Wraps Unity Ads for a single rewarded placement. initialize starts the SDK only when the
 * platform supports it and it is not yet initialized. is_ready and ShowRewardedAd both check that
 * placement, and each show result goes to the CVideoAdManager singleton.
 */
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.Advertisements;

public class CUnityAds
{
    private readonly string VIDEO_ZONE = "rewardedVideo";

	public CUnityAds() { }
	public void initialize()
	{
		if ( Advertisement.isSupported && !Advertisement.isInitialized )
		{
			Advertisement.Initialize( Advertisement.gameId );
		}
	}
	public bool is_ready()
	{
		return Advertisement.IsReady( VIDEO_ZONE );
	}
    public void ShowRewardedAd()
    {
        // If the placement is not ready, the call only logs, so no result callback fires and the
        // manager is never notified.
        if (Advertisement.IsReady(VIDEO_ZONE))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show(VIDEO_ZONE, options);
        }
        else
        {
            Debug.Log("Advertisement is not ready. zone id : " + VIDEO_ZONE);
        }
    }

    void HandleShowResult(ShowResult result)
	{
		CSingletonMonobehaviour<CVideoAdManager>.Instance.on_ad_result( result );
	}
}
