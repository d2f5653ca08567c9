/*
 * Checks that the start scene manager loads the loading scene first, without main, then loads
 * main, leaving the loading manager's progress at 0.2.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void start_loads_the_loading_scene_runs_its_progress_then_loads_main()
	{
		new GameObject("start").AddComponent<CStartSceneManager>();

		Assert.True(Host.run_until(() => CAsyncSceneLoader.exist("loading")));
		Assert.False(CAsyncSceneLoader.exist("main"));

		Assert.True(Host.run_until(() => CAsyncSceneLoader.exist("main")));
		Assert.Equal(0.2f, CSingletonMonobehaviour<CLoadingManager>.Instance.progress, 3);
	}
}
