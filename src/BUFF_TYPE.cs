/// <summary>
/// Kinds of skill buff; CCoreManager sums values per kind, skipping None.
/// </summary>
public enum BUFF_TYPE : int
{
	None,

	ReloadSpeed,

	NPCAttackSpeed,

	Barrier,

	CriticalChance,

	GoldChance,

	Damage,
}
