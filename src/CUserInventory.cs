/*
 * Serializable but has no fields, so it holds no data.
 */
using System;

[Serializable]
public class CUserInventory
{

}
