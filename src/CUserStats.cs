/*
 * Serializable player statistics: kill, tap, stage, prestige, supply box and skill counts,
 * currency collected and consumed, and play times, all starting at zero.
 */
using System;

[Serializable]
public class CUserStats
{
    public long count_kill_zombies;
    public int  count_kill_bosses;
    public long count_tap;
    public int  count_pass_stage;
    public int  count_prestige;
    public int  count_supply_box;
    public int  count_skill_pulse;

    public long collect_gold;
    public int  collect_cash;
    public long collect_relics;
    public int  collect_artifacts;


    public long consume_gold;
    public int  consume_cash;
    public long consume_relics;

    public long play_time_per_prestige;
    public long play_time_all;
    
}
