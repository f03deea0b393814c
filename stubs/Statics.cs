// Stand-ins for Unity's static services: time, input, screen, saved keys, levels, logging, the
// immediate-mode GUI (it records what was drawn), physics on boxes, and random numbers.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
		/// <summary>Scaled seconds; inside FixedUpdate the time of the fixed step.</summary>
		public static float time => (float)Engine.Now;
		public static float deltaTime => Engine.inFixed ? fixedDeltaTime : Engine.frameDelta;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	/// <summary>Each input is true or set for the one frame in which the host gave it.</summary>
	public static class Input
	{
		public static Vector3 mousePosition => Engine.mousePosition;
		public static bool GetMouseButtonDown(int button) => button == 0 && Engine.mouse != null;
		public static bool GetKeyDown(KeyCode key) => Engine.key == key;
	}

	public static class Screen
	{
		public static int width => 1920;
		public static int height => 1080;
	}

	/// <summary>Kept in memory; a missing key reads as 0, "" or the default given.</summary>
	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, object> store = new SortedDictionary<string, object>();

		static T Get<T>(string key, T fallback) => store.TryGetValue(key, out var v) && v is T t ? t : fallback;

		public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
		public static float GetFloat(string key) => Get(key, 0f);
		public static string GetString(string key) => Get(key, "");
		public static void SetInt(string key, int value) => store[key] = value;
		public static void SetFloat(string key, float value) => store[key] = value;
		public static void SetString(string key, string value) => store[key] = value;
		public static void DeleteAll() => store.Clear();
	}

	public sealed class AsyncOperation
	{
		public bool isDone;
		internal string level;
		internal double due;
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(string name) => Engine.levelRequest = name;

		/// <summary>Done, and loaded, 3 s of game time later: the stand-in's loading time.</summary>
		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			var op = new AsyncOperation { level = levelName, due = Engine.now + 3 };
			Engine.loads.Add(op);
			return op;
		}

		public static void OpenURL(string url) => Engine.Output("url " + url);
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Output("log " + message);
	}

	public static class GUI
	{
		public static void Box(Rect position, string text) => Engine.Drawn.Add($"box {position} {text}");
		public static void DrawTexture(Rect position, Texture image) => Engine.Drawn.Add($"texture {position} {image?.name}");
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) =>
			Engine.Drawn.Add($"rotate {angle.ToString(CultureInfo.InvariantCulture)} around {pivotPoint}");
	}

	public static class Physics
	{
		/// <summary>One physics step: bodies move by their velocity, then trigger events.</summary>
		internal static void Step()
		{
			foreach (var go in Engine.Objects.ToArray())
				if (go.activeInHierarchy && go.GetComponent<Rigidbody>() is Rigidbody body)
					go.transform.position += body.velocity * Time.fixedDeltaTime;
			Engine.Triggers();
		}

		/// <summary>The nearest active box the ray meets, triggers included.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = default;
			float best = float.MaxValue;
			foreach (var c in Engine.Colliders())
			{
				float near = 0, far = float.MaxValue;
				for (int i = 0; i < 3; i++)
				{
					float o = ray.origin[i], d = ray.direction[i];
					float lo = c.transform.position[i] - c.size[i] / 2, hi = c.transform.position[i] + c.size[i] / 2;
					if (d == 0)
					{
						if (o < lo || o > hi)
							far = -1;
						continue;
					}
					float t1 = (lo - o) / d, t2 = (hi - o) / d;
					near = System.Math.Max(near, System.Math.Min(t1, t2));
					far = System.Math.Min(far, System.Math.Max(t1, t2));
				}
				if (near <= far && near < best)
				{
					best = near;
					hitInfo.transform = c.transform;
				}
			}
			return hitInfo.transform != null;
		}
	}

	public static class Random
	{
		/// <summary>The top is excluded.</summary>
		public static int Range(int min, int max) => Engine.random.Next(min, max);

		public static Quaternion rotation
		{
			get
			{
				float F() => (float)(Engine.random.NextDouble() * 2 - 1);
				return Quaternion.Normalize(new Quaternion(F(), F(), F(), F()));
			}
		}
	}
}
