// Stand-in for NGUI: the widgets, grid, scroll view, click hook and localization that src uses.
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public string spriteName;
	public float alpha = 1f;
}

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UIPanel : MonoBehaviour
{
	public int depth;
}

public class UIScrollView : MonoBehaviour
{
	// Nothing is dragged here, so the view is always at its start: nothing to move back.
	public void ResetPosition()
	{
	}
}

public class UIGrid : MonoBehaviour
{
	float cellHeight = 100f;

	// Lays the active children out in one column, in child order, one cellHeight apart.
	public void Reposition()
	{
		int i = 0;
		for (int n = 0; n < this.transform.childCount; ++n)
		{
			Transform child = this.transform.GetChild(n);
			if (!child.gameObject.activeSelf)
				continue;
			child.localPosition = new Vector3(0f, -i * this.cellHeight, child.localPosition.z);
			++i;
		}
	}
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public VoidDelegate onClick;

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null)
			listener = go.AddComponent<UIEventListener>();
		return listener;
	}
}

public static class Localization
{
	static TextAsset loaded_asset;
	static Dictionary<string, string> table = new Dictionary<string, string>();

	// English text of the key from Resources/Localization.json; an unknown key comes back as it is.
	public static string Get(string key)
	{
		TextAsset asset = Resources.Load("Localization") as TextAsset;
		if (asset == null)
			return key;
		if (!ReferenceEquals(asset, loaded_asset))
		{
			table = JsonConvert.DeserializeObject<Dictionary<string, string>>(asset.text);
			loaded_asset = asset;
		}
		string text;
		return table.TryGetValue(key, out text) ? text : key;
	}
}
