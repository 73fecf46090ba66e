// Stand-in for the Unity engine's UnityEngine.Component.
namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject _gameObject;
		internal bool _awoken;
		internal bool _started;

		public GameObject gameObject { get { return _gameObject; } }

		public Transform transform { get { return _gameObject.transform; } }

		/// <summary>
		/// Setting name here is ignored; in Unity it renames the GameObject.
		/// </summary>
		public override string name
		{
			get { return _gameObject != null ? _gameObject.name : null; }
		}

		public T GetComponent<T>()
		{
			return _gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return _gameObject.GetComponentInChildren<T>();
		}
	}
}
