// Stand-in for the Unity engine (UnityEngine, Unity 4 API) and for Android's Java side
// (AndroidJavaClass, AndroidJavaObject): only the members that src/ calls, plus PlayerLoop, through
// which a host (the example, the tests) runs frames as the engine would. No rendering, sound or
// physics simulation: the host sends the physics events (OnTriggerEnter, ...) itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		/// <summary>Copies a GameObject with its components (not its children).</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.SetActive(source.activeSelf);
			foreach (Component c in source.components)
			{
				if (c is Transform)
					continue;
				// MemberwiseClone is shallow, so an array or list field is shared between the
				// original and the copy, while Unity's Instantiate gives the copy its own
				// serialized arrays.
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			copy.transform.localScale = source.transform.localScale;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void Destroy(Object obj, float t = 0)
		{
			PlayerLoop.Run(null, DestroyAfter(obj, t));
		}

		static IEnumerator DestroyAfter(Object obj, float t)
		{
			yield return new WaitForSeconds(t);
			// The cast limits Destroy to GameObjects here, while Unity's Destroy also takes a
			// single component and removes just that component.
			GameObject go = (GameObject)obj;
			go.destroyed = true;
			PlayerLoop.objects.Remove(go);
			foreach (Component c in go.components)
				c.destroyed = true;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			PlayerLoop.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; }
		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public void SetActive(bool value)
		{
			// Only the flag changes here, while Unity would call OnEnable or OnDisable on the
			// object's behaviours at this point.
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			// Unity calls the new component's Awake at once when its object is active, while this
			// stub leaves Awake to the next PlayerLoop.Frame.
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
			{
				T found = c as T;
				if (found != null)
					return found;
			}
			return null;
		}

		public Component GetComponent(string type)
		{
			return components.Find(c => c.GetType().Name == type);
		}

		public static GameObject Find(string name)
		{
			return PlayerLoop.objects.Find(o => o.activeInHierarchy && o.name == name);
		}

		public static GameObject FindWithTag(string tag)
		{
			return PlayerLoop.objects.Find(o => o.activeInHierarchy && o.tag == tag);
		}

		/// <summary>Calls the method of that name, whatever its access, on each component.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			if (!Receive(methodName, value))
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public void SendMessageUpwards(string methodName, object value = null)
		{
			bool received = false;
			for (Transform t = transform; t != null; t = t.parent)
				received |= t.gameObject.Receive(methodName, value);
			if (!received)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		bool Receive(string methodName, object value)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m == null)
					continue;
				m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
				received = true;
			}
			return received;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs the IEnumerator method of that name (private too) up to its first yield.</summary>
		public void StartCoroutine(string methodName, object value = null)
		{
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return;
			}
			object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
			PlayerLoop.Run(this, (IEnumerator)m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null));
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// The engine's frame loop, called by the host once a frame: Awake, then Start once before a
	/// behaviour's first Update, then Update, then the coroutines (and timed Destroys) that are due.
	/// </summary>
	public static class PlayerLoop
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static double now;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public double resumeAt;
		}

		internal static void Run(MonoBehaviour owner, IEnumerator steps)
		{
			Routine r = new Routine { owner = owner, steps = steps };
			if (Step(r))
				routines.Add(r);
		}

		static bool Step(Routine r)
		{
			if (!r.steps.MoveNext())
				return false;
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.resumeAt = now + (wait == null ? 0 : wait.seconds);
			return true;
		}

		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			now += Time.deltaTime;
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject o in objects.ToArray())
				if (o.activeInHierarchy)
					foreach (Component c in o.components)
						if (c is MonoBehaviour)
							live.Add((MonoBehaviour)c);
			foreach (MonoBehaviour b in live)
				if (awoken.Add(b))
					Call(b, "Awake");
			foreach (MonoBehaviour b in live)
				if (b.enabled && b.gameObject.activeInHierarchy && started.Add(b))
					Call(b, "Start");
			foreach (MonoBehaviour b in live)
				if (b && b.enabled && b.gameObject.activeInHierarchy && started.Contains(b))
					Call(b, "Update");
			foreach (Routine r in routines.ToArray())
			{
				if (r.owner != null && (!r.owner || !r.owner.gameObject.activeInHierarchy))
					routines.Remove(r);
				else if (now >= r.resumeAt - 1e-5 && !Step(r))
					routines.Remove(r);
			}
			Input.ClearPresses();
		}

		/// <summary>Empties the scene and the engine's state, as before a level is loaded anew.</summary>
		public static void Reset()
		{
			objects.Clear();
			routines.Clear();
			awoken.Clear();
			started.Clear();
			now = 0;
			Time.timeScale = 1;
			Time.deltaTime = 0;
			PlayerPrefs.DeleteAll();
			Application.loadedLevel = 0;
			Application.platform = RuntimePlatform.LinuxPlayer;
			Input.axes.Clear();
			Input.ClearPresses();
		}

		static void Call(MonoBehaviour b, string method)
		{
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (m != null)
				m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;

		/// <summary>Setting the parent keeps the world position and rotation.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform = value;
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public void LookAt(Transform target)
		{
			Vector3 forward = target.position - position;
			if (forward != Vector3.zero)
				rotation = Quaternion.LookRotation(forward);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo)
		{
			if (relativeTo == Space.Self)
				Rotate(xAngle, yAngle, zAngle);
			else
				rotation = Quaternion.Euler(xAngle, yAngle, zAngle) * rotation;
		}
	}

	public enum Space { World, Self }

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		// Equal within Unity's tolerance: the squared distance below 1e-10.
		public static bool operator ==(Vector3 a, Vector3 b) { Vector3 d = a - b; return d.x * d.x + d.y * d.y + d.z * d.z < 9.99999944E-11f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 toTarget = target - current;
			float distance = toTarget.magnitude;
			if (distance <= maxDistanceDelta || distance == 0)
				return target;
			return current + toTarget / distance * maxDistanceDelta;
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		/// <summary>Turns z degrees about z, then x about x, then y about y, as Unity does.</summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			return Turn(y, 0, 1, 0) * Turn(x, 1, 0, 0) * Turn(z, 0, 0, 1);
		}

		static Quaternion Turn(float degrees, float ax, float ay, float az)
		{
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
		}

		/// <summary>Faces +z along forward, with no roll.</summary>
		public static Quaternion LookRotation(Vector3 forward)
		{
			double yaw = Math.Atan2(forward.x, forward.z) * 180 / Math.PI;
			double pitch = -Math.Atan2(forward.y, Math.Sqrt(forward.x * forward.x + forward.z * forward.z)) * 180 / Math.PI;
			return Euler((float)pitch, (float)yaw, 0);
		}

		public static Quaternion Inverse(Quaternion q)
		{
			return new Quaternion(-q.x, -q.y, -q.z, q.w);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Screen
	{
		/// <summary>
		/// These sizes are fixed here, while Unity reports the size of the actual screen or window.
		/// </summary>
		public static int width = 800;
		public static int height = 480;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	/// <summary>Kept in memory; a missing key reads 0.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			int value;
			ints.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static void DeleteAll()
		{
			ints.Clear();
		}
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		public static int loadedLevel;
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

		/// <summary>No scene files here: the index becomes the loaded one.</summary>
		public static void LoadLevel(int index)
		{
			// Unity's LoadLevel also destroys the current scene's objects and builds the new
			// scene, while here every object stays in PlayerLoop.objects.
			loadedLevel = index;
		}
	}

	public enum KeyCode { Return = 13, Escape = 27 }

	/// <summary>The host fills in one frame's input before running it; PlayerLoop.Frame clears the presses.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		public static readonly HashSet<int> buttonsDown = new HashSet<int>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return buttonsDown.Contains(button); }

		internal static void ClearPresses()
		{
			keysDown.Clear();
			keysUp.Clear();
			buttonsDown.Clear();
		}

		public static float GetAxis(string axisName)
		{
			float value;
			axes.TryGetValue(axisName, out value);
			// The host's value comes back without the smoothing Unity applies to its axes, and an
			// axis never set reads 0, while Unity raises an error for a name missing from its
			// input settings.
			return value;
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				GameObject o = GameObject.FindWithTag("MainCamera");
				return o == null ? null : o.GetComponent<Camera>();
			}
		}

		/// <summary>Orthographic, a pixel a unit: the screen point is world x and y, the ray runs along +z.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(new Vector3(position.x, position.y, transform.position.z), Vector3.forward);
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
	}

	public static class Physics
	{
		/// <summary>The nearest enabled BoxCollider of an active object that the ray crosses.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			double nearest = double.MaxValue;
			foreach (GameObject o in PlayerLoop.objects.FindAll(o => o.activeInHierarchy))
			{
				BoxCollider box = o.GetComponent<BoxCollider>();
				if (box == null || !box.enabled)
					continue;
				double enter = 0, exit = double.MaxValue;
				for (int i = 0; i < 3; i++)
				{
					// Each box is tested as axis-aligned, using its own localScale and world
					// position, so rotation and parent scale are ignored, unlike Unity's rotated,
					// fully scaled colliders.
					double half = box.size[i] * o.transform.localScale[i] / 2, centre = o.transform.position[i];
					double from = ray.origin[i], along = ray.direction[i];
					if (along == 0)
					{
						if (from < centre - half || from > centre + half)
							exit = -1;
						continue;
					}
					double t1 = (centre - half - from) / along, t2 = (centre + half - from) / along;
					enter = Math.Max(enter, Math.Min(t1, t2));
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
				// Because enter starts at 0, a ray whose origin lies inside a box hits it at
				// distance 0, while Unity's Raycast does not report a collider that the ray starts
				// inside.
				if (enter <= exit && enter < nearest)
				{
					nearest = enter;
					hitInfo.collider = box;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class ControllerColliderHit
	{
		public Collider collider { get; set; }
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public bool useGravity = true;
	}

	public class AnimationState
	{
		public float length;
	}

	/// <summary>Clips are names; one plays until Stop or the next Play.</summary>
	public class Animation : Behaviour
	{
		public string clip;
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				// A name never seen gets a fresh state with length 0 here, while Unity's indexer
				// returns null for a clip it does not have.
				if (!states.TryGetValue(name, out state))
					states[name] = state = new AnimationState();
				return state;
			}
		}

		public bool Play()
		{
			return Play(clip);
		}

		public bool Play(string animation)
		{
			// This always returns true, even for a clip that was never added, while Unity's Play
			// returns false when the clip cannot be played.
			playing = animation;
			return true;
		}

		public void Stop()
		{
			playing = null;
		}

		public bool IsPlaying(string name)
		{
			return playing == name;
		}
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class Material : Object { }

	public class AudioClip : Object { }

	/// <summary>No sound device here: nothing is heard.</summary>
	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) { }
	}

	public class AudioListener : Behaviour { }

	public class ParticleEmitter : Component
	{
		public float maxSize;
	}

	public class EllipsoidParticleEmitter : ParticleEmitter { }

	/// <summary>No Java runs here: each call is logged.</summary>
	public class AndroidJavaObject
	{
		protected readonly string className;

		public AndroidJavaObject(string className)
		{
			this.className = className;
		}

		public void Call(string methodName, params object[] args)
		{
			Debug.Log("Java call: " + className + "." + methodName);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		public T CallStatic<T>(string methodName, params object[] args)
		{
			Debug.Log("Java call: " + className + "." + methodName);
			// No Java runs here, so any other return type gives its default value, such as null, 0
			// or false, instead of the Java method's result.
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className) : default(T);
		}
	}
}
