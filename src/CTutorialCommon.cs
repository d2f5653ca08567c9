/*
 * Reusable tutorial arrow. It lazily takes a pooled pointer at the default depth of 25 and
 * attaches it to this object when shown. complete records the given tutorial type, hides the
 * pointer and saves.
 */
using UnityEngine;
public class CTutorialCommon : MonoBehaviour
{
	const int DEFAULT_DEPTH = 25;

	bool is_initialized;
	CTutorialPointer pointer;

	void Awake()
	{
		initialize();
	}

	void initialize()
	{
		// The guard lets update_depth or show work even when called before Awake, as happens on an
		// inactive object.
		if (is_initialized)
		{
			return;
		}
		pointer = CTutorialPointer.pop();
		pointer.update_depth(DEFAULT_DEPTH);

		is_initialized = true;
	}

	public void show()
	{
		initialize();

		pointer.attach(transform);
		pointer.show_arrow(true);
	}

	public void hide()
	{
		pointer.hide();
	}

	public void complete(TutorialState.TYPE type)
	{
		if (CDataManager.Instance.user.tutorial_state.is_completed(type))
		{
			return;
		}

		CDataManager.Instance.user.tutorial_state.complete(type);
		pointer.hide();
		enabled = false;
		CDataManager.Instance.save();
	}

	public void update_depth(int depth)
	{
		initialize();
		pointer.update_depth(depth);
	}
}
