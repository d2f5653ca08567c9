using UnityEngine;

/// <summary>
/// Hands out a fresh copy of a state's UI object each time, for UI that can appear many times.
/// </summary>
public class CMultipleUIObjectManager : CSingletonMonobehaviour<CMultipleUIObjectManager>
{
	public GameObject pop(UI_STATE state)
	{
		GameObject prefab = Resources.Load("prefab/ui/" + state.ToString()) as GameObject;
		GameObject go = (prefab != null) ? Instantiate(prefab) : new GameObject(state.ToString());
		go.name = state.ToString();
		go.transform.SetParent(this.transform, false);
		go.SetActive(true);
		return go;
	}
}
