// Stand-in for UnityEngine built-in components: Camera, Rigidbody, MeshRenderer, AudioSource, AudioClip, TextAsset.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
	}

	public enum ForceMode { Impulse }

	// Mass 1: an impulse changes the velocity at once; a non-kinematic body falls under gravity each frame, moving its transform.
	public class Rigidbody : Component
	{
		[SerializeField] private bool kinematic;
		internal Vector3 velocity;

		public bool isKinematic
		{
			get { return this.kinematic; }
			set { this.kinematic = value; if (value) this.velocity = Vector3.zero; }
		}

		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (this.kinematic) return;
			this.velocity += force;
		}

		internal void tick(float dt)
		{
			if (this.kinematic) return;
			this.velocity += new Vector3(0, -9.81f, 0) * dt;
			this.transform.position += this.velocity * dt;
		}
	}

	public class MeshRenderer : Component
	{
		public bool enabled = true;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public bool loop;
		public float volume = 1f;
		public AudioClip clip;
		private bool playing;

		public bool isPlaying { get { return this.playing && this.enabled && this.gameObject.activeInHierarchy; } }

		public void Play() { this.playing = this.clip != null; }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}
}
