using System.Collections.Generic;

/// <summary>
/// Which tutorials the player has finished; saved with the user.
/// </summary>
public class TutorialState
{
	public enum TYPE
	{
		att,
		skill_use,
		skill_info,
		hire,
		team,
		upgrade,
		disassemble,
		equip,
		repair,
		survival,
	}

	public List<TYPE> completed { get; set; }

	public TutorialState()
	{
		this.completed = new List<TYPE>();
	}

	public void complete(TYPE type)
	{
		if (!this.completed.Contains(type))
			this.completed.Add(type);
	}

	public bool is_completed(TYPE type)
	{
		return this.completed.Contains(type);
	}
}
