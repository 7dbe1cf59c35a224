// Stand-in for the Unity engine (UnityEngine): the player loop. It holds the scene's objects, runs the
// scripts' Awake/Start/Update/OnGUI/OnDestroy and trigger callbacks, delivers SendMessage and Invoke by
// method name, loads scenes through builders registered by the start, and catches and logs exceptions
// the way the engine does. Only what the game's files and the start need.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Runtime
	{
		public const float FrameTime = 1f / 30f;

		internal static readonly List<GameObject> m_Objects = new List<GameObject>();
		internal static bool m_MakingPrefab;
		static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
		static readonly List<Component> s_AwakeQueue = new List<Component>();
		static readonly List<Object> s_DestroyQueue = new List<Object>();
		static readonly List<KeyValuePair<MonoBehaviour, KeyValuePair<string, float>>> s_Invokes = new List<KeyValuePair<MonoBehaviour, KeyValuePair<string, float>>>();
		static readonly HashSet<long> s_Touching = new HashSet<long>();
		static readonly Dictionary<string, MethodInfo[]> s_Methods = new Dictionary<string, MethodInfo[]>();
		static bool s_Loading;
		static string s_PendingLevel;

		public static readonly List<string> Errors = new List<string>();
		public static bool QuitRequested;
		public static string LoadedLevel = "";

		public static IList<GameObject> Objects { get { return m_Objects.AsReadOnly(); } }

		public static void RegisterScene(string name, Action build) { s_Scenes[name] = build; }

		public static void Reset()
		{
			foreach (GameObject go in m_Objects) go.m_Destroyed = true;
			m_Objects.Clear();
			s_Scenes.Clear();
			s_AwakeQueue.Clear();
			s_DestroyQueue.Clear();
			s_Invokes.Clear();
			s_Touching.Clear();
			Errors.Clear();
			s_PendingLevel = null;
			s_Loading = false;
			QuitRequested = false;
			LoadedLevel = "";
			Time.Reset();
			Input.Reset();
		}

		public static void Boot(string firstScene) { LoadNow(firstScene); }

		public static GameObject NewPrefab(string name)
		{
			m_MakingPrefab = true;
			try { return new GameObject(name); }
			finally { m_MakingPrefab = false; }
		}

		public static void Frames(int n)
		{
			for (int i = 0; i < n && !QuitRequested; i++) Frame();
		}

		public static void Frame()
		{
			Input.BeginFrame();
			Time.Advance(FrameTime);
			GameObject[] objs = m_Objects.ToArray();
			ForEachScript(objs, true, delegate (MonoBehaviour mb) { mb.m_Started = true; Call(mb, "Start", null, false); });
			// FixedUpdate runs once per frame here, straight after each Update in the same pass.
			// Unity runs it on its own fixed timestep before Update, so zero, one or several times
			// a frame.
			ForEachScript(objs, false, delegate (MonoBehaviour mb) { Call(mb, "Update", null, false); Call(mb, "FixedUpdate", null, false); });
			Triggers();
			RunInvokes();
			// OnGUI is called once per frame here, while Unity calls it once per GUI event, so
			// usually several times a frame.
			ForEachScript(objs, false, delegate (MonoBehaviour mb) { Call(mb, "OnGUI", null, false); });
			EndOfFrame();
		}

		static void ForEachScript(GameObject[] objs, bool starting, Action<MonoBehaviour> act)
		{
			foreach (GameObject go in objs)
			{
				foreach (Component c in go.m_Components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null || !mb.m_Awoken || !mb.enabled || !go.activeInHierarchy || go.m_Destroyed) continue;
					if (mb.m_Started != starting) act(mb);
				}
			}
		}

		static void EndOfFrame()
		{
			while (s_DestroyQueue.Count > 0)
			{
				Object o = s_DestroyQueue[0];
				s_DestroyQueue.RemoveAt(0);
				DestroyNow(o);
			}
			if (s_PendingLevel != null)
			{
				string level = s_PendingLevel;
				s_PendingLevel = null;
				foreach (GameObject go in m_Objects.ToArray())
					if (go.transform.parent == null && !go.m_Keep) DestroyNow(go);
				LoadNow(level);
			}
			PlayerPrefs.Flush();
		}

		internal static void LoadLevel(string name)
		{
			if (!s_Scenes.ContainsKey(name)) { Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings."); return; }
			s_PendingLevel = name;
		}

		static void LoadNow(string name)
		{
			LoadedLevel = name;
			s_Loading = true;
			try { s_Scenes[name](); }
			finally { s_Loading = false; }
			Component[] queued = s_AwakeQueue.ToArray();
			s_AwakeQueue.Clear();
			foreach (Component c in queued) TryAwake(c);
		}

		internal static void TryAwake(Component c)
		{
			GameObject go = c.gameObject;
			if (c.m_Awoken || go.m_Prefab || c.m_Destroyed || !go.activeInHierarchy) return;
			if (s_Loading) { if (!s_AwakeQueue.Contains(c)) s_AwakeQueue.Add(c); return; }
			c.m_Awoken = true;
			Call(c, "Awake", null, false);
		}

		internal static void AwakeTree(GameObject go)
		{
			foreach (Component c in go.m_Components.ToArray()) TryAwake(c);
			foreach (Transform child in go.transform.m_Children.ToArray()) AwakeTree(child.gameObject);
		}

		internal static void MakePrefab(GameObject go)
		{
			go.m_Prefab = true;
			m_Objects.Remove(go);
			foreach (Transform child in go.transform.m_Children) MakePrefab(child.gameObject);
		}

		// ---- messages ----

		static MethodInfo[] Methods(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo[] found;
			if (s_Methods.TryGetValue(key, out found)) return found;
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && !list.Exists(x => x.GetParameters().Length == m.GetParameters().Length))
						list.Add(m);
			found = list.ToArray();
			s_Methods[key] = found;
			return found;
		}

		// Calls the method by name on one component; false when it has no such method.
		static bool Call(Component c, string name, object arg, bool hasArg)
		{
			MethodInfo[] methods = Methods(c.GetType(), name);
			if (methods.Length == 0) return false;
			MethodInfo chosen = null;
			foreach (MethodInfo m in methods)
			{
				ParameterInfo[] p = m.GetParameters();
				if (hasArg && p.Length == 1 && (arg == null ? !p[0].ParameterType.IsValueType : p[0].ParameterType.IsInstanceOfType(arg))) chosen = m;
			}
			if (chosen == null) foreach (MethodInfo m in methods) if (m.GetParameters().Length == 0) chosen = m;
			if (chosen == null)
			{
				Debug.LogError("Failed to call function " + name + " of class " + c.GetType().Name + (hasArg ? " with an argument of type " + (arg == null ? "null" : arg.GetType().Name) : " with no parameters but the function requires 1."));
				return true;
			}
			try { chosen.Invoke(c, chosen.GetParameters().Length == 1 ? new object[] { arg } : null); }
			catch (TargetInvocationException e) { LogException(e.InnerException ?? e); }
			return true;
		}

		public static void LogException(Exception e)
		{
			string trace = e.StackTrace ?? "";
			string[] lines = trace.Split('\n');
			string top = string.Join("\n", lines, 0, Math.Min(3, lines.Length));
			Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + top);
		}

		internal static void Send(GameObject go, string name, object arg, bool hasArg, SendMessageOptions options)
		{
			bool received = false;
			if (go.activeInHierarchy && !go.m_Destroyed)
				foreach (Component c in go.m_Components.ToArray())
					if (!c.m_Destroyed && Call(c, name, arg, hasArg)) received = true;
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver! (object " + go.name + ")");
		}

		internal static void Invoke(MonoBehaviour mb, string name, float time)
		{
			s_Invokes.Add(new KeyValuePair<MonoBehaviour, KeyValuePair<string, float>>(mb, new KeyValuePair<string, float>(name, Time.time + time)));
		}

		static void RunInvokes()
		{
			foreach (var inv in s_Invokes.ToArray())
			{
				if (inv.Value.Value > Time.time) continue;
				s_Invokes.Remove(inv);
				if (!inv.Key.m_Destroyed) Call(inv.Key, inv.Value.Key, null, false);
			}
		}

		// ---- objects ----

		internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>();
			List<KeyValuePair<Component, Component>> made = new List<KeyValuePair<Component, Component>>();
			GameObject clone = CloneTree(src, map, made);
			foreach (KeyValuePair<Component, Component> c in made) CopyFields(c.Key, c.Value, map);
			clone.name = src.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			AwakeTree(clone);
			if (original is GameObject) return clone;
			return (Object)map[original];
		}

		static GameObject CloneTree(GameObject src, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> made)
		{
			GameObject go = new GameObject(src.name);
			go.tag = src.tag;
			go.SetActive(src.activeSelf);
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.rotation = src.transform.rotation;
			foreach (Component c in src.m_Components)
			{
				if (c is Transform || c.m_Destroyed) continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType());
				copy.m_GameObject = go;
				go.m_Components.Add(copy);
				map[c] = copy;
				made.Add(new KeyValuePair<Component, Component>(c, copy));
			}
			foreach (Transform child in src.transform.m_Children)
				CloneTree(child.gameObject, map, made).transform.parent = go.transform;
			return go;
		}

		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != null && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsDefined(typeof(NonSerializedAttribute), false))
						f.SetValue(to, Remap(f.GetValue(from), map));
		}

		/// <summary>
		/// Arrays and List&lt;T&gt; get new containers with remapped elements. Any other reference,
		/// such as an instance of a serializable class, ends up shared by original and clone,
		/// unlike Unity, which copies serializable class fields.
		/// </summary>
		static object Remap(object value, Dictionary<object, object> map)
		{
			if (value == null) return null;
			object mapped;
			if (map.TryGetValue(value, out mapped)) return mapped;
			Array arr = value as Array;
			if (arr != null)
			{
				Array copy = Array.CreateInstance(arr.GetType().GetElementType(), arr.Length);
				for (int i = 0; i < arr.Length; i++) copy.SetValue(Remap(arr.GetValue(i), map), i);
				return copy;
			}
			Type type = value.GetType();
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				System.Collections.IList list = (System.Collections.IList)Activator.CreateInstance(type);
				foreach (object o in (System.Collections.IList)value) list.Add(Remap(o, map));
				return list;
			}
			return value;
		}

		internal static void Destroy(Object obj)
		{
			if (obj != null && !s_DestroyQueue.Contains(obj)) s_DestroyQueue.Add(obj);
		}

		static void DestroyNow(Object obj)
		{
			if ((object)obj == null || obj.m_Destroyed) return;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component c = (Component)obj;
				if (c.m_Awoken) Call(c, "OnDestroy", null, false);
				c.m_Destroyed = true;
				c.gameObject.m_Components.Remove(c);
				return;
			}
			foreach (Transform child in go.transform.m_Children.ToArray()) DestroyNow(child.gameObject);
			foreach (Component c in go.m_Components.ToArray())
			{
				if (c.m_Awoken) Call(c, "OnDestroy", null, false);
				c.m_Destroyed = true;
			}
			go.m_Destroyed = true;
			if (go.transform.parent != null) go.transform.parent.m_Children.Remove(go.transform);
			m_Objects.Remove(go);
		}

		// ---- physics ----

		static List<Collider> ActiveColliders()
		{
			List<Collider> list = new List<Collider>();
			foreach (GameObject go in m_Objects)
				if (go.activeInHierarchy && !go.m_Destroyed)
					foreach (Component c in go.m_Components)
						if (c is Collider && !c.m_Destroyed) list.Add((Collider)c);
			return list;
		}

		/// <summary>
		/// Only OnTriggerEnter is ever sent, with no OnTriggerStay or OnTriggerExit. One trigger
		/// collider in a pair is enough here, while Unity also requires a Rigidbody on one of the
		/// two.
		/// </summary>
		static void Triggers()
		{
			List<Collider> cols = ActiveColliders();
			HashSet<long> now = new HashSet<long>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					Collider a = cols[i], b = cols[j];
					if (!(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject || !a.Overlaps(b)) continue;
					long key = ((long)a.GetHashCode() << 32) ^ (uint)b.GetHashCode();
					now.Add(key);
					if (s_Touching.Contains(key)) continue;
					Send(a.gameObject, "OnTriggerEnter", b, true, SendMessageOptions.DontRequireReceiver);
					Send(b.gameObject, "OnTriggerEnter", a, true, SendMessageOptions.DontRequireReceiver);
				}
			s_Touching.Clear();
			s_Touching.UnionWith(now);
		}

		/// <summary>
		/// The ray's direction is ignored: the hit is the collider that contains the ray's origin
		/// and has the smallest z, and the point keeps the origin's x and y. Unity casts along the
		/// direction instead.
		/// </summary>
		internal static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			Collider best = null;
			foreach (Collider c in ActiveColliders())
				if (c.Contains(ray.origin) && (best == null || c.transform.position.z < best.transform.position.z)) best = c;
			if (best == null) return false;
			hit.collider = best;
			hit.point = new Vector3(ray.origin.x, ray.origin.y, best.transform.position.z);
			return true;
		}
	}
}
