using GameServer.Models.Account;

namespace GameServer.Models.userdata
{
	/// <summary>
	/// Survival tickets. Below max_ticket, remain_time counts the seconds to the next ticket.
	/// </summary>
	public class SurvivalState
	{
		public int ticket { get; set; }
		public int max_ticket { get; set; }
		public int remain_time { get; set; }

		public SurvivalState()
		{
			this.ticket = SurvivalDefine.max_ticket_count;
			this.max_ticket = SurvivalDefine.max_ticket_count;
		}

		public bool has_ticket()
		{
			return this.ticket > 0;
		}

		public bool is_time_end()
		{
			return this.remain_time <= 0;
		}

		/// <summary>
		/// One second passes: the countdown runs while tickets are missing, and a new ticket comes
		/// when it ends.
		/// </summary>
		public void tick()
		{
			if (this.ticket >= this.max_ticket)
			{
				this.remain_time = 0;
				return;
			}

			this.remain_time--;
			if (this.remain_time > 0)
				return;

			this.ticket++;
			this.remain_time = (this.ticket < this.max_ticket) ? SurvivalDefine.fill_duration_hour * 3600 : 0;
		}
	}
}
