// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour and
// Transform, with the members that src calls. Messages (Awake, OnEnable, Start, Update, OnGUI,
// OnDisable, OnDestroy) are sent by Engine, private or public, virtual ones to the override.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objName;

		public virtual string name { get { return objName; } set { objName = value; } }

		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static implicit operator bool(Object o) { return Alive(o); }
		public static bool operator ==(Object a, Object b)
		{
			bool aa = Alive(a), bb = Alive(b);
			if (!aa || !bb) return aa == bb;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		/// <summary>
		/// Compares references only, so a destroyed object does not equal null here, while Unity's
		/// Equals treats a destroyed object as equal to null.
		/// </summary>
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original) { return Engine.Instantiate(original); }
		public static void Destroy(Object obj) { Engine.Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }
		public static Object[] FindObjectsOfType(Type type) { return Engine.FindObjectsOfType(type); }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeFlag = true;
		internal bool isAsset;
		public Transform transform;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool register)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			if (register) Engine.AddRoot(this);
		}

		public bool activeSelf { get { return activeFlag; } }
		public bool activeInHierarchy
		{
			get { return activeFlag && (transform.parent == null ? !isAsset : transform.parent.gameObject.activeInHierarchy); }
		}
		public void SetActive(bool value)
		{
			if (activeFlag == value) return;
			bool was = activeInHierarchy;
			activeFlag = value;
			Engine.ActivationChanged(this, was);
		}
		public bool CompareTag(string t) { return tag == t; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string className) { return AddComponent(Engine.FindType(className)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			Engine.ComponentAdded(c);
			return c;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(string className) { return GetComponent(Engine.FindType(className)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponentInChildren<T>() where T : Component { return transform.GetComponentInChildren<T>(); }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public static GameObject Find(string path) { return Engine.Find(path); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public bool CompareTag(string t) { return gameObject.CompareTag(t); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent(string className) { return gameObject.GetComponent(className); }
		public T GetComponentInChildren<T>() where T : Component
		{
			T c = GetComponent<T>();
			if (c != null) return c;
			foreach (Transform child in transform)
			{
				c = child.GetComponentInChildren<T>();
				if (c != null) return c;
			}
			return null;
		}
		public AudioSource audio { get { return gameObject.audio; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }

		// called on a copy made by Instantiate, after its fields were copied
		internal protected virtual void AfterCopy() { }
	}

	public class Behaviour : Component
	{
		internal bool enabledFlag = true;
		public bool enabled
		{
			get { return enabledFlag; }
			set
			{
				if (enabledFlag == value) return;
				enabledFlag = value;
				if (this is MonoBehaviour && gameObject.activeInHierarchy) Engine.Send(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public sealed class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		/// <summary>
		/// Finds the first method of that name, walking from the runtime type to its bases, and
		/// invokes it with the one argument. A name that matches nothing throws
		/// MissingMethodException, where Unity logs an error and starts no coroutine.
		/// </summary>
		public Coroutine StartCoroutine(string methodName, object value)
		{
			for (Type t = GetType(); t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(methodName, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m != null) return StartCoroutine((IEnumerator)m.Invoke(this, new object[] { value }));
			}
			throw new MissingMethodException(GetType().Name, methodName);
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentT; }
			set
			{
				// Keeps world position and rotation across the reparenting but leaves localScale
				// as it was, so the world scale can change, whereas Unity also adjusts the scale
				// to keep it.
				Vector3 p = position; Quaternion r = rotation;
				if (parentT != null) parentT.children.Remove(this); else Engine.RemoveRoot(gameObject);
				parentT = value;
				if (parentT != null) parentT.children.Add(this); else Engine.AddRoot(gameObject);
				position = p; rotation = r;
			}
		}
		public Transform root { get { return parentT == null ? this : parentT.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int i) { return children[i]; }
		/// <summary>
		/// Enumerates a copy of the child list, so children reparented inside a foreach are not
		/// skipped, as they can be with Unity's live enumeration.
		/// </summary>
		public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children)
					if (c.gameObject.name == part && !c.destroyed) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}

		public Vector3 position
		{
			get { return parentT == null ? localPosition : parentT.TransformPoint(localPosition); }
			set { localPosition = parentT == null ? value : parentT.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
			set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}
		public Vector3 lossyScale { get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		/// <summary>
		/// Scales by lossyScale, then rotates, then offsets. A rotated child under a non-uniformly
		/// scaled parent therefore gets no shear, unlike Unity's full matrix.
		/// </summary>
		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
			return new Vector3(s.x != 0 ? l.x / s.x : 0, s.y != 0 ? l.y / s.y : 0, s.z != 0 ? l.z / s.z : 0);
		}
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

		public void Rotate(float x, float y, float z) { Rotate(x, y, z, Space.Self); }
		public void Rotate(float x, float y, float z, Space space)
		{
			Quaternion q = Quaternion.Euler(x, y, z);
			rotation = space == Space.Self ? rotation * q : q * rotation;
		}
		public void Rotate(Vector3 axis, float angle, Space space)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			rotation = space == Space.Self ? rotation * q : q * rotation;
		}
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
		public void LookAt(Vector3 target)
		{
			Vector3 d = target - position;
			if (d.sqrMagnitude > 1e-10f) rotation = Quaternion.LookRotation(d);
		}
		public void LookAt(Transform target) { LookAt(target.position); }
		public void Translate(float x, float y, float z, Space space)
		{
			Vector3 d = new Vector3(x, y, z);
			position += space == Space.World ? d : rotation * d;
		}
	}

	public enum Space { World, Self }
}
