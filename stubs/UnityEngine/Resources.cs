// Stand-in for UnityEngine.Resources: loads Resources/<path>.json beside the game dll as a prefab placeholder or a TextAsset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
	public static class Resources
	{
		static Dictionary<string, Object> cache = new Dictionary<string, Object>();
		static Dictionary<string, Type> types = new Dictionary<string, Type>();

		public static Object Load(string path)
		{
			if (cache.TryGetValue(path, out Object hit)) return hit;
			string file = Path.Combine(root(), "Resources", path + ".json");
			if (!File.Exists(file)) return null;
			string text = File.ReadAllText(file);
			string name = Path.GetFileName(path);
			// A JSON object with a components key becomes a prefab; any other file becomes a
			// TextAsset holding its text.
			Object asset = JToken.Parse(text) is JObject prefab && prefab["components"] != null
				? build(prefab, name)
				: new TextAsset { name = name, text = text };
			cache[path] = asset;
			return asset;
		}

		internal static void clear()
		{
			foreach (Object asset in cache.Values) Host.destroy_now(asset);
			cache.Clear();
		}

		static string root()
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				if (a.GetName().Name == "Game" && a.Location != "") return Path.GetDirectoryName(a.Location);
			return AppContext.BaseDirectory;
		}

		// {"name", "active" (default true), "components": ["TypeName", ...], "children": [same shape]}; not in the scene.
		static GameObject build(JObject json, string fallback_name)
		{
			var go = new GameObject((string)json["name"] ?? fallback_name, false);
			go.active_self = (bool?)json["active"] ?? true;
			if (json["components"] is JArray components)
				foreach (JToken type_name in components)
				{
					Type type = find_type((string)type_name);
					if (type == null) Debug.LogError("Resources: no component type " + type_name);
					else go.AddComponent(type);
				}
			if (json["children"] is JArray children)
				foreach (JObject child in children) build(child, "GameObject").transform.SetParent(go.transform, false);
			return go;
		}

		static Type find_type(string name)
		{
			if (types.TryGetValue(name, out Type found)) return found;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] all;
				try { all = a.GetTypes(); } catch (ReflectionTypeLoadException e) { all = e.Types; }
				foreach (Type t in all)
					if (t != null && t.Name == name && typeof(Component).IsAssignableFrom(t))
						found = t;
				if (found != null) break;
			}
			return types[name] = found;
		}
	}
}
