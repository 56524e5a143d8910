// Plain stand-in for the Unity engine: scene objects, components, and a frame loop for the host
// program, which plays the part of the engine and its scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal bool destroyed;

		/// <summary>
		/// A GameObject's clone joins the scene as "NAME(Clone)" with the same component types.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			if (original == null)
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			GameObject source = (GameObject)original;
			GameObject clone = new GameObject(source.name + "(Clone)");
			foreach (Component component in source.components.Where(c => !(c is Transform)))
			{
				clone.AddComponent(component.GetType());
			}
			return clone;
		}

		/// <summary>
		/// Deferred to the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Engine.doomed.Add(obj);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		private bool active = true;

		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			if (inScene)
			{
				Engine.scene.Add(this);
			}
		}

		public Transform transform { get; private set; }

		public bool activeSelf
		{
			get { return active; }
		}

		internal bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		internal Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			Engine.Call(component, "Awake");
			return component;
		}

		public void SetActive(bool value)
		{
			active = value;
		}

		/// <summary>
		/// An active scene object of that name, or null.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Engine.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		/// <summary>
		/// This object and its descendants, active ones only.
		/// </summary>
		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			Collect(gameObject, found);
			return found.ToArray();
		}

		private static void Collect<T>(GameObject obj, List<T> found)
		{
			if (!obj.activeSelf)
			{
				return;
			}
			found.AddRange(obj.components.OfType<T>());
			foreach (Transform child in obj.transform)
			{
				Collect(child.gameObject, found);
			}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	/// <summary>
	/// The engine calls its private Awake, Start, Update, OnGUI and OnDestroy by reflection.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	public class Transform : Component, IEnumerable
	{
		private readonly List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		public Vector3 localPosition;
		public Quaternion rotation;

		/// <summary>
		/// Setting it keeps the world position, as the engine does.
		/// </summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
				position = world;
			}
		}

		/// <summary>
		/// The parent's position plus localPosition.
		/// </summary>
		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set
			{
				Vector3 origin = parent == null ? new Vector3() : parent.position;
				localPosition = new Vector3(value.x - origin.x, value.y - origin.y, value.z - origin.z);
			}
		}

		public Transform root
		{
			get { return parent == null ? this : parent.root; }
		}

		public Transform Find(string childName)
		{
			return children.FirstOrDefault(c => c.gameObject.name == childName);
		}

		public IEnumerator GetEnumerator()
		{
			return children.GetEnumerator();
		}
	}

	/// <summary>
	/// The host's side of the engine: it runs frames and passes clicks to the GUI.
	/// </summary>
	public static class Engine
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static int frameCount;
		internal static Vector2? click;
		private static Vector2? queuedClick;

		/// <summary>
		/// Runs frames about 1/30 s apart, at least one, until that many seconds have passed.
		/// </summary>
		public static void Run(float seconds)
		{
			float end = Time.realtimeSinceStartup + seconds;
			float last = Time.realtimeSinceStartup - 1f / 30;
			do
			{
				int wait = (int)((last + 1f / 30 - Time.realtimeSinceStartup) * 1000);
				if (wait > 0)
				{
					Thread.Sleep(wait);
				}
				Time.deltaTime = Time.realtimeSinceStartup - last;
				last = Time.realtimeSinceStartup;
				Frame();
			}
			while (Time.realtimeSinceStartup < end);
		}

		/// <summary>
		/// Queues a click at GUI coordinates (origin at the top left) for the next frame's OnGUI.
		/// </summary>
		public static void Click(float x, float y)
		{
			queuedClick = new Vector2(x, y);
		}

		private static void Frame()
		{
			frameCount++;
			foreach (MonoBehaviour behaviour in Live())
			{
				if (!behaviour.started)
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			foreach (MonoBehaviour behaviour in Live().Where(b => b.started))
			{
				Call(behaviour, "Update");
			}
			click = queuedClick;
			queuedClick = null;
			foreach (MonoBehaviour behaviour in Live().Where(b => b.started))
			{
				Call(behaviour, "OnGUI");
			}
			click = null;
			while (doomed.Count > 0)
			{
				Object[] batch = doomed.ToArray();
				doomed.Clear();
				foreach (Object obj in batch)
				{
					Kill(obj);
				}
			}
		}

		/// <summary>
		/// The enabled behaviours of active scene objects, as they stand when this is called.
		/// </summary>
		private static List<MonoBehaviour> Live()
		{
			return scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>())
				.Where(b => b.enabled).ToList();
		}

		private static void Kill(Object obj)
		{
			if (obj.destroyed)
			{
				return;
			}
			obj.destroyed = true;
			GameObject gameObject = obj as GameObject;
			if (gameObject != null)
			{
				foreach (Transform child in gameObject.transform.Cast<Transform>().ToList())
				{
					Kill(child.gameObject);
				}
				foreach (Component component in gameObject.components.Where(c => !(c is Transform)).ToList())
				{
					Kill(component);
				}
				gameObject.transform.parent = null;
				scene.Remove(gameObject);
				return;
			}
			Component dead = (Component)obj;
			dead.gameObject.components.Remove(dead);
			if (dead is MonoBehaviour)
			{
				Call(dead, "OnDestroy");
			}
		}

		internal static void Call(Component component, string method)
		{
			MethodInfo info = component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (info != null)
			{
				info.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}
	}
}
