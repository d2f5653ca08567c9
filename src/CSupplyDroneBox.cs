/*
 * Runs a supply box that hangs from its parent until a server acknowledgement drops it, falls
 * under physics, and hides itself near the ground to show the reward. Awake records the starting
 * parent and local pose, and initialize restores them so the same box can be reused.
 * drop_drone_box detaches the box and stores the acknowledgement. Update then waits for it to fall
 * below the height limit and calls hide_drone_box once, which hands the stored data to
 * CMain.show_item_up. Clicking the box asks CDroneManager to open it, but only while none of the
 * listed UI objects is active and the box has not been dropped yet.
 */
using UnityEngine;
using GameData;
using GameServer;
using GameServer.Models;
using GameServer.Models.Account;
using Facebook.Unity;
using UnityEngine.UI;
using DG.Tweening;

public class CSupplyDroneBox : MonoBehaviour
{
    /// <summary>
    /// Captured in Awake so that initialize can put the box back exactly where it started.
    /// </summary>
    private Vector3 orign_local_pos;
    private Vector3 orign_local_rot;
    private Transform my_parent;
    private MeshRenderer box_mesh;
    private Rigidbody rigid_body;

    /// <summary>
    /// Set by drop_drone_box and cleared only by initialize, so it blocks both a second drop and
    /// clicks once the box is falling.
    /// </summary>
    private bool is_touch;
    /// <summary>
    /// Latches after the first landing so that hide_drone_box runs once per drop, not on every
    /// frame the box stays low.
    /// </summary>
    private bool is_landing;

    /// <summary>
    /// Kept from the drop until landing, when it is passed to show_item_up.
    /// </summary>
    private TakeDroneBoxAck data;

    void Awake()
    {
        orign_local_pos = transform.localPosition;
        orign_local_rot = transform.localEulerAngles;
        my_parent = transform.parent;
        box_mesh = GetComponent<MeshRenderer>();
        rigid_body = GetComponent<Rigidbody>();

        is_touch = false;
        is_landing = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(is_landing == true)
        {
            return;
        }

        // Checks world height, not local height. For example, a box that has fallen to y 0.8
        // passes the check and is hidden on that frame.
        if (transform.position.y <= 1.0f)
        {
            is_landing = true;
            hide_drone_box();
        }
    }

    public void initialize()
    {
        // The box is reparented first because the local position and rotation set next are
        // relative to the parent.
        transform.parent = my_parent;
        // Making the body kinematic stops gravity from moving the box while it waits to be dropped
        // again.
        rigid_body.isKinematic = true;
        transform.localPosition = orign_local_pos;
        transform.localEulerAngles = orign_local_rot;
        is_touch = false;
        is_landing = false;
        box_mesh.enabled = true;
    }

    public void drop_drone_box(TakeDroneBoxAck data)
    {
        if (is_touch == true)
        {
            return;
        }

        is_touch = true;
        // Detaching the box lets it fall freely in world space instead of being carried along by
        // the parent.
        transform.parent = null;
        rigid_body.isKinematic = false;
        this.data = data;
    }

    public void hide_drone_box()
    {
        box_mesh.enabled = false;
        // The coroutine runs on this component, so it only proceeds while this object stays
        // active.
        StartCoroutine(CMain.show_item_up(this.data, transform.position, 0.0f));
    }

