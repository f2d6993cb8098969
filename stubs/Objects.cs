// Stand-in for the engine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour
// and Transform. Objects live in one world (World.cs); life-cycle messages (Awake, OnEnable, Start,
// OnDisable) are sent by name as the engine sends them when active state changes.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	public class Object
	{
		internal bool destroyed;
		string _name = "";
		public virtual string name { get { return _name; } set { _name = value; } }

		/// <summary>A destroyed object compares equal to null, as in the engine.</summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && destroyed; }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name; }

		/// <summary>
		/// Only GameObjects are copied here; Unity also clones from a component and returns the
		/// copy's matching component.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var go = original as GameObject;
			if (go == null) throw new ArgumentException("Instantiate takes a GameObject here");
			return World.Copy(go, position, rotation);
		}

		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) { if (obj != null) World.ScheduleDestroy(obj, Time.time + t); }
		public static void DontDestroyOnLoad(Object target)
		{
			var go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.keptOnLoad = true;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfField = true, keptOnLoad;
		/// <summary>
		/// Any string is accepted, while Unity throws when a tag not defined in its settings is
		/// assigned.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			var t = new Transform();
			t.gameObject = this;
			components.Add(t);
			World.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public bool activeSelf { get { return activeSelfField; } }
		public bool activeInHierarchy
		{
			get { return !destroyed && activeSelfField && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T GetComponent<T>() where T : class
		{
			foreach (var c in components) if (c is T t && !c.destroyed) return t;
			return null;
		}

		/// <summary>Host side: adds a component; on an active object it wakes at once.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			c.gameObject = this;
			components.Add(c);
			if (activeInHierarchy) World.Wake(c);
			return c;
		}

		public void SetActive(bool value)
		{
			if (activeSelfField == value) return;
			bool was = activeInHierarchy;
			activeSelfField = value;
			if (was != activeInHierarchy) World.ActiveChanged(this, value);
		}

		public static GameObject Find(string name)
		{
			// Compares the name only; Unity's Find also takes a slash-separated path through the
			// hierarchy.
			foreach (var go in World.objects.ToArray()) if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}
		public static GameObject FindGameObjectWithTag(string tag)
		{
			// An undefined tag just finds nothing here, giving null or an empty array; Unity
			// throws for a tag it does not define.
			foreach (var go in World.objects.ToArray()) if (go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return World.objects.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool awoken, started;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
	}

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
				if (gameObject != null && gameObject.activeInHierarchy && awoken)
					World.Send(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public sealed class Coroutine
	{
		internal readonly MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal float resumeAt;
		internal int resumeFrame;
		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs the routine up to its first yield now; the rest runs after each frame's Update.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var co = new Coroutine(this, routine);
			World.coroutines.Add(co);
			World.Advance(co);
			return co;
		}
		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		internal Transform parentField;
		internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 localPositionField;
		internal Quaternion localRotationField = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Vector3 localPosition { get { return localPositionField; } set { localPositionField = value; } }
		internal Vector3 lossyScale { get { return parentField == null ? localScale : Vector3.Scale(parentField.lossyScale, localScale); } }

		public Vector3 position
		{
			get { return parentField == null ? localPositionField : parentField.position + parentField.rotation * Vector3.Scale(parentField.lossyScale, localPositionField); }
			set { localPositionField = parentField == null ? value : Vector3.Divide(parentField.rotation.Inverse() * (value - parentField.position), parentField.lossyScale); }
		}

		public Quaternion rotation
		{
			get { return parentField == null ? localRotationField : parentField.rotation * localRotationField; }
			set { localRotationField = parentField == null ? value : parentField.rotation.Inverse() * value; }
		}

		/// <summary>Setting the parent keeps the world position and rotation; the child goes last.</summary>
		public Transform parent
		{
			get { return parentField; }
			set
			{
				if (parentField == value) return;
				bool was = gameObject.activeInHierarchy;
				Vector3 pos = position; Quaternion rot = rotation;
				if (parentField != null) parentField.children.Remove(this);
				parentField = value;
				if (value != null) value.children.Add(this);
				position = pos; rotation = rot;
				if (was != gameObject.activeInHierarchy) World.ActiveChanged(gameObject, !was);
			}
		}

		internal Transform root { get { return parentField == null ? this : parentField.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		/// <summary>Moves along the object's own axes (its rotation, not its scale).</summary>
		public void Translate(Vector3 translation) { position = position + rotation * translation; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
	}
}
