// Stand-in for the Unity engine (UnityEngine), not the engine itself: AudioSource, AudioClip, Animation and AnimationState (state only, no sound, no motion).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		// Blank clip for the host (Unity makes clips from assets only).
		public AudioClip() { }
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public float pitch = 1f;

		// Nothing sounds.
		public void Play() { }
		public void Stop() { }
	}

	public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8 }

	public class AnimationState
	{
		public string name;
		public float speed = 1f;
		public float time;
		public WrapMode wrapMode = WrapMode.Default;
		public bool enabled;   // true for the state playing now
	}

	// Keeps the states by name; Play(name) makes that one the playing state.
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!states.TryGetValue(name, out s))
				{
					s = new AnimationState();
					s.name = name;
					states[name] = s;
				}
				return s;
			}
		}

		public bool Play(string animation)
		{
			foreach (AnimationState s in states.Values) s.enabled = false;
			AnimationState state = this[animation];
			state.enabled = true;
			state.time = 0f;
			return true;
		}

		internal override void AfterClone()
		{
			Dictionary<string, AnimationState> copy = new Dictionary<string, AnimationState>();
			foreach (KeyValuePair<string, AnimationState> p in states)
			{
				AnimationState s = p.Value;
				copy[p.Key] = new AnimationState { name = s.name, speed = s.speed, time = s.time, wrapMode = s.wrapMode, enabled = s.enabled };
			}
			states = copy;
		}
	}
}
