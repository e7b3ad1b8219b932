// Stand-in for Unity's object model (UnityEngine): Object with Unity's null, GameObject, Component,
// Behaviour, MonoBehaviour, Transform. It keeps state only; EngineHost drives the player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int nextId;
		internal bool destroyed;
		readonly int id = ++nextId;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }
		public int GetInstanceID() { return id; }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || IsNull(a) && IsNull(b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && IsNull(this); }
		public override int GetHashCode() { return id; }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { if (obj) EngineHost.ScheduleDestroy(obj, Time.time + t); }
		public static void DestroyImmediate(Object obj) { if (obj) EngineHost.DestroyNow(obj); }
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component ? ((Component)target).gameObject : target as GameObject;
			if (go) go.transform.root.gameObject.keptOnLoad = true;
		}

		public static T Instantiate<T>(T original) where T : Object { return (T)EngineHost.Clone(original, null, null, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)EngineHost.Clone(original, null, position, rotation); }

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
		public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (GameObject go in EngineHost.Objects())
				if (go.activeInHierarchy)
				{
					if (type.IsInstanceOfType(go))
						found.Add(go);
					found.AddRange(go.components.Where(c => type.IsInstanceOfType(c) && !c.destroyed));
				}
			return found.ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keptOnLoad, isPrefab;
		internal bool activeSelfValue = true;
		public readonly Transform transform;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			transform = (Transform)Attach(typeof(Transform));
			EngineHost.Register(this);
			foreach (Type t in types)
				AddComponent(t);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfValue; } }
		public bool activeInHierarchy { get { return activeSelfValue && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { EngineHost.SetActive(this, value); }
		public bool CompareTag(string t) { return tag == t; }

		Component Attach(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.m_Type0) == null)
					AddComponent(r.m_Type0);
			Component c = Attach(type);
			EngineHost.Added(c);
			return c;
		}

		public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed); }
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public T[] GetComponents<T>() { return components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray(); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray(); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
		{
			var found = new List<Component>();
			if (includeInactive || activeInHierarchy)
			{
				found.AddRange(components.Where(c => type.IsInstanceOfType(c) && !c.destroyed));
				foreach (Transform child in transform.children.ToArray())
					found.AddRange(child.gameObject.GetComponentsInChildren(type, includeInactive));
			}
			return found.ToArray();
		}
		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}

		public void SendMessage(string method, object value = null)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && !c.destroyed)
					received |= EngineHost.Call(c, method, value);
			if (!received)
				Debug.LogError("SendMessage " + method + " has no receiver!");
		}

		public static GameObject Find(string path)
		{
			string[] parts = path.Trim('/').Split('/');
			foreach (GameObject go in EngineHost.Objects())
				if (go.name == parts[parts.Length - 1] && go.activeInHierarchy && PathEndsHere(go.transform, parts, path.StartsWith("/")))
					return go;
			return null;
		}
		static bool PathEndsHere(Transform t, string[] parts, bool fromRoot)
		{
			for (int i = parts.Length - 1; i >= 0; i--, t = t.parent)
				if (t == null || t.name != parts[i])
					return false;
			return !fromRoot || t == null;
		}
		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return EngineHost.Objects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public bool CompareTag(string t) { return gameObject.tag == t; }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentInChildren<T>(includeInactive); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) { return gameObject.GetComponentsInChildren(type, includeInactive); }
		public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
	}

	public class Behaviour : Component
	{
		internal bool enabledValue = true;
		public bool enabled { get { return enabledValue; } set { EngineHost.SetEnabled(this, value); } }
		public bool isActiveAndEnabled { get { return enabledValue && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public static void print(object message) { Debug.Log(message); }
		public void Invoke(string method, float time) { EngineHost.AddInvoke(this, method, time, -1); }
		public void InvokeRepeating(string method, float time, float repeatRate) { EngineHost.AddInvoke(this, method, time, repeatRate); }
		public void CancelInvoke() { EngineHost.CancelInvoke(this, null); }
		public void CancelInvoke(string method) { EngineHost.CancelInvoke(this, method); }
		public bool IsInvoking(string method) { return EngineHost.IsInvoking(this, method); }
		public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string method) { return EngineHost.StartCoroutine(this, (IEnumerator)EngineHost.Method(GetType(), method, 0).Invoke(this, null), method); }
		public void StopCoroutine(IEnumerator routine) { EngineHost.StopCoroutines(this, c => c.routine == routine); }
		public void StopCoroutine(string method) { EngineHost.StopCoroutines(this, c => c.method == method); }
	}

	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentValue;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return parentValue; } set { SetParent(value, true); } }
		public void SetParent(Transform p) { SetParent(p, true); }
		/// <summary>
		/// With worldPositionStays true, this stub restores only the world position and rotation,
		/// while Unity also adjusts localScale to keep the world scale as close as it can.
		/// </summary>
		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			if (parentValue != null) parentValue.children.Remove(this);
			bool wasActive = gameObject.activeInHierarchy;
			parentValue = p;
			if (p != null) p.children.Add(this);
			if (worldPositionStays) { position = pos; rotation = rot; }
			EngineHost.HierarchyChanged(gameObject, wasActive);
		}
		public Transform root { get { return parentValue == null ? this : parentValue.root; } }
		public int childCount { get { return children.Count; } }
		/// <summary>
		/// An index out of range throws the list's ArgumentOutOfRangeException here, where Unity
		/// throws a UnityException saying the transform child is out of bounds.
		/// </summary>
		public Transform GetChild(int i) { return children[i]; }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = part == ".." ? t.parent : t.children.FirstOrDefault(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}

		public Vector3 position
		{
			get { return parentValue == null ? localPosition : parentValue.TransformPoint(localPosition); }
			set { localPosition = parentValue == null ? value : parentValue.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentValue == null ? localRotation : parentValue.rotation * localRotation; }
			set { localRotation = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return parentValue == null ? localScale : Vector3.Scale(parentValue.lossyScale, localScale); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }
		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
			return new Vector3(s.x == 0 ? 0 : l.x / s.x, s.y == 0 ? 0 : l.y / s.y, s.z == 0 ? 0 : l.z / s.z);
		}
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
		public Vector3 InverseTransformDirection(Vector3 d) { return Quaternion.Inverse(rotation) * d; }
		public void Translate(Vector3 d) { position += rotation * d; }
		public void Rotate(Vector3 euler) { localRotation = localRotation * Quaternion.Euler(euler); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 point) { if (point != position) rotation = Quaternion.LookRotation(point - position); }
	}
}
