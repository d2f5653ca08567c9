/*
 * Points at the attack spot from Awake. Update polls each frame and completes the attack tutorial
 * once the player is past stage 1 or wave 1, saving and disabling itself.
 */
using UnityEngine;

public class CTutorialAttack : MonoBehaviour
{
	CTutorialPointer pointer;

	void Awake()
	{
		pointer = CTutorialPointer.pop();
		show();
	}

	void Update()
	{
		if (CDataManager.Instance.user.stage_progress.stage > 1)
		{
			complete();
			return;
		}

		if (CDataManager.Instance.user.stage_progress.wave > 1)
		{
			complete();
			return;
		}
	}

	void complete()
	{
		CDataManager.Instance.user.tutorial_state.complete(TutorialState.TYPE.att);
		pointer.hide();
		// Disabling stops Update, so completion and saving happen only once.
		enabled = false;
		CDataManager.Instance.save();
	}

	public void show()
	{
		if (CDataManager.Instance.user.tutorial_state.is_completed(TutorialState.TYPE.att))
		{
			return;
		}	

		pointer.show_finger(true);
		pointer.update_depth(2);
		CUIManager.Instance.set_position_on_screen(pointer.gameObject, new Vector3(3.76f, 0.0f, 11.0f));
	}
}
