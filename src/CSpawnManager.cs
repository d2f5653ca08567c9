using System.Collections.Generic;

public class CSpawnManager
{
	// Zombies add themselves on Awake and leave when they die.
	List<CZombie> monsters = new List<CZombie>();

	public CZombie get_first_spawn
	{
		get { return this.monsters.Find((CZombie obj) => obj != null); }
	}

	/// <summary>
	/// A copy, so a zombie dying while the caller walks the list does not disturb it.
	/// </summary>
	public List<CZombie> get_monster_all()
	{
		return this.monsters.FindAll((CZombie obj) => obj != null);
	}

	public void add(CZombie monster)
	{
		this.monsters.Add(monster);
	}

	public void remove(CZombie monster)
	{
		this.monsters.Remove(monster);
	}
}
