using System.Collections.Generic;

// A row of the achievement table (table/achievement). A group has several tiers, from tier_level 1 up.
public class RefAchievement
{
	public enum Type
	{
		REACH_STAGE,
		REACH_TOTAL_HERO_LEVEL,
		KILL_BOSSES,
		TAPS,
		SKILLS,
		JOIN_EXPEDITION,
		REACH_EXPEDITION_RANK,
		COLLECT_ITEM,
		UPGRADE_ITEM,
		SUPPLY_BOX,
		COLLECT_GOLD,
	}

	public int idx;
	public int group;
	public int tier_level;
	public Type type;
	public long condition;

	public static RefAchievement find(int group, int tier)
	{
		foreach (RefAchievement row in CTableManager.Instance.achievement.Values)
		{
			if (row.group == group && row.tier_level == tier)
				return row;
		}
		return null;
	}

	/// <summary>
	/// The first tier of the type's group (the table is ordered by group, then tier).
	/// </summary>
	public static RefAchievement find(Type type)
	{
		foreach (RefAchievement row in CTableManager.Instance.achievement.Values)
		{
			if (row.type == type)
				return row;
		}
		return null;
	}

	/// <summary>
	/// The highest tier whose condition the progress has reached, or null when none is reached.
	/// </summary>
	public static RefAchievement find_latest_by_progress(int group, long progress)
	{
		RefAchievement latest = null;
		foreach (RefAchievement row in CTableManager.Instance.achievement.Values)
		{
			if (row.group == group && row.condition <= progress)
				latest = row;
		}
		return latest;
	}

	/// <summary>
	/// The lowest tier not reached yet; the last tier once every tier is reached.
	/// </summary>
	public static RefAchievement find_current_by_progress(int group, long progress)
	{
		RefAchievement last = null;
		foreach (RefAchievement row in CTableManager.Instance.achievement.Values)
		{
			if (row.group != group)
				continue;
			if (row.condition > progress)
				return row;
			last = row;
		}
		return last;
	}
}
