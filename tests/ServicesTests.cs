using System;
using System.Collections.Generic;
using System.IO;
using GameServer.Models.userdata;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;
using Xunit;

public class ServicesTests : ServerTest
{
	/// <summary>
	/// Sets the drone at height 5 and hangs a kinematic box one unit below it, so the box starts at
	/// world y 4, the height the reset check expects back. The renderer and body are attached
	/// before CSupplyDroneBox, so they are already on the object when that component is added.
	/// </summary>
	static GameObject make_box(GameObject drone)
	{
		drone.transform.position = new Vector3(0, 5, 0);
		GameObject box = new GameObject("box");
		box.transform.SetParent(drone.transform);
		box.transform.localPosition = new Vector3(0, -1, 0);
		box.AddComponent<MeshRenderer>();
		box.AddComponent<Rigidbody>().isKinematic = true;
		box.AddComponent<CSupplyDroneBox>();
		return box;
	}

	int take_requests()
	{
		// Takes the same lock the list is shared under, and counts only "take_drone_box" entries,
		// so other requests made during login are ignored.
		lock (this.server.received_uris) return this.server.received_uris.FindAll(uri => uri == "take_drone_box").Count;
	}

	[Fact]
	public void tapped_box_is_taken_from_the_server_falls_lands_once_gives_the_reward_and_resets()
	{
		start_as_new_user();
		User user = CDataManager.Instance.user;
		double gold = user.gold;
		int boxes = 0;
		// Counts supply-box events, so the test can check that the reward fires once even though
		// the box is tapped twice.
		CGameEventNotifier.Instance.on_get_supply_box += () => boxes++;
		GameObject drone = new GameObject("drone");
		GameObject box = make_box(drone);
		MeshRenderer mesh = box.GetComponent<MeshRenderer>();

		Host.mouse_down(box);
		Assert.True(Host.run_until(() => box.transform.parent == null));
		// The second tap lands while the box is falling, and it must not trigger a second take:
		// the test later expects one request and one event.
		Host.mouse_down(box);
		Assert.True(Host.run_until(() => !mesh.enabled));
		Assert.InRange(box.transform.position.y, 0.5f, 1f);
		Host.step(2);
		Assert.Equal("+100 gold", CUIManager.Instance.transform.Find("item_up").GetComponent<UILabel>().text);
		Host.run_for(1.5f);
		Assert.Equal(gold + 100, user.gold);
		Assert.Equal(1, boxes);
		Assert.Equal(1, take_requests());

		// Reset restores the starting state: the box is parented to the drone again, kinematic and
		// visible, and sits at 5 - 1 = 4.
		box.GetComponent<CSupplyDroneBox>().initialize();
		Assert.Same(drone.transform, box.transform.parent);
		Assert.True(box.GetComponent<Rigidbody>().isKinematic);
		Assert.True(mesh.enabled);
		Assert.Equal(4f, box.transform.position.y, 3);
	}

	[Fact]
	public void tap_while_a_listed_screen_is_open_asks_the_server_nothing()
	{
		start_as_new_user();
		GameObject box = make_box(new GameObject("drone"));
		foreach (UI_STATE state in new[] { UI_STATE.POPUP_OPTION, UI_STATE.NET_LOADING })
		{
			CUIManager.Instance.show(state);
			Host.mouse_down(box);
			// A 1 s limit is used because the box is expected to stay attached, so run_until
			// should time out and return false.
			Assert.False(Host.run_until(() => box.transform.parent == null, 1f));
			// Hiding each screen before the next one tests each state alone, and it leaves the
			// final tap unblocked.
			CUIManager.Instance.hide(state);
		}
		Assert.Equal(0, take_requests());

		// Once both screens are hidden, the same tap works, which shows the block came from the
		// screens.
		Host.mouse_down(box);
		Assert.True(Host.run_until(() => box.transform.parent == null));
	}

	static CBGMManager make_bgm()
	{
		GameObject go = new GameObject("bgm");
		AudioSource audio = go.AddComponent<AudioSource>();
		CBGMManager bgm = go.AddComponent<CBGMManager>();
		bgm.audio = audio;
		bgm.bgm_normal_stage = new AudioClip();
		bgm.bgm_boss_stage = new AudioClip();
		bgm.bgm_gameover = new AudioClip();
		bgm.initialize();
		return bgm;
	}

