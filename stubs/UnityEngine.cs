// Stand-in for the Unity engine, which can't run here: the scene objects and engine classes that
// src calls, with the engine's meaning, and EngineHost, through which the host runs frames and
// feeds input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		// As in the engine, a destroyed object compares equal to null and converts to false.
		public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
		public static bool operator ==(Object a, Object b) => a ? (object)a == b : !b;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => base.Equals(o);
		public override int GetHashCode() => base.GetHashCode();

		internal Object Copy() => (Object)MemberwiseClone();

		public static void Destroy(Object obj) => EngineHost.doomed.Add(obj);

		public static void DontDestroyOnLoad(Object target) => EngineHost.kept.Add(target);

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var map = new Dictionary<Object, Object>();
			GameObject copy = ((original as Component)?.gameObject ?? original as GameObject).Clone(map);
			foreach (Component c in map.Values.OfType<Component>()) EngineHost.Remap(c, map);
			copy.name += "(Clone)";
			copy.transform.parent = null;
			EngineHost.roots.Add(copy.transform);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in copy.GetComponentsInChildren<Component>(true)) EngineHost.Awaken(c);
			return (T)map[original];
		}

		public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();

		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));

		public static Object[] FindObjectsOfType(Type type)
		{
			Component[] found = EngineHost.Active().SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
			Array typed = Array.CreateInstance(type, found.Length);
			Array.Copy(found, typed, found.Length);
			return (Object[])typed;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();

		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (!transform.parent || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = (Transform)AddComponent(components.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
			EngineHost.roots.Add(transform);
			foreach (Type t in components.Where(t => t != typeof(RectTransform))) AddComponent(t);
		}

		/// <summary>
		/// Deactivating sends no OnDisable in this stub, unlike Unity, which calls it on each
		/// enabled behaviour that goes inactive.
		/// </summary>
		public void SetActive(bool value)
		{
			bool wake = value && !activeSelf;
			activeSelf = value;
			if (wake)
				foreach (Behaviour b in GetComponentsInChildren<Behaviour>(false).Where(b => b.enabled)) EngineHost.Send(b, "OnEnable");
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type componentType)
		{
			var c = (Component)Activator.CreateInstance(componentType);
			c.gameObject = this;
			components.Add(c);
			EngineHost.Awaken(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>(false).FirstOrDefault();

		public T[] GetComponentsInChildren<T>(bool includeInactive) => Tree(includeInactive).SelectMany(g => g.components.OfType<T>()).ToArray();

		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

		/// <summary>
		/// An undefined tag simply finds nothing in this stub, unlike Unity, which throws for a tag
		/// not defined in the tag manager.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => EngineHost.Active().Where(g => g.tag == tag).ToArray();

		internal IEnumerable<GameObject> Tree(bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) return Enumerable.Empty<GameObject>();
			return transform.children.ToArray().SelectMany(t => t.gameObject.Tree(includeInactive)).Prepend(this);
		}

		internal GameObject Clone(Dictionary<Object, Object> map)
		{
			var copy = (GameObject)Copy();
			map[this] = copy;
			copy.components = components.ConvertAll(c => (Component)(map[c] = c.Copy()));
			copy.transform = (Transform)map[transform];
			copy.transform.children = transform.children.ConvertAll(t => t.gameObject.Clone(map).transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
	}

	public class Transform : Component
	{
		internal Transform parent;
		internal List<Transform> children = new List<Transform>();
		internal Vector3 localPosition;

		public Quaternion localRotation = Quaternion.identity;

		public Vector3 position
		{
			get => parent ? parent.position + parent.rotation * localPosition : localPosition;
			set => localPosition = parent ? Quaternion.Inverse(parent.rotation) * (value - parent.position) : value;
		}

		public Quaternion rotation
		{
			get => parent ? parent.rotation * localRotation : localRotation;
			set => localRotation = parent ? Quaternion.Inverse(parent.rotation) * value : value;
		}

		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
		public Vector3 forward => rotation * Vector3.forward;

		public Transform GetChild(int index) => children[index];

		public void Rotate(Vector3 eulers) => localRotation *= Quaternion.Euler(eulers);

		public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle));

		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);

		// Keeps the world pose, as the engine does.
		public void SetParent(Transform p)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			(parent ? parent.children : EngineHost.roots).Remove(this);
			(p ? p.children : EngineHost.roots).Add(this);
			parent = p;
			position = pos;
			rotation = rot;
		}
	}

	public class RectTransform : Transform
	{
		public Rect rect;
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get => on;
			// Setting false sends no OnDisable here, unlike Unity, which calls it when an active
			// behaviour is disabled.
			set
			{
				bool wake = value && !on;
				on = value;
				if (wake && gameObject.activeInHierarchy) EngineHost.Send(this, "OnEnable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) => EngineHost.Resume(this, routine);
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Rigidbody : Component
	{
		public float mass = 1;
		/// <summary>
		/// These fields never move the body here, unlike Unity, whose physics integrates velocity
		/// each step.
		/// </summary>
		public Vector3 velocity, angularVelocity;

		public Vector3 position { get => transform.position; set => transform.position = value; }

		// Nothing simulates here, so moves take effect at once.
		public void MovePosition(Vector3 position) => this.position = position;

		public void MoveRotation(Quaternion rot) => transform.rotation = rot;
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class MeshRenderer : Component
	{
		public Material[] materials;
	}

	public class LensFlare : Behaviour
	{
		public float brightness;
	}

	public class Canvas : Behaviour
	{
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// This takes the first active object tagged MainCamera and its Camera even if that camera
		/// is disabled. Unity gives the first enabled Camera with that tag.
		/// </summary>
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
	}

	public class HideInInspector : Attribute
	{
	}

	public class SpaceAttribute : Attribute
	{
		public SpaceAttribute(float height) { }
	}

	public enum KeyCode
	{
		Escape = 27
	}

	public static class Input
	{
		internal static HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		internal static HashSet<string> buttonsDown = new HashSet<string>();
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static Vector2? click;

		public static bool GetKeyUp(KeyCode key) => keysUp.Contains(key);

		/// <summary>
		/// An axis never set reads 0 in this stub, unlike Unity, which throws for an axis not set
		/// up in the Input Manager.
		/// </summary>
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;

		/// <summary>
		/// An unknown button reads false here, where Unity throws as it does for axes.
		/// </summary>
		public static bool GetButtonDown(string buttonName) => buttonsDown.Contains(buttonName);
	}

	public static class GUI
	{
		public static bool Toggle(Rect position, bool value, string text) => Input.click is Vector2 p && position.Contains(p) ? !value : value;
	}

	public static class Screen
	{
		public static int width = 1280;
	}

	public static class Time
	{
		public static float deltaTime, time;
	}

	public static class Application
	{
		public static int loadedLevel;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);

		public static void LogError(object message) => Console.Error.WriteLine(message);
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue) => ints.TryGetValue(key, out int value) ? value : defaultValue;

		public static void SetInt(string key, int value) => ints[key] = value;

		/// <summary>
		/// Nothing is written here, and values live only in memory until DeleteAll or the process
		/// ends. Unity stores them on disk.
		/// </summary>
		public static void Save() { }

		public static void DeleteAll() => ints.Clear();
	}

	// The host's part: what the engine's player does around the scripts.
	public static class EngineHost
	{
		internal static List<Transform> roots = new List<Transform>();
		internal static List<Object> doomed = new List<Object>();
		internal static HashSet<Object> kept = new HashSet<Object>();
		static List<(MonoBehaviour owner, IEnumerator body, float until)> routines = new List<(MonoBehaviour, IEnumerator, float)>();

		// Takes a host-made object out of the scene: it is neither updated nor found until instantiated.
		public static GameObject Prefab(GameObject prefab)
		{
			roots.Remove(prefab.transform);
			return prefab;
		}

		// The input that the next frame sees; a key, button or click lasts that frame, an axis stays.
		public static void KeyUp(KeyCode key) => Input.keysUp.Add(key);

		public static void Button(string buttonName) => Input.buttonsDown.Add(buttonName);

		public static void Axis(string axisName, float value) => Input.axes[axisName] = value;

		// A click in GUI coordinates, from the screen's top left.
		public static void Click(float x, float y) => Input.click = new Vector2(x, y);

		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (MonoBehaviour m in Behaviours().Where(m => !m.started))
			{
				m.started = true;
				Send(m, "Start");
			}
			// FixedUpdate runs once per frame here whatever the delta, unlike Unity, which runs it
			// zero or more times at the fixed timestep.
			Broadcast("FixedUpdate");
			Broadcast("Update");
			foreach (var r in routines.ToArray().Where(r => !r.owner || Time.time >= r.until))
			{
				routines.Remove(r);
				if (r.owner) Resume(r.owner, r.body);
			}
			Broadcast("LateUpdate");
			// OnGUI is sent once per frame here, unlike Unity, which calls it once for each GUI
			// event.
			Broadcast("OnGUI");
			foreach (Object o in doomed.Where(o => o)) Remove(o);
			doomed.Clear();
			EndInput();
		}

		static void EndInput()
		{
			Input.keysUp.Clear();
			Input.buttonsDown.Clear();
			Input.click = null;
		}

		// Loads a level: every object but those kept by DontDestroyOnLoad goes at once.
		public static void LoadLevel(int level)
		{
			Application.loadedLevel = level;
			foreach (Transform root in roots.ToArray().Where(t => !kept.Contains(t.gameObject))) Remove(root.gameObject);
		}

		/// <summary>
		/// Removal sends no OnDisable or OnDestroy here, unlike Unity, which calls them on
		/// destroyed behaviours.
		/// </summary>
		static void Remove(Object o)
		{
			if (o is GameObject g)
			{
				(g.transform.parent ? g.transform.parent.children : roots).Remove(g.transform);
				foreach (GameObject d in g.Tree(true))
				{
					d.destroyed = true;
					d.components.ForEach(x => x.destroyed = true);
				}
			}
			else if (o is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		// Empties the scene and the stand-ins' state, between tests.
		public static void Reset()
		{
			roots.Clear();
			doomed.Clear();
			kept.Clear();
			routines.Clear();
			Time.time = 0;
			Application.loadedLevel = 0;
			Input.axes.Clear();
			EndInput();
			PlayerPrefs.DeleteAll();
			UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.axes.Clear();
			AndroidJavaObject.Calls.Clear();
			AndroidJavaObject.statics.Clear();
			HZVideoAd.fetched.Clear();
			HZVideoAd.shown.Clear();
			HZBannerAd.shownAt = HeyzapAds.startedWith = null;
		}

		internal static IEnumerable<GameObject> Active() => roots.ToArray().SelectMany(t => t.gameObject.Tree(false));

		static MonoBehaviour[] Behaviours() => Active().SelectMany(g => g.components).OfType<MonoBehaviour>().Where(m => m.enabled).ToArray();

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour m in Behaviours().Where(m => m.started)) Send(m, message);
		}

		// Messages are found by name on the most derived type that declares them, public or not.
		internal static void Send(Component c, string message)
		{
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(message, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				if (m != null)
				{
					// The result is discarded, so an IEnumerator Start never runs its body here,
					// whereas Unity runs it as a coroutine.
					m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null);
					return;
				}
			}
		}

		internal static void Awaken(Component c)
		{
			if (c is MonoBehaviour m) m.started = false;
			Send(c, "Awake");
			if (c is Behaviour b && b.enabled && b.gameObject.activeInHierarchy) Send(c, "OnEnable");
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator body)
		{
			if (body.MoveNext()) routines.Add((owner, body, Time.time + ((body.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		// Points a copy's references into the copied tree at their copies, as the engine does.
		internal static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					object value = f.GetValue(c);
					if (value is Object o && map.TryGetValue(o, out Object copy)) f.SetValue(c, copy);
					else if (value is Object[] array)
					{
						var mapped = (Object[])array.Clone();
						for (int i = 0; i < array.Length; i++)
							if (array[i] is object && map.TryGetValue(array[i], out copy)) mapped[i] = copy;
						f.SetValue(c, mapped);
					}
				}
		}
	}
}
