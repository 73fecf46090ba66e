// Stand-in for the Unity engine's UnityEngine.Camera: nothing is rendered; an orthographic camera maps world to screen points.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public CameraClearFlags clearFlags { get; set; }
		public float fieldOfView { get; set; } = 60f;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;

		float pixelsPerUnit
		{
			get { return Screen.height / (2f * orthographicSize); }
		}

		/// <summary>
		/// Unlike Unity, both mappings ignore camera rotation and treat every camera as
		/// orthographic.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 d = position - transform.position;
			return new Vector3(d.x * pixelsPerUnit + Screen.width / 2f, d.y * pixelsPerUnit + Screen.height / 2f, d.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3((position.x - Screen.width / 2f) / pixelsPerUnit + c.x, (position.y - Screen.height / 2f) / pixelsPerUnit + c.y, position.z + c.z);
		}
	}
}