	[Fact]
	public void bgm_starts_silent_then_fades_the_old_track_out_and_the_new_clip_in_to_the_option_volume()
	{
		// Middle is expected to map to volume 0.5 and Low to 0.25. The muted test below, which
		// sets no option, expects full volume 1.
		PlayerPrefs.SetInt("SOUND_VOLUME", (int)SOUND_VOLUME.Middle);
		CBGMManager bgm = make_bgm();
		Assert.Equal(0f, bgm.audio.volume);
		Assert.True(bgm.audio.loop);

		bgm.play(CBGMManager.Type.Normal_Stage);
		Host.run_for(0.6f);
		Assert.Same(bgm.bgm_normal_stage, bgm.audio.clip);
		Assert.True(bgm.audio.isPlaying);
		Assert.Equal(0.5f, bgm.audio.volume, 3);

		// On a track change, the old clip fades down (0.1 to 0.25 at 0.2 s from 0.5). The boss
		// clip is set by 0.4 s and is back at 0.5 by 0.9 s.
		bgm.play(CBGMManager.Type.Boss_Stage);
		Host.run_for(0.2f);
		Assert.Same(bgm.bgm_normal_stage, bgm.audio.clip);
		Assert.InRange(bgm.audio.volume, 0.1f, 0.25f);
		Host.run_for(0.2f);
		Assert.Same(bgm.bgm_boss_stage, bgm.audio.clip);
		Host.run_for(0.5f);
		Assert.Equal(0.5f, bgm.audio.volume, 3);

		// Asking for the track already playing causes no fade, so the volume stays at 0.5.
		bgm.play(CBGMManager.Type.Boss_Stage);
		Host.run_for(0.2f);
		Assert.Equal(0.5f, bgm.audio.volume, 3);

		PlayerPrefs.SetInt("SOUND_VOLUME", (int)SOUND_VOLUME.Low);
		// refresh applies the new option at once, with no time stepped.
		bgm.refresh();
		Assert.Equal(0.25f, bgm.audio.volume, 3);
	}

	[Fact]
	public void muted_bgm_fades_the_old_track_out_and_sets_no_new_clip()
	{
		CBGMManager bgm = make_bgm();
		bgm.play(CBGMManager.Type.Normal_Stage);
		Host.run_for(0.6f);
		Assert.Equal(1f, bgm.audio.volume, 3);

		PlayerPrefs.SetInt("SOUND_VOLUME", (int)SOUND_VOLUME.Off);
		// With the sound off, the old track still fades to 0, but the game-over clip never
		// replaces it.
		bgm.play(CBGMManager.Type.GameOver);
		Host.run_for(1f);
		Assert.Same(bgm.bgm_normal_stage, bgm.audio.clip);
		Assert.Equal(0f, bgm.audio.volume, 3);
	}

	/// <summary>
	/// Swaps Console.Out for a StringWriter only while the action runs. The finally block restores
	/// the real writer even if the action throws.
	/// </summary>
	static string logged(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try { action(); } finally { Console.SetOut(console); }
		return log.ToString();
	}

	[Fact]
	public void service_manager_sets_each_service_up_ads_reach_the_video_ad_manager_analytics_send()
	{
		Advertisement.reset();
		Analytics.events.Clear();
		CUnityServiceManager services = CUnityServiceManager.Instance;
		string log = logged(() =>
		{
			foreach (UNITY_SERVICE service in new[] { UNITY_SERVICE.ADS, UNITY_SERVICE.ANALYTICS, UNITY_SERVICE.IN_APP_PURCHASING })
				services.initialize(service);
		});
		Assert.Contains("purchasing unavailable : PurchasingUnavailable", log);
		Assert.False(services.inapp.is_available);
		CUnityAds ads = services.ads;
		CUnityInAppPurchasing inapp = services.inapp;
		// An unhandled service such as CLOUD_BUILD must leave the existing ads and in-app
		// instances untouched.
		services.initialize(UNITY_SERVICE.CLOUD_BUILD);
		Assert.Same(ads, services.ads);
		Assert.Same(inapp, services.inapp);

		ads.initialize();
		Assert.True(ads.is_ready());
		ads.ShowRewardedAd();
		Assert.Equal(ShowResult.Finished, CVideoAdManager.Instance.latest_result);

		services.analytics.send_user_info("u1", Gender.Female, 1990);
		services.analytics.send_transaction("cash", 1.5m, "USD");
		services.analytics.send_event("open");
		services.analytics.send_event("clear", new Dictionary<string, object> { { "stage", 3 } });
		// Each send call becomes one event string in call order, and the parameters dictionary is
		// written as JSON.
		Assert.Equal(new[] { "SetUserId:u1", "SetUserGender:Female", "SetUserBirthYear:1990", "Transaction:cash:1.5:USD",
			"CustomEvent:open", "CustomEvent:clear:{\"stage\":3}" }, Analytics.events);
	}

	[Fact]
	public void rewarded_ad_before_ads_are_ready_is_logged_and_gives_no_result()
	{
		Advertisement.reset();
		// Only the service is initialized, not ads.initialize, so the ads are not ready yet.
		CUnityServiceManager.Instance.initialize(UNITY_SERVICE.ADS);
		CUnityAds ads = CUnityServiceManager.Instance.ads;
		Assert.False(ads.is_ready());

		Assert.Contains("Advertisement is not ready", logged(ads.ShowRewardedAd));
		Assert.Null(UnityEngine.Object.FindObjectOfType(typeof(CVideoAdManager)));
	}
}
