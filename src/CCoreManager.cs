using GameServer.Models.userdata;

// Battle values computed from the tables and the user data.
public class CCoreManager : CSingleton<CCoreManager>
{
	public class CCharacterData
	{
		public double damage;
	}

	public class CHeroData
	{
		public CCharacterData character = new CCharacterData();
	}

	public class CBuffData
	{
		public float damage;
		public float reload_speed;
		public float npc_attack_speed;
		public float critical_chance;
		public float gold_chance;
		public float barrier;
	}

	public class CPublicData
	{
		public CBuffData buff = new CBuffData();
	}

	/// <summary>
	/// Table damage times the user's level of the hero (level 1 when the hero is not owned).
	/// </summary>
	public CHeroData get_hero_data(int idx)
	{
		Character owned = CDataManager.Instance.user.heroes.find(idx);
		int level = (owned == null) ? 1 : owned.level;

		CHeroData data = new CHeroData();
		data.character.damage = RefHero.find(idx).damage * level;
		return data;
	}

	/// <summary>
	/// Buffs of every skill that is on, summed by buff type.
	/// </summary>
	public CPublicData get_public_data()
	{
		CPublicData data = new CPublicData();
		foreach (ActiveSkill skill in CGameManager.Instance.skill_manager.active_skills)
		{
			switch (skill.buff_type)
			{
			case BUFF_TYPE.Damage: data.buff.damage += skill.buff_value; break;
			case BUFF_TYPE.ReloadSpeed: data.buff.reload_speed += skill.buff_value; break;
			case BUFF_TYPE.NPCAttackSpeed: data.buff.npc_attack_speed += skill.buff_value; break;
			case BUFF_TYPE.CriticalChance: data.buff.critical_chance += skill.buff_value; break;
			case BUFF_TYPE.GoldChance: data.buff.gold_chance += skill.buff_value; break;
			case BUFF_TYPE.Barrier: data.buff.barrier += skill.buff_value; break;
			}
		}
		return data;
	}
}
