/*
 * Each name is loaded from Resources once; a missing prefab is cached as null and loaded again on
 * the next Get, as is a destroyed one.
 */
using System.Collections.Generic;
using UnityEngine;

// Cache of the projectile prefabs (prefab/projectile).
public static class RSC
{
	static Dictionary<string, GameObject> cache = new Dictionary<string, GameObject>();

	public static GameObject Get(string name)
	{
		GameObject prefab = null;
		if (!cache.TryGetValue(name, out prefab) || prefab == null)
		{
			prefab = Resources.Load("prefab/projectile/" + name) as GameObject;
			cache[name] = prefab;
		}
		return prefab;
	}
}
