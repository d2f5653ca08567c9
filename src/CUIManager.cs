using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds one UI object per UI_STATE, made on first use from its prefab placeholder (or blank), and
/// shows or hides it.
/// </summary>
public class CUIManager : CSingletonMonobehaviour<CUIManager>
{
	Dictionary<UI_STATE, GameObject> objects = new Dictionary<UI_STATE, GameObject>();
	GameObject last_shown;

	/// <summary>
	/// A click on target sends the method name to receiver.
	/// </summary>
	public static void add_button_event(GameObject target, GameObject receiver, string method)
	{
		UIEventListener.Get(target).onClick += delegate(GameObject go)
		{
			receiver.SendMessage(method, SendMessageOptions.DontRequireReceiver);
		};
	}

	/// <summary>
	/// The device's back key goes to the UI object shown last, while it is still shown.
	/// </summary>
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape) && this.last_shown != null && this.last_shown.activeInHierarchy)
		{
			this.last_shown.SendMessage("on_backbutton", SendMessageOptions.DontRequireReceiver);
		}
	}

	public void show(UI_STATE state)
	{
		this.last_shown = this.get_object(state);
		this.last_shown.SetActive(true);
	}

	public void hide(UI_STATE state)
	{
		this.get_object(state).SetActive(false);
	}

	/// <summary>
	/// Made on first use under this manager and left inactive until shown.
	/// </summary>
	public GameObject get_object(UI_STATE state)
	{
		GameObject go;
		if (this.objects.TryGetValue(state, out go) && go != null)
		{
			return go;
		}

		GameObject prefab = Resources.Load("prefab/ui/" + state.ToString()) as GameObject;
		go = (prefab != null) ? Instantiate(prefab) : new GameObject(state.ToString());
		go.name = state.ToString();
		go.transform.SetParent(this.transform, false);
		go.SetActive(false);
		this.objects[state] = go;
		return go;
	}

	/// <summary>
	/// The first T on any state object made so far, shown or not.
	/// </summary>
	public T get_component<T>() where T : Component
	{
		foreach (GameObject go in this.objects.Values)
		{
			if (go == null)
			{
				continue;
			}

			T component = go.GetComponent<T>();
			if (component != null)
			{
				return component;
			}
		}
		return null;
	}

	public void set_position_on_screen(GameObject go, Vector3 world)
	{
		go.transform.position = world;
	}
}
