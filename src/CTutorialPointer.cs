/*
 * Pooled pointer that tutorial components take with pop, reparent with attach, and toggle between
 * a finger (contents) and an arrow child. Every method lazily caches the UIPanel and both
 * children, and the panel starts at depth 20.
 */
using UnityEngine;

public class CTutorialPointer : MonoBehaviour
{
	bool is_initialized;
	Transform contents;
	Transform arrow;
	UIPanel panel;

	void initialize()
	{
		if (is_initialized)
		{
			return;
		}

		is_initialized = true;

		panel = GetComponent<UIPanel>();
		panel.depth = 20;

		contents = transform.Find("contents");
		arrow = transform.Find("arrow");
	}

	public void update_depth(int depth)
	{
		initialize();
		panel.depth = depth;
	}

	public void show_finger(bool flag)
	{
		initialize();
		contents.gameObject.SetActive(flag);
		arrow.gameObject.SetActive(!flag);
	}

	public void show_arrow(bool flag)
	{
		initialize();
		// Only show_arrow reactivates the root; show_finger and hide touch just the children.
		gameObject.SetActive(true);
		arrow.gameObject.SetActive(flag);
		contents.gameObject.SetActive(!flag);
	}

	public void hide()
	{
		initialize();
		arrow.gameObject.SetActive(false);
		contents.gameObject.SetActive(false);
	}

	public void attach(Transform parent)
	{
		transform.parent = parent;
		transform.localScale = Vector3.one;
		// Places the pointer 20 local units above the parent's origin, at unit scale.
		transform.localPosition = new Vector3(0, 20, 0);
	}

	public bool is_visible()
	{
		initialize();

		// A hidden pointer keeps its root active, so the children decide whether it counts as
		// visible.
		if (this.gameObject.activeSelf == false)
		{
			return false;
		}

		if (arrow.gameObject.activeSelf)
		{
			return true;
		}

		if (contents.gameObject.activeSelf)
		{
			return true;
		}

		return false;
	}

	public static CTutorialPointer pop()
	{
		return CMultipleUIObjectManager.Instance.pop(UI_STATE.TUTORIAL_POINTER).GetComponent<CTutorialPointer>();
	}
}
