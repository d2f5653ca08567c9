/*
 * Repair tutorial arrow shown while repair is open and find_lowest_rarity_broken_item can return a
 * broken item. complete records repair, hides the pointer and saves.
 */
using UnityEngine;

public class CTutorialRepair : MonoBehaviour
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
		CDataManager.Instance.user.tutorial_state.complete(TutorialState.TYPE.repair);
		pointer.hide();
		enabled = false;
		CDataManager.Instance.save();
	}

	public void show()
	{
		if (CDataManager.Instance.user.tutorial_state.is_completed(TutorialState.TYPE.repair))
		{
			pointer.hide();
			enabled = false;
			return;
		}

		// The checks run from cheapest to costliest: item count, any broken item, then the
		// lowest-rarity lookup. Each failure returns with the pointer untouched.
		if (CDataManager.Instance.user.items.get_count() <= 0)
		{
			return;
		}

		if (CDataManager.Instance.user.items.exists(obj => obj.get_item_state() == GameServer.Models.userdata.Item.ITEM_STATE.BROKEN) == false)
		{
			return;
		}

		if (CDataManager.Instance.user.items.find_lowest_rarity_broken_item() == null)
		{
			return;
		}

		initialize();
		pointer.attach(transform);
		pointer.show_arrow(true);
		pointer.update_depth(25);
	}

	public void hide()
	{
		pointer.hide();
	}
}
