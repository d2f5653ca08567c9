// Stand-in for UnityEngine.SceneManagement: scenes are empty named placeholders loaded over frames.
using System.Collections.Generic;

namespace UnityEngine
{
	// progress rises 0.1 a frame to 0.9 and stays there until allowSceneActivation; then isDone.
	public class AsyncOperation
	{
		internal string scene;
		internal SceneManagement.LoadSceneMode mode;
		internal int frames;

		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
		public bool allowSceneActivation { get; set; } = true;
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		static List<string> scenes = new List<string> { "start" };
		static List<AsyncOperation> loads = new List<AsyncOperation>();

		public static int sceneCount { get { return scenes.Count; } }

		public static Scene GetSceneAt(int index) { return new Scene { name = scenes[index] }; }

		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
		{
			var operation = new AsyncOperation { scene = sceneName, mode = mode };
			loads.Add(operation);
			return operation;
		}

		// No build list here: a scene loaded by index is named by its index.
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single)
		{
			return LoadSceneAsync(sceneBuildIndex.ToString(), mode);
		}

		// Loads run one after another, as in Unity: a load held at 0.9 keeps the later ones waiting.
		internal static void tick()
		{
			if (loads.Count == 0) return;
			AsyncOperation operation = loads[0];
			if (operation.progress < 0.9f)
			{
				operation.frames++;
				operation.progress = System.Math.Min(0.9f, operation.frames * 0.1f);
			}
			else if (operation.allowSceneActivation)
			{
				loads.RemoveAt(0);
				if (operation.mode == LoadSceneMode.Single) scenes.Clear();
				scenes.Add(operation.scene);
				operation.progress = 1f;
				operation.isDone = true;
				Debug.Log("Scene loaded: " + operation.scene);
			}
		}

		internal static void reset()
		{
			scenes = new List<string> { "start" };
			loads.Clear();
		}
	}
}
