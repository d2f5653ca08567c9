/*
 * Tracks the timing of the expedition tournament on the client and passes its requests to the
 * server. initialize needs the user account data in CDataManager. It starts a 15-minute poll of
 * the joinable tournament and then picks one of three countdowns from the account's expedition
 * fields. Each countdown is a one-second coroutine that lowers a public remaining-time property,
 * and only routine_countdown acts at zero by returning to the login page. Join, ranking, score and
 * reward requests go to CMirotraApiSender.
 */
using GameServer.Models.Ranking;
using GameServer.Models.Tournament;
using GameServer.Models.userdata;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CTournamentManager : CSingletonMonobehaviour<CTournamentManager>
{
    //원정 시작시까지 남은 시간
    public int remain_to_start { get; private set; }
    //참가 가능여부
    public bool can_join_tournament { get; private set; }
    //참가 가능한 남은 시간.
    public int remain_to_join { get; private set; }

    //원정 종료시까지 남은 시간.
    public int remain_to_finish { get; private set; }

    //토너먼트 초기화가 필요한가(종료가 안전하게 완료되었는지 확인)
    public bool need_to_reset { get; private set; }

    void Awake()
    {
        // Joining stays closed until the first poll answers.
        can_join_tournament = false;
        this.remain_to_start = 0;
    }

    public void initialize()
    {
        //원정 입장 가능시간을 15분마다 체크.
        InvokeRepeating("get_current_joinable_tournament", 0.0f, 900);

        // Only the value 1 takes this branch. Any other value falls through to the check on the
        // total remaining time.
        if (CDataManager.Instance.user.account.expedition_now == 1)
        {
            //원정 도중 튕겨 나왔다면, 원정을 종료시키기 위해 카운트다운.
            remain_to_finish = CDataManager.Instance.user.account.expedition_remain_time;
            this.StartCoroutine(routine_countdown());
        }
        else
        {
            // Zero or negative total time means no finish countdown is pending, so the server is
            // asked when the next tournament starts.
            if (CDataManager.Instance.user.account.expedition_total_remain_time <= 0)
            {
                get_next_tournament_info();
            }
            else
            {
                //원정의 종료 카운트다운이 진행중이라면 현재 원정의 종료 카운트다운.
                remain_to_finish = CDataManager.Instance.user.account.expedition_total_remain_time;
                this.StartCoroutine(routine_tournament_finish_countdown());
            }
        }
    }
    public void get_next_tournament_info()
    {
        // A null response leaves remain_to_start unchanged and starts no countdown.
        CMirotraApiSender.get_next_tournament_info(response =>
        {
            if (response != null)
            {
                //원정 시작시까지 남은 시간 받아와서 코루틴 시작.
                remain_to_start = response.remain_to_start;
                this.StartCoroutine(routine_next_tournament_countdown());
            }
        });
    }
    public void get_current_joinable_tournament()
    {
        if (!GameServer.Models.userdata.UserAccount.is_logged_in())
        {
            Debug.LogError("서버에 로그인이 되지 않았습니다");
            return;
        }

        CMirotraApiSender.get_current_joinable_tournament((obj) =>
        {
            remain_to_join = obj.left_to_join;
            // There are three cases: no tournament (index ≤ 0), a tournament whose join window has
            // closed (left_to_join ≤ 0), or one that can be joined. For example, index 12 with
            // left_to_join 300 allows joining, while left_to_join 0 does not.
            if (obj.tournament_idx <= 0)
            {
                Debug.Log("현재 진행중인 토너먼트가 없다.");
                can_join_tournament = false;
            }
            else if (obj.left_to_join <= 0)
            {
                Debug.Log("현재 토너먼트가 진행중이지만 참가 가능한 시간이 지났다.");
                can_join_tournament = false;
            }
            else
            {
                Debug.Log("참가 가능.");
                can_join_tournament = true;
            }

            //원정 상태를 유지해야 한다면, 참가 가능한 시간이 아니어도 원정을 진행할 수 있도록.
            if (can_join_tournament == false)
                can_join_tournament = CDataManager.Instance.user.account.expedition_now == 1 ? true : false;
        });
    }

    public void join_tournament()
    {
        CMirotraApiSender.join_tournament((ack) =>
        {
            Debug.Log("토너먼트 시작");
            // The grade from the acknowledgement goes to CGameEventNotifier before the scene
            // change.
            CGameEventNotifier.Instance.on_expedition_grade(ack.grade);
            CGameManager.Instance.move_to_login_page();
        });
    }

    public void get_tournament_ranking_list(Action<TournamentRankingAck> callback)
    {
        // The callback is passed through unchanged, so the caller gets the server's ranking
        // acknowledgement directly.
        CMirotraApiSender.get_tournament_ranking_list(callback);
    }

    public void save_tournament_score(int stage_num)
    {
        // The server's reply is ignored, and callers get no confirmation or error.
        CMirotraApiSender.save_tournament_score(stage_num, (obj) =>
        {
        });
    }

    public void reward_tournament_ranking()
    {
        CMirotraApiSender.reward_tournament_ranking((obj) =>
        {
        });
    }
    /// <summary>
    /// The time is lowered through the account object, so the stored expedition_remain_time stays
    /// current and is copied to remain_to_finish each second. If the stored time is already 0 or
    /// less, the loop is skipped and the expedition finishes at once.
    /// </summary>
    IEnumerator routine_countdown()
    {
        var sec = new WaitForSeconds(1.0f);
        while (CDataManager.Instance.user.account.expedition_remain_time > 0)
        {
            yield return sec;
            CDataManager.Instance.user.account.decrease_expedition_remain_time();
            remain_to_finish = CDataManager.Instance.user.account.expedition_remain_time;
        }
        on_expedition_finished();
    }
    /// <summary>
    /// Lowers remain_to_start by one each second until it reaches zero, then ends with no further
    /// action. For example, 120 stops after about two minutes.
    /// </summary>
    private IEnumerator routine_next_tournament_countdown()
    {
        var sec = new WaitForSeconds(1.0f);
        while (remain_to_start > 0)
        {
            yield return sec;
            remain_to_start--;
        }
    }
    /// <summary>
    /// Only the local property is lowered here, unlike routine_countdown, and reaching zero
    /// triggers nothing.
    /// </summary>
    private IEnumerator routine_tournament_finish_countdown()
    {
        var sec = new WaitForSeconds(1.0f);
        while (remain_to_finish > 0)
        {
            yield return sec;
            this.remain_to_finish--;
        }
    }
    void on_expedition_finished()
    {
        // Finishing an expedition means only returning to the login page here.
        CGameManager.Instance.move_to_login_page();
    }
    public void update_exit_flag(byte flag)
    {
        // Only the byte 1 sets need_to_reset. Zero or any other value clears it.
        need_to_reset = (flag == 1) ? true : false;
    }
}
