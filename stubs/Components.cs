// Stand-ins for Unity's components and assets: placeholders that hold state, with no rendering,
// audio or animation playback; playing a sound reports it, and a clip plays for its length.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class GUIText : Behaviour
	{
		public string text;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Texture : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class AnimationClip : Object
	{
		public float length = 1;
	}

	public class Camera : Behaviour
	{
		public float aspect = 16f / 9f;
		public float fieldOfView = 60;

		/// <summary>The first active camera on an object tagged MainCamera.</summary>
		public static Camera main => Engine.Objects
			.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
			.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

		/// <summary>Screen and world share x and y; the ray looks along +z.</summary>
		public Ray ScreenPointToRay(Vector3 position) =>
			new Ray(new Vector3(position.x, position.y, transform.position.z), Vector3.forward);
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;

		public void Play()
		{
			if (clip != null)
				Engine.Output("sound " + clip.name);
		}

		public void PlayOneShot(AudioClip clip) => Engine.Output("sound " + clip.name);
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;
		double since;

		/// <summary>Whether a clip is playing, as `show` reports it.</summary>
		public bool isPlaying => playing != null && IsPlaying(playing);

		public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : null;

		public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState { clip = clip };

		public bool Play(string animation)
		{
			if (!states.ContainsKey(animation))
			{
				Engine.Output($"warning The animation state {animation} could not be played because it couldn't be found!");
				return false;
			}
			playing = animation;
			since = Engine.Now;
			return true;
		}

		public void Stop() => playing = null;

		public void Stop(string name)
		{
			if (playing == name)
				playing = null;
		}

		/// <summary>True until the clip's length has passed since it was played.</summary>
		public bool IsPlaying(string name) => playing == name && Engine.Now - since < states[name].length;

		internal override Component Copy()
		{
			var copy = (Animation)base.Copy();
			copy.states = new Dictionary<string, AnimationState>(states);
			return copy;
		}
	}

	public class AnimationState
	{
		internal AnimationClip clip;
		public WrapMode wrapMode;
		public float length => clip.length;
	}

	/// <summary>A box of the given size at its object's position.</summary>
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
		public bool isTrigger;

		internal bool Overlaps(Collider other)
		{
			for (int i = 0; i < 3; i++)
				if (System.Math.Abs(transform.position[i] - other.transform.position[i]) * 2 >= size[i] + other.size[i])
					return false;
			return true;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}
}
