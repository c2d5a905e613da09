// Stand-in for the Unity 4 engine's audio, resources, input, physics, camera and immediate GUI, written for
// this project (not Unity's code): only what the game's scripts call. Nothing is drawn or heard; a sound
// plays for its clip's length in unscaled time. The host sets the input, the pointer and the screen size.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public class AudioClip : Object {
		public float length;

		public static AudioClip Create (string name, int lengthSamples, int channels, int frequency, bool stream) {
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public bool mute, loop, playOnAwake = true;
		public float volume = 1;
		float started = -1;

		public bool isPlaying { get { return clip != null && started >= 0 && (loop || Time.realtimeSinceStartup - started < clip.length); } }
		public void Play () { started = Time.realtimeSinceStartup; }
		public void Stop () { started = -1; }
	}

	public static class Resources {
		// Reads Resources/NAME.wav beside the program; the clip's length comes from the WAV header.
		public static Object Load (string path, Type type) {
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".wav");
			if (!File.Exists(file)) return null;
			byte[] wav = File.ReadAllBytes(file);
			return new AudioClip { name = path, length = BitConverter.ToInt32(wav, 40) / (float)BitConverter.ToInt32(wav, 28) };
		}
	}

	public enum KeyCode { Escape }

	public static class Input {
		public static Vector3 acceleration;
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		// The pointer, in screen pixels from the top left, as the GUI reads it.
		public static Vector2 pointer;
		public static bool pointerDown;
		internal static bool pointerWasDown;
		internal static HashSet<KeyCode> keysWereDown = new HashSet<KeyCode>();

		// True only in the frame that the key goes down.
		public static bool GetKeyDown (KeyCode key) { return keys.Contains(key) && !keysWereDown.Contains(key); }
	}

	public static class Screen {
		public static int width = 1280, height = 800;
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
	}

	public class Collider : Component { }

	public static class Physics {
		public static Collider[] OverlapSphere (Vector3 position, float radius) {
			return Object.FindObjectsOfType<Collider>().Where(c => (c.transform.position - position).sqrMagnitude <= radius * radius).ToArray();
		}
	}

	public class Camera : Component {
		public float fieldOfView = 60;

		public static Camera main { get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.gameObject.tag == "MainCamera"); } }
		// Pixels from the bottom left, and the depth in front of the camera.
		public Vector3 WorldToScreenPoint (Vector3 position) {
			Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float focal = Screen.height / 2f / (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			return new Vector3(Screen.width / 2f + v.x / v.z * focal, Screen.height / 2f + v.y / v.z * focal, v.z);
		}
	}

	public class GUIStyle { }

	public static class GUI {
		public static Matrix4x4 matrix = Matrix4x4.TRS(new Vector3(), Quaternion.identity, new Vector3(1, 1, 1));

		static bool Over (Rect position) { return position.Contains(matrix.Unapply(Input.pointer)); }
		// True in the frame the pointer is let go inside the button.
		public static bool Button (Rect position, string text, GUIStyle style) { return Input.pointerWasDown && !Input.pointerDown && Over(position); }
		// True in every frame the pointer is held inside the button.
		public static bool RepeatButton (Rect position, string text, GUIStyle style) { return Input.pointerDown && Over(position); }
	}

	public static class Gizmos {
		public static Color color;
	}
}
