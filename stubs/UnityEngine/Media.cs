// Stand-in for Unity's engine: camera, animation and sound, with placeholder assets.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Camera : Behaviour {
		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 v = position - transform.position;
			float focal = Screen.height / 2f / (float)Math.Tan(Math.PI / 6);
			return new Vector3(Screen.width / 2f + v.x / v.z * focal, Screen.height / 2f + v.y / v.z * focal, v.z);
		}
	}

	public class Animator : Behaviour {
		public Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) {
			bools[name] = value;
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public List<AudioClip> played = new List<AudioClip>();

		/// <summary>
		/// Only records the clip for the host; Unity plays it, scaled by volumeScale.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale) {
			played.Add(clip);
		}
	}

	public class Font : Object {
	}
}
