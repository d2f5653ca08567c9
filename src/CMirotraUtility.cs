using UnityEngine;

public static class CMirotraUtility
{
	/// <summary>
	/// a + b, held at long.MaxValue instead of wrapping around.
	/// </summary>
	public static long increase_value(long a, long b)
	{
		if (b > 0 && a > long.MaxValue - b)
		{
			return long.MaxValue;
		}
		return a + b;
	}

	public static void quit()
	{
		Application.Quit();
	}

	/// <summary>
	/// Seconds as "HH:MM:SS", e.g. 3725 gives "01:02:05".
	/// </summary>
	public static string convert_to_time_v3(int seconds)
	{
		return string.Format("{0:00}:{1:00}:{2:00}", seconds / 3600, seconds / 60 % 60, seconds % 60);
	}
}
