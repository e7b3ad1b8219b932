// Stand-in for Unity's player loop: the host (the start, the tests) drives frames through it.
// Awake/OnEnable on creation or activation, Start before the first Update, Update, FixedUpdate,
// LateUpdate, Invoke, coroutines, delayed Destroy, Instantiate's copy, scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string method;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal float resumeAt;
		internal int resumeFrame;
		internal Coroutine waitFor;
		internal bool done;
	}

	public static class EngineHost
	{
		class Invocation { public MonoBehaviour target; public string method; public float at, repeat; }

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static readonly List<Action> nextFrame = new List<Action>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static int building;
		static readonly List<GameObject> built = new List<GameObject>();

		/// <summary>The frame length the start and the tests run at, in seconds.</summary>
		public const float FrameTime = 1f / 30f;
		/// <summary>Set by Application.Quit.</summary>
		public static bool quitRequested;

		/// <summary>Forgets every object, invoke and coroutine: a fresh engine for a test.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
			{
				foreach (Component c in go.components)
					c.destroyed = true;
				go.destroyed = true;
			}
			objects.Clear(); invokes.Clear(); coroutines.Clear(); destroys.Clear(); built.Clear(); nextFrame.Clear();
			building = 0;
			quitRequested = false;
			Time.Reset();
			Input.Reset();
			SceneManagement.SceneManager.Reset();
		}

		public static IEnumerable<GameObject> Objects() { return objects.Where(g => !g.destroyed).ToList(); }
		internal static void Register(GameObject go) { objects.Add(go); if (building > 0) built.Add(go); }

		/// <summary>Builds objects as a scene does: Awake and OnEnable come once every field is set.</summary>
		public static void Build(Action build)
		{
			building++;
			try { build(); }
			finally { building--; }
			if (building == 0)
			{
				GameObject[] done = built.ToArray();
				built.Clear();
				var made = new HashSet<GameObject>(done);
				// Wake recurses into children: wake only the tops of what was built, once each.
				foreach (GameObject go in done)
					if (go.activeInHierarchy && (go.transform.parent == null || !made.Contains(go.transform.parent.gameObject)))
						Wake(go, false);
			}
		}

		/// <summary>
		/// Makes an object a prefab, as an asset is: inactive in the scene, while Instantiate makes
		/// active copies of it.
		/// </summary>
		public static GameObject Prefab(GameObject go)
		{
			go.SetActive(false);
			go.isPrefab = true;
			return go;
		}

		internal static MethodInfo Method(Type type, string name, int args)
		{
			string key = type.FullName + "." + name + "/" + args;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = type; t != null && m == null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && (x.GetParameters().Length == args || args > 0 && x.GetParameters().Length == 0));
				methods[key] = m;
			}
			return m;
		}

		/// <summary>Calls a message method of a script, as Unity does by name; false where it has none.</summary>
		public static bool Call(Component c, string name, object arg = null, bool withArg = false)
		{
			MethodInfo m = Method(c.GetType(), name, withArg || arg != null ? 1 : 0);
			if (m == null) return false;
			object result;
			try
			{
				result = m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return true;
			}
			if (result is IEnumerator && c is MonoBehaviour)
				StartCoroutine((MonoBehaviour)c, (IEnumerator)result, null);
			return true;
		}

		// Awake and OnEnable of every component of an object that has become active, then its children.
		static void Wake(GameObject go, bool enableOnly)
		{
			foreach (Component c in go.components.ToArray())
			{
				var mb = c as MonoBehaviour;
				if (mb == null || mb.destroyed || !go.activeInHierarchy) continue;
				if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
				if (mb.enabledValue && go.activeInHierarchy && !mb.destroyed) Call(mb, "OnEnable");
			}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf && go.activeInHierarchy)
					Wake(child.gameObject, enableOnly);
		}

		static void Sleep(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf)
					Sleep(child.gameObject);
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && ((MonoBehaviour)c).enabledValue && ((MonoBehaviour)c).awoken)
					Call(c, "OnDisable");
			coroutines.RemoveAll(co => co.owner.gameObject == go);
		}

		internal static void SetActive(GameObject go, bool value)
		{
			if (go.activeSelfValue == value) return;
			bool was = go.activeInHierarchy;
			go.activeSelfValue = value;
			if (building > 0) return;
			if (!was && go.activeInHierarchy) Wake(go, false);
			else if (was && !go.activeInHierarchy) { go.activeSelfValue = true; Sleep(go); go.activeSelfValue = false; }
		}

		internal static void HierarchyChanged(GameObject go, bool wasActive)
		{
			if (building > 0) return;
			if (!wasActive && go.activeInHierarchy) Wake(go, false);
			else if (wasActive && !go.activeInHierarchy) Sleep(go);
		}

		internal static void SetEnabled(Behaviour b, bool value)
		{
			if (b.enabledValue == value) return;
			b.enabledValue = value;
			var mb = b as MonoBehaviour;
			if (mb == null || building > 0 || !b.gameObject.activeInHierarchy) return;
			if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
			Call(mb, value ? "OnEnable" : "OnDisable");
		}

		internal static void Added(Component c)
		{
			var mb = c as MonoBehaviour;
			if (mb == null || building > 0 || !c.gameObject.activeInHierarchy) return;
			mb.awoken = true;
			Call(mb, "Awake");
			if (mb.enabledValue && !mb.destroyed) Call(mb, "OnEnable");
		}

		internal static void ScheduleDestroy(Object o, float at) { destroys.Add(new KeyValuePair<Object, float>(o, at)); }

		internal static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			var go = o as GameObject;
			if (go != null)
			{
				if (go.activeInHierarchy) Sleep(go);
				DestroyTree(go);
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				return;
			}
			var c = o as Component;
			if (c != null)
			{
				var mb = c as MonoBehaviour;
				if (mb != null && mb.awoken)
				{
					if (mb.enabledValue && c.gameObject.activeInHierarchy) Call(mb, "OnDisable");
					Call(mb, "OnDestroy");
				}
				c.gameObject.components.Remove(c);
				Forget(c);
			}
			o.destroyed = true;
		}

		static void DestroyTree(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToArray())
				DestroyTree(child.gameObject);
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) Call(c, "OnDestroy");
				Forget(c);
				c.destroyed = true;
			}
			go.destroyed = true;
			objects.Remove(go);
		}

		static void Forget(Component c)
		{
			invokes.RemoveAll(i => i.target == c);
			coroutines.RemoveAll(co => co.owner == c);
		}

		internal static void AddInvoke(MonoBehaviour mb, string method, float delay, float repeat)
		{
			invokes.Add(new Invocation { target = mb, method = method, at = Time.time + delay, repeat = repeat });
		}
		internal static void CancelInvoke(MonoBehaviour mb, string method) { invokes.RemoveAll(i => i.target == mb && (method == null || i.method == method)); }
		internal static bool IsInvoking(MonoBehaviour mb, string method) { return invokes.Exists(i => i.target == mb && i.method == method); }

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
		{
			var co = new Coroutine { owner = owner, routine = routine, method = method };
			co.stack.Push(routine);
			coroutines.Add(co);
			Step(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour mb, Func<Coroutine, bool> which)
		{
			foreach (Coroutine co in coroutines.Where(c => c.owner == mb && which(c)).ToArray())
			{
				co.done = true;
				coroutines.Remove(co);
			}
		}

		// Runs a coroutine to its next yield and notes when it resumes.
		static void Step(Coroutine co)
		{
			while (co.stack.Count > 0 && !co.done)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); more = false; co.stack.Clear(); break; }
				if (!more) { co.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator) { co.stack.Push((IEnumerator)y); continue; }
				co.resumeFrame = Time.frameCount + 1;
				co.resumeAt = y is WaitForSeconds ? Time.time + ((WaitForSeconds)y).seconds : Time.time;
				co.waitFor = y as Coroutine;
				return;
			}
			co.done = true;
			coroutines.Remove(co);
		}

		/// <summary>Runs an action on the main thread in the next frame, as a plugin's callback arrives.</summary>
		public static void NextFrame(Action action) { nextFrame.Add(action); }

		/// <summary>Runs one frame of the player loop.</summary>
		public static void Frame(float dt = FrameTime)
		{
			Time.Advance(dt);
			Action[] due = nextFrame.ToArray();
			nextFrame.Clear();
			foreach (Action action in due)
			{
				try { action(); }
				catch (Exception e) { Debug.LogException(e); }
			}
			foreach (MonoBehaviour mb in Live().ToArray())
				if (!mb.started && mb.isActiveAndEnabled && !mb.destroyed)
				{
					mb.started = true;
					Call(mb, "Start");
				}
			// FixedUpdate runs once per frame here, on the frame's own step, while Unity runs it
			// at a fixed timestep, zero or more times a frame.
			foreach (MonoBehaviour mb in Live().Where(m => m.started).ToArray())
				if (mb.isActiveAndEnabled && !mb.destroyed) Call(mb, "FixedUpdate");
			foreach (MonoBehaviour mb in Live().Where(m => m.started).ToArray())
				if (mb.isActiveAndEnabled && !mb.destroyed) Call(mb, "Update");
			// No physics step and no collision or trigger messages come between these steps, as
			// they would in Unity's loop.
			foreach (AI.NavMeshAgent agent in objects.ToArray().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<AI.NavMeshAgent>()))
				agent.Walk();
			foreach (Invocation i in invokes.Where(i => i.at <= Time.time).ToArray())
			{
				if (i.repeat >= 0) i.at += Math.Max(i.repeat, 1e-3f);
				else invokes.Remove(i);
				if (!i.target.destroyed) Call(i.target, i.method);
			}
			foreach (Coroutine co in coroutines.ToArray())
				if (!co.done && co.owner.gameObject.activeInHierarchy && co.resumeAt <= Time.time && co.resumeFrame <= Time.frameCount && (co.waitFor == null || co.waitFor.done))
					Step(co);
			foreach (MonoBehaviour mb in Live().Where(m => m.started).ToArray())
				if (mb.isActiveAndEnabled && !mb.destroyed) Call(mb, "LateUpdate");
			foreach (var d in destroys.Where(d => d.Value <= Time.time).ToArray())
			{
				destroys.Remove(d);
				if (!d.Key.destroyed) DestroyNow(d.Key);
			}
			SceneManagement.SceneManager.EndOfFrame();
			Input.EndOfFrame();
		}

		/// <summary>Runs frames for that much game time (real frame time while the game is paused).</summary>
		public static void Run(float seconds)
		{
			for (float t = 0; t < seconds - 1e-4f && !quitRequested; t += FrameTime)
				Frame();
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			return objects.ToArray().Where(g => !g.destroyed && g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>());
		}

		internal static void UnloadScene()
		{
			foreach (GameObject go in objects.Where(g => g.transform.parent == null && !g.keptOnLoad && !g.destroyed).ToArray())
				DestroyNow(go);
			destroys.RemoveAll(d => d.Key.destroyed);
		}

		// Instantiate: copies the object with its children and components; references into the
		// original's hierarchy point into the copy.
		internal static Object Clone(Object original, Transform parent, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : original as GameObject;
			if (source == null)
				return (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
			var map = new Dictionary<Object, Object>();
			GameObject copy = null;
			Build(() =>
			{
				copy = CopyTree(source, map);
				if (source.isPrefab) copy.activeSelfValue = true;
				foreach (var pair in map.ToArray())
					if (pair.Key is Component)
						Remap(pair.Value, map);
				copy.name = source.name + "(Clone)";
				copy.transform.SetParent(parent, false);
				if (position.HasValue) copy.transform.position = position.Value;
				if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			});
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name);
			map[source] = copy;
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.activeSelfValue = source.activeSelfValue;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components)
				if (!(c is Transform))
				{
					// MemberwiseClone copies every field, private and unserialised ones included,
					// and shares reference values other than Objects and their arrays and lists
					// with the original. Unity's Instantiate copies only serialised fields and
					// copies nested serialised lists and classes rather than sharing them.
					var nc = (Component)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, null);
					nc.gameObject = copy;
					if (nc is MonoBehaviour) { ((MonoBehaviour)nc).awoken = false; ((MonoBehaviour)nc).started = false; }
					typeof(Object).GetField("id", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(nc, new Object().GetInstanceID());
					copy.components.Add(nc);
					map[c] = nc;
				}
			foreach (Transform child in source.transform.children)
				CopyTree(child.gameObject, map).transform.SetParent(copy.transform, false);
			return copy;
		}

		static void Remap(Object target, Dictionary<Object, Object> map)
		{
			// Only fields of the component itself are remapped. References inside nested plain
			// classes or structs keep pointing at the original, while Unity's copy points them
			// into the clone too.
			for (Type t = target.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(target);
					Object mapped;
					if (v is Object && map.TryGetValue((Object)v, out mapped))
						f.SetValue(target, mapped);
					else if (v is Array && typeof(Object).IsAssignableFrom(v.GetType().GetElementType()))
					{
						var a = (Array)((Array)v).Clone();
						for (int i = 0; i < a.Length; i++)
							if (a.GetValue(i) is Object && map.TryGetValue((Object)a.GetValue(i), out mapped))
								a.SetValue(mapped, i);
						f.SetValue(target, a);
					}
					else if (v is IList && v.GetType().IsGenericType && typeof(Object).IsAssignableFrom(v.GetType().GetGenericArguments()[0]))
					{
						var l = (IList)Activator.CreateInstance(v.GetType());
						foreach (object e in (IList)v)
							l.Add(e is Object && map.TryGetValue((Object)e, out mapped) ? mapped : e);
						f.SetValue(target, l);
					}
				}
		}
	}
}
