// Stand-in only (no Unity counterpart): the host's side of the engine stand-in. Holds every live object,
// builds scenes from a table the host fills, runs the frame loop (Start, FixedUpdate, Update, OnGUI,
// destroys, scene loads), sends messages by name, and prints what the player would see.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine {
	public static class Host {
		public static TextWriter Out = Console.Out;
		public static bool QuitRequested;
		internal static readonly List<Action<bool>> PauseHooks = new List<Action<bool>>();
		// Stand-in state outside the engine (the SDK stand-ins) that starts fresh with each run, as in a new process.
		internal static readonly List<Action> ResetHooks = new List<Action>();

		static readonly List<GameObject> s_Objects = new List<GameObject>();
		static readonly List<Component> s_Components = new List<Component>();
		static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
		static readonly List<Component> s_PendingAwake = new List<Component>();
		static readonly List<KeyValuePair<Object, float>> s_Destroys = new List<KeyValuePair<Object, float>>();
		static readonly List<GameObject> s_Clicks = new List<GameObject>();
		static readonly List<string> s_PressedNext = new List<string>();
		static readonly Dictionary<Type, Dictionary<string, MethodInfo>> s_Messages = new Dictionary<Type, Dictionary<string, MethodInfo>>();
		static int s_Building;
		static string s_PendingLoad;
		static string s_CurrentScene = "";

		public static string CurrentScene {
			get { return s_CurrentScene; }
		}

		// Live scene objects (prefabs left out) in creation order; a copy, so callers may create or destroy
		// while walking it.
		public static IEnumerable<GameObject> AllObjects {
			get { return s_Objects.FindAll(go => !go.InPrefab); }
		}

		public static void Reset () {
			foreach (GameObject go in s_Objects)
				go.m_Destroyed = true;
			foreach (Component c in s_Components)
				c.m_Destroyed = true;
			s_Objects.Clear();
			s_Components.Clear();
			s_PendingAwake.Clear();
			s_Destroys.Clear();
			s_Clicks.Clear();
			s_PressedNext.Clear();
			s_Building = 0;
			s_PendingLoad = null;
			s_CurrentScene = "";
			QuitRequested = false;
			Input.ResetAll();
			Time.Reset();
			Random.seed = Random.DefaultSeed;
			GUI.Reset();
			foreach (Action hook in ResetHooks.ToArray())
				hook();
		}

		public static void RegisterScene (string name, Action build) {
			s_Scenes[name] = build;
		}

		// Runs `build`; the Awake of every component added meanwhile waits until it ends, then runs in
		// creation order, as after Unity loads a scene.
		internal static void BuildScene (Action build) {
			s_Building++;
			try {
				build();
			} finally {
				s_Building--;
			}
			if (s_Building == 0) {
				while (s_PendingAwake.Count > 0) {
					Component c = s_PendingAwake[0];
					s_PendingAwake.RemoveAt(0);
					Awake(c);
				}
			}
		}

		// Loads a scene at once, as at the end of a frame.
		public static void LoadScene (string name) {
			Action build;
			if (!s_Scenes.TryGetValue(name, out build)) {
				Debug.LogError("Level '" + name + "' is not in the scene table");
				return;
			}
			foreach (GameObject go in AllObjects) {
				if (!go.m_Destroyed && !IsKept(go))
					DestroyNow(go);
			}
			s_CurrentScene = name;
			Out.WriteLine("[scene] " + name);
			BuildScene(build);
		}

		static bool IsKept (GameObject go) {
			for (Transform t = go.transform; t is not null; t = t.m_Parent) {
				if (t.gameObject.m_KeepOnLoad)
					return true;
			}
			return false;
		}

		public static void Click (GameObject go) {
			s_Clicks.Add(go);
		}

		public static void PressGuiButton (string label) {
			s_PressedNext.Add(label);
		}

		public static void Pause (bool paused) {
			Broadcast("OnApplicationPause", paused);
			foreach (Action<bool> hook in PauseHooks.ToArray())
				hook(paused);
		}

		public static void Frames (int n) {
			for (int i = 0; i < n; i++)
				Frame();
		}

		public static void Frame () {
			Time.Advance();
			Input.NextFrame();
			GUI.BeginFrame(s_PressedNext);
			s_PressedNext.Clear();

			// A queued click sends OnMouseUpAsButton to every live component of the object at the
			// start of the next frame, without any collider or hit test, unlike Unity, which only
			// sends it to objects with a collider or GUI element that the mouse was pressed and
			// released over.
			GameObject[] clicks = s_Clicks.ToArray();
			s_Clicks.Clear();
			foreach (GameObject go in clicks) {
				if (go.m_Destroyed)
					continue;
				foreach (Component c in go.m_Components.ToArray())
					SendIfLive(c, "OnMouseUpAsButton");
			}

			// Start for every component that has not had it, including ones added by another's Start.
			bool started = true;
			while (started) {
				started = false;
				foreach (Component c in s_Components.ToArray()) {
					if (c.m_Started || !c.m_Awoken || !Receives(c))
						continue;
					c.m_Started = true;
					started = true;
					Send(c, "Start");
				}
			}

			// FixedUpdate runs exactly once per frame here, just before Update, while Unity runs
			// it zero or more times per frame depending on the fixed timestep.
			Broadcast("FixedUpdate");
			Broadcast("Update");
			// OnGUI is called once per frame here, while Unity calls it several times per frame,
			// once for layout, once for repaint and once for each input event.
			Broadcast("OnGUI");
			GUI.EndFrame();

			RunDueDestroys();

			if (s_PendingLoad != null) {
				string name = s_PendingLoad;
				s_PendingLoad = null;
				LoadScene(name);
			}
		}

		// The scene, as the player would see it: visible objects with their sprites and texts, and the GUI
		// labels drawn in the last frame.
		public static void Show () {
			Out.WriteLine("[show] scene " + s_CurrentScene);
			foreach (GameObject go in AllObjects) {
				if (go.m_Destroyed)
					continue;
				Renderer r = go.FindRenderer();
				if (r is not null && !r.enabled)
					continue;
				StringBuilder line = null;
				foreach (Component c in go.m_Components) {
					if (c.m_Destroyed)
						continue;
					string d = c.Describe();
					if (d == null)
						continue;
					if (line == null) {
						Vector3 p = go.transform.position;
						line = new StringBuilder();
						line.Append("  ").Append(go.name).Append(" (").Append(Number(p.x)).Append(',')
							.Append(Number(p.y)).Append(',').Append(Number(p.z)).Append(')');
					}
					line.Append(' ').Append(d);
				}
				if (line != null)
					Out.WriteLine(line.ToString());
			}
			foreach (string label in GUI.DrawnLabels)
				Out.WriteLine("  [gui] " + label);
		}

		static string Number (float f) {
			return f.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture);
		}

		internal static void RequestLoad (string name) {
			s_PendingLoad = name;
		}

		internal static void RegisterObject (GameObject go) {
			s_Objects.Add(go);
		}

		internal static void RegisterComponent (Component c) {
			s_Components.Add(c);
		}

		internal static void AwakeOrDefer (Component c) {
			if (s_Building > 0)
				s_PendingAwake.Add(c);
			else
				Awake(c);
		}

		static void Awake (Component c) {
			if (c.m_Destroyed || c.m_Awoken || c.gameObject.InPrefab)
				return;
			c.m_Awoken = true;
			Send(c, "Awake");
		}

		// A message reaches live components of scene objects only (not of prefabs).
		static bool Receives (Component c) {
			return !c.m_Destroyed && !c.gameObject.InPrefab;
		}

		static void Broadcast (string message, params object[] args) {
			foreach (Component c in s_Components.ToArray()) {
				if (message == "OnApplicationPause" || message == "OnApplicationQuit" || c.m_Started)
					SendIfLive(c, message, args);
			}
		}

		static void SendIfLive (Component c, string message, params object[] args) {
			if (Receives(c))
				Send(c, message, args);
		}

		internal static void SendToAll (string message) {
			Broadcast(message);
		}

		// Calls the method named `message` (any access level, declared by the class or a base class). A method
		// declared without the message's argument is called without it.
		static void Send (Component c, string message, params object[] args) {
			MethodInfo method = FindMessage(c.GetType(), message, args.Length);
			if (method == null)
				return;
			// An exception from a message handler is rethrown with its original stack and ends the
			// whole frame, so later components get no message and the due destroys and the pending
			// load do not run, unlike Unity, which logs the exception and goes on with the other
			// components.
			try {
				method.Invoke(c, method.GetParameters().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		static MethodInfo FindMessage (Type type, string message, int argCount) {
			Dictionary<string, MethodInfo> methods;
			if (!s_Messages.TryGetValue(type, out methods)) {
				methods = new Dictionary<string, MethodInfo>();
				s_Messages[type] = methods;
			}
			MethodInfo found;
			if (methods.TryGetValue(message, out found))
				return found;
			for (Type t = type; found == null && t != null && t.Namespace != "UnityEngine"; t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					int count = m.GetParameters().Length;
					if (m.Name == message && !m.IsGenericMethod && (count == argCount || count == 0)) {
						found = m;
						break;
					}
				}
			}
			methods[message] = found;
			return found;
		}

		internal static void ScheduleDestroy (Object obj, float time) {
			s_Destroys.Add(new KeyValuePair<Object, float>(obj, time));
		}

		static void RunDueDestroys () {
			bool any = true;
			while (any) {
				any = false;
				for (int i = 0; i < s_Destroys.Count; i++) {
					if (s_Destroys[i].Value > Time.time + 1E-4f)
						continue;
					Object obj = s_Destroys[i].Key;
					s_Destroys.RemoveAt(i);
					DestroyNow(obj);
					any = true;
					break;
				}
			}
		}

		static void DestroyNow (Object obj) {
			if (obj.m_Destroyed)
				return;
			GameObject go = obj as GameObject;
			if (go is not null) {
				foreach (Transform child in go.transform.m_Children.ToArray())
					DestroyNow(child.gameObject);
				foreach (Component c in go.m_Components.ToArray()) {
					if (c.m_Awoken && !c.m_Destroyed)
						Send(c, "OnDestroy");
				}
				foreach (Component c in go.m_Components)
					c.m_Destroyed = true;
				go.m_Destroyed = true;
				Transform parent = go.transform.m_Parent;
				if (parent is not null)
					parent.m_Children.Remove(go.transform);
				s_Objects.Remove(go);
				s_Components.RemoveAll(c => ReferenceEquals(c.m_GameObject, go));
				return;
			}
			Component comp = obj as Component;
			if (comp is not null) {
				if (comp is Transform) {
					Debug.LogError("Destroying the transform component is not permitted.");
					return;
				}
				if (comp.m_Awoken)
					Send(comp, "OnDestroy");
				comp.m_Destroyed = true;
				comp.gameObject.m_Components.Remove(comp);
				s_Components.Remove(comp);
				return;
			}
			obj.m_Destroyed = true;
		}

		// A copy of `original` with its children, component types and serialized fields (public ones and
		// those marked [SerializeField], shallow; references inside the copied tree point to the copies).
		// Awake runs on the copies once all exist (or after the scene build, during one).
		internal static GameObject CloneObject (GameObject original) {
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<Component> created = new List<Component>();
			GameObject root = CloneTree(original, map, created);
			root.name = original.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map) {
				Component from = pair.Key as Component;
				if (from is not null && !(from is Transform))
					CopyFields(from, (Component)pair.Value, map);
			}
			foreach (Component c in created)
				AwakeOrDefer(c);
			return root;
		}

		static GameObject CloneTree (GameObject original, Dictionary<Object, Object> map, List<Component> created) {
			GameObject go = new GameObject(original.name);
			go.m_Placeholder = original.m_Placeholder;
			map[original] = go;
			Transform from = original.transform;
			go.transform.localPosition = from.localPosition;
			go.transform.localRotation = from.localRotation;
			go.transform.localScale = from.localScale;
			map[from] = go.transform;
			foreach (Component c in original.m_Components) {
				if (c is Transform || c.m_Destroyed)
					continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				go.Attach(copy);
				created.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in from.m_Children) {
				if (child.m_Destroyed)
					continue;
				GameObject childCopy = CloneTree(child.gameObject, map, created);
				childCopy.transform.m_Parent = go.transform;
				go.transform.m_Children.Add(childCopy.transform);
			}
			return go;
		}

		static void CopyFields (Component from, Component to, Dictionary<Object, Object> map) {
			Renderer fromRenderer = from as Renderer;
			if (fromRenderer is not null)
				((Renderer)to).enabled = fromRenderer.enabled;
			for (Type t = from.GetType(); t != null && t.Namespace != "UnityEngine"; t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false))
						continue;
					if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true))
						continue;
					// Arrays, lists and plain serializable objects are shared between the original
					// and the copy, while Unity's Instantiate copies them through serialization,
					// so a change to one copy's list shows in the other here but not in Unity.
					object value = f.GetValue(from);
					Object asObject = value as Object;
					Object mapped;
					if (asObject is not null && map.TryGetValue(asObject, out mapped))
						value = mapped;
					f.SetValue(to, value);
				}
			}
		}

		internal static Type FindComponentType (string name) {
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies()) {
				Type[] types;
				try {
					types = a.GetTypes();
				} catch (ReflectionTypeLoadException e) {
					types = e.Types;
				}
				foreach (Type t in types) {
					if (t != null && t.Name == name && typeof(Component).IsAssignableFrom(t))
						return t;
				}
			}
			return null;
		}
	}
}
