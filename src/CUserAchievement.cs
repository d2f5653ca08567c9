/*
 * Serializable achievement progress: 32 entries, each with a tier starting at 1, a reference value
 * and five completion flags.
 */
using System;

[Serializable]
public class CUserAchievement
{
    /// <summary>
    /// The array starts as 32 null references until entries are assigned.
    /// </summary>
    public AchievementInfo[] acheivement = new AchievementInfo[32];
}

[Serializable]
public class AchievementInfo
{
    public int tier_level;
    public double ref_value;
    public bool[] is_completed = new bool[5];

    public AchievementInfo()
    {
        tier_level = 1;
        ref_value = 0;
        is_completed[(int)EACHIEVEMENT_STEP.STEP1] = false;
        is_completed[(int)EACHIEVEMENT_STEP.STEP2] = false;
        is_completed[(int)EACHIEVEMENT_STEP.STEP3] = false;
        is_completed[(int)EACHIEVEMENT_STEP.STEP4] = false;
        is_completed[(int)EACHIEVEMENT_STEP.STEP5] = false;
    }
}
