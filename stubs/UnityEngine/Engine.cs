// Stand-in for the Unity engine (not the engine itself): the player loop, scene loading and cloning.
// Engine is the stand-in's own small API for the host: it registers scenes and prefabs and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameStep = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> toDestroy = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static bool building;
		internal static int pendingScene = -1, frame;

		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static bool quit;

		internal class Invocation { public MonoBehaviour owner; public string method; public float time; }

		// The objects of the current scene, those kept by DontDestroyOnLoad included.
		public static IReadOnlyList<GameObject> Objects { get { return objects; } }

		public static void RegisterScene(int index, Action build) { scenes[index] = build; }

		// Takes an object out of the scene as a prefab; with a path, Resources.Load answers it.
		public static void Prefab(GameObject root, string resourcePath = null)
		{
			root.isPrefab = true;
			objects.Remove(root);
			foreach (Transform child in root.transform.children) Prefab(child.gameObject);
			if (resourcePath != null) Resources.prefabs[resourcePath] = root;
		}

		// Starts afresh: every object goes, kept ones too, with the running coroutines and invokes.
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null) DestroyNow(go);
			coroutines.Clear();
			invokes.Clear();
			toDestroy.Clear();
			pendingScene = -1;
			quit = false;
			Time.timeScale = 1;
		}

		// Destroys every object not kept by DontDestroyOnLoad, builds the scene, then wakes it.
		public static void LoadScene(int index)
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.keep) DestroyNow(go);
			int first = objects.Count;
			building = true;
			try { scenes[index](); }
			finally { building = false; }
			foreach (GameObject go in objects.GetRange(first, objects.Count - first))
				if (go.transform.parent == null && go.activeSelf) Enable(go);
		}

		public static void Frame()
		{
			frame++;
			List<Behaviour> live = new List<Behaviour>();
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is Behaviour b && b.isEnabled) live.Add(b);
			foreach (Behaviour b in live)
				if (!b.started && Running(b)) { b.started = true; Call(b, "Start"); }
			foreach (Behaviour b in live)
				if (b.started && Running(b)) Call(b, "Update");
			foreach (Coroutine co in coroutines.ToArray())
				if (!co.done && co.frame != frame && (co.waitFor == null || co.waitFor.done)) Step(co);
			coroutines.RemoveAll(co => co.done);
			foreach (Invocation inv in invokes.ToArray())
			{
				inv.time -= Time.deltaTime;
				if (inv.time > 0) continue;
				invokes.Remove(inv);
				if (!inv.owner.destroyed) Call(inv.owner, inv.method);
			}
			foreach (GameObject go in toDestroy.ToArray()) DestroyNow(go);
			toDestroy.Clear();
			keys.Clear();
			axes.Clear();
			if (pendingScene >= 0)
			{
				int index = pendingScene;
				pendingScene = -1;
				LoadScene(index);
			}
		}

		static bool Running(Behaviour b) { return b.isEnabled && !b.destroyed && b.gameObject.activeInHierarchy; }

		internal static void Enable(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				if (c is Behaviour b) Enable(b);
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf) Enable(child.gameObject);
		}

		internal static void Enable(Behaviour b)
		{
			if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
			if (b.isEnabled && !b.enableCalled && b.gameObject.activeInHierarchy) { b.enableCalled = true; Call(b, "OnEnable"); }
		}

		internal static void Disable(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				if (c is Behaviour b) { Disable(b); StopCoroutines(b, null); }
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf) Disable(child.gameObject);
		}

		internal static void Disable(Behaviour b)
		{
			if (!b.enableCalled) return;
			b.enableCalled = false;
			Call(b, "OnDisable");
		}

		static void DestroyNow(GameObject go)
		{
			if (go.destroyed) return;
			if (go.activeInHierarchy) Disable(go);
			go.transform.SetParent(null);
			MarkDestroyed(go);
		}

		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			foreach (Component c in go.components) c.destroyed = true;
			go.transform.destroyed = true;
			foreach (Transform child in go.transform.children) MarkDestroyed(child.gameObject);
		}

		// Calls a method without parameters by name, private ones included, as Unity calls its messages.
		// An exception is printed and play goes on, as in Unity.
		internal static object Call(object target, string name)
		{
			Type type = target.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo m))
			{
				for (Type t = type; t != null && m == null; t = t.BaseType)
					m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				methods[(type, name)] = m;
			}
			if (m == null) return null;
			try { return m.Invoke(target, null); }
			catch (TargetInvocationException e) { Console.WriteLine("Exception in " + type.Name + "." + name + ": " + e.InnerException); return null; }
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.Log("Coroutine couldn't be started because the game object '" + owner.gameObject.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { owner = owner, routine = routine, name = name };
			coroutines.Add(co);
			Step(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			co.frame = frame;
			try
			{
				// A yielded IEnumerator is not run as a nested coroutine here, unlike in Unity;
				// the routine simply resumes in the next frame.
				if (co.routine.MoveNext()) co.waitFor = co.routine.Current as Coroutine;
				else co.done = true;
			}
			catch (Exception e) { co.done = true; Console.WriteLine("Exception in coroutine of " + co.owner.GetType().Name + ": " + e); }
		}

		internal static void StopCoroutines(Behaviour owner, string name)
		{
			foreach (Coroutine co in coroutines)
				if (co.owner == (object)owner && (name == null || co.name == name)) co.done = true;
		}

		// Copies an object with its children and components; fields that point inside the original
		// point at the matching part of the copy, as Unity's Instantiate does.
		internal static Object Clone(Object original, Vector3? position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject root = CopyTree(source, null, map);
			root.name = source.name + "(Clone)";
			foreach (KeyValuePair<object, object> pair in map)
				if (pair.Key is Behaviour b) CopyFields(b, (Behaviour)pair.Value, map);
			if (position != null)
			{
				root.transform.position = position.Value;
				root.transform.rotation = rotation;
			}
			if (!building && root.activeSelf) Enable(root);
			return (Object)map[original];
		}

		static GameObject CopyTree(GameObject source, GameObject parent, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(source.name) { tag = source.tag, layer = source.layer, active = source.active };
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			if (parent != null) go.transform.SetParent(parent.transform);
			foreach (Component c in source.components)
			{
				Component copy = (Component)Activator.CreateInstance(c.GetType());
				copy.gameObject = go;
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children) CopyTree(child.gameObject, go, map);
			return go;
		}

		static void CopyFields(Behaviour source, Behaviour copy, Dictionary<object, object> map)
		{
			copy.isEnabled = source.isEnabled;
			// Every instance field is copied here, private unserialized ones included, whereas
			// Unity's Instantiate copies only serialized fields. References to plain classes other
			// than arrays and generic lists are shared with the original, not deep-copied as Unity
			// copies serializable classes.
			for (Type t = source.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!typeof(Delegate).IsAssignableFrom(f.FieldType))
						f.SetValue(copy, Remap(f.GetValue(source), map));
		}

		static object Remap(object value, Dictionary<object, object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out object mapped) ? mapped : o;
			if (value is Array array)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(Remap(item, map));
				return copy;
			}
			return value;
		}
	}
}
