// Engine stand-in (objects): Object, GameObject, Component, Behaviour and MonoBehaviour, plainly and
// headless. Lookup by exact class name, Unity's null for destroyed objects, deferred Destroy,
// DontDestroyOnLoad, Instantiate with the components' field values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public enum HideFlags { None = 0, HideInHierarchy = 1 }
	public enum PrimitiveType { Quad }

	public class Object
	{
		string m_Name = "";
		internal bool m_Destroyed;
		internal bool m_DestroyPending;
		public HideFlags hideFlags;

		public virtual string name { get { return m_Name; } set { m_Name = value; } }

		public override string ToString() { return name + " (" + GetType().Name + ")"; }
		internal Object CloneFields() { return (Object)MemberwiseClone(); }

		internal static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_Destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object ob ? this == ob : o == null && IsNull(this); }
		public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }

		public static void Destroy(Object o) { EngineLoop.Destroy(o, 0f); }
		public static void Destroy(Object o, float t) { EngineLoop.Destroy(o, t); }
		public static void DestroyObject(Object o) { EngineLoop.Destroy(o, 0f); }

		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o as GameObject ?? (o as Component)?.gameObject;
			// Here a child object marks its root as kept; Unity's DontDestroyOnLoad works only on
			// root GameObjects and warns when it is given a child.
			if (!IsNull(go)) go.transform.root.gameObject.m_DontDestroy = true;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return EngineLoop.Clone(original, position, rotation);
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in EngineLoop.Alive())
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) { found.Add(go); continue; }
				foreach (Component c in go.m_Components)
					if (type.IsInstanceOfType(c) && !c.m_DestroyPending) found.Add(c);
			}
			Object[] result = (Object[])Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) result[i] = found[i];
			return result;
		}
		public static Object FindObjectOfType(Type type)
		{
			Object[] all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}
		public static T[] FindObjectsOfType<T>() where T : Object { return (T[])FindObjectsOfType(typeof(T)); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_Active = true;
		internal bool m_DontDestroy;
		readonly Transform m_Transform;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			m_Transform = new Transform();
			m_Transform.m_GO = this;
			m_Components.Add(m_Transform);
			EngineLoop.Register(this);
		}

		public Transform transform { get { return m_Transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return m_Active; } }
		public bool activeInHierarchy
		{
			get { return m_Active && !m_Destroyed && (m_Transform.parent == null || m_Transform.parent.gameObject.activeInHierarchy); }
		}
		public bool CompareTag(string t) { return tag == t; }

		public void SetActive(bool value)
		{
			if (m_Active == value) return;
			bool was = activeInHierarchy;
			m_Active = value;
			if (!was && activeInHierarchy) EngineLoop.Activated(this);
			else if (was && !activeInHierarchy) EngineLoop.Deactivated(this);
		}

		public Component AddComponent(string className)
		{
			Type t = EngineLoop.FindType(className);
			if (t == null) { Debug.LogError("AddComponent: no class named " + className); return null; }
			return AddComponent(t);
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.m_GO = this;
			m_Components.Add(c);
			EngineLoop.Added(c);
			return c;
		}

		public Component GetComponent(string className)
		{
			foreach (Component c in m_Components)
				if (c.GetType().Name == className && !c.m_Destroyed) return c;
			return null;
		}
		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
				if (type.IsInstanceOfType(c) && !c.m_Destroyed) return c;
			return null;
		}
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public T[] GetComponents<T>()
		{
			List<T> l = new List<T>();
			foreach (Component c in m_Components) if (c is T t && !c.m_Destroyed) l.Add(t);
			return l.ToArray();
		}
		public Component[] GetComponents(Type type)
		{
			List<Component> l = new List<Component>();
			foreach (Component c in m_Components) if (type.IsInstanceOfType(c) && !c.m_Destroyed) l.Add(c);
			return l.ToArray();
		}
		public T GetComponentInChildren<T>()
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : default(T);
		}
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> l = new List<T>();
			Collect(this, l, includeInactive);
			return l.ToArray();
		}
		static void Collect<T>(GameObject go, List<T> l, bool includeInactive)
		{
			if (!includeInactive && !go.activeInHierarchy) return;
			foreach (Component c in go.m_Components) if (c is T t && !c.m_Destroyed) l.Add(t);
			foreach (Transform child in go.transform) Collect(child.gameObject, l, includeInactive);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in m_Components.ToArray())
				if (c is MonoBehaviour mb) EngineLoop.Call(mb, methodName, value == null ? null : new object[] { value });
		}

		public static GameObject Find(string path) { return EngineLoop.Find(path); }
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> l = new List<GameObject>();
			// A tag that was never defined simply finds nothing in this stub, unlike Unity, which
			// throws for an undefined tag.
			foreach (GameObject go in EngineLoop.Alive()) if (go.tag == tag && go.activeInHierarchy) l.Add(go);
			return l.ToArray();
		}

		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			GameObject go = new GameObject(type.ToString());
			go.AddComponent<MeshFilter>();
			go.AddComponent<MeshRenderer>();
			// Unity gives a Quad primitive a MeshCollider; this stub adds a BoxCollider instead.
			go.AddComponent<BoxCollider>();
			return go;
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
	}

	public class Component : Object
	{
		internal GameObject m_GO;

		public GameObject gameObject { get { return m_GO; } }
		public Transform transform { get { return m_GO.transform; } }
		public override string name { get { return m_GO != null ? m_GO.name : base.name; } set { if (m_GO != null) m_GO.name = value; else base.name = value; } }
		public string tag { get { return m_GO.tag; } set { m_GO.tag = value; } }
		public bool CompareTag(string t) { return m_GO.tag == t; }

		public Component GetComponent(string className) { return m_GO.GetComponent(className); }
		public Component GetComponent(Type type) { return m_GO.GetComponent(type); }
		public T GetComponent<T>() { return m_GO.GetComponent<T>(); }
		public T[] GetComponents<T>() { return m_GO.GetComponents<T>(); }
		public Component[] GetComponents(Type type) { return m_GO.GetComponents(type); }
		public T GetComponentInChildren<T>() { return m_GO.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return m_GO.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_GO.GetComponentsInChildren<T>(includeInactive); }
		public void SendMessage(string methodName) { m_GO.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { m_GO.SendMessage(methodName, value); }

		public Renderer renderer { get { return m_GO.renderer; } }
		public Rigidbody rigidbody { get { return m_GO.rigidbody; } }
		public Camera camera { get { return m_GO.camera; } }
		public Light light { get { return m_GO.light; } }
		public AudioSource audio { get { return m_GO.audio; } }
		public Animation animation { get { return m_GO.animation; } }
		public Collider collider { get { return m_GO.collider; } }
		public ParticleSystem particleSystem { get { return m_GO.particleSystem; } }
		public ParticleEmitter particleEmitter { get { return m_GO.particleEmitter; } }
	}

	public class Behaviour : Component
	{
		bool m_Enabled = true;
		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value) return;
				m_Enabled = value;
				if (this is MonoBehaviour mb && m_GO != null && m_GO.activeInHierarchy && mb.m_Awoken)
					EngineLoop.Call(mb, value ? "OnEnable" : "OnDisable", null);
			}
		}
		public bool isActiveAndEnabled { get { return m_Enabled && m_GO != null && m_GO.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken;
		internal bool m_Started;

		public void Invoke(string methodName, float time) { EngineLoop.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { EngineLoop.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke(string methodName) { EngineLoop.CancelInvoke(this, methodName); }

		public Coroutine StartCoroutine(IEnumerator routine) { return EngineLoop.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			object r = EngineLoop.Call(this, methodName, value == null ? null : new object[] { value });
			return r is IEnumerator e ? EngineLoop.StartCoroutine(this, e) : null;
		}
	}

	public class YieldInstruction { }
	public sealed class Coroutine : YieldInstruction
	{
		internal bool m_Done;
	}
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	/// <summary>
	/// The type argument is discarded and AddComponent never reads this attribute, so no required
	/// component is added, unlike Unity, which adds it together with the component.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute { public RequireComponent(Type t) { } }
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
}
