/*
 * Shows the remaining survival time on the wait button, rewriting its label every frame from a
 * coroutine that show restarts.
 */
using UnityEngine;
using System.Collections;

public class CSurvivalWaitButton : MonoBehaviour
{
	UILabel label_time;

	void Awake()
	{
		label_time = transform.Find("Label").GetComponent<UILabel>();
	}

	public void show()
	{
		// Stopping first prevents duplicate loops, since the manager calls show every second.
		StopAllCoroutines();
		StartCoroutine(routine_update());
	}

	void refresh_time()
	{
		label_time.text = CMirotraUtility.convert_to_time_v3(CDataManager.Instance.user.survival_state.remain_time);
	}

	IEnumerator routine_update()
	{
		while (true)
		{
			refresh_time();
			yield return null;
		}
	}
}
