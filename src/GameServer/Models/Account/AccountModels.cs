/*
 * Reply and data types for the account side of the game server, plus helpers that work on them.
 * Most are plain property bags filled from server replies. The logic sits in three places.
 * FriendScoreAck.sort ranks friends by score, and Achievement measures its progress against
 * reference tiers found through RefAchievement. ClientData condenses a User into game data, stage
 * progress, active preset and hero levels.
 */
using System;
using System.Collections.Generic;
using GameServer.Models;
using JsonFx.Json;
using GameServer.Models.userdata;
using GameServer.Models.Hero;
using UnityEngine;

namespace GameServer.Models.Account
{
	using Item = GameServer.Models.userdata.Item;

	/// <summary>
	/// FacebookLoginManager switches on error_code to pick a popup, an immediate link or a log
	/// line.
	/// </summary>
	public class CheckSnsAck
	{
		public enum ErrorCode
		{
			LinkNewAccount        = 1,		// 공통 로그인 경우
			AlreadyLinkedOtherStore     = 2,      // 다른 스토어에 이미 연결된 계정
			AlreadyLinkedSameStore      = 3,      // 같은 스토어에 연결된 다른 계정
			CreateNewAccount      = 4,      // 현재 계정과 연동할 sns 계정이 없음.
			ExistAccount          = 5,      // 연동 계정이 이미 다른 계정과 연결되어 있음.
			AlreadyLinkedYourAccount    = 6,      // 해당 계정과 이미 연결되어 있음.
		}

		public ErrorCode error_code;
	}

	public class LinkSnsAck
	{
		/// <summary>
		/// Reuses CheckSnsAck's code values; the login manager acts on user only for
		/// AlreadyLinkedOtherStore and CreateNewAccount.
		/// </summary>
		public CheckSnsAck.ErrorCode error_code { get; set; }
		public User user { get; set; }
	}

	public class ChangeFlagAck
	{
		public int flag { get; set; }
		public long cash { get; set; }
	}

	public sealed class MailBoxDefine
	{
		/// <summary>
		/// Byte-backed enums used by the mail and drone box replies to say what was given and why.
		/// </summary>
		public enum REWARD_TYPE : byte
		{
			CASH        = 0,	//< 캐쉬
			SKILL_POINT = 1,	//< skill point
			SKILL       = 2,			//< 스킬
			ITEM        = 3,	//< 아이템
		}

		public enum REASON : byte {
			ATTENDANCE            = 0,				//< 출석체크
			EVENT                 = 1,					//< 이벤트
			TOURNAMENT_JOIN       = 2,			//< 토너먼트 가입
			TOURNAMENT_RANKING    = 3,		//< 토너먼트 랭킹보상
			SERVER_MAINTENANCE    = 4,		//< 서버 점검 보상
			ERROR                 = 5,						//< 에러
			GM_PRESENT            = 6,					//< 관리자 선물
		}
	}

	public class LoginBonusAck
	{
		public byte has_bonus { get; set; }
	}

	public class FriendScoreSlot
	{
		public long rank { get; set; }
		public int language_idx { get; set; }
		public string nickname { get; set; }
		public long score { get; set; }
		public string social_id { get; set; }
		public float support_remain_time { get; set; }
		public int flag { get; set; }
	}

	public class FriendScoreAck
	{
		public List<FriendScoreSlot> list { get; set; }

		/// <summary>
		/// Sorts in place, highest score first, then gives dense ranks in which ties share a
		/// number.
		/// </summary>
		public void sort()
		{
			// Comparing y to x, not x to y, puts the larger score first.
			list.Sort ((FriendScoreSlot x, FriendScoreSlot y)=>{
				return y.score.CompareTo(x.score);
			});

			int current_rank = 0;
			long prev_value = -1;
			for (int i = 0; i < list.Count; ++i) {
				// The rank rises only when the score differs from the previous slot's: scores 500,
				// 300, 300, 100 get ranks 1, 2, 2, 3.
				if (prev_value != list[i].score) {
					current_rank++;
				}

				list[i].rank = current_rank;
				prev_value = list[i].score;
			}
		}
	}

	public class FriendSupportAck
	{
		public string social_id { get; set; }
		public float remain_time { get; set; }
	}

	public class SurvivalEndAck
	{
		public int remain_mail_count { get; set; }
		public int cleared_stage { get; set; }
		public int refill_remain_time { get; set; }
	}

	public class SurvivalCancelAck
	{
		public int refill_remain_time { get; set; }
	}

	public class PresetSlotChangeAck
	{
		public byte preset_number_01 { get; set; }
		public byte slot_number_01 { get; set; }
		public int ref_char_idx_01 { get; set; }
		public byte preset_number_02 { get; set; }
		public byte slot_number_02 { get; set; }
		public int ref_char_idx_02 { get; set; }
	}

	public class Achievement
	{
		public Achievement()
		{
		}

		/// <summary>
		/// A fresh record for one reference group: no progress, no tier claimed, and tier 1 as the
		/// next one to claim.
		/// </summary>
		public Achievement(RefAchievement refachievement)
		{
			group_id = refachievement.group;
			progress = 0;
			reward_tier = 0;
			next_reward_tier = reward_tier + 1;
		}

		public int group_id { get; set; }
		public long progress { get; set; }
		public int reward_tier { get; set; }
		public int next_reward_tier { get; set; }

