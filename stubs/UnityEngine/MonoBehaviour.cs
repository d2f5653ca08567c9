// Stand-in for UnityEngine.MonoBehaviour: scripts with messages, coroutines and InvokeRepeating.
using System;
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		// Runs the routine at once up to its first yield; it is resumed by the frame loop.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!Host.alive(this))
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + this.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = this, routine = routine };
			Host.coroutines.Add(co);
			co.resume();
			return co;
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine co in Host.coroutines.ToArray())
				if (ReferenceEquals(co.owner, this)) co.stop();
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.invokes.Add(new Host.invoke_entry { owner = this, method = methodName, next = Host.now + time, rate = repeatRate });
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame { }

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal object wait;
		internal double wake_time;
		internal int yield_frame;
		internal Coroutine waiter;

		// Whether the frame loop may resume it now (WaitForEndOfFrame is resumed by its own phase).
		internal bool ready()
		{
			if (Host.frame <= this.yield_frame) return false;
			if (this.wait is WaitForSeconds) return Host.now + 1e-4 >= this.wake_time;
			if (this.wait is Coroutine nested) return nested.done;
			if (this.wait is AsyncOperation operation) return operation.isDone;
			if (this.wait is WWW www) return www.isDone;
			return !(this.wait is WaitForEndOfFrame);
		}

		internal void resume()
		{
			bool more;
			try { more = this.routine.MoveNext(); }
			catch (Exception e) { Debug.LogError(e); more = false; }
			if (this.done) return;
			if (!more) { finish(); return; }
			this.wait = this.routine.Current;
			this.yield_frame = Host.frame;
			if (this.wait is WaitForSeconds seconds) this.wake_time = Host.now + seconds.seconds;
			if (this.wait is IEnumerator nested_routine) this.wait = this.owner.StartCoroutine(nested_routine);
			if (this.wait is Coroutine nested && !nested.done) nested.waiter = this;
		}

		void finish()
		{
			stop();
			// Unity resumes a coroutine waiting on this one in the same frame.
			if (this.waiter != null && !this.waiter.done && Host.alive(this.waiter.owner)) this.waiter.resume();
		}

		internal void stop()
		{
			this.done = true;
			Host.coroutines.Remove(this);
		}
	}
}
