using UnityEngine;

/// <summary>
/// Player options kept in PlayerPrefs under the option's name.
/// </summary>
public static class GameOption
{
	static SOUND_VOLUME sound_volume()
	{
		return (SOUND_VOLUME)PlayerPrefs.GetInt("SOUND_VOLUME", (int)SOUND_VOLUME.High);
	}

	/// <summary>
	/// The option's percentage as 0 to 1.
	/// </summary>
	public static float sound_bgm_volume()
	{
		return (int)sound_volume() / 100.0f;
	}

	public static bool is_mute_sound_bgm()
	{
		return sound_volume() == SOUND_VOLUME.Off;
	}
}
