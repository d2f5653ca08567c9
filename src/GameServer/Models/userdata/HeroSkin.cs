namespace GameServer.Models.userdata
{
	public class HeroSkin
	{
		public int ref_char_idx { get; set; }
		public int ref_skin_idx { get; set; }
		public byte is_equipped { get; set; }
	}
}
