namespace GameServer.Models
{
    public enum ErrorCode
    {
        /// <summary>
        /// Zero means success; server codes are grouped by hundreds, such as 1xx hero, 2xx item and
        /// 3xx skill.
        /// </summary>
        Success = 0,

        Dev_ItemHasNoRarity = 1,

        Dev_NotFoundItem = 2,

        NotFoundHero = 101,


        /// <summary>
        /// Later members step by one from 201, so 202 is BrokenItem.
        /// </summary>
        InvalidItem = 201,    // 보유하고 있지 않은 아이템
        BrokenItem,    // 파괴된 아이템
        NotFoundItemBox,    // 아이템 보관함을 찾을 수 없음
        MaxLevel,           // Max level
        NoMoreCraftsman,    // 수리 공장장 부족
        AlreadyRepairing,   // 이미 수리중

        NotEnoughSkillLevel = 301,
        AlreadyOpenedSkill,
        NotenoughSkillPoint,

        /// <summary>
        /// Tournament codes begin at 401, and 402 is AlreadyJoinedTournament.
        /// </summary>
        NotFoundTournament = 401,   // 대회정보가 없음
        AlreadyJoinedTournament,
        AlreadyReceivedTournamentReward,

        InvalidFriend = 501,


        /// <summary>
        /// Server and account codes run upward from 9001, so Ban is 9011.
        /// </summary>
        DBError = 9001, 	// Pre 서버 db 오류
        MirotraDBError,
        TokenExpired, 		// 토큰 만료
        InvalidIdx, 		// eid와 eid token이 일치 하지 않음
        NotEnoughCash,		// 충전 캐시가 부족함
        SnsTokenExpired, 	// SNS 토큰 만료
        AlreadyUsedReceipt, // 이미 사용된 결제 처리
        InvalidReceipt, 	// 결제 Hash 처리 문제
        ChangeAccount, 		// 변경된 계정으로 로그인 함
        InvalidParam, 		// Invleaid Parameter
        Ban,                // 이용 정지 계정임

        /// <summary>
        /// Explicit values continue from 9012, right after Ban.
        /// </summary>
        NetworkError = 9012,	// 네트워크 오류
        SystemError = 9013,
        NotFoundAccount = 9014,	// 계정이 없을 때

        Unknown = 9999		// unknown
    }
}
