// Stand-in for the Unity engine: Animation, AnimationState, ParticleSystem, Material, AudioClip and AudioSource.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	[Serializable]
	public class AnimationState
	{
		public string name;
		public float speed = 1f;
		public float time;
		internal bool m_Playing;
	}

	public class Animation : Behaviour, IEnumerable
	{
		[SerializeField] List<AnimationState> m_States = new List<AnimationState>();

		public WrapMode wrapMode;

		// Host: gives the animation a clip state of that name.
		public AnimationState AddClip(string name)
		{
			var state = new AnimationState { name = name };
			m_States.Add(state);
			return state;
		}

		public AnimationState this[string name] => m_States.Find(s => s.name == name);

		public IEnumerator GetEnumerator() => m_States.ToArray().GetEnumerator();

		public bool isPlaying => m_States.Exists(s => s.m_Playing);

		public bool IsPlaying(string name)
		{
			AnimationState state = this[name];
			return state != null && state.m_Playing;
		}

		// Plays the named state alone; false if there is no such state.
		public bool Play(string name)
		{
			AnimationState state = this[name];
			if (state == null)
				return false;
			Stop();
			state.time = 0f;
			// Nothing in this stub advances time or ends a state, so it stays playing until Stop
			// or another Play, whatever wrapMode holds; in Unity a clip that does not loop stops
			// at its end.
			state.m_Playing = true;
			return true;
		}

		public bool Play() => m_States.Count > 0 && Play(m_States[0].name);

		public void Stop()
		{
			foreach (AnimationState state in m_States)
				state.m_Playing = false;
		}
	}

	public class ParticleSystem : Component
	{
		bool m_Playing;

		public bool isPlaying => m_Playing;

		public void Play() => m_Playing = true;

		public void Stop() => m_Playing = false;
	}

	public class Material : Object
	{
		Dictionary<string, float> m_Floats = new Dictionary<string, float>();

		public void SetFloat(string name, float value) => m_Floats[name] = value;

		public float GetFloat(string name) => m_Floats.TryGetValue(name, out float value) ? value : 0f;

		internal override Object CloneObject()
		{
			var copy = (Material)base.CloneObject();
			copy.m_Floats = new Dictionary<string, float>(m_Floats);
			return copy;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		[SerializeField] float m_Volume = 1f;
		// Kept between 0 and 1, as the engine does
		public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp01(value); } }
		public float pitch = 1f;
		public bool loop;
		public bool mute;
		// Host: every clip given to PlayOneShot, in order.
		[NonSerialized] public List<AudioClip> PlayedOneShots = new List<AudioClip>();
		bool m_Playing;
		bool m_Paused;

		public bool isPlaying => m_Playing && !m_Paused;

		public void Play()
		{
			m_Playing = true;
			m_Paused = false;
		}

		public void Pause() => m_Paused = true;

		public void UnPause() => m_Paused = false;

		public void Stop()
		{
			m_Playing = false;
			m_Paused = false;
		}

		public void PlayOneShot(AudioClip clip) => PlayedOneShots.Add(clip);

		/// <summary>
		/// volumeScale is ignored here and nothing plays: the clip is only recorded, while Unity
		/// plays it scaled by that factor.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale) => PlayedOneShots.Add(clip);
	}
}
