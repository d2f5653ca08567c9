// Stand-in for FastPool: one pool per prefab that reuses the instances given back to it.
using System.Collections.Generic;
using UnityEngine;

public static class FastPoolManager
{
	static readonly Dictionary<GameObject, FastPool> pools = new Dictionary<GameObject, FastPool>(ReferenceEqualityComparer.Instance);

	public static FastPool GetPool(GameObject prefab, bool create)
	{
		FastPool pool;
		if (!pools.TryGetValue(prefab, out pool) && create)
		{
			pool = new FastPool(prefab);
			pools.Add(prefab, pool);
		}
		return pool;
	}
}

public class FastPool
{
	readonly GameObject prefab;
	readonly List<GameObject> cache = new List<GameObject>();

	internal FastPool(GameObject prefab)
	{
		this.prefab = prefab;
	}

	public GameObject FastInstantiate(Transform parent)
	{
		this.cache.RemoveAll(go => go == null);
		GameObject obj;
		if (this.cache.Count > 0)
		{
			obj = this.cache[this.cache.Count - 1];
			this.cache.RemoveAt(this.cache.Count - 1);
		}
		else
		{
			obj = Object.Instantiate(this.prefab);
		}
		obj.transform.SetParent(parent);
		obj.SetActive(true);
		return obj;
	}

	public void FastDestroy(GameObject sceneObject)
	{
		sceneObject.SetActive(false);
		this.cache.Add(sceneObject);
	}
}
