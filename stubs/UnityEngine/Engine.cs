// Stand-in for the Unity engine's player loop, for the host program that does the engine's part:
// scene loading, the messages (Awake, OnEnable, Start, Update, LateUpdate, OnGUI, OnDisable),
// end-of-frame Destroy, touches, and a small physics step (solid contact and triggers). Every line
// the stand-ins print goes through Print, so the host shows it and a test can read it back from Lines.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace StandIn
{
	public static class Engine
	{
		public const float FrameStep = 1f / 60f;
		public static readonly List<string> Lines = new List<string>();
		public static readonly List<string> Errors = new List<string>();
		public static bool Echo = true;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static int pendingScene = -1;
		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		static readonly List<Action> posted = new List<Action>();
		static bool loading;
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		public static void Print(string line)
		{
			Lines.Add(line);
			if (Echo) Console.WriteLine(line);
		}

		/// <summary>Registers the code that builds scene <paramref name="index"/>, as the scene file would.</summary>
		public static void RegisterScene(int index, Action build) { scenes[index] = build; }

		/// <summary>Loads a scene at once (the host's first load).</summary>
		public static void LoadScene(int index)
		{
			DoLoad(index);
			FlushDestroyed();
		}

		/// <summary>Runs an action at the start of the next frame, as Unity delivers messages from Java.</summary>
		public static void Post(Action action) { posted.Add(action); }

		/// <summary>Removes every object, kept ones too, and sets time, input, prefs and randomness back.</summary>
		public static void Reset(int seed)
		{
			foreach (GameObject go in objects.ToArray()) if ((object)go.transform.parent == null) DestroyNow(go);
			objects.Clear();
			destroyQueue.Clear();
			posted.Clear();
			contacts.Clear();
			pendingScene = -1;
			Input.touches.Clear();
			PlayerPrefs.values.Clear();
			Time.timeScale = 1f;
			Time.time = Time.realtimeSinceStartup = Time.deltaTime = 0f;
			UnityEngine.Random.rng = new System.Random(seed);
			Lines.Clear();
			Errors.Clear();
		}

		/// <summary>Finger <paramref name="id"/> goes down (Began) or moves (Moved) to pixel x, y.</summary>
		public static void Touch(int id, float x, float y)
		{
			int i = Input.touches.FindIndex(t => t.fingerId == id);
			Touch touch = new Touch { fingerId = id, position = new Vector2(x, y), phase = i < 0 ? TouchPhase.Began : TouchPhase.Moved };
			if (i < 0) Input.touches.Add(touch); else Input.touches[i] = touch;
		}

		/// <summary>Finger <paramref name="id"/> ends on the next frame.</summary>
		public static void Lift(int id)
		{
			int i = Input.touches.FindIndex(t => t.fingerId == id);
			if (i < 0) return;
			Touch touch = Input.touches[i];
			touch.phase = TouchPhase.Ended;
			Input.touches[i] = touch;
		}

		public static void Frames(int count) { for (int i = 0; i < count; i++) Frame(); }

		public static void Frame()
		{
			List<Action> now = new List<Action>(posted);
			posted.Clear();
			foreach (Action a in now) Guard(a);

			Time.deltaTime = FrameStep * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += FrameStep;

			foreach (MonoBehaviour mb in Behaviours())
				if (Live(mb) && !mb.started) { mb.started = true; Call(mb, "Start"); }
			Physics();
			foreach (string message in new[] { "Update", "LateUpdate", "OnGUI" })
				foreach (MonoBehaviour mb in Behaviours())
					if (Live(mb) && mb.started) Call(mb, message);

			FlushDestroyed();
			if (pendingScene >= 0)
			{
				int index = pendingScene;
				pendingScene = -1;
				LoadScene(index);
			}

			for (int i = Input.touches.Count - 1; i >= 0; i--)
			{
				Touch t = Input.touches[i];
				if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) { Input.touches.RemoveAt(i); continue; }
				t.phase = TouchPhase.Stationary;
				Input.touches[i] = t;
			}
		}

		static bool Live(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
			return list;
		}

		internal static List<Component> ActiveComponents(Type type)
		{
			List<Component> list = new List<Component>();
			foreach (GameObject go in objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (!c.destroyed && type.IsInstanceOfType(c)) list.Add(c);
			return list;
		}

		static void DoLoad(int index)
		{
			foreach (GameObject go in objects.ToArray())
				if ((object)go.transform.parent == null && !go.kept) DestroyNow(go);
			int first = objects.Count;
			loading = true;
			try { scenes[index](); }
			finally { loading = false; }
			// Awake and OnEnable for the scene's objects once all of them exist.
			foreach (GameObject go in objects.GetRange(first, objects.Count - first))
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
					{
						MonoBehaviour mb = c as MonoBehaviour;
						if (mb != null && !mb.awoken && go.activeInHierarchy) Wake(mb);
					}
		}

		static void FlushDestroyed()
		{
			while (destroyQueue.Count > 0)
			{
				Object o = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				if (o is GameObject) DestroyNow((GameObject)o);
				else if (o is Component && o != null)
				{
					Component c = (Component)o;
					if (c is MonoBehaviour && Live((MonoBehaviour)c) && ((MonoBehaviour)c).awoken) Call((MonoBehaviour)c, "OnDisable");
					c.destroyed = true;
				}
			}
		}

		static void DestroyNow(GameObject go)
		{
			if (go.destroyed) return;
			if (go.activeInHierarchy) Activation(go, false);
			foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			if ((object)go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			objects.Remove(go);
		}

		internal static void Attach(GameObject go, Component c)
		{
			c.gameObject = go;
			go.components.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && !loading && !go.asset && go.activeInHierarchy) Wake(mb);
		}

		internal static void EnabledChanged(Behaviour b)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null || loading || mb.gameObject.asset || !mb.gameObject.activeInHierarchy) return;
			if (b.enabled) Wake(mb);
			else if (mb.awoken) Call(mb, "OnDisable");
		}

		// An object's active state in the hierarchy changed: Awake and OnEnable, or OnDisable.
		internal static void Activation(GameObject go, bool active)
		{
			if (loading || go.asset) return;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.destroyed) continue;
				if (active) Wake(mb);
				else if (mb.enabled && mb.awoken) Call(mb, "OnDisable");
			}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf) Activation(child.gameObject, active);
		}

		// Awake the first time, then OnEnable while the script is enabled on an active object.
		static void Wake(MonoBehaviour mb)
		{
			if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
			if (mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
		}

		/// <summary>Turns a built object and its children into a prefab: out of the scene, no messages.</summary>
		public static GameObject MakeAsset(GameObject go)
		{
			go.asset = true;
			objects.Remove(go);
			foreach (Transform child in go.transform.children) MakeAsset(child.gameObject);
			return go;
		}

		internal static GameObject Clone(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(parent == null ? original.name + "(Clone)" : original.name);
			copy.tag = original.tag;
			copy.activeSelfValue = original.activeSelfValue;
			if (parent != null) copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components)
				if (!(c is Transform) && !c.destroyed) copy.components.Add(c.CloneTo(copy));
			foreach (Transform child in original.transform.children) Clone(child.gameObject, copy.transform);
			if (parent == null && copy.activeInHierarchy) Activation(copy, true);
			return copy;
		}

		// Calls a message on every script of the object, enabled or not; false if none has it.
		internal static bool Send(GameObject go, string name, object[] args, bool anyArity)
		{
			if (!go.activeInHierarchy) return false;
			bool found = false;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.destroyed) continue;
				if (Find(mb.GetType(), name, args.Length) != null) { found = true; Call(mb, name, args); }
				else if (anyArity && args.Length == 1 && Find(mb.GetType(), name, 0) != null) { found = true; Call(mb, name); }
			}
			return found;
		}

		static MethodInfo Find(Type type, string name, int arity)
		{
			MethodInfo m;
			if (methods.TryGetValue((type, name, arity), out m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (candidate.Name == name && candidate.GetParameters().Length == arity) { m = candidate; break; }
			methods[(type, name, arity)] = m;
			return m;
		}

		static void Call(MonoBehaviour mb, string name, params object[] args)
		{
			MethodInfo m = Find(mb.GetType(), name, args.Length);
			if (m != null) Guard(() => m.Invoke(mb, args));
		}

		// As Unity does, an exception in a script is printed and the frame goes on.
		static void Guard(Action action)
		{
			try { action(); }
			catch (Exception e)
			{
				while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				string line = e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim();
				Errors.Add(line);
				Print(line);
			}
		}

		// Bodies without a parent move by their velocity and slow by their drag; a body's solid sphere
		// is put out of any solid collider that has no Rigidbody and bounces off it; then overlaps of
		// a sphere with a sphere or a box, one of them a trigger, send the trigger messages.
		static void Physics()
		{
			float dt = Time.deltaTime;
			foreach (Component c in ActiveComponents(typeof(Rigidbody)))
			{
				Rigidbody rb = (Rigidbody)c;
				if (!Moving(rb)) continue;
				rb.transform.position = rb.transform.position + rb.velocity * dt;
				rb.velocity = rb.velocity * Math.Max(0f, 1f - rb.drag * dt);
			}
			List<Collider> colliders = new List<Collider>();
			foreach (Component c in ActiveComponents(typeof(Collider)))
				if (((Collider)c).enabled) colliders.Add((Collider)c);
			foreach (Collider a in colliders)
			{
				Rigidbody rb = a.isTrigger ? null : a.attachedRigidbody;
				if (!(a is SphereCollider) || rb == null || !Moving(rb)) continue;
				foreach (Collider b in colliders)
				{
					Vector3 normal;
					float depth;
					if (b.isTrigger || b.attachedRigidbody != null || !Contact((SphereCollider)a, b, out normal, out depth)) continue;
					rb.transform.position = rb.transform.position + normal * depth;
					float along = Vector3.Dot(rb.velocity, normal);
					if (along < 0f) rb.velocity = rb.velocity - normal * (2f * along);
				}
			}
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			List<(string, Collider, Collider)> events = new List<(string, Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (!a.isTrigger && !b.isTrigger) continue;
					if (!Overlap(a, b)) continue;
					now.Add((a, b));
					events.Add((contacts.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter", a, b));
				}
			foreach ((Collider a, Collider b) in contacts)
				if (!now.Contains((a, b)) && Touchable(a) && Touchable(b)) events.Add(("OnTriggerExit", a, b));
			contacts = now;
			foreach ((string message, Collider a, Collider b) in events)
			{
				Deliver(message, a, b);
				Deliver(message, b, a);
			}
		}

		static bool Moving(Rigidbody rb) { return !rb.isKinematic && (object)rb.transform.parent == null; }

		static bool Overlap(Collider a, Collider b)
		{
			Vector3 normal;
			float depth;
			if (a is SphereCollider) return Contact((SphereCollider)a, b, out normal, out depth);
			return b is SphereCollider && Contact((SphereCollider)b, a, out normal, out depth);
		}

		// Whether sphere a overlaps b (a sphere or a box; two boxes never touch), and the way and
		// distance that put a out of it.
		static bool Contact(SphereCollider a, Collider b, out Vector3 normal, out float depth)
		{
			Vector3 centre = a.WorldCenter, nearest;
			float radius = a.WorldRadius;
			bool inside = false;
			normal = Vector3.zero;
			depth = 0f;
			if (b is SphereCollider)
			{
				nearest = ((SphereCollider)b).WorldCenter;
				radius += ((SphereCollider)b).WorldRadius;
			}
			else if (b is BoxCollider) nearest = ((BoxCollider)b).Nearest(centre, out inside);
			else return false;
			Vector3 apart = centre - nearest;
			float distance = apart.magnitude;
			if (!inside && distance >= radius) return false;
			if (distance > 0f) normal = inside ? -apart / distance : apart / distance;
			depth = inside ? radius + distance : radius - distance;
			return true;
		}

		static bool Touchable(Collider c) { return c != null && c.enabled && c.gameObject.activeInHierarchy; }

		// To the collider's object and to the object of the Rigidbody it belongs to.
		static void Deliver(string message, Collider self, Collider other)
		{
			if (self == null) return;
			Send(self.gameObject, message, new object[] { other }, false);
			Rigidbody rb = self.attachedRigidbody;
			if (rb != null && rb.gameObject != self.gameObject) Send(rb.gameObject, message, new object[] { other }, false);
		}
	}
}
