/*
 * Shows the disassemble tutorial arrow only after the equip tutorial is done, while disassemble is
 * still open, and when the user owns a broken item of rarity 1. complete records disassemble,
 * hides the pointer and saves.
 */
using GameServer.Models.userdata;
using UnityEngine;

public class CTutorialDisassemble : MonoBehaviour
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
		// 25 matches the common tutorial default.
		pointer.update_depth(25);

		is_initialized = true;
	}

	public void complete()
	{
		CDataManager.Instance.user.tutorial_state.complete(TutorialState.TYPE.disassemble);
		pointer.hide();
		enabled = false;
		CDataManager.Instance.save();
	}

	public void show()
	{
		initialize();

		if (CDataManager.Instance.user.tutorial_state.is_completed(TutorialState.TYPE.equip) == false)
		{
			return;
		}

		if (CDataManager.Instance.user.tutorial_state.is_completed(TutorialState.TYPE.disassemble))
		{
			return;
		}

		// For example, a broken item of rarity 2 alone does not qualify, and show returns with the
		// pointer left as it was.
		bool is_exist = CDataManager.Instance.user.items.exists(
			obj => obj.get_item_state() == Item.ITEM_STATE.BROKEN &&
				RefItemList.get_item(obj.ref_item_idx).rarity == 1);

		if (is_exist == false)
		{
			return;
		}

		pointer.attach(transform);
		pointer.show_arrow(true);
	}

	public void hide()
	{
		pointer.hide();
	}

	public void update_depth(int depth)
	{
		initialize();
		pointer.update_depth(depth);
	}
}
