/*
 * Team tutorial arrow shown once the user has at least four heroes and the team tutorial is still
 * open. complete records team, hides the pointer, disables the component and saves.
 */
using UnityEngine;

public class CTutorialTeam : MonoBehaviour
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

	void on_use_skill()
	{
		complete();
	}

	public void complete()
	{
		CDataManager.Instance.user.tutorial_state.complete(TutorialState.TYPE.team);
		pointer.hide();
		enabled = false;
		CDataManager.Instance.save();
	}

	public void show()
	{
		if (CDataManager.Instance.user.tutorial_state.is_completed(TutorialState.TYPE.team))
		{
			pointer.hide();
			enabled = false;
			return;
		}

		// With three heroes, show returns with the pointer untouched, and the component stays
		// enabled.
		if (CDataManager.Instance.user.heroes.get_count() < 4)
		{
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
}
