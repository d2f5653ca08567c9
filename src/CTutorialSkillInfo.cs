/*
 * Skill info tutorial arrow that needs the hire tutorial done and at least 10 skill points. If
 * either is missing, or skill_info is already complete, show hides the pointer and disables the
 * component.
 */
using UnityEngine;

public class CTutorialSkillInfo : MonoBehaviour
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
		CDataManager.Instance.user.tutorial_state.complete(TutorialState.TYPE.skill_info);
		pointer.hide();
		enabled = false;
		CDataManager.Instance.save();
	}

	public void show()
	{
		if (CDataManager.Instance.user.tutorial_state.is_completed(TutorialState.TYPE.skill_info))
		{
			pointer.hide();
			enabled = false;
			return;
		}

		if (CDataManager.Instance.user.tutorial_state.is_completed(TutorialState.TYPE.hire) == false)
		{
			pointer.hide();
			enabled = false;
			return;
		}

		// For example, 9 points hides the pointer and disables the component; 10 shows the arrow.
		if (CDataManager.Instance.user.account.skill_point < 10)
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
}
