// Stand-in for UnityEngine's Animation and audio: clips hold a length; a playing state's time
// advances with the game's time at its speed, and a source plays for its clip's length. No pose is
// sampled and no sound is made.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public enum QueueMode { CompleteOthers, PlayNow }
	public enum AnimationBlendMode { Blend, Additive }

	public partial class AnimationClip : Object
	{
		public float length;
		public WrapMode wrapMode;
		public float frameRate = 30;
		public AnimationClip() { }
		public AnimationClip(string name, float length) { this.name = name; this.length = length; }
	}

	public partial class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float time, speed = 1, weight;
		public bool enabled;
		public int layer;
		public WrapMode wrapMode;
		public AnimationBlendMode blendMode;
		public float length { get { return clip.length; } }
		public float normalizedTime { get { return length > 0 ? time / length : 0; } set { time = value * length; } }
		/// <summary>
		/// Ignored in this stub; Unity limits the state to the given transforms.
		/// </summary>
		public void AddMixingTransform(Transform mix) { }
		public void AddMixingTransform(Transform mix, bool recursive) { }
		internal AnimationState Copy() { return (AnimationState)MemberwiseClone(); }
	}

	public partial class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> states = new List<AnimationState>();
		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode;
		public bool animatePhysics;

		public AnimationState this[string name] { get { return states.FirstOrDefault(s => s.name == name); } }
		public IEnumerator GetEnumerator() { return states.ToList().GetEnumerator(); }
		public int GetClipCount() { return states.Count; }
		public AnimationClip GetClip(string name) { AnimationState s = this[name]; return s == null ? null : s.clip; }
		public void AddClip(AnimationClip c, string name)
		{
			states.RemoveAll(s => s.name == name);
			states.Add(new AnimationState { name = name, clip = c, wrapMode = c.wrapMode });
			if (clip == null) clip = c;
		}
		public void RemoveClip(string name) { states.RemoveAll(s => s.name == name); }
		public bool isPlaying { get { return states.Any(s => s.enabled); } }
		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.enabled; }
		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(PlayMode mode) { return Play(); }
		public bool Play(string name) { return Play(name, PlayMode.StopSameLayer); }
		public bool Play(string name, PlayMode mode)
		{
			AnimationState st = this[name];
			if (st == null) { Debug.LogWarning("The animation state " + name + " could not be played because it couldn't be found!"); return false; }
			foreach (AnimationState s in states) if (s != st && (mode == PlayMode.StopAll || s.layer == st.layer)) { s.enabled = false; s.time = 0; s.weight = 0; }
			if (!st.enabled) st.time = 0;
			st.enabled = true; st.weight = 1;
			return true;
		}
		public void CrossFade(string name) { CrossFade(name, 0.3f, PlayMode.StopSameLayer); }
		public void CrossFade(string name, float fadeLength) { CrossFade(name, fadeLength, PlayMode.StopSameLayer); }
		/// <summary>
		/// Switches at once, as Play does, with fadeLength ignored; Unity fades the weights over
		/// fadeLength.
		/// </summary>
		public void CrossFade(string name, float fadeLength, PlayMode mode) { Play(name, mode); }
		public void Blend(string name) { Blend(name, 1, 0.3f); }
		/// <summary>
		/// Sets the weight at once; Unity moves it to target over fade seconds.
		/// </summary>
		public void Blend(string name, float target, float fade) { AnimationState s = this[name]; if (s != null) { s.enabled = true; s.weight = target; } }
		/// <summary>
		/// Plays at once in this stub, stopping the same layer; Unity waits until the other
		/// animations finish and plays a queued copy of the state.
		/// </summary>
		public AnimationState PlayQueued(string name) { Play(name); return this[name]; }
		public AnimationState CrossFadeQueued(string name) { Play(name); return this[name]; }
		/// <summary>
		/// Likewise plays at once, ignoring fade and q, and returns the state itself rather than a
		/// queued copy.
		/// </summary>
		public AnimationState CrossFadeQueued(string name, float fade, QueueMode q) { Play(name); return this[name]; }
		public void Stop() { foreach (AnimationState s in states) { s.enabled = false; s.time = 0; } }
		public void Stop(string name) { AnimationState s = this[name]; if (s != null) { s.enabled = false; s.time = 0; } }
		public void Rewind() { foreach (AnimationState s in states) s.time = 0; }
		public void Rewind(string name) { AnimationState s = this[name]; if (s != null) s.time = 0; }
		public void Sample() { }

		void Advance(float dt)
		{
			foreach (AnimationState s in states.Where(s => s.enabled))
			{
				s.time += dt * s.speed;
				WrapMode w = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
				if (w == WrapMode.Loop || w == WrapMode.PingPong || w == WrapMode.ClampForever || s.length <= 0) continue;
				if (s.speed >= 0 ? s.time >= s.length : s.time <= 0) { s.enabled = false; s.time = 0; }
			}
		}
		internal static void StepAll()
		{
			foreach (Animation a in EngineHost.AllObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Animation>()))
				if (a.enabled) a.Advance(Time.deltaTime);
		}
		internal void Awoken() { if (playAutomatically && clip != null && this[clip.name] != null) Play(clip.name); }
		internal override void AfterClone(Dictionary<Object, Object> map) { states = states.Select(s => s.Copy()).ToList(); }
	}

	public partial class AudioClip : Object
	{
		public float length;
		public int frequency = 44100, channels = 1;
		public int samples { get { return (int)(length * frequency); } }
		public AudioClip() { }
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}
	public enum AudioRolloffMode { Logarithmic, Linear, Custom }
	public enum FFTWindow { Rectangular, Triangle, Hamming, Hanning, Blackman, BlackmanHarris }

	public partial class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1, minDistance = 1, maxDistance = 500, panLevel = 1;
		public bool loop, mute, playOnAwake = true, ignoreListenerVolume;
		public AudioRolloffMode rolloffMode;
		public float time;
		bool playing;
		public bool isPlaying { get { return playing && clip != null; } }
		public void Play() { if (clip == null) return; playing = true; time = 0; }
		public void Play(ulong delay) { Play(); }
		public void Stop() { playing = false; time = 0; }
		public void Pause() { playing = false; }
		public void PlayOneShot(AudioClip c) { }
		public void PlayOneShot(AudioClip c, float volumeScale) { }
		public static void PlayClipAtPoint(AudioClip c, Vector3 p) { }
		public static void PlayClipAtPoint(AudioClip c, Vector3 p, float v) { }
		// Nothing is heard: the spectrum is silence.
		public void GetSpectrumData(float[] samples, int channel, FFTWindow window) { Array.Clear(samples, 0, samples.Length); }
		void Advance(float dt)
		{
			if (!isPlaying) return;
			time += dt * Math.Abs(pitch);
			if (time >= clip.length) { if (loop && clip.length > 0) time %= clip.length; else { playing = false; time = 0; } }
		}
		internal static void StepAll()
		{
			foreach (AudioSource a in EngineHost.AllObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<AudioSource>()))
				a.Advance(Time.unscaledDeltaTime);
		}
		internal void Awoken() { if (playOnAwake && enabled) Play(); }
	}
	public partial class AudioListener : Behaviour { public static float volume = 1; public static bool pause; }

	public partial class AnimationCurve
	{
		public Keyframe[] keys;
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
		/// <summary>
		/// Interpolates linearly between keys; Unity's curves use each key's tangents, which this
		/// Keyframe doesn't hold.
		/// </summary>
		public float Evaluate(float t)
		{
			if (keys == null || keys.Length == 0) return 0;
			if (t <= keys[0].time) return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
				if (t <= keys[i].time)
					return Mathf.Lerp(keys[i - 1].value, keys[i].value, (t - keys[i - 1].time) / (keys[i].time - keys[i - 1].time));
			return keys[keys.Length - 1].value;
		}
	}
	public partial struct Keyframe { public float time, value; public Keyframe(float t, float v) { time = t; value = v; } }
}
