// Stand-in for the Unity engine's player loop (not Unity's code): it loads the host's scenes,
// runs frames and hands the scripts their messages, coroutines, invokes and trigger events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The host's side of the engine: the scene list, one frame, input for one frame, and where the
	/// level, sound, url, log, warning and error lines go.
	/// </summary>
	public static class Engine
	{
		public static Action<string> Output = Console.WriteLine;
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static readonly List<GameObject> Objects = new List<GameObject>();
		/// <summary>What OnGUI drew in the last frame.</summary>
		public static readonly List<string> Drawn = new List<string>();
		public static IEnumerable<KeyValuePair<string, object>> Prefs => PlayerPrefs.store;

		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<Invoked> invokes = new List<Invoked>();
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static string levelRequest, button, nextButton;
		internal static KeyCode? key, nextKey;
		internal static Vector3? mouse, nextMouse;
		internal static Vector3 mousePosition;
		internal static double now, fixedNow;
		internal static float frameDelta;
		internal static bool inFixed;
		internal static int frame;
		internal static System.Random random = new System.Random(1);
		const double Epsilon = 1e-6;

		internal static double Now => inFixed ? fixedNow : now;

		/// <summary>A fresh start: no objects, no saved keys, time at 0.</summary>
		public static void Reset()
		{
			Clear();
			PlayerPrefs.DeleteAll();
			now = fixedNow = frameDelta = 0;
			Time.timeScale = 1;
			Time.fixedDeltaTime = 0.02f;
			random = new System.Random(1);
			nextButton = null; nextKey = null; nextMouse = null;
		}

		public static void Press(string buttonName) => nextButton = buttonName;
		public static void Key(KeyCode code) => nextKey = code;
		public static void Click(Vector3 at) => nextMouse = at;

		/// <summary>Destroys every object and builds the named scene; a name with no scene is empty.</summary>
		public static void Load(string name)
		{
			Clear();
			Application.loadedLevelName = name;
			Output("level " + name);
			if (Scenes.TryGetValue(name, out var build))
				build();
		}

		static void Clear()
		{
			foreach (var go in Objects)
				go.destroyed = true;
			Objects.Clear();
			routines.ForEach(r => r.dead = true);
			routines.Clear();
			invokes.Clear();
			doomed.Clear();
			loads.Clear();
			touching.Clear();
			Drawn.Clear();
			levelRequest = null;
		}

		/// <summary>One frame of the given length, scaled by Time.timeScale.</summary>
		public static void Step(float seconds)
		{
			frame++;
			button = nextButton; key = nextKey; mouse = nextMouse;
			nextButton = null; nextKey = null; nextMouse = null;
			if (mouse != null)
				mousePosition = mouse.Value;
			frameDelta = seconds * Time.timeScale;
			now += frameDelta;
			StartPending();
			while (fixedNow + Time.fixedDeltaTime <= now + Epsilon)
			{
				fixedNow += Time.fixedDeltaTime;
				inFixed = true;
				ForEach("FixedUpdate");
				Physics.Step();
				inFixed = false;
				StartPending();
			}
			ForEach("Update");
			foreach (var i in invokes.ToArray())
				while (!i.dead && now + Epsilon >= i.next)
				{
					i.next += i.rate;
					Send(i.owner, i.method);
				}
			foreach (var op in loads.ToArray())
				if (now + Epsilon >= op.due)
				{
					op.isDone = true;
					levelRequest = op.level;
					loads.Remove(op);
				}
			foreach (var r in routines.ToArray())
				if (!r.dead && Ready(r))
					Advance(r);
			Drawn.Clear();
			ForEach("OnGUI");
			button = null; key = null; mouse = null;
			foreach (var go in doomed.ToArray())
				Remove(go);
			doomed.Clear();
			if (levelRequest != null)
				Load(levelRequest);
		}

		static void StartPending()
		{
			foreach (var go in Objects.ToArray())
				foreach (var b in go.GetComponents<MonoBehaviour>())
					if (!b.started && b.enabled && go.activeInHierarchy)
					{
						b.started = true;
						Send(b, "Start");
					}
		}

		static void ForEach(string message)
		{
			foreach (var go in Objects.ToArray())
				foreach (var b in go.GetComponents<MonoBehaviour>())
					if (b.started && b.enabled && go.activeInHierarchy)
						Send(b, message);
		}

		/// <summary>Calls the named method of a script, with the argument if it takes one; a method
		/// that returns IEnumerator runs as a coroutine.</summary>
		internal static void Send(MonoBehaviour b, string name, object arg = null)
		{
			var type = b.GetType();
			if (!methods.TryGetValue((type, name), out var m))
			{
				for (var t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods[(type, name)] = m;
			}
			if (m == null)
				return;
			try
			{
				if (m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }) is IEnumerator e)
					b.StartCoroutine(e);
			}
			catch (Exception e)
			{
				Error(e, b);
			}
		}

		/// <summary>A script's exception is reported and the frame goes on.</summary>
		static void Error(Exception e, MonoBehaviour b)
		{
			if (e is TargetInvocationException && e.InnerException != null)
				e = e.InnerException;
			Output($"error {e.GetType().Name}: {e.Message} ({b.GetType().Name} on {b.gameObject.name})");
		}

		internal static void Advance(Routine r)
		{
			bool more;
			try
			{
				more = r.body.MoveNext();
			}
			catch (Exception e)
			{
				Error(e, r.owner);
				more = false;
			}
			if (r.dead)
				return;
			if (!more)
			{
				r.dead = true;
				routines.Remove(r);
				return;
			}
			r.wait = r.body.Current;
			r.frame = frame;
			if (r.wait is WaitForSeconds w)
				r.until = Now + w.seconds;
		}

		static bool Ready(Routine r)
		{
			switch (r.wait)
			{
				case WaitForSeconds _: return now + Epsilon >= r.until;
				case AsyncOperation op: return op.isDone;
				default: return frame > r.frame;
			}
		}

		/// <summary>Deactivating an object stops the coroutines of it and of what it holds.</summary>
		internal static void StopInactive() =>
			routines.RemoveAll(r => r.dead = !r.owner.gameObject.activeInHierarchy);

		static void Remove(GameObject go)
		{
			if (go.destroyed)
				return;
			foreach (var child in go.transform.children.ToArray())
				Remove(child.gameObject);
			go.destroyed = true;
			go.transform.parent = null;
			Objects.Remove(go);
			routines.RemoveAll(r => r.dead = r.owner.gameObject == go);
			invokes.RemoveAll(i => i.dead = i.owner.gameObject == go);
		}

		internal static List<Collider> Colliders() =>
			Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Collider>()).Where(c => c != null).ToList();

		/// <summary>Sends OnTriggerEnter/OnTriggerExit to every script on both objects of a pair of
		/// colliders, one a trigger, that begin or stop overlapping.</summary>
		internal static void Triggers()
		{
			var cols = Colliders();
			var overlapping = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
					if ((cols[i].isTrigger || cols[j].isTrigger) && cols[i].Overlaps(cols[j]))
						overlapping.Add((cols[i], cols[j]));
			var before = touching;
			touching = overlapping;
			foreach (var (a, b) in overlapping.Where(p => !before.Contains(p)))
				Touch("OnTriggerEnter", a, b);
			foreach (var (a, b) in before.Where(p => !overlapping.Contains(p)))
				if (a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy && !a.gameObject.destroyed && !b.gameObject.destroyed)
					Touch("OnTriggerExit", a, b);
		}

		static void Touch(string message, Collider a, Collider b)
		{
			foreach (var s in a.gameObject.GetComponents<MonoBehaviour>())
				if (s.enabled)
					Send(s, message, b);
			foreach (var s in b.gameObject.GetComponents<MonoBehaviour>())
				if (s.enabled)
					Send(s, message, a);
		}
	}

	internal sealed class Routine
	{
		public MonoBehaviour owner;
		public IEnumerator body;
		public object wait;
		public double until;
		public int frame;
		public bool dead;
	}

	internal sealed class Invoked
	{
		public MonoBehaviour owner;
		public string method;
		public double next;
		public float rate;
		public bool dead;
	}
}
