// Stand-in for UnityEngine.Object: base of engine objects; a destroyed one compares equal to null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		private string object_name;

		public virtual string name { get { return this.object_name; } set { this.object_name = value; } }

		static bool is_null(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool an = is_null(a), bn = is_null(b);
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object other) { return other is Object o ? this == o : other == null && this.destroyed; }

		public override int GetHashCode() { return base.GetHashCode(); }

		public override string ToString() { return this.name + " (" + GetType().Name + ")"; }

		public static void Destroy(Object obj) { if (!is_null(obj) && !Host.doomed.Contains(obj)) Host.doomed.Add(obj); }

		public static void DestroyImmediate(Object obj) { Host.destroy_now(obj); }

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Host.objects)
				if (go.activeInHierarchy && go.GetComponent(type) is Component c) return c;
			return null;
		}

		// Copies the GameObject hierarchy of original (a GameObject or a Component), remapping references inside it.
		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			// Any Object that is neither a GameObject nor a Component is refused here, though
			// Unity's Instantiate also copies such assets.
			if (is_null(src)) throw new ArgumentException("Instantiate needs a live GameObject or Component");
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = clone_tree(src, null, map);
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component) copy_fields(pair.Key, pair.Value, map);
			copy.name = src.name + "(Clone)";
			copy.transform.localPosition = src.transform.position;
			copy.transform.rotation = src.transform.rotation;
			copy.wake_tree();
			return (T)map[original];
		}

		static GameObject clone_tree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name);
			go.active_self = src.active_self;
			map[src] = go;
			map[src.transform] = go.transform;
			if (parent != null) { go.transform.parent_t = parent; parent.children.Add(go.transform); }
			foreach (Component c in src.components)
				if (!(c is Transform)) map[c] = go.attach((Component)Activator.CreateInstance(c.GetType(), true));
			foreach (Transform child in src.transform.children) clone_tree(child.gameObject, go.transform, map);
			return go;
		}

		// Unity's serialization: public or [SerializeField] instance fields; delegates and dictionaries are not serialized.
		static void copy_fields(Object from, Object to, Dictionary<Object, Object> map)
		{
			const BindingFlags ALL = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(ALL))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))) continue;
					if (typeof(Delegate).IsAssignableFrom(f.FieldType) || typeof(IDictionary).IsAssignableFrom(f.FieldType)) continue;
					f.SetValue(to, remap(f.GetValue(from), map));
				}
		}

		static object remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
			if (value is Array array)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; ++i) copy.SetValue(remap(copy.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(remap(item, map));
				return copy;
			}
			// Other reference values, such as instances of [Serializable] classes, are shared with
			// the original here, whereas Unity copies them by value.
			return value;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		internal Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	public enum SendMessageOptions { DontRequireReceiver }
}
