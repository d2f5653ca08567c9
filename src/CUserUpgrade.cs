/*
 * Serializable upgrade levels for heroes, skills, artifacts and permanent effects; heroes also
 * keep a multiplier index.
 */
using System;

[Serializable]
public class CUserUpgrade
{
    /// <summary>
    /// The arrays hold 32, 8, 32 and 8 null references until filled.
    /// </summary>
    public HeroInfo[] hero = new HeroInfo[32];
    public SkillInfo[] skill = new SkillInfo[8];
    public ArtifactInfo[] artifacts = new ArtifactInfo[32];
    public PermanentEffectInfo[] permanent_effect = new PermanentEffectInfo[8];
}

[Serializable]
public class HeroInfo
{
    public int      level;
    public int      multiplier_idx;
}

[Serializable]
public class SkillInfo
{
    public int      level;
}

[Serializable]
public class ArtifactInfo
{
    public int level;
}

[Serializable]
public class PermanentEffectInfo
{
    public int level;
}
