// Stand-in of the Unity engine (UnityEngine): animation, audio, renderers, materials, textures, lights.
// Nothing is heard or drawn: clips, materials and textures are names for the host's screen text.
// An animation clip is a length and events (time, function name) that fire as its time passes.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	public class AnimationClip : Object
	{
		public float length;
		internal readonly List<AnimationEvent> events = new List<AnimationEvent>();
		public void AddEvent(AnimationEvent e) => events.Add(e);
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		AnimationClip playing;
		float time;
		public void AddClip(AnimationClip clip, string name) => clips[name] = clip;
		public bool isPlaying => playing != null;
		// Starts the clip unless that clip is already playing.
		public bool Play(string name)
		{
			if (!clips.TryGetValue(name, out AnimationClip clip)) return false;
			if (playing == clip) return true;
			playing = clip;
			time = 0;
			return true;
		}
		public void Stop() => playing = null;

		internal void Advance(float dt)
		{
			if (playing == null) return;
			AnimationClip clip = playing;
			float from = time;
			time += dt;
			foreach (AnimationEvent e in clip.events.Where(e => e.time > from && e.time <= time).ToList())
				Engine.SendMessage(gameObject, e.functionName, null);
			if (playing == clip && time >= clip.length) playing = null;
		}
	}

	public enum AudioType { MPEG, OGGVORBIS }

	// A clip of length 0 has an unknown length.
	public class AudioClip : Object
	{
		public float length;
		public bool isReadyToPlay => true;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	// Playing: for the clip's length, or until Stop for a clip of unknown length.
	public class AudioSource : Behaviour
	{
		AudioClip _clip;
		float started = float.NaN;
		public float volume = 1, pitch = 1;
		public bool mute;
		public AudioClip clip { get => _clip; set { if (value != _clip) Stop(); _clip = value; } }
		public bool isPlaying => _clip != null && !float.IsNaN(started) && (_clip.length <= 0 || Time.time - started < _clip.length);
		public void Play() => started = Time.time;
		public void Stop() => started = float.NaN;
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
	}

	public class Texture : Object { }
	public class Texture2D : Texture { public Texture2D(string name) { this.name = name; } }
	public class RenderTexture : Texture { public RenderTexture(string name) { this.name = name; } }
	public class Material : Object { public Material(string name) { this.name = name; } }
	public class Renderer : Component { public Material material; }

	public enum LightShadows { None, Hard, Soft }
	public class Light : Behaviour { public LightShadows shadows = LightShadows.Soft; }
}
