/*
 * Keeps the last video ad ShowResult passed to on_ad_result and logs it.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class CVideoAdManager : CSingletonMonobehaviour<CVideoAdManager>
{
	public ShowResult latest_result { get; private set; }

	public void on_ad_result(ShowResult result)
	{
		this.latest_result = result;
		Debug.Log("video ad result : " + result);
	}
}
