/*
 * Hire tutorial arrow shown while can_hire(2) holds and the hire tutorial is open. Update
 * completes it as soon as the user owns a hero with ref_char_idx 2.
 */
using UnityEngine;

public class CTutorialHire : MonoBehaviour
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

	void complete()
	{
		CDataManager.Instance.user.tutorial_state.complete(TutorialState.TYPE.hire);
		pointer.hide();
		enabled = false;
		CDataManager.Instance.save();
	}

	void Update()
	{
		if (CDataManager.Instance.user.heroes.exists(obj => obj.ref_char_idx == 2))
		{
			complete();
			return;
		}
	}

	public void show()
	{
		initialize();

		if (CGameManager.Instance.hero_manager.can_hire(2) == false)
		{
			return;
		}

		if (CDataManager.Instance.user.tutorial_state.is_completed(TutorialState.TYPE.hire))
		{
			pointer.hide();
			enabled = false;
			return;
		}

		pointer.attach(transform);
		pointer.show_arrow(true);
	}

	public void hide()
	{
		pointer.hide();
	}

	public bool is_visible()
	{
		// The pointer stays null until initialize runs, and Awake does not run on an inactive
		// object.
		if (pointer == null)
		{
			return false;
		}

		return pointer.is_visible();
	}
}
