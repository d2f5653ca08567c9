/*
 * The stage and wave reached; update copies both from another progress.
 */
namespace GameServer.Models.userdata
{
	public class StageProgress
	{
		public int stage { get; set; }
		public int wave { get; set; }

		public void update(StageProgress progress)
		{
			this.stage = progress.stage;
			this.wave = progress.wave;
		}
	}
}
