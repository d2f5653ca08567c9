namespace GameServer.Models.userdata
{
	public class BuffSkill
	{
		public int ref_skill_idx { get; set; }
		public int count { get; set; }
	}
}
