using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

// 게임의 배경음을 충룔한다.
[RequireComponent(typeof(AudioSource))]
public class CBGMManager : CSubManager
{
    /// <summary>
    /// The value given to play; None is only the starting state and plays no clip.
    /// </summary>
    public enum Type : byte
    {
        None,
        Normal_Stage,
        Boss_Stage,
        Event_Stage,
        GameOver
    }

    // 일반 스테이지 1
    public AudioClip bgm_normal_stage;

    // 보스 스테이지 1
    public AudioClip bgm_boss_stage;

    // 이벤트 스테이지 1
    public AudioClip bgm_event_stage;

    // 게임 오버 1
    public AudioClip bgm_gameover;

    public AudioSource audio;

    private Type latest_type;

    public override void initialize()
    {
        // Starts silent; routine_play fades the volume up once a clip starts.
        audio.loop = true;
        audio.volume = 0.0f;

        latest_type = Type.None;
    }

    public void refresh()
    {
        // Applies the option volume straight away, with no fade.
        audio.volume = GameOption.sound_bgm_volume();
    }

    // 배경음악을 재생한다.
    public void play(Type type)
    {
        // 현재 실행 중인 배경음악과 겹칠 경우. 그냥 넘어가자.
        if (latest_type == type)
        {
            return;
        }

        // Set before the coroutine runs, so a second call with the same type during the fade is
        // ignored.
        latest_type = type;
            
        StartCoroutine(routine_play(type));
    }

    // 현재 재생 중인 음악을 끄면서 다음 음악을 틀어줍니다.
    private IEnumerator routine_play(Type type)
    {
        // 현재 실행 중이라면 끄고.
        if (audio.isPlaying)
        {
            // Fade-out length; the wait below matches it so the clip is switched only after the
            // fade ends.
            float duration = 0.3f;

            DOTween.To(() => audio.volume, x => audio.volume = x, 0.0f, duration);

            yield return new WaitForSeconds(duration);
        }

        // 음소거로 설정되어 있지 않다면.
        if (GameOption.is_mute_sound_bgm() == false)
        {
            // When muted the old track has faded to zero and keeps playing silently, and no new
            // clip is set.
            float max_volume = GameOption.sound_bgm_volume();

            // 다시 소리가 커지도록 설정한다.
            DOTween.To(() => audio.volume, x => audio.volume = x, max_volume, 0.5f);

            if (type == Type.Normal_Stage)
            {
                // 필요한 음악을 재생합니다.
                audio.clip = bgm_normal_stage;
                audio.Play();
            }
            else if (type == Type.Boss_Stage)
            {
                // 필요한 음악을 재생합니다.
                audio.clip = bgm_boss_stage;                
                audio.Play();                                            
            }
            else if (type == Type.Event_Stage)
            {
                // 필요한 음악을 재생합니다.
                audio.clip = bgm_event_stage;
                audio.Play();
            }
            else if (type == Type.GameOver)
            {
                // 필요한 음악을 재생합니다.
                audio.clip = bgm_gameover;
                audio.Play();
            }
        }
    }

}
