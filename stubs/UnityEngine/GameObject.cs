// Stand-in for the Unity engine's UnityEngine.GameObject: components, activation and layer.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal List<Component> _components = new List<Component>();
		internal bool _isAsset;
		internal bool _sleeping;
		bool _activeSelf = true;

		/// <summary>
		/// Accepts any int here; Unity rejects layers outside 0 to 31.
		/// </summary>
		public int layer { get; set; }

		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
			transform._gameObject = this;
			_components.Add(transform);
			EngineHost.roots.Add(this);
			foreach (Type t in components)
				if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
		}

		internal bool inert
		{
			get { return _isAsset || _sleeping || (transform.parent != null && transform.parent.gameObject.inert); }
		}

		public bool activeSelf { get { return _activeSelf; } }

		public bool activeInHierarchy
		{
			get { return _activeSelf && !_destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (_activeSelf == value) return;
			bool was = activeInHierarchy;
			_activeSelf = value;
			if (was != activeInHierarchy) EngineHost.activationChanged(this, !was);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c._gameObject = this;
			_components.Add(c);
			if (activeInHierarchy && !inert) EngineHost.wakeComponent(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in _components)
				if (c is T t && c) return t;
			return default(T);
		}

		/// <summary>
		/// Searches inactive children too; Unity's version without includeInactive skips inactive
		/// GameObjects.
		/// </summary>
		public T GetComponentInChildren<T>()
		{
			T found = GetComponent<T>();
			if (found != null) return found;
			foreach (Transform child in transform)
			{
				found = child.gameObject.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return default(T);
		}
	}
}
