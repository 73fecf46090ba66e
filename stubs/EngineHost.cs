// The engine stand-in's own driving calls, for the example and the tests: frames, input, assets, reset and the text display.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class EngineHost
{
	public const float frameStep = 1f / 60f;

	internal static readonly List<GameObject> roots = new List<GameObject>();
	static readonly List<Routine> _routines = new List<Routine>();
	internal static readonly List<UnityEngine.Object> toDestroy = new List<UnityEngine.Object>();
	static readonly Dictionary<string, MethodInfo> _methods = new Dictionary<string, MethodInfo>();

	internal static event Action frameEnded;

	public static bool quitRequested { get; internal set; }
	public static readonly List<string> log = new List<string>();

	class Routine
	{
		public MonoBehaviour owner;
		public IEnumerator routine;
		public float waitUntil;
	}

	internal static void write(string line)
	{
		log.Add(line);
		Console.WriteLine(line);
	}

	public static void Reset()
	{
		foreach (GameObject go in roots.ToArray()) destroyGameObject(go);
		roots.Clear();
		_routines.Clear();
		toDestroy.Clear();
		Resources.assets.Clear();
		PlayerPrefs.DeleteAll();
		Input.keysDown.Clear();
		Input.axes.Clear();
		Input.mouseUp = false;
		Time.time = Time.deltaTime = 0f;
		Screen.width = 1080;
		Screen.height = 1920;
		Screen.dpi = 420f;
		quitRequested = false;
		frameEnded = null;
		log.Clear();
	}

	public static void SetDataPath(string path)
	{
		Application.dataPath = path;
	}

	public static void RegisterAsset(string path, UnityEngine.Object asset)
	{
		if (asset is GameObject go)
		{
			go._isAsset = true;
			roots.Remove(go);
		}
		Resources.assets[path.Trim('/')] = asset;
	}

	public static void SetAxis(string axisName, float value)
	{
		Input.axes[axisName] = value;
	}

	// The key is down for one frame.
	public static void Key(KeyCode key)
	{
		Input.keysDown.Add(key);
		Frame();
	}

	// A touch at a screen point (origin bottom left): down one frame, up the next.
	public static void Tap(float x, float y)
	{
		Input.mousePosition = new Vector3(x, y, 0f);
		Frame();
		Input.mouseUp = true;
		Frame();
	}

	public static void Wait(float seconds)
	{
		for (float t = 0f; t < seconds - 1e-4f && !quitRequested; t += frameStep) Frame();
	}

	public static void Frame()
	{
		Time.deltaTime = frameStep;
		// Time advances by a fixed 1/60 s each frame, unlike Unity, which uses the measured frame
		// time.
		Time.time += frameStep;
		var behaviours = new List<MonoBehaviour>();
		foreach (GameObject go in roots.ToArray()) collect(go, behaviours);
		foreach (MonoBehaviour b in behaviours)
		{
			if (!b._started && b && b.isActiveAndEnabled)
			{
				b._started = true;
				send(b, "Start");
			}
		}
		foreach (MonoBehaviour b in behaviours)
			if (b._started && b && b.isActiveAndEnabled) send(b, "Update");
		foreach (Routine r in _routines.ToArray()) step(r);
		Input.keysDown.Clear();
		Input.mouseUp = false;
		if (frameEnded != null) frameEnded();
		while (toDestroy.Count > 0)
		{
			UnityEngine.Object obj = toDestroy[0];
			toDestroy.RemoveAt(0);
			if (obj is GameObject go) destroyGameObject(go);
			else if (obj is Component c && !(c is Transform)) destroyComponent(c);
		}
	}

	static void collect(GameObject go, List<MonoBehaviour> into)
	{
		if (!go.activeSelf) return;
		foreach (Component c in go._components)
			if (c is MonoBehaviour b) into.Add(b);
		foreach (Transform child in go.transform) collect(child.gameObject, into);
	}

	internal static void startCoroutine(MonoBehaviour owner, IEnumerator routine)
	{
		var r = new Routine { owner = owner, routine = routine };
		_routines.Add(r);
		step(r);
	}

	static void step(Routine r)
	{
		while (true)
		{
			// A routine ends as soon as its owner is disabled, unlike Unity, which stops
			// coroutines only when the object is deactivated or destroyed.
			if (!r.owner || !r.owner.isActiveAndEnabled)
			{
				_routines.Remove(r);
				return;
			}
			if (Time.time < r.waitUntil) return;
			if (!r.routine.MoveNext())
			{
				_routines.Remove(r);
				return;
			}
			// A yielded AsyncOperation is stepped past at once, unlike Unity, which waits until
			// the operation is done; any other value, null included, resumes on the next frame.
			object current = r.routine.Current;
			if (current is WaitForSeconds w)
			{
				r.waitUntil = Time.time + w.seconds;
				return;
			}
			else if (!(current is AsyncOperation)) return;
		}
	}

	internal static void send(Component c, string message)
	{
		if (!(c is MonoBehaviour)) return;
		Type type = c.GetType();
		string key = type.FullName + "." + message;
		if (!_methods.TryGetValue(key, out MethodInfo method))
		{
			for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == message && m.GetParameters().Length == 0) method = m;
			_methods[key] = method;
		}
		// A Start declared to return IEnumerator only has its enumerator created and dropped here,
		// unlike Unity, which runs it as a coroutine.
		if (method != null) method.Invoke(c, null);
	}

	internal static void wakeComponent(Component c)
	{
		if (!c._awoken)
		{
			c._awoken = true;
			send(c, "Awake");
		}
		if (c && (!(c is Behaviour b) || b.enabled)) send(c, "OnEnable");
	}

	internal static void wake(GameObject go)
	{
		unsleep(go);
		if (go.activeInHierarchy && !go.inert) activationChanged(go, true);
	}

	static void unsleep(GameObject go)
	{
		go._sleeping = false;
		foreach (Transform child in go.transform) unsleep(child.gameObject);
	}

	internal static void activationChanged(GameObject go, bool active)
	{
		if (go.inert || !go.activeSelf) return;
		foreach (Component c in go._components.ToArray())
		{
			if (!c) continue;
			if (active) wakeComponent(c);
			else if (c is Behaviour b && b.enabled && c._awoken) send(c, "OnDisable");
		}
		foreach (Transform child in go.transform) activationChanged(child.gameObject, active);
	}

	internal static void destroyGameObject(GameObject go)
	{
		if (go._destroyed) return;
		if (go.activeInHierarchy) activationChanged(go, false);
		markDestroyed(go);
		Transform parent = go.transform.parent;
		if (parent != null) parent._children.Remove(go.transform);
		else roots.Remove(go);
	}

	static void markDestroyed(GameObject go)
	{
		foreach (Transform child in go.transform) markDestroyed(child.gameObject);
		foreach (Component c in go._components)
		{
			if (c._awoken && !go.inert) send(c, "OnDestroy");
			c._destroyed = true;
		}
		go._destroyed = true;
	}

	internal static void destroyComponent(Component c)
	{
		if (c._destroyed) return;
		if (c is Behaviour b && b.enabled && c._awoken && c.gameObject.activeInHierarchy) send(c, "OnDisable");
		if (c._awoken) send(c, "OnDestroy");
		c._destroyed = true;
		c.gameObject._components.Remove(c);
	}

	// Each active object that draws something (a mesh or a text), with its screen position through the
	// UI camera (the first orthographic camera) and its text, indented under its parents.
	public static string Display()
	{
		Camera cam = null;
		foreach (GameObject go in roots)
		{
			Camera c = go.GetComponentInChildren<Camera>();
			if (c != null && c.orthographic && c.isActiveAndEnabled && cam == null) cam = c;
		}
		var sb = new StringBuilder();
		foreach (GameObject go in roots) display(go, cam, 0, sb);
		return sb.ToString();
	}

	static void display(GameObject go, Camera cam, int depth, StringBuilder sb)
	{
		if (!go.activeSelf) return;
		MeshRenderer mr = go.GetComponent<MeshRenderer>();
		MeshFilter mf = go.GetComponent<MeshFilter>();
		Text text = go.GetComponent<Text>();
		int start = sb.Length;
		sb.Append(new string(' ', depth * 2)).Append(go.name);
		if ((mr != null && mr.enabled && mf != null && mf.mesh.vertices.Length > 0) || (text != null && text.enabled && text.text.Length > 0))
		{
			Vector3 p = cam != null ? cam.WorldToScreenPoint(go.transform.position) : go.transform.position;
			sb.Append(" (").Append(Math.Round(p.x)).Append(", ").Append(Math.Round(p.y)).Append(')');
			if (text != null) sb.Append(" \"").Append(text.text.Replace("\n", " ")).Append('"');
		}
		else start = -start - 1;
		sb.Append('\n');
		int childrenStart = sb.Length;
		foreach (Transform child in go.transform) display(child.gameObject, cam, depth + 1, sb);
		// An object that draws nothing is listed only as the parent of one that does.
		if (start < 0 && sb.Length == childrenStart) sb.Length = -start - 1;
	}
}
