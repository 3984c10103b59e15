// Plain stand-in for the game engine, which is not on these machines: only the members the game
// scripts call, with the engine behaviour they rely on, and a few host members (Engine, SendMessage,
// Input.pressed, Application.levelToLoad) for the program that plays the engine's part. No physics,
// no drawing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class HideInInspector : Attribute
	{
	}
	public enum HorizontalWrapMode
	{
		Wrap,
		Overflow
	}
	public enum KeyCode
	{
		None,
		Escape
	}
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;
		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}
		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}
	}
	// Holds the angles alone; nothing here turns a vector.
	public struct Quaternion
	{
		public Vector3 eulerAngles;
	}
	public class Object
	{
		public string name;
		internal bool destroyed;
		public static implicit operator bool(Object o)
		{
			return (object)o != null && !o.destroyed;
		}
		public static Object Instantiate(Object original)
		{
			GameObject copy = ((GameObject)original).Copy(null);
			copy.name = original.name + "(Clone)";
			return copy;
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = (GameObject)UnityEngine.Object.Instantiate(original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
		/// <summary>
		/// The object goes at once, with its children, and is taken off the scene list; Unity
		/// delays the destruction until the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject gameObject = obj as GameObject;
			if (gameObject)
			{
				gameObject.transform.parent = null;
				Engine.objects.Remove(gameObject);
				gameObject.destroyed = true;
				foreach (Transform child in gameObject.transform.children.ToArray())
				{
					UnityEngine.Object.Destroy(child.gameObject);
				}
			}
		}
		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject gameObject in Engine.objects)
			{
				if (gameObject.activeInHierarchy && gameObject.GetComponent(type))
				{
					return gameObject.GetComponent(type);
				}
			}
			return null;
		}
	}
	public class Sprite : Object
	{
	}
	public class GameObject : Object
	{
		public string tag = "Untagged";
		private bool active = true;
		internal List<Component> components = new List<Component>();
		public GameObject(string name)
		{
			this.name = name;
			this.AddComponent(typeof(Transform));
			Engine.objects.Add(this);
		}
		public Transform transform
		{
			get
			{
				return (Transform)this.components[0];
			}
		}
		public GameObject gameObject
		{
			get
			{
				return this;
			}
		}
		public bool activeSelf
		{
			get
			{
				return this.active;
			}
		}
		public bool activeInHierarchy
		{
			get
			{
				return this.active && (this.transform.parent == null || this.transform.parent.gameObject.activeInHierarchy);
			}
		}
		/// <summary>
		/// Only the flag is set: no OnEnable or OnDisable is called, unlike in Unity.
		/// </summary>
		public void SetActive(bool value)
		{
			this.active = value;
		}
		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			this.components.Add(component);
			return component;
		}
		public T GetComponent<T>()
		{
			return (T)(object)this.GetComponent(typeof(T));
		}
		public Component GetComponent(Type type)
		{
			return this.components.Find((Component c) => type.IsInstanceOfType(c));
		}
		public Component GetComponent(string type)
		{
			return this.components.Find((Component c) => c.GetType().Name == type);
		}
		public static GameObject Find(string name)
		{
			return Engine.objects.Find((GameObject o) => o.name == name && o.activeInHierarchy);
		}
		// Calls the named method on every behaviour that has it; a coroutine it returns is started.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in this.components.ToArray())
			{
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				// If no component has the method, nothing happens; Unity by default logs an error
				// when a message has no receiver.
				if (method != null)
				{
					IEnumerator routine = method.Invoke(component, (method.GetParameters().Length == 0) ? null : new object[] { value }) as IEnumerator;
					if (routine != null)
					{
						((MonoBehaviour)component).StartCoroutine(routine);
					}
				}
			}
		}
		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(this.name);
			copy.tag = this.tag;
			copy.active = this.active;
			copy.transform.parent = parent;
			copy.transform.localPosition = this.transform.localPosition;
			copy.transform.rotation = this.transform.rotation;
			copy.transform.localScale = this.transform.localScale;
			for (int i = 1; i < this.components.Count; i++)
			{
				Component component = (Component)this.components[i].Copy();
				component.gameObject = copy;
				copy.components.Add(component);
			}
			foreach (Transform child in this.transform.children)
			{
				child.gameObject.Copy(copy.transform);
			}
			return copy;
		}
	}
	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform
		{
			get
			{
				return this.gameObject.transform;
			}
		}
		public T GetComponent<T>()
		{
			return this.gameObject.GetComponent<T>();
		}
		public Component GetComponent(Type type)
		{
			return this.gameObject.GetComponent(type);
		}
		internal object Copy()
		{
			return base.MemberwiseClone();
		}
	}
	// Positions add up through parents; rotation and scale are kept as set, not combined.
	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		private Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Quaternion rotation;
		public Transform parent
		{
			get
			{
				return this.parentTransform;
			}
			set
			{
				Vector3 position = this.position;
				if (this.parentTransform != null)
				{
					this.parentTransform.children.Remove(this);
				}
				this.parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
				this.position = position;
			}
		}
		public Vector3 position
		{
			get
			{
				return (this.parentTransform == null) ? this.localPosition : (this.parentTransform.position + this.localPosition);
			}
			set
			{
				this.localPosition = (this.parentTransform == null) ? value : (value - this.parentTransform.position);
			}
		}
		public Vector3 localEulerAngles
		{
			get
			{
				return this.rotation.eulerAngles;
			}
			set
			{
				this.rotation.eulerAngles = value;
			}
		}
		public int childCount
		{
			get
			{
				return this.children.Count;
			}
		}
		public Transform GetChild(int index)
		{
			return this.children[index];
		}
		public void LookAt(Transform target)
		{
			Vector3 d = target.position - this.position;
			double yaw = Math.Atan2((double)d.x, (double)d.z) * 180.0 / Math.PI;
			double pitch = -Math.Atan2((double)d.y, Math.Sqrt((double)(d.x * d.x + d.z * d.z))) * 180.0 / Math.PI;
			this.rotation.eulerAngles = new Vector3((float)((pitch + 360.0) % 360.0), (float)((yaw + 360.0) % 360.0), 0f);
		}
	}
	public class Behaviour : Component
	{
		public bool enabled = true;
	}
	public class MonoBehaviour : Behaviour
	{
		// Runs the routine to its first yield at once; the frame step resumes it when its wait is over.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.Run(routine);
		}
	}
	public class Coroutine
	{
		internal IEnumerator routine;
		internal double resumeAt;
	}
	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
	public class Rigidbody : Component
	{
		public bool isKinematic;
		public float drag;
		public float mass = 1f;
	}
	public class CharacterJoint : Component
	{
		public Rigidbody connectedBody;
	}
	public class Collider : Component
	{
	}
	public class Renderer : Behaviour
	{
	}
	public class AudioSource : Behaviour
	{
		public float volume = 1f;
	}
	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime;
	}
	public static class Screen
	{
		public static int sleepTimeout;
	}
	public static class Input
	{
		// Set by the host for the one frame in which the key goes down.
		public static KeyCode pressed;
		public static bool GetKeyDown(KeyCode key)
		{
			return key == Input.pressed;
		}
	}
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}
	public static class Random
	{
		private static System.Random random = new System.Random();
		public static int Range(int min, int max)
		{
			return UnityEngine.Random.random.Next(min, max);
		}
	}
	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live in memory only and are lost when the process ends; Unity saves them to disk.
		/// </summary>
		private static Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key)
		{
			object value;
			return PlayerPrefs.values.TryGetValue(key, out value) ? (int)value : 0;
		}
		public static float GetFloat(string key)
		{
			object value;
			return PlayerPrefs.values.TryGetValue(key, out value) ? (float)value : 0f;
		}
		public static void SetInt(string key, int value)
		{
			PlayerPrefs.values[key] = value;
		}
		public static void SetString(string key, string value)
		{
			PlayerPrefs.values[key] = value;
		}
		public static void DeleteAll()
		{
			PlayerPrefs.values.Clear();
		}
	}
	public static class Application
	{
		public static string loadedLevelName;
		// The scene asked for; the host loads it after the current command.
		public static string levelToLoad;
		public static void LoadLevel(string name)
		{
			Application.levelToLoad = name;
		}
	}
	// For the host alone: the scene's objects, game time and the frame step.
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		private static HashSet<Component> started = new HashSet<Component>();
		internal static double time;
		public static void Clear()
		{
			Engine.objects.Clear();
			Engine.coroutines.Clear();
			Engine.started.Clear();
		}
		// Start once, then Update, on the enabled behaviours of active objects; then the coroutines
		// whose wait is over. Game time runs at Time.timeScale, so a paused game waits.
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Engine.time += (double)Time.deltaTime;
			foreach (string message in new string[] { "Start", "Update" })
			{
				foreach (GameObject gameObject in Engine.objects.ToArray())
				{
					foreach (Component component in gameObject.components.ToArray())
					{
						MonoBehaviour behaviour = component as MonoBehaviour;
						if (behaviour != null && behaviour.enabled && gameObject.activeInHierarchy && ((message == "Start") ? Engine.started.Add(behaviour) : Engine.started.Contains(behaviour)))
						{
							MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
							if (method != null)
							{
								method.Invoke(behaviour, null);
							}
						}
					}
				}
			}
			foreach (Coroutine coroutine in Engine.coroutines.ToArray())
			{
				if (Engine.coroutines.Contains(coroutine) && coroutine.resumeAt <= Engine.time + 0.0001)
				{
					Engine.coroutines.Remove(coroutine);
					Engine.Run(coroutine.routine);
				}
			}
		}
		internal static Coroutine Run(IEnumerator routine)
		{
			if (!routine.MoveNext())
			{
				return null;
			}
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			Coroutine coroutine = new Coroutine();
			coroutine.routine = routine;
			coroutine.resumeAt = Engine.time + ((wait == null) ? 0.0 : (double)wait.seconds);
			Engine.coroutines.Add(coroutine);
			return coroutine;
		}
	}
}
