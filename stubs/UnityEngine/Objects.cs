// A stand-in for the Unity engine, not the engine: the objects and components that src/ calls.
// Transforms hold world values; children are linked for Destroy and BroadcastMessage.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o) { return o != null && !o.destroyed; }

		// Copies a GameObject with a copy of each component; children are not copied.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject o = (GameObject)original, g = new GameObject(o.name + "(Clone)");
			g.tag = o.tag;
			g.active = o.active;
			g.transform.position = position;
			g.transform.rotation = rotation;
			g.transform.localScale = o.transform.localScale;
			foreach (Component c in o.components)
			{
				if (c is Transform) continue;
				Component copy = (Component)c.MemberwiseClone();
				copy.awake = copy.started = false;
				g.Add(copy);
			}
			return g;
		}

		/// <summary>
		/// Takes effect at once, unlike Unity, which destroys the object at the end of the current
		/// frame; here it leaves Engine.objects straight away and its children go with it.
		/// </summary>
		public static void Destroy (Object obj)
		{
			obj.destroyed = true;
			GameObject g = obj as GameObject;
			if (g == null) return;
			Engine.objects.Remove(g);
			g.transform.parent = null;
			foreach (Component c in g.components) c.destroyed = true;
			foreach (Transform child in g.transform.children.ToArray()) Destroy(child.gameObject);
		}

		public static void Destroy (Object obj, float t) { Engine.Later(t, () => Destroy(obj)); }

		public static void DestroyObject (Object obj) { Destroy(obj); }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			transform = (Transform)Add(new Transform());
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			// Only this object's own components are woken, and turning inactive sends no
			// OnDisable; Unity also wakes the components of children that become active, and it
			// sends OnDisable.
			if (!was && activeInHierarchy) foreach (Component c in components.ToArray()) Wake(c);
		}

		// Adds first what the type's [RequireComponent] names and the object lacks.
		public Component AddComponent (Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null) AddComponent(r.type);
			return Add((Component)Activator.CreateInstance(type));
		}

		public Component AddComponent (string className) { return AddComponent(typeof(Object).Assembly.GetType("UnityEngine." + className)); }
		public T AddComponent<T> () where T : Component { return (T)AddComponent(typeof(T)); }
		public Component GetComponent (Type type) { return components.Find(type.IsInstanceOfType); }
		public T GetComponent<T> () where T : Component { return (T)GetComponent(typeof(T)); }

		public void SendMessage (string methodName, object value)
		{
			foreach (Component c in components.ToArray()) if (c is MonoBehaviour) Engine.Send(c, methodName, value);
		}

		// To this object and its children, active ones only.
		public void BroadcastMessage (string methodName, object parameter, SendMessageOptions options)
		{
			// options is never read: Unity logs an error under RequireReceiver when nothing
			// receives the message, while this stub stays silent.
			if (!activeInHierarchy) return;
			SendMessage(methodName, parameter);
			foreach (Transform child in transform.children.ToArray()) child.gameObject.BroadcastMessage(methodName, parameter, options);
		}

		internal Component Add (Component c)
		{
			c.gameObject = this;
			components.Add(c);
			Wake(c);
			return c;
		}

		// Awake once on an active object, OnEnable each time it becomes active.
		void Wake (Component c)
		{
			if (!(c is MonoBehaviour) || !activeInHierarchy) return;
			if (!c.awake)
			{
				c.awake = true;
				Engine.Send(c, "Awake", null);
			}
			Engine.Send(c, "OnEnable", null);
		}
	}

	public class Component : Object
	{
		internal bool awake, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public Animation animation { get { return gameObject.animation; } }

		public Component GetComponent (Type type) { return gameObject.GetComponent(type); }
		public bool CompareTag (string tag) { return gameObject.tag == tag; }
		public void BroadcastMessage (string methodName, object parameter, SendMessageOptions options) { gameObject.BroadcastMessage(methodName, parameter, options); }
		public void BroadcastMessage (string methodName, SendMessageOptions options) { gameObject.BroadcastMessage(methodName, null, options); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke (string methodName, float time) { Engine.Later(time, () => { if (this) Engine.Send(this, methodName, null); }); }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		internal List<Transform> children = new List<Transform>();
		Transform up;

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 localEulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }

		public Transform parent
		{
			get { return up; }
			set
			{
				if (up != null) up.children.Remove(this);
				up = value;
				if (up != null) up.children.Add(this);
			}
		}

		public void DetachChildren () { foreach (Transform child in children.ToArray()) child.parent = null; }
		public void Translate (Vector3 translation) { position = position + rotation * translation; }
		public void Rotate (Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z); }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		// One physics step of 0.02 s on a mass of 1.
		public void AddForceAtPosition (Vector3 force, Vector3 position) { velocity = velocity + force * 0.02f; }
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	// A box of the transform's scale around its position.
	public class BoxCollider : Collider {}

	public class LineRenderer : Component
	{
		Vector3[] points = new Vector3[2];

		public void SetPosition (int index, Vector3 position) { points[index] = position; }
		public Vector3 GetPosition (int index) { return points[index]; }
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	// One clip plays at a time; queued ones follow in turn.
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		internal List<string> queued = new List<string>();
		string current;
		float time;

		public void AddClip (AnimationClip clip, string newName) { clips[newName] = clip; }
		public bool IsPlaying (string name) { return current == name; }
		public void Rewind (string name) { if (current == name) time = 0; }

		public void Play (string animation)
		{
			current = animation;
			time = 0;
		}

		public void CrossFadeQueued (string animation, float fadeLength, QueueMode queue)
		{
			// fadeLength and queue are ignored, so PlayNow still waits behind the playing clip,
			// unlike Unity, which starts it at once.
			if (current == null) Play(animation);
			else queued.Add(animation);
		}

		internal void Step (float deltaTime)
		{
			time += deltaTime;
			if (current == null || time < clips[current].length) return;
			current = null;
			if (queued.Count == 0) return;
			Play(queued[0]);
			queued.RemoveAt(0);
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent (Type requiredComponent) { type = requiredComponent; }
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName) {}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum QueueMode { CompleteOthers, PlayNow = 4 }
	public enum KeyCode { None = 0, Alpha1 = 49, Alpha2 = 50 }
}
