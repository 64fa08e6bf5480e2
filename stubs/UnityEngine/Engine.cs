// Stand-in for the Unity player's runtime: the object registry, levels, the frame loop, messages, coroutines and Instantiate.
// Engine is the host's handle (not a Unity type): example/ and tests register levels and run frames through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	interface IWait { bool Ready { get; } }

	public static class Engine
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<MonoBehaviour> pending = new List<MonoBehaviour>();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<int, KeyValuePair<string, Action>> levels = new Dictionary<int, KeyValuePair<string, Action>>();
		internal static bool loadingAsset;
		static int defer;
		internal static int pendingLevel = -1;
		internal static int loadedLevel = -1;
		internal static Action physicsStep, guiBegin;
		public static bool quit;
		/// <summary>Errors and exceptions logged since the last Reset (Debug.LogError, LogException, a message nobody receives).</summary>
		public static readonly List<string> errors = new List<string>();

		public static void RegisterLevel(int index, string name, Action build) { levels[index] = new KeyValuePair<string, Action>(name, build); }
		internal static int LevelIndex(string name) { return levels.Where(l => l.Value.Key == name).Select(l => l.Key).DefaultIfEmpty(-1).First(); }
		internal static bool HasLevel(int index) { return levels.ContainsKey(index); }
		internal static string LevelName(int index) { return levels.ContainsKey(index) ? levels[index].Key : ""; }

		/// <summary>Forgets every object, level, input and clock: a fresh player for the next run or test.</summary>
		public static void Reset()
		{
			foreach (GameObject g in objects.ToList())
			{
				g.destroyed = true;
				g.components.ForEach(c => c.destroyed = true);
			}
			objects.Clear(); behaviours.Clear(); pending.Clear(); doomed.Clear(); levels.Clear(); errors.Clear();
			pendingLevel = loadedLevel = -1;
			defer = 0;
			quit = false;
			Time.Reset();
			Input.Reset();
			QualitySettings.Reset();
		}

		public static void Frames(int n) { for (int i = 0; i < n && !quit; i++) Frame(); }

		public static void Frame()
		{
			if (pendingLevel >= 0)
				LoadLevel();
			Time.Advance();
			foreach (MonoBehaviour b in Live())
				if (!b.started && b.isActiveAndEnabled)
				{
					b.started = true;
					Call(b, "Start");
				}
			foreach (MonoBehaviour b in Live())
				Call(b, "FixedUpdate");
			if (physicsStep != null)
				physicsStep();
			foreach (MonoBehaviour b in Live())
				Call(b, "Update");
			RunInvokes();
			RunCoroutines();
			foreach (MonoBehaviour b in Live())
				Call(b, "LateUpdate");
			if (guiBegin != null)
				guiBegin();
			foreach (MonoBehaviour b in Live())
				Call(b, "OnGUI");
			foreach (KeyValuePair<Object, float> d in doomed.ToList())
				if (d.Value <= Time.time)
				{
					doomed.Remove(d);
					DestroyNow(d.Key);
				}
		}

		static List<MonoBehaviour> Live() { return behaviours.Where(b => b.awoken && b.isActiveAndEnabled).ToList(); }

		static void LoadLevel()
		{
			int index = pendingLevel;
			pendingLevel = -1;
			foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.keep && !g.asset).ToList())
				DestroyNow(g);
			doomed.RemoveAll(d => d.Key.destroyed);
			loadedLevel = index;
			Time.levelLoaded = Time.time;
			defer++;
			try
			{
				levels[index].Value();
			}
			finally
			{
				defer--;
				Flush();
			}
			foreach (MonoBehaviour b in behaviours.ToList())
				if (b.isActiveAndEnabled)
					CallMethod(b, "OnLevelWasLoaded", index, true, false);
		}

		internal static void Register(GameObject go) { if (!go.asset) objects.Add(go); }
		internal static IEnumerable<GameObject> Scene() { return objects.Where(g => !g.destroyed && !g.asset).ToList(); }
		internal static IEnumerable<Object> Find(Type type)
		{
			foreach (GameObject g in Scene().Where(g => g.activeInHierarchy))
			{
				if (type.IsInstanceOfType(g))
					yield return g;
				foreach (Component c in g.components.ToList())
					if (type.IsInstanceOfType(c) && !c.destroyed)
						yield return c;
			}
		}
		internal static IEnumerable<MonoBehaviour> Behaviours(GameObject go)
		{
			return go.transform.Descendants().SelectMany(t => t.gameObject.components.OfType<MonoBehaviour>()).ToList();
		}

		internal static void Added(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null || c.gameObject.asset)
				return;
			behaviours.Add(b);
			if (defer > 0)
				pending.Add(b);
			else
				Wake(b);
		}

		static void Flush()
		{
			if (defer > 0)
				return;
			List<MonoBehaviour> list = pending.ToList();
			pending.Clear();
			foreach (MonoBehaviour b in list)
				if (!b.destroyed && b.gameObject.activeInHierarchy && !b.awoken)
				{
					b.awoken = true;
					Call(b, "Awake");
				}
			foreach (MonoBehaviour b in list)
				if (b.isActiveAndEnabled)
					Call(b, "OnEnable");
		}

		static void Wake(MonoBehaviour b)
		{
			if (b.destroyed || !b.gameObject.activeInHierarchy)
				return;
			if (!b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake");
			}
			if (b.isActiveAndEnabled)
				Call(b, "OnEnable");
		}

		internal static void ActivationChanged(GameObject go, List<MonoBehaviour> before)
		{
			foreach (MonoBehaviour b in Behaviours(go))
			{
				bool was = before.Contains(b);
				if (!was && !b.destroyed && b.gameObject.activeInHierarchy)
				{
					if (defer > 0) { if (!pending.Contains(b)) pending.Add(b); continue; }
					Wake(b);
				}
				else if (was && !b.isActiveAndEnabled)
				{
					Call(b, "OnDisable");
					b.coroutines.Clear();
				}
			}
		}

		internal static void EnabledChanged(MonoBehaviour b, bool was)
		{
			if (!b.awoken && !behaviours.Contains(b))
				return;
			if (b.isActiveAndEnabled && !was)
				Wake(b);
			else if (was && !b.isActiveAndEnabled)
				Call(b, "OnDisable");
		}

		// ---- destruction
		// an object already doomed later goes at the sooner time
		internal static void Destroy(Object obj, float t)
		{
			if (doomed.Any(d => d.Key == (object)obj && d.Value <= Time.time + t))
				return;
			doomed.RemoveAll(d => d.Key == (object)obj);
			doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
				return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				List<Transform> all = go.transform.Descendants().ToList();
				foreach (Transform t in all)
					foreach (MonoBehaviour b in t.gameObject.components.OfType<MonoBehaviour>().ToList())
						Gone(b);
				if (go.transform.parent != null)
					go.transform.parent.children.Remove(go.transform);
				foreach (Transform t in all)
				{
					foreach (Component c in t.gameObject.components)
						c.destroyed = true;
					t.gameObject.destroyed = true;
					objects.Remove(t.gameObject);
				}
				return;
			}
			Component comp = obj as Component;
			if (comp is Transform)
			{
				DestroyNow(comp.gameObject);
				return;
			}
			if (comp is MonoBehaviour)
				Gone((MonoBehaviour)comp);
			if (comp != null)
				comp.gameObject.components.Remove(comp);
			obj.destroyed = true;
		}

		static void Gone(MonoBehaviour b)
		{
			if (b.isActiveAndEnabled && b.awoken)
				Call(b, "OnDisable");
			if (b.awoken)
				Call(b, "OnDestroy");
			b.coroutines.Clear();
			b.invokes.Clear();
			b.destroyed = true;
			behaviours.Remove(b);
		}

		// ---- messages
		internal static readonly object NoValue = new object();
		const BindingFlags Inst = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		static MethodInfo[] Methods(Type t, string name)
		{
			List<MethodInfo> found = new List<MethodInfo>();
			for (; t != null && t != typeof(object); t = t.BaseType)
				found.AddRange(t.GetMethods(Inst | BindingFlags.DeclaredOnly).Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethod));
			return found.ToArray();
		}

		/// <summary>Calls a message method as Unity does; returns the result, or null when there is no such method.</summary>
		internal static object CallMethod(MonoBehaviour b, string name, object value, bool hasValue, bool report = true)
		{
			bool received;
			return CallMethod(b, name, hasValue ? value : NoValue, out received, report);
		}

		static object CallMethod(Component b, string name, object value, out bool received, bool report)
		{
			received = false;
			MethodInfo[] ms = Methods(b.GetType(), name);
			if (ms.Length == 0)
				return null;
			received = true;
			MethodInfo m = ms.FirstOrDefault(x => x.GetParameters().Length == 1 && value != NoValue && Accepts(x.GetParameters()[0].ParameterType, value))
				?? ms.FirstOrDefault(x => x.GetParameters().Length == 0);
			if (m == null)
			{
				if (report)
				{
					Type p = ms[0].GetParameters()[0].ParameterType;
					Debug.LogError(value == NoValue
						? "Failed to call function " + name + " of class " + b.GetType().Name + "\nCalling function " + name + " with no parameters but the function requires 1."
						: "Failed to call function " + name + " of class " + b.GetType().Name + "\nThe argument (" + (value == null ? "null" : value.GetType().Name) + ") does not match the parameter type (" + p.Name + ").");
				}
				return null;
			}
			try
			{
				return m.Invoke(b, m.GetParameters().Length == 1 ? new[] { value } : null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return null;
			}
		}

		static bool Accepts(Type p, object value)
		{
			if (value == null)
				return !p.IsValueType;
			return p.IsInstanceOfType(value);
		}

		internal static void Message(IEnumerable<GameObject> gos, string method, object value, SendMessageOptions options)
		{
			bool any = false;
			foreach (GameObject g in gos.ToList())
			{
				if (g.destroyed || !g.activeInHierarchy)
					continue;
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
				{
					if (b.destroyed)
						continue;
					bool received;
					object r = CallMethod(b, method, value, out received, true);
					any |= received;
					if (r is IEnumerator)
						StartCoroutine(b, (IEnumerator)r, method);
				}
			}
			if (!any && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + method + " has no receiver!");
		}

		static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> unityMessages = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();
		static void Call(MonoBehaviour b, string name)
		{
			if (b.destroyed)
				return;
			KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(b.GetType(), name);
			MethodInfo m;
			if (!unityMessages.TryGetValue(key, out m))
				unityMessages[key] = m = Methods(b.GetType(), name).FirstOrDefault(x => x.GetParameters().Length == 0);
			if (m == null)
				return;
			try
			{
				object r = m.Invoke(b, null);
				if (r is IEnumerator)
					StartCoroutine(b, (IEnumerator)r, name);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
		}

		// ---- coroutines and Invoke
		internal static Coroutine StartCoroutine(MonoBehaviour b, IEnumerator routine, string name)
		{
			if (!b.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + b.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = b, methodName = name };
			c.stack.Push(routine);
			b.coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			c.waitFor = null;
			c.resumeAt = 0;
			while (!c.done && c.stack.Count > 0)
			{
				IEnumerator top = c.stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					more = false;
					c.stack.Clear();
					break;
				}
				if (!more)
				{
					c.stack.Pop();
					continue;
				}
				object y = top.Current;
				if (y is WaitForSeconds)
					c.resumeAt = Time.time + ((WaitForSeconds)y).seconds;
				else if (y is IWait || y is Coroutine)
					c.waitFor = y;
				else if (y is IEnumerator)
				{
					c.stack.Push((IEnumerator)y);
					continue;
				}
				return;
			}
			c.done = true;
			c.owner.coroutines.Remove(c);
		}

		static void RunCoroutines()
		{
			foreach (MonoBehaviour b in behaviours.ToList())
				foreach (Coroutine c in b.coroutines.ToList())
				{
					if (c.done)
					{
						b.coroutines.Remove(c);
						continue;
					}
					if (b.destroyed || !b.gameObject.activeInHierarchy)
						continue;
					if (c.waitFor is IWait && !((IWait)c.waitFor).Ready)
						continue;
					if (c.waitFor is Coroutine && !((Coroutine)c.waitFor).done)
						continue;
					if (c.resumeAt > Time.time)
						continue;
					Step(c);
				}
		}

		static void RunInvokes()
		{
			foreach (MonoBehaviour b in behaviours.ToList())
				foreach (KeyValuePair<string, float[]> i in b.invokes.ToList())
				{
					if (i.Value[0] > Time.time || b.destroyed || !b.invokes.Contains(i))
						continue;
					if (i.Value[1] >= 0)
						i.Value[0] += Math.Max(i.Value[1], Time.deltaTime);
					else
						b.invokes.Remove(i);
					CallMethod(b, i.Key, null, false);
				}
		}

		// ---- Instantiate
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original == null)
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject root = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
			if (root == null)
			{
				Object copy = (Object)typeof(object).GetMethod("MemberwiseClone", Inst).Invoke(original, null);
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<object, object> map = new Dictionary<object, object>();
			bool wasAsset = loadingAsset;
			loadingAsset = false;
			defer++;
			GameObject made;
			try
			{
				made = CloneTree(root, map);
				foreach (KeyValuePair<object, object> p in map.ToList())
					if (p.Key is Component && !(p.Key is Transform))
						CopyFields(p.Key, p.Value, map);
				made.name = root.name + "(Clone)";
				made.transform.localPosition = position ?? root.transform.position;
				made.transform.localRotation = rotation ?? root.transform.rotation;
				foreach (KeyValuePair<object, object> p in map)
					if (p.Value is MonoBehaviour)
						Added((MonoBehaviour)p.Value);
			}
			finally
			{
				loadingAsset = wasAsset;
				defer--;
			}
			Flush();
			return (Object)map[original];
		}

		static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
		{
			GameObject g = new GameObject(src.name) { tag = src.tag, layer = src.layer, activeFlag = src.activeFlag };
			map[src] = g;
			map[src.transform] = g.transform;
			g.transform.localPosition = src.transform.localPosition;
			g.transform.localRotation = src.transform.localRotation;
			g.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components.Skip(1))
			{
				Component n = (Component)Activator.CreateInstance(c.GetType());
				n.go = g;
				g.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in src.transform.children)
			{
				GameObject cg = CloneTree(child.gameObject, map);
				cg.transform.SetParent(g.transform, false);
			}
			return g;
		}

		static readonly HashSet<string> bookkeeping = new HashSet<string> { "go", "destroyed", "awoken", "started", "coroutines", "invokes" };

		static void CopyFields(object src, object dst, Dictionary<object, object> map)
		{
			for (Type t = src.GetType(); t != typeof(Object) && t != null; t = t.BaseType)
			{
				bool engineType = t.Assembly == typeof(Object).Assembly || t.Namespace != null;
				foreach (FieldInfo f in t.GetFields(Inst | BindingFlags.DeclaredOnly))
				{
					if (bookkeeping.Contains(f.Name) && t.Assembly == typeof(Object).Assembly || f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly)
						continue;
					if (!f.IsPublic && !engineType && f.GetCustomAttributes(typeof(SerializeField), true).Length == 0)
						continue;
					f.SetValue(dst, Remap(f.GetValue(src), map));
				}
			}
		}

		static object Remap(object v, Dictionary<object, object> map)
		{
			if (v == null)
				return null;
			object m;
			if (v is Object && map.TryGetValue(v, out m))
				return m;
			Array a = v as Array;
			if (a != null)
			{
				Array n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
					n.SetValue(Remap(a.GetValue(i), map), i);
				return n;
			}
			IList l = v as IList;
			if (l != null && v.GetType().IsGenericType)
			{
				IList n = (IList)Activator.CreateInstance(v.GetType());
				foreach (object o in l)
					n.Add(Remap(o, map));
				return n;
			}
			return v;
		}
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float time, deltaTime = 0.02f, fixedDeltaTime = 0.02f, timeScale = 1, realtimeSinceStartup, unscaledDeltaTime = 0.02f;
		public static int frameCount;
		internal static float levelLoaded;
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float timeSinceLevelLoad { get { return time - levelLoaded; } }
		internal static void Reset() { time = realtimeSinceStartup = levelLoaded = 0; timeScale = 1; frameCount = 0; deltaTime = fixedDeltaTime; }
		internal static void Advance()
		{
			frameCount++;
			deltaTime = unscaledDeltaTime * timeScale;
			time += deltaTime;
			realtimeSinceStartup += unscaledDeltaTime;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Engine.errors.Add("" + message); Console.WriteLine("Error: " + message); }
		public static void LogError(object message, Object context) { LogError(message); }
		public static void LogException(Exception e) { Engine.errors.Add(e.ToString()); Console.WriteLine("Exception: " + e); }
	}

	public static class Application
	{
		public static string absoluteURL = "";
		public static bool isEditor { get { return false; } }
		public static bool isPlaying { get { return true; } }
		public static int loadedLevel { get { return Engine.loadedLevel; } }
		public static string loadedLevelName { get { return Engine.LevelName(Engine.loadedLevel); } }
		public static void LoadLevel(int index)
		{
			if (!Engine.HasLevel(index))
				Debug.LogError("Level " + index + " couldn't be loaded because it has not been added to the build settings.");
			else
				Engine.pendingLevel = index;
		}
		public static void LoadLevel(string name)
		{
			int i = Engine.LevelIndex(name);
			if (i < 0)
				Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			else
				Engine.pendingLevel = i;
		}
		public static void Quit()
		{
			Debug.Log("Application.Quit");
			Engine.quit = true;
			Engine.Message(Engine.Scene().ToList(), "OnApplicationQuit", Engine.NoValue, SendMessageOptions.DontRequireReceiver);
		}
		// the web page's bridge (sign-in, payments): only printed, nothing answers
		public static void ExternalCall(string functionName, params object[] args)
		{
			Debug.Log("ExternalCall " + functionName + "(" + string.Join(", ", args.Select(a => "" + a)) + ")");
		}
	}
}
