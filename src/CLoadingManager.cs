using System.Collections;
using UnityEngine;

/// <summary>
/// Loading screen progress from 0 to 1.
/// </summary>
public class CLoadingManager : CSingletonMonobehaviour<CLoadingManager>
{
	// Progress gained per second while moving automatically.
	const float AUTO_PROGRESS_PER_SECOND = 1.0f;

	public float progress;

	public void update_progress(float progress)
	{
		this.progress = progress;
		Debug.LogFormat("loading progress {0}", progress);
	}

	/// <summary>
	/// Moves progress up to target over the following frames; yield the result to wait for it.
	/// </summary>
	public Coroutine begin_auto_progress(float target)
	{
		return this.StartCoroutine(this.routine_auto_progress(target));
	}

	IEnumerator routine_auto_progress(float target)
	{
		float latest_time = Time.time;
		while (this.progress < target)
		{
			yield return null;
			float step = (Time.time - latest_time) * AUTO_PROGRESS_PER_SECOND;
			latest_time = Time.time;
			this.update_progress(Mathf.Clamp(this.progress + step, this.progress, target));
		}
	}

	public void hide()
	{
		this.gameObject.SetActive(false);
	}
}
