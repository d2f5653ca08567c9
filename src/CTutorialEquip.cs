/*
 * Equip tutorial arrow that follows repair. Both show overloads need repair done, equip not done
 * and an equippable item. The plain one checks for any item at depth 15; the other checks one
 * equip group and character at depth 9.
 */
using UnityEngine;

public class CTutorialEquip : MonoBehaviour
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
		CDataManager.Instance.user.tutorial_state.complete(TutorialState.TYPE.equip);
		pointer.hide();
		enabled = false;
		CDataManager.Instance.save();
	}

	public void show()
	{
		if (CDataManager.Instance.user.tutorial_state.is_completed(TutorialState.TYPE.equip))
		{
			// This branch uses the pointer before initialize, so it depends on Awake having
			// already popped one.
			pointer.hide();
			return;
		}

		if (CDataManager.Instance.user.tutorial_state.is_completed(TutorialState.TYPE.repair) == false)
		{
			return;
		}

		if (CDataManager.Instance.user.exist_any_item_to_equip() == false)
		{
			return;
		}

		initialize();
		pointer.attach(transform);
		pointer.show_arrow(true);
		pointer.update_depth(15);
	}

	public void show(EQUIP_GROUP group, int ref_char_idx)
	{
		if (CDataManager.Instance.user.tutorial_state.is_completed(TutorialState.TYPE.equip))
		{
			pointer.hide();
			enabled = false;
			return;
		}

		if (CDataManager.Instance.user.tutorial_state.is_completed(TutorialState.TYPE.repair) == false)
		{
			// Unlike the plain overload, failing these checks here also disables the component.
			pointer.hide();
			enabled = false;
			return;
		}

		if (CDataManager.Instance.user.items.exist_any_item_to_equip(group, ref_char_idx) == false)
		{
			return;
		}

		initialize();
		pointer.attach(transform);
		pointer.show_arrow(true);
		pointer.update_depth(9);
	}

	public void hide()
	{
		pointer.hide();
	}
}
