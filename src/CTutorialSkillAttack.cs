/*
 * Points at a skill button after the attack tutorial is done, if skill_use is still open and there
 * is enough mana for the given skill. Any on_use_skill event from the notifier completes
 * skill_use, whether or not the arrow was shown.
 */
using UnityEngine;

public class CTutorialSkillAttack : MonoBehaviour
{
	CTutorialPointer pointer;

	void Awake()
	{
		pointer = CTutorialPointer.pop();
		// Removing the handler before adding it keeps a single subscription; OnDestroy removes it
		// so the notifier stops calling a destroyed component.
		CGameEventNotifier.Instance.on_use_skill -= on_use_skill;
		CGameEventNotifier.Instance.on_use_skill += on_use_skill;
	}

	void OnDestroy()
	{
		CGameEventNotifier.Instance.on_use_skill -= on_use_skill;
	}

	void on_use_skill()
	{
		complete();
	}

	void complete()
	{
		CDataManager.Instance.user.tutorial_state.complete(TutorialState.TYPE.skill_use);
		pointer.hide();
		enabled = false;
		CDataManager.Instance.save();
	}

	public void show(int ref_skill_idx)
	{
		if (false == CDataManager.Instance.user.tutorial_state.is_completed(TutorialState.TYPE.att))
		{
			return;
		}

		if (CDataManager.Instance.user.tutorial_state.is_completed(TutorialState.TYPE.skill_use))
		{
			return;
		}

		if (false == CGameManager.Instance.skill_manager.is_enough_mana(ref_skill_idx))
		{
			return;
		}

		pointer.attach(transform);
		pointer.show_arrow(true);
		pointer.update_depth(2);
	}
}
