// Stand-in for UnityEngine.Transform: local position, rotation and scale in a parent chain.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform parent_t;
		internal List<Transform> children = new List<Transform>();
		[SerializeField] private Vector3 local_position;
		[SerializeField] private Quaternion local_rotation = Quaternion.identity;
		[SerializeField] private Vector3 local_scale = Vector3.one;

		internal Transform() { }

		public Vector3 localPosition { get { return this.local_position; } set { this.local_position = value; } }
		public Vector3 localScale { get { return this.local_scale; } set { this.local_scale = value; } }
		public Vector3 localEulerAngles { get { return this.local_rotation.eulerAngles; } set { this.local_rotation = Quaternion.Euler(value); } }

		/// <summary>
		/// Unity exposes this as the public lossyScale; in this stub it is internal.
		/// </summary>
		internal Vector3 lossy_scale
		{
			get { return this.parent_t == null ? this.local_scale : Vector3.Scale(this.parent_t.lossy_scale, this.local_scale); }
		}

		public Vector3 position
		{
			get
			{
				if (this.parent_t == null) return this.local_position;
				return this.parent_t.position + this.parent_t.rotation * Vector3.Scale(this.parent_t.lossy_scale, this.local_position);
			}
			set
			{
				this.local_position = this.parent_t == null ? value
					: divide(Quaternion.Inverse(this.parent_t.rotation) * (value - this.parent_t.position), this.parent_t.lossy_scale);
			}
		}

		public Quaternion rotation
		{
			get { return this.parent_t == null ? this.local_rotation : this.parent_t.rotation * this.local_rotation; }
			set { this.local_rotation = this.parent_t == null ? value : Quaternion.Inverse(this.parent_t.rotation) * value; }
		}

		static Vector3 divide(Vector3 a, Vector3 b)
		{
			return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
		}

		public Transform parent { get { return this.parent_t; } set { SetParent(value, true); } }

		public void SetParent(Transform parent) { SetParent(parent, true); }

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			Vector3 world_position = this.position, world_scale = this.lossy_scale;
			Quaternion world_rotation = this.rotation;
			if (this.parent_t != null) this.parent_t.children.Remove(this);
			this.parent_t = parent == null ? null : parent;
			if (this.parent_t != null) this.parent_t.children.Add(this);
			if (worldPositionStays)
			{
				this.rotation = world_rotation;
				this.position = world_position;
				this.local_scale = this.parent_t == null ? world_scale : divide(world_scale, this.parent_t.lossy_scale);
			}
			// Unlike Unity's SetParent, this stub also runs its own wake_tree and
			// Host.stop_orphan_coroutines after every reparenting, whether or not
			// worldPositionStays is set.
			this.gameObject.wake_tree();
			Host.stop_orphan_coroutines();
		}

		// Path of child names separated by '/'; inactive children are found too.
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.Find(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}

		public int childCount { get { return this.children.Count; } }

		/// <summary>
		/// This is internal here, while Unity's Transform.GetChild is public.
		/// </summary>
		internal Transform GetChild(int index) { return this.children[index]; }
	}
}
