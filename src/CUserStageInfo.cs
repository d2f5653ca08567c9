/*
 * Serializable stage number with a short wave number, both zero by default.
 */
using System;

[Serializable]
public class CUserStageInfo
{
    public int stage_num;
    public short wave_num;

    public CUserStageInfo()
    {
    }
}
