/*
 * Builds hero objects from the current user's active team preset and keeps them in slot order. It
 * also tells whether a hero can be hired, that is, not yet owned and affordable with the user's
 * gold.
 */
using System.Collections.Generic;
using UnityEngine;
using GameServer.Models.userdata;

public class CHeroManager
{
	public class CCharacterInfo
	{
		public CCharacter character;
	}

	// One entry per slot of the active preset; an empty slot has no character.
	public List<CCharacterInfo> characters = new List<CCharacterInfo>();

	public CCharacterInfo get_hero_info(int idx)
	{
		// Returns null when no slot holds that hero; empty slots are skipped so their null
		// character is never read.
		return this.characters.Find((CCharacterInfo obj) => obj.character != null && obj.character.ref_hero.idx == idx);
	}

	/// <summary>
	/// Rebuilds the heroes of the user's active preset, side by side along x.
	/// </summary>
	public void spawn_all()
	{
		foreach (CCharacterInfo info in this.characters)
		{
			if (info.character != null)
				GameObject.Destroy(info.character.gameObject);
		}
		// Old heroes are destroyed and forgotten first, so repeated calls do not stack heroes.
		this.characters.Clear();

		User user = CDataManager.Instance.user;
		TeamPreset preset = user.team_presets.find(user.get_active_preset_number());
		for (int i = 0; i < preset.heroes.Count; ++i)
		{
			CCharacterInfo info = new CCharacterInfo();
			RefHero ref_hero = RefHero.find(preset.heroes[i]);
			if (ref_hero != null)
			{
				GameObject obj = new GameObject("hero_" + ref_hero.idx);
				GameObject foot = new GameObject("foot_point");
				foot.transform.SetParent(obj.transform, false);
				// Slot i stands at x = 2i, e.g. slot 2 at x = 4.
				obj.transform.position = new Vector3(2f * i, 0f, 0f);

				info.character = obj.AddComponent<CCharacter>();
				info.character.initialize(ref_hero);
			}
			// Added even when the preset's hero index is not in the table, so list indexes stay
			// equal to slot indexes.
			this.characters.Add(info);
		}
	}

	public bool can_hire(int idx)
	{
		User user = CDataManager.Instance.user;
		if (user.heroes.find(idx) != null)
			return false;

		return user.gold >= RefHero.find(idx).hire_gold;
	}
}
