/*
 * Hero component that keeps its table row and the indexes of its mounted equipment, and finds its
 * foot_point child by name.
 */
using UnityEngine;

public class CCharacter : MonoBehaviour
{
	public struct CMountInfo
	{
		public int weapon_idx;
		public int ammo_idx;
		public int accessory_idx;
	}

	public CMountInfo mount_info;
	public RefHero ref_hero;
	public CharacterInputType input_type = CharacterInputType.Manual;

	/// <summary>
	/// The "foot_point" child, where effects are put.
	/// </summary>
	public Transform foot_point
	{
		// Looked up again on every read; null when no direct child has that name.
		get { return this.transform.Find("foot_point"); }
	}

	public void initialize(RefHero ref_hero)
	{
		this.ref_hero = ref_hero;
	}

	public void refresh_equip_items(int weapon_idx, int ammo_idx, int accessory_idx)
	{
		this.mount_info.weapon_idx = weapon_idx;
		this.mount_info.ammo_idx = ammo_idx;
		this.mount_info.accessory_idx = accessory_idx;
	}
}
