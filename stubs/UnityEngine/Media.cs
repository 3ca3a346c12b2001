// Stand-in for the Unity engine: sound, animation, effects, materials and colliders, with only the
// members that the scripts, the example and the tests call. There is no audio device or renderer
// here: a sound played is recorded, and a clip or effect plays for its length in game time.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public bool loop;
		// What this source has played, in order.
		[NonSerialized]
		public readonly List<AudioClip> played = new List<AudioClip>();

		public void PlayOneShot(AudioClip clip)
		{
			played.Add(clip);
		}
	}

	public class AnimationClip : Object
	{
		public float length = 0.5f;
	}

	public class AnimationState
	{
		public float speed = 1;
		internal AnimationClip clip;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;
		double startedAt;

		public AnimationState this[string name]
		{
			get { return states.TryGetValue(name, out AnimationState s) ? s : null; }
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			states[newName] = new AnimationState { clip = clip };
		}

		public bool Play(string animation)
		{
			if (!states.ContainsKey(animation))
				return false;
			playing = animation;
			startedAt = Host.now;
			return true;
		}

		public void Stop(string name)
		{
			if (playing == name)
				playing = null;
		}

		public bool IsPlaying(string name)
		{
			return playing == name && (Host.now - startedAt) * Math.Abs(states[name].speed) < states[name].clip.length;
		}
	}

	public class ParticleSystem : Component
	{
		public float duration = 0.1f;
		double startedAt = double.NegativeInfinity;

		public bool isPlaying { get { return Host.now - startedAt < duration; } }

		public void Play()
		{
			startedAt = Host.now;
		}
	}

	public class Texture : Object
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;

		public Material()
		{
		}

		public Material(Material source)
		{
			mainTexture = source.mainTexture;
			color = source.color;
		}
	}

	public class MeshRenderer : Component
	{
		public Material sharedMaterial;
		Material own;

		// As in Unity, the first use gives this renderer its own copy of the shared material.
		public Material material
		{
			get { return own ?? (own = sharedMaterial == null ? null : new Material(sharedMaterial)); }
		}
	}

	// Every collider here is a box of the given size around its object.
	public class Collider : Component
	{
		public Vector3 size = Vector3.one;
	}
}
