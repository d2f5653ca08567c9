/*
 * Upgrade tutorial arrow gated only by the upgrade tutorial's own completion. complete records it
 * and saves, and is_visible reports whether the pooled pointer is showing.
 */
using UnityEngine;

public class CTutorialUpgrade : MonoBehaviour
{
	bool is_initialized;
	CTutorialPointer pointer;

	void Awake()
	{
		initialize();
	}

	void initialize()
	{
		if (is_initialized)
		{
			return;
		}

		pointer = CTutorialPointer.pop();

		is_initialized = true;
	}

	public void complete()
	{
		CDataManager.Instance.user.tutorial_state.complete(TutorialState.TYPE.upgrade);
		pointer.hide();
		enabled = false;
		CDataManager.Instance.save();
	}

	public void show()
	{
		if (CDataManager.Instance.user.tutorial_state.is_completed(TutorialState.TYPE.upgrade))
		{
			pointer.hide();
			enabled = false;
			return;
		}

		initialize();
		pointer.attach(transform);
		pointer.show_arrow(true);
	}

	public void hide()
	{
		pointer.hide();
	}

	public bool is_visible()
	{
		// Returns false before initialize has taken a pointer, as on an object whose Awake has not
		// run.
		if (pointer == null)
		{
			return false;
		}

		return pointer.is_visible();
	}
}
