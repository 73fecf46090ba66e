// Stand-in for the Unity engine's UnityEngine.Object: a destroyed object equals null and is false as a bool.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool _destroyed;

		public virtual string name { get; set; }

		public static implicit operator bool(Object exists)
		{
			return !ReferenceEquals(exists, null) && !exists._destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aLive = a, bLive = b;
			if (!aLive || !bLive) return aLive == bLive;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Object o ? this == o : other == null && !this;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Gives only the name; Unity's ToString adds the type, as in "Cube
		/// (UnityEngine.GameObject)".
		/// </summary>
		public override string ToString()
		{
			return name;
		}

		// Takes effect at the end of the frame, as the engine's does; until then the object is still there.
		public static void Destroy(Object obj)
		{
			if (obj && !EngineHost.toDestroy.Contains(obj)) EngineHost.toDestroy.Add(obj);
		}

		/// <summary>
		/// Copies every instance field, including private unserialized ones, and keeps the source's
		/// name, where Unity copies only serialized fields and adds a "(Clone)" suffix to the
		/// copy's name.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = cloneHierarchy(source, map);
			foreach (var pair in map)
				if (pair.Key is Component c && !(c is Transform)) copyFields(c, (Component)pair.Value, map);
			EngineHost.wake(copy);
			return (T)map[original];
		}

		static GameObject cloneHierarchy(GameObject source, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
			copy._sleeping = true;
			copy.layer = source.layer;
			copy.SetActive(source.activeSelf);
			Transform s = source.transform, t = copy.transform;
			t.localPosition = s.localPosition;
			t.localRotation = s.localRotation;
			t.localScale = s.localScale;
			if (s is RectTransform rs) ((RectTransform)t).sizeDelta = rs.sizeDelta;
			map[source] = copy;
			map[s] = t;
			foreach (Component c in source._components)
			{
				if (c is Transform) continue;
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				n._gameObject = copy;
				copy._components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in s)
				cloneHierarchy(child.gameObject, map).transform.SetParent(t, false);
			return copy;
		}

		static void copyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type type = from.GetType(); type != typeof(Component); type = type.BaseType)
			{
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(from);
					if (v is Object o && map.TryGetValue(o, out Object mapped)) v = mapped;
					f.SetValue(to, v);
				}
			}
		}
	}
}
