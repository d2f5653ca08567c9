using UnityEngine;
using UnityEngine.Assertions;

/// <summary>
/// Measures how long a battle took, from begin to end, in game time.
/// </summary>
public class CBattleClearTimeManager : MonoBehaviour
{
    //인게임 시작 시간
    private float begin_time;
    //인게임 플레이 시간
    [SerializeField]
    private float playing_time;

    public void begin() {
        // Time.time uses scaled time, so a paused or slowed game counts less.
        begin_time = Time.time;
    }

    public void end() {
        // If end is called before begin, begin_time is 0 and the result is the time since startup.
        playing_time = Time.time - begin_time;
    }

    //인게임 클리어를 실행하는데 걸린 시간 반환
    public float get_clear_time() {
        return playing_time;
    }
}
