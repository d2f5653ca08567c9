// Stand-in for the engine's player loop: a host steps frames, clicks and clears the one static world.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Host
	{
		public static float frame_time = 0.02f;
		public static bool quit_requested;
		public static string opened_url;

		internal static double now;
		internal static int frame;
		internal static bool mouse_pending, mouse_now;
		internal static KeyCode? key_pending, key_now;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<invoke_entry> invokes = new List<invoke_entry>();
		internal static List<WWW> requests = new List<WWW>();
		internal static List<Object> doomed = new List<Object>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal class invoke_entry { internal MonoBehaviour owner; internal string method; internal double next; internal float rate; }

		public static void step(int frames = 1)
		{
			for (int i = 0; i < frames; ++i) run_frame();
		}

		// Steps frames until Time.time has advanced by seconds.
		public static void run_for(float seconds)
		{
			double end = now + seconds;
			while (now + 1e-4 < end) run_frame();
		}

		// Steps frames (1 ms real sleep each) until condition holds or the real timeout passes.
		public static bool run_until(Func<bool> condition, float real_timeout_seconds = 5f)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (!condition() && watch.Elapsed.TotalSeconds < real_timeout_seconds)
			{
				run_frame();
				Thread.Sleep(1);
			}
			return condition();
		}

		public static void press_mouse() { mouse_pending = true; }

		public static void press_key(KeyCode key) { key_pending = key; }

		public static void mouse_down(GameObject go)
		{
			go.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
		}

		public static void set_screen(int width, int height)
		{
			Screen.width = width;
			Screen.height = height;
		}

		public static void clear()
		{
			// The requests still in flight are cut and waited for, so none reaches the next test's server.
			foreach (WWW www in requests) www.cancel.Cancel();
			Task.WaitAll(requests.Select(obj => obj.task).ToArray(), TimeSpan.FromSeconds(5));
			requests.Clear();
			// An OnDestroy may make a new object (a singleton asked for again): that one goes too.
			while (objects.Count > 0)
				foreach (GameObject go in objects.ToArray()) destroy_now(go);
			Resources.clear();
			objects.Clear();
			coroutines.Clear();
			invokes.Clear();
			doomed.Clear();
			now = 0;
			frame = 0;
			mouse_pending = mouse_now = false;
			key_pending = key_now = null;
			quit_requested = false;
			opened_url = null;
			set_screen(1080, 1920);
			SceneManager.reset();
			PlayerPrefs.prefs.Clear();
		}

		static void run_frame()
		{
			// The requests sent in the last frame are answered before this one: the network takes no game time.
			Task.WaitAll(requests.Select(obj => obj.task).ToArray(), TimeSpan.FromSeconds(10));
			frame++;
			now += frame_time;
			mouse_now = mouse_pending;
			mouse_pending = false;
			key_now = key_pending;
			key_pending = null;

			GameObject[] active = objects.Where(go => go.activeInHierarchy).ToArray();
			foreach (GameObject go in active)
				foreach (Rigidbody body in go.components.OfType<Rigidbody>().ToArray()) body.tick(frame_time);

			MonoBehaviour[] scripts = active.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToArray();
			foreach (MonoBehaviour mb in scripts)
				if (!mb.started && mb.awoken && mb.enabled && alive(mb)) { mb.started = true; send(mb, "Start"); }
			foreach (MonoBehaviour mb in scripts)
				if (mb.started && mb.enabled && alive(mb)) send(mb, "Update");

			foreach (invoke_entry entry in invokes.ToArray())
			{
				if (entry.owner.destroyed) { invokes.Remove(entry); continue; }
				if (!alive(entry.owner) || now + 1e-4 < entry.next) continue;
				entry.next += entry.rate;
				send(entry.owner, entry.method);
			}

			stop_orphan_coroutines();
			foreach (Coroutine co in coroutines.ToArray())
				if (!co.done && co.ready()) co.resume();

			SceneManager.tick();

			foreach (Coroutine co in coroutines.ToArray())
				if (!co.done && co.wait is WaitForEndOfFrame) co.resume();

			Object[] dying = doomed.ToArray();
			doomed.Clear();
			foreach (Object o in dying) destroy_now(o);
			mouse_now = false;
			key_now = null;
		}

		// A script lives while its object is in the scene, not destroyed and active in hierarchy.
		internal static bool alive(MonoBehaviour mb)
		{
			return !mb.destroyed && mb.gameObject.in_scene && mb.gameObject.activeInHierarchy;
		}

		internal static void stop_orphan_coroutines()
		{
			foreach (Coroutine co in coroutines.ToArray()) if (!alive(co.owner)) co.stop();
		}

		internal static void wake(Component c)
		{
			if (c is MonoBehaviour mb && !mb.awoken && !mb.destroyed)
			{
				mb.awoken = true;
				send(mb, "Awake");
			}
		}

		// Calls a message method (any visibility, most-derived type first); an IEnumerator result runs as a coroutine.
		internal static bool send(Component target, string name)
		{
			Type type = target.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo method))
			{
				const BindingFlags ALL = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
				for (Type t = type; t != null && method == null; t = t.BaseType)
					method = t.GetMethod(name, ALL, null, Type.EmptyTypes, null);
				methods[(type, name)] = method;
			}
			if (method == null) return false;
			try
			{
				if (method.Invoke(target, null) is IEnumerator routine) ((MonoBehaviour)target).StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
			return true;
		}

		internal static void destroy_now(Object o)
		{
			if (o == null) return;
			if (o is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray()) destroy_now(child.gameObject);
				if (go.transform.parent_t != null) go.transform.parent_t.children.Remove(go.transform);
				objects.Remove(go);
				foreach (Component c in go.components.ToArray()) { on_destroy(c); c.destroyed = true; }
				go.destroyed = true;
			}
			else if (o is Component c)
			{
				if (c is Transform) return;
				on_destroy(c);
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
			else o.destroyed = true;
			stop_orphan_coroutines();
		}

		// Unity sends OnDestroy to a script that was awoken, before it is gone.
		static void on_destroy(Component c)
		{
			if (c is MonoBehaviour mb && mb.awoken) send(mb, "OnDestroy");
		}
	}
}