    private void OnMouseDown()
    {
        // The click is ignored while any of these UI objects is active, including the network
        // loading indicator.
        if (CSingletonMonobehaviour<CUIManager>.Instance.get_object(UI_STATE.MAIN_DAY).activeSelf == true ||
            CSingletonMonobehaviour<CUIManager>.Instance.get_object(UI_STATE.POPUP_SKILLTREE).activeSelf == true ||
            CSingletonMonobehaviour<CUIManager>.Instance.get_object(UI_STATE.POPUP_EQUIP).activeSelf == true ||
            CSingletonMonobehaviour<CUIManager>.Instance.get_object(UI_STATE.POPUP_EQUIP_INFO).activeSelf == true ||
            CSingletonMonobehaviour<CUIManager>.Instance.get_object(UI_STATE.POPUP_OPTION).activeSelf == true ||
            CSingletonMonobehaviour<CUIManager>.Instance.get_object(UI_STATE.POPUP_LANGUAGE).activeSelf == true ||
            CSingletonMonobehaviour<CUIManager>.Instance.get_object(UI_STATE.POPUP_MESSAGEBOX_ONEBUTTON).activeSelf == true ||
            CSingletonMonobehaviour<CUIManager>.Instance.get_object(UI_STATE.POPUP_MESSAGEBOX_TWOBUTTON).activeSelf == true ||
            CSingletonMonobehaviour<CUIManager>.Instance.get_object(UI_STATE.POPUP_MESSAGEBOX_TWOBUTTON_BUY).activeSelf == true ||
            CSingletonMonobehaviour<CUIManager>.Instance.get_object(UI_STATE.POPUP_MESSAGEBOX_TWOBUTTON_INFO).activeSelf == true ||
            CSingletonMonobehaviour<CUIManager>.Instance.get_object(UI_STATE.POPUP_MESSAGEBOX_THREEBUTTON).activeSelf == true ||
            CSingletonMonobehaviour<CUIManager>.Instance.get_object(UI_STATE.POPUP_REWARD).activeSelf == true ||
            CSingletonMonobehaviour<CUIManager>.Instance.get_object(UI_STATE.POPUP_ACHIEVEMENT).activeSelf == true ||
            CSingletonMonobehaviour<CUIManager>.Instance.get_object(UI_STATE.POPUP_FACEBOOK).activeSelf == true ||
            CSingletonMonobehaviour<CUIManager>.Instance.get_object(UI_STATE.POPUP_EXPEDITION).activeSelf == true ||
            CSingletonMonobehaviour<CUIManager>.Instance.get_object(UI_STATE.POPUP_EXPEDITION_START).activeSelf == true ||
            CSingletonMonobehaviour<CUIManager>.Instance.get_object(UI_STATE.POPUP_EXPEDITION_RANK).activeSelf == true ||
            CSingletonMonobehaviour<CUIManager>.Instance.get_object(UI_STATE.POPUP_EXPEDITION_PRIZE).activeSelf == true ||
            CSingletonMonobehaviour<CUIManager>.Instance.get_object(UI_STATE.POPUP_RANK).activeSelf == true ||
            CSingletonMonobehaviour<CUIManager>.Instance.get_object(UI_STATE.POPUP_DRONE_BOX).activeSelf == true ||
            CSingletonMonobehaviour<CUIManager>.Instance.get_object(UI_STATE.POPUP_DAILYGIFT).activeSelf == true ||
            CSingletonMonobehaviour<CUIManager>.Instance.get_object(UI_STATE.POPUP_CHARACTER).activeSelf == true ||
            CSingletonMonobehaviour<CUIManager>.Instance.get_object(UI_STATE.POPUP_SURVIVAL).activeSelf == true ||
            CSingletonMonobehaviour<CUIManager>.Instance.get_object(UI_STATE.POPUP_FLAG).activeSelf == true ||
            CSingletonMonobehaviour<CUIManager>.Instance.get_object(UI_STATE.POPUP_RATE).activeSelf == true ||
            CSingletonMonobehaviour<CUIManager>.Instance.get_object(UI_STATE.POPUP_DRESS_SHOP).activeSelf == true ||
            CSingletonMonobehaviour<CUIManager>.Instance.get_object(UI_STATE.NET_LOADING).activeSelf == true)
        {
            return;
        }

        if (is_touch == true)
        {
            return;
        }

        CSingletonMonobehaviour<CDroneManager>.Instance.open_dronebox();
    }
}