		public bool has_remain_reward()
		{
			// A reward remains when the entry found for this progress has a tier_level above
			// reward_tier; if no entry is found, none remains.
			RefAchievement latest = RefAchievement.find_latest_by_progress(group_id, progress);
			if (latest == null)
				return false;

			return latest.tier_level > reward_tier;
		}

		public bool is_finished()
		{
			// True only when an entry exists for the current progress and progress has reached its
			// condition.
			RefAchievement current = RefAchievement.find_current_by_progress(group_id, progress);
			if (current == null)
				return false;

			return progress >= current.condition;
		}

		public bool is_finished_over()
		{
			// True whenever the lookup that has_remain_reward uses finds an entry for this
			// progress.
			RefAchievement latest = RefAchievement.find_latest_by_progress(group_id, progress);
			return latest != null;
		}

		public void increase_one()
		{
			progress = CMirotraUtility.increase_value(progress, 1L);
		}

		/// <summary>
		/// Progress only moves up: at 10, update(7) leaves it at 10 and update(12) sets 12.
		/// </summary>
		public void update(long val)
		{
			if (val > progress) {
				progress = val;
			}
		}

		/// <summary>
		/// Copies all four fields as they are, even when the incoming progress is lower, unlike
		/// update(long).
		/// </summary>
		public void update(Achievement achievement)
		{
			group_id = achievement.group_id;
			progress = achievement.progress;
			reward_tier = achievement.reward_tier;
			next_reward_tier = achievement.next_reward_tier;
		}
	}

	public class AchievementProgressAck
	{
		public List<Achievement> list { get; set; }
	}

	public class AchievementRewardAck
	{
		public long user_cash { get; set; }
		public Achievement achievement { get; set; }
	}

	public class StoreItemAck
	{
		public long user_cash { get; set; }
		public BuffSkill buffskill { get; set; }
	}

	public class CraftsmanAddAck
	{
		public int current_quantity { get; set; }
		public long current_cash { get; set; }
	}

	public class MailBoxQuantityAck
	{
		public int mail_count{ get; set; }
	}

	public class MailBoxInfoAck
	{
		public long mailbox_idx { get; set; }
		public MailBoxDefine.REASON reason { get; set; }
		public MailBoxDefine.REWARD_TYPE reward_type { get; set; }
		public int reward_idx { get; set; }
		public int quantity { get; set; }
	}

	public class TakeMailAck
	{
		public int remain_count { get; set; }
		public MailBoxInfoAck next_mail_info { get; set; }
		public MailBoxInfoAck received_mail { get; set; }
		public Item received_item { get; set; }
		public BuffSkill received_skill { get; set; }
	}

	public class LoginWithStoreAck {
		public ErrorCode error_code { get; set; }
		public User user { get; set; }
	}

	[Serializable]
	public class DroneBox
	{
		public int remain_sec { get; set; }
		public int ref_adv_idx { get; set; }
	}

	public class StageClearAck {
		public List<Item> items { get; set; }
		public double gold { get; set; }
	}

	public class InviteListAck {
		public List<InvitedFriendInfo> list;

		/// <summary>
		/// Removes every entry matching social_id, duplicates included; list must not be null or
		/// RemoveAll cannot be reached.
		/// </summary>
		public void remove(string social_id) {
			list.RemoveAll ((InvitedFriendInfo obj) => obj.social_id.Equals(social_id));
		}
	}

	public class InvitedFriendInfo
	{
		public string social_id;
	}

	public class VerifyReceiptAck {
		public long user_cash { get; set; }
		public int ad_skip_count { get; set; }
		public List<Item> items { get; set; }
	}

	public class OpenDroneBoxAck
	{
		public int remain_time { get; set; }
		public int ref_adv_idx { get; set; }
	}

	public class TakeDroneBoxAck
	{
		public int remain_ad_skip_count { get; set; }
		public MailBoxDefine.REWARD_TYPE reward_type { get; set; }
		public List<Item> received_items { get; set; }
		public BuffSkill received_skill { get; set; }
		public int refskill_idx { get; set; }
		public long user_cash { get; set; }
		public double gold { get; set; }

		override public string ToString() {
			return string.Format ("[TakeDroneBoxAck: remain_ad_skip_count={0}, reward_type={1}, received_items={2}, received_skill={3}, user_cash={4}, gold={5}]", remain_ad_skip_count, reward_type, received_items, received_skill, user_cash, gold);
		}
	}

	public class ClientData {
		/// <summary>
		/// Builds a snapshot from the user: game data from make_gamedata, the active preset number,
		/// and one HeroLevelInfo per hero in index order.
		/// </summary>
		public ClientData (User user) {
			game_data = user.make_gamedata();
			// A separate StageProgress object is created and filled by update from the user's
			// progress.
			stage_progress = new StageProgress();
			stage_progress.update(user.stage_progress);
			active_preset = user.get_active_preset_number();

			heros_level = new List<HeroLevelInfo>();
			for (int i = 0; i < user.heroes.get_count(); ++i) {
				HeroLevelInfo info = new HeroLevelInfo(user.heroes.get_at(i));
				heros_level.Add(info);
			}
		}

		public string game_data { get; set; }
		public StageProgress stage_progress { get; set; }
		public byte active_preset { get; set; }

		public List<HeroLevelInfo> heros_level { get; set; }
	}
}
