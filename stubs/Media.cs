// Stands in for the Unity engine's sound, animation, light and sprites: no sound plays and nothing moves by itself;
// a played sound is printed.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop, playOnAwake;
		public AudioRolloffMode rolloffMode;
		public float volume = 1;

		public void Play() {
			Console.WriteLine("AudioSource " + name + " plays " + (clip == null ? "nothing" : clip.name) + (loop ? ", looped" : ""));
		}

		public void PlayOneShot(AudioClip clip) {
			Console.WriteLine("AudioSource " + name + " plays once " + (clip == null ? "nothing" : clip.name));
		}
	}

	public class AnimationState {
		public float speed = 1;
	}

	public class Animation : Behaviour {
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string clip] {
			get {
				if (!states.ContainsKey(clip)) states[clip] = new AnimationState();
				return states[clip];
			}
		}

		public void Play() {
		}
	}

	public class Light : Behaviour {
		public float intensity = 1;
	}

	public class Sprite : Object {
	}

	public class Renderer : Component {
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}
}
