// Stands in for Unity's engine: objects, game objects and components, with the members the game calls.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		private string _name;

		public virtual string name {
			get { return _name; }
			set { _name = value; }
		}

		/// <summary>
		/// A destroyed object compares equal to null, as in Unity.
		/// </summary>
		public static bool operator ==(Object a, Object b) {
			bool aNull = isNull(a), bNull = isNull(b);
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public static implicit operator bool(Object o) {
			return !isNull(o);
		}

		public override bool Equals(object other) {
			return this == (other as Object);
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		private static bool isNull(Object o) {
			return ReferenceEquals(o, null) || o.destroyed;
		}

		/// <summary>
		/// Destruction takes effect at once, unlike Unity, which destroys at the end of the frame;
		/// child objects are not destroyed with their parent here.
		/// </summary>
		public static void Destroy(Object o) {
			if (isNull(o))
				return;
			GameObject go = o as GameObject;
			Component c = o as Component;
			if (go != null) {
				foreach (Component comp in go.components.ToArray())
					Destroy(comp);
				go.destroyed = true;
				PlayerLoop.objects.Remove(go);
			} else if (c != null) {
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				if (c is MonoBehaviour)
					Messages.send(c, "OnDestroy");
			} else {
				o.destroyed = true;
			}
		}

		/// <summary>
		/// Copies a material, or clones a game object with new components of the same types.
		/// </summary>
		public static Object Instantiate(Object original) {
			Material mat = original as Material;
			if (mat != null)
				return new Material(mat);
			GameObject go = original as GameObject;
			// Any other object comes back as the same instance, where Unity would return a copy.
			if (go == null)
				return original;
			GameObject clone = new GameObject(go.name + "(Clone)");
			clone.layer = go.layer;
			// Only the component types are copied: unlike Unity, field values, the transform's
			// position, children and the original's inactive state are not, so a clone of an
			// inactive object starts active.
			foreach (Component c in go.components)
				if (!(c is Transform))
					clone.AddComponent(c.GetType());
			return clone;
		}

		public static Object FindObjectOfType(Type type) {
			foreach (GameObject go in PlayerLoop.objects) {
				if (!go.activeInHierarchy)
					continue;
				foreach (Component c in go.components)
					if (type.IsInstanceOfType(c))
						return c;
			}
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		private bool active = true;
		public int layer;

		public GameObject() : this("New Game Object") {
		}

		public GameObject(string name) : this(name, true) {
		}

		/// <summary>
		/// An asset (a loaded prefab) is kept out of the scene.
		/// </summary>
		internal GameObject(string name, bool inScene) {
			this.name = name;
			AddComponent(typeof(Transform));
			if (inScene)
				PlayerLoop.objects.Add(this);
		}

		public Transform transform {
			get { return GetComponent<Transform>(); }
		}

		public Renderer renderer {
			get { return GetComponent<Renderer>(); }
		}

		public bool activeSelf {
			get { return active; }
		}

		public bool activeInHierarchy {
			get {
				Transform parent = transform.parent;
				return active && (parent == null || parent.gameObject.activeInHierarchy);
			}
		}

		public void SetActive(bool value) {
			// Only sets the flag; Unity would also call OnEnable or OnDisable on the object's
			// behaviours.
			active = value;
		}

		public Component AddComponent(string className) {
			foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies()) {
				Type t = asm.GetType(className) ?? asm.GetType("UnityEngine." + className);
				if (t != null && typeof(Component).IsAssignableFrom(t))
					return AddComponent(t);
			}
			throw new ArgumentException("No component class named " + className);
		}

		/// <summary>
		/// Awake runs inside AddComponent, as in Unity.
		/// </summary>
		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour)
				Messages.send(c, "Awake");
			return c;
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component GetComponent(Type type) {
			foreach (Component c in components)
				if (type.IsInstanceOfType(c))
					return c;
			return null;
		}

		public T GetComponent<T>() where T : Component {
			return (T)GetComponent(typeof(T));
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform {
			get { return gameObject.transform; }
		}

		public Renderer renderer {
			get { return gameObject.renderer; }
		}

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	/// <summary>
	/// Awake, Start, FixedUpdate, Update and OnDestroy are found by name, private or inherited, and
	/// called by the player loop as Unity does.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 position;

		/// <summary>
		/// Does nothing here, where Unity rotates the transform.
		/// </summary>
		public void Rotate(float x, float y, float z) {
		}
	}

	internal static class Messages
	{
		private static Dictionary<string, MethodInfo> cache = new Dictionary<string, MethodInfo>();

		internal static MethodInfo find(Type type, string message) {
			string key = type.FullName + ":" + message;
			MethodInfo found;
			if (cache.TryGetValue(key, out found))
				return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
				found = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (found != null)
					break;
			}
			cache[key] = found;
			return found;
		}

		internal static void send(Component c, string message) {
			MethodInfo m = find(c.GetType(), message);
			if (m == null)
				return;
			try {
				m.Invoke(c, null);
			} catch (TargetInvocationException e) {
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}
}
