using System;

/// <summary>
/// The nine formation positions hold a hero index each.
/// </summary>
[Serializable]
public class CUserFormation
{
    //  배열의 인덱스는 포지션 인덱스를 뜻함.
    public int[] hero_idx = new int[9];
}
