using UnityEngine;

/// <summary>
/// Game events that other parts listen to. Each starts as an empty delegate so raising one with no
/// listener is safe.
/// </summary>
public class CGameEventNotifier : CSingletonMonobehaviour<CGameEventNotifier>
{
	public delegate void ParamDelegate();
	public delegate void ParamDelegate<T>(T value);

	public ParamDelegate<int> on_reach_stage = delegate { };
	public ParamDelegate on_hero_registered = delegate { };
	public ParamDelegate on_hero_levelup = delegate { };
	public ParamDelegate on_boss_killed = delegate { };
	public ParamDelegate on_tap = delegate { };
	public ParamDelegate on_use_skill = delegate { };
	public ParamDelegate on_join_expedition = delegate { };
	public ParamDelegate<byte> on_expedition_grade = delegate { };
	public ParamDelegate on_collect_item = delegate { };
	public ParamDelegate on_upgrade_item = delegate { };
	public ParamDelegate on_get_supply_box = delegate { };
	public ParamDelegate<double> on_collect_gold = delegate { };
	public ParamDelegate on_refresh_survival_ticket = delegate { };
	public ParamDelegate on_refresh_achievement_count = delegate { };
}
