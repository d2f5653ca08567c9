/*
 * Loads each table as a JSON list from Resources on Awake and indexes the rows by idx, so other
 * parts can look rows up once this object is awake.
 */
using System.Collections.Generic;
using UnityEngine;
using JsonFx.Json;

// Holds the tables read from Resources/table/*.json.
public class CTableManager : CSingletonMonobehaviour<CTableManager>
{
	public Dictionary<int, RefHero> hero;
	public Dictionary<int, RefSkill> skill;
	public Dictionary<int, RefItem> item;
	// Ordered by group, then tier_level.
	public Dictionary<int, RefAchievement> achievement;

	void Awake()
	{
		this.hero = new Dictionary<int, RefHero>();
		foreach (RefHero row in read<RefHero>("hero"))
			this.hero.Add(row.idx, row);

		this.skill = new Dictionary<int, RefSkill>();
		foreach (RefSkill row in read<RefSkill>("skill"))
			this.skill.Add(row.idx, row);

		this.item = new Dictionary<int, RefItem>();
		foreach (RefItem row in read<RefItem>("item"))
			this.item.Add(row.idx, row);

		List<RefAchievement> rows = read<RefAchievement>("achievement");
		// Rows are sorted by group, then tier_level, before insertion; e.g. group 1 tier 2 goes in
		// before group 2 tier 1.
		rows.Sort((RefAchievement x, RefAchievement y) =>
			x.group != y.group ? x.group.CompareTo(y.group) : x.tier_level.CompareTo(y.tier_level));
		this.achievement = new Dictionary<int, RefAchievement>();
		foreach (RefAchievement row in rows)
			this.achievement.Add(row.idx, row);
	}

	static List<T> read<T>(string name)
	{
		TextAsset asset = Resources.Load("table/" + name) as TextAsset;
		return JsonReader.Deserialize<List<T>>(asset.text);
	}
}
