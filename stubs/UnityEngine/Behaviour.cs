// Stand-in for the Unity engine's UnityEngine.Behaviour: enabling calls OnEnable, disabling OnDisable.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		bool _enabled = true;

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				if (gameObject != null && gameObject.activeInHierarchy && !gameObject.inert)
					EngineHost.send(this, value ? "OnEnable" : "OnDisable");
			}
		}

		public bool isActiveAndEnabled
		{
			get { return _enabled && gameObject.activeInHierarchy; }
		}
	}
}
