// Stand-in for DOTween: linear float and Transform.y tweens advanced by the engine's frames.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate T DOGetter<T>();
	public delegate void DOSetter<T>(T pNewValue);
	public delegate void TweenCallback();

	/// <summary>
	/// Only Linear exists, and tweens here move linearly even without SetEase, while DOTween offers
	/// many eases and defaults to OutQuad.
	/// </summary>
	public enum Ease { Linear }

	public class Tweener
	{
		readonly DOGetter<float> getter;
		readonly DOSetter<float> setter;
		readonly float end_value;
		readonly float duration;
		readonly Object target;
		TweenCallback on_complete;
		float start_value;
		float elapsed;
		bool started;

		internal Tweener(DOGetter<float> getter, DOSetter<float> setter, float end_value, float duration, Object target)
		{
			this.getter = getter;
			this.setter = setter;
			this.end_value = end_value;
			this.duration = duration;
			this.target = target;
		}

		// Only linear easing exists here.
		public Tweener SetEase(Ease ease)
		{
			return this;
		}

		public Tweener OnComplete(TweenCallback action)
		{
			this.on_complete = action;
			return this;
		}

		// Returns false once the tween is finished or its target was destroyed.
		internal bool advance(float delta)
		{
			if (!ReferenceEquals(this.target, null) && this.target == null)
				return false;
			if (!this.started)
			{
				this.start_value = this.getter();
				this.started = true;
			}
			this.elapsed += delta;
			float k = this.duration <= 0f ? 1f : Mathf.Clamp(this.elapsed / this.duration, 0f, 1f);
			this.setter(this.start_value + (this.end_value - this.start_value) * k);
			if (k < 1f)
				return true;
			if (this.on_complete != null)
				this.on_complete();
			return false;
		}
	}

	public static class DOTween
	{
		public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
		{
			return DOTweenRunner.add(new Tweener(getter, setter, endValue, duration, null));
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOMoveY(this Transform target, float endValue, float duration)
		{
			return DOTweenRunner.add(new Tweener(() => target.position.y, y =>
			{
				Vector3 position = target.position;
				position.y = y;
				target.position = position;
			}, endValue, duration, target));
		}
	}

	// Hidden object whose Update advances every live tween by the change of Time.time.
	internal class DOTweenRunner : MonoBehaviour
	{
		static DOTweenRunner runner;
		readonly List<Tweener> tweens = new List<Tweener>();
		float last_time;

		internal static Tweener add(Tweener tween)
		{
			if (runner == null)
			{
				runner = new GameObject("[DOTween]").AddComponent<DOTweenRunner>();
				runner.last_time = Time.time;
			}
			runner.tweens.Add(tween);
			return tween;
		}

		void Update()
		{
			float delta = Time.time - this.last_time;
			this.last_time = Time.time;
			foreach (Tweener tween in this.tweens.ToArray())
			{
				if (!tween.advance(delta))
					this.tweens.Remove(tween);
			}
		}
	}
}
