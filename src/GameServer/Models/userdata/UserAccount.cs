using System;
using System.Collections.Generic;
using GameServer.Models.Account;

namespace GameServer.Models.userdata
{
	public class UserAccount
	{
		public string nickname { get; set; }
		public int skill_point { get; set; }

		// 1 while the player is in an expedition (tournament).
		public int expedition_now { get; set; }
		public int expedition_remain_time { get; set; }
		public int expedition_total_remain_time { get; set; }

		// Achievement progress as the server keeps it; the manager works on this list.
		public List<Achievement> achievements { get; set; }
		public InviteListAck invite_list { get; set; }

		[NonSerialized]
		public CAchievementManager achievement_manager = new CAchievementManager();

		// Set when the account came from the server (CMirotraApiManager.update_user).
		[NonSerialized]
		public bool from_server;

		public UserAccount()
		{
			this.invite_list = new InviteListAck() { list = new List<InvitedFriendInfo>() };
		}

		public void decrease_expedition_remain_time()
		{
			if (this.expedition_remain_time > 0)
				this.expedition_remain_time--;
		}

		/// <summary>
		/// True when the current user came from the server, false for local (offline) data.
		/// </summary>
		public static bool is_logged_in()
		{
			User user = CSingletonMonobehaviour<CDataManager>.Instance.user;
			return user != null && user.account.from_server;
		}
	}
}
