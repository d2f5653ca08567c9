// Stand-in for UnityEngine.GameObject and Component: an object holding components in a transform tree.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active_self = true;
		internal bool in_scene;
		private Transform own_transform;

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool in_scene)
		{
			this.name = name;
			this.in_scene = in_scene;
			this.own_transform = (Transform)attach(new Transform());
			if (in_scene) Host.objects.Add(this);
		}

		internal Component attach(Component c)
		{
			c.game_object = this;
			this.components.Add(c);
			return c;
		}

		public Transform transform { get { return this.own_transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return this.active_self; } }

		public bool activeInHierarchy
		{
			get
			{
				Transform parent = this.own_transform.parent_t;
				return !this.destroyed && this.active_self && (parent == null || parent.gameObject.activeInHierarchy);
			}
		}

		public void SetActive(bool value)
		{
			if (this.active_self == value) return;
			this.active_self = value;
			// Only Awake is sent on activation here, with no OnEnable or OnDisable, which Unity
			// sends when activity changes.
			if (value) wake_tree();
			else Host.stop_orphan_coroutines();
		}

		// Awake on every component not yet awoken, once the object is in the scene and active in hierarchy.
		internal void wake_tree()
		{
			if (!this.in_scene || !this.activeInHierarchy) return;
			foreach (Component c in this.components.ToArray()) Host.wake(c);
			foreach (Transform child in this.own_transform.children.ToArray()) child.gameObject.wake_tree();
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		internal Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(required.type) == null) AddComponent(required.type);
			Component c = attach((Component)Activator.CreateInstance(type, true));
			// Only Awake is called at once here; Unity would also send OnEnable.
			if (this.in_scene && this.activeInHierarchy) Host.wake(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in this.components) if (c is T found) return found;
			return default(T);
		}

		internal Component GetComponent(Type type)
		{
			foreach (Component c in this.components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		internal T GetComponentInChildren<T>()
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : default(T);
		}

		internal T[] GetComponentsInChildren<T>()
		{
			var list = new List<T>();
			collect(list);
			return list.ToArray();
		}

		void collect<T>(List<T> list)
		{
			if (!this.activeInHierarchy) return;
			foreach (Component c in this.components) if (c is T found) list.Add(found);
			foreach (Transform child in this.own_transform.children) child.gameObject.collect(list);
		}

		// Calls the named method (no parameters) on every script of the object; inactive objects get no messages.
		public void SendMessage(string methodName, SendMessageOptions options)
		{
			if (!this.activeInHierarchy) return;
			foreach (Component c in this.components.ToArray())
				if (c is MonoBehaviour) Host.send(c, methodName);
		}
	}

	public class Component : Object
	{
		internal GameObject game_object;

		public GameObject gameObject { get { return this.game_object; } }
		public Transform transform { get { return this.game_object.transform; } }
		public override string name { get { return this.game_object.name; } set { this.game_object.name = value; } }

		public T GetComponent<T>() { return this.game_object.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return this.game_object.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return this.game_object.GetComponentsInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		[SerializeField] private bool enabled_flag = true;

		/// <summary>
		/// Setting it only stores the flag; Unity also sends OnEnable or OnDisable.
		/// </summary>
		public bool enabled { get { return this.enabled_flag; } set { this.enabled_flag = value; } }
	}
}
