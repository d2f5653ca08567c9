// The start: an engine host adds the start-up script to a new object and steps frames until the
// "loading" and "main" scenes are loaded.
using System;
using UnityEngine;

public static class Program
{
	const int FRAME_CAP = 3000;

	public static int Main()
	{
		GameObject start = new GameObject("start");
		start.AddComponent<CStartSceneManager>();

		for (int frame = 0; frame < FRAME_CAP; ++frame)
		{
			if (CAsyncSceneLoader.exist("loading") && CAsyncSceneLoader.exist("main"))
			{
				Console.WriteLine("Start-up done after {0} frames ({1:F2} s), loading progress {2:F2}.",
					frame, Time.time, CSingletonMonobehaviour<CLoadingManager>.Instance.progress);
				return 0;
			}
			Host.step();
		}

		Console.WriteLine("Start-up did not finish within {0} frames.", FRAME_CAP);
		return 1;
	}
}
