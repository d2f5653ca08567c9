/*
 * Serializable player record with a name and gold, cash and relics balances as doubles.
 */
using System;

[Serializable]
public class CUserGameData
{
    public string user_name;


    //  재화 항목
    public double gold;
    public double cash;
    public double relics;
}
