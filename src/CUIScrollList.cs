/*
 * Builds a scroll list by cloning a hidden template slot under a grid, keeping the clones in order
 * so refresh can alternate their backgrounds and re-lay out the grid. initialize_slot must run
 * before the other methods, since it creates the list and looks up the child objects.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class CUIScrollList : MonoBehaviour
{
    List<CSlot> slots;
    UIScrollView scroll_view;
    UIGrid ui_grid;
    GameObject original_slot;

    void destroy_slots()
    {
        for (int i = 0; i < slots.Count; ++i)
        {
            // DestroyImmediate removes the old slots at once, before new ones are added.
            DestroyImmediate(slots[i].gameObject);
        }
        slots.Clear();
    }

    public void initialize_slot()
    {
        if(slots != null)
        {
            destroy_slots();
        }

        slots = new List<CSlot>();
        scroll_view = transform.Find("Scroll view").GetComponent<UIScrollView>();
        ui_grid = transform.Find("Scroll view").Find("UIGrid").GetComponent<UIGrid>();
        // Clones are named slot01(Clone), so a repeat call still finds the template.
        original_slot = ui_grid.transform.Find("slot01").gameObject;
        original_slot.SetActive(false);
    }

    public CSlot add_slot<T>() where T : CSlot
    {
        CSlot slot = Instantiate(original_slot).AddComponent<T>();
        slot.transform.SetParent(ui_grid.transform, false);

        //  슬롯 배경
        slot.gameObject.AddComponent<CSlotBackground>();

        slot.initialize();
        slots.Add(slot);
        slot.gameObject.SetActive(true);
        return slot;
    }

    public void refresh()
    {
        if (gameObject.activeInHierarchy)
        {
            // Coroutines cannot start on an inactive object, so refresh does nothing while it is
            // inactive.
            StartCoroutine(routine_refresh());
        }
    }

    IEnumerator routine_refresh()
    {
        //  배경 체크
        for (int i = 0; i < slots.Count; ++i)
        {
            // Even indices get the background on and odd ones off, so rows alternate.
            if (i % 2 == 0)
            {
                slots[i].GetComponent<CSlotBackground>().turn_on(true);
            }
            else
            {
                slots[i].GetComponent<CSlotBackground>().turn_on(false);
            }
        }

        yield return new WaitForEndOfFrame();
        scroll_view.ResetPosition();
        ui_grid.Reposition();
    }

    public CSlot find(System.Predicate<CSlot> match)
    {
        return slots.Find(match);
    }
}
