namespace GameServer.Models.Account
{
	public sealed class SurvivalDefine
	{
		public SurvivalDefine ()
		{
		}

		//< 서바이벌 재충전 최대치
		public static readonly int max_ticket_count = 3;
		
		//< 서바이벌 재충전 시간
		public static readonly int fill_duration_hour = 6;
	}
}
