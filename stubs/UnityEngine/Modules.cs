// Stand-in for the Unity engine: camera, input, time, physics queries, audio, animation, sprites,
// resources, prefs and the application. Nothing is rendered and no motion is simulated.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Screen {
		public static int width = 800, height = 480;
	}

	/// <summary>Orthographic: the screen's height spans twice orthographicSize world units.</summary>
	public class Camera : Behaviour {
		public float orthographicSize = 5;
		public static Camera main {
			get { return Host.objects.Where (o => o.tag == "MainCamera" && o.activeInHierarchy).Select (o => o.camera).FirstOrDefault (c => c && c.enabled); }
		}
		float PixelsPerUnit { get { return Screen.height / (2 * orthographicSize); } }
		public Vector3 WorldToScreenPoint (Vector3 position) {
			Vector3 p = Quaternion.Inverse (transform.rotation) * (position - transform.position);
			return new Vector3 (p.x * PixelsPerUnit + Screen.width / 2f, p.y * PixelsPerUnit + Screen.height / 2f, p.z);
		}
		public Vector3 ScreenToWorldPoint (Vector3 position) {
			Vector3 p = new Vector3 ((position.x - Screen.width / 2f) / PixelsPerUnit, (position.y - Screen.height / 2f) / PixelsPerUnit, position.z);
			return transform.position + transform.rotation * p;
		}
		public Ray ScreenPointToRay (Vector3 position) {
			return new Ray (ScreenToWorldPoint (new Vector3 (position.x, position.y, 0)), transform.rotation * Vector3.forward);
		}
	}

	/// <summary>The touches and keys are set by the host for each frame; the mouse follows the first touch.</summary>
	public static class Input {
		internal static Touch[] touches = new Touch[0];
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		internal static Vector3 lastMouse;
		public static Vector3 acceleration;
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch (int index) { return touches [index]; }
		public static Vector3 mousePosition { get { return touches.Length > 0 ? (Vector3)touches [0].position : lastMouse; } }
		static bool First (int button, Func<TouchPhase, bool> test) { return button == 0 && touches.Length > 0 && test (touches [0].phase); }
		public static bool GetMouseButton (int button) { return First (button, p => p != TouchPhase.Ended && p != TouchPhase.Canceled); }
		public static bool GetMouseButtonDown (int button) { return First (button, p => p == TouchPhase.Began); }
		public static bool GetMouseButtonUp (int button) { return First (button, p => p == TouchPhase.Ended); }
		public static bool GetKeyDown (KeyCode key) { return keysDown.Contains (key); }
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
	}

	public class Collider : Behaviour {
		public bool isTrigger;
		public Rigidbody attachedRigidbody {
			get {
				for (Transform t = transform; t != null; t = t.parent) if (t.gameObject.rigidbody) return t.gameObject.rigidbody;
				return null;
			}
		}
	}

	/// <summary>An axis-aligned box at the position plus center, sized by size times the scale through the parents.</summary>
	public class BoxCollider : Collider {
		public Vector3 center, size = Vector3.one;
		internal Vector3 Min { get { return transform.position + center - Half; } }
		internal Vector3 Max { get { return transform.position + center + Half; } }
		Vector3 Half { get { Vector3 s = Vector3.Scale (size, transform.lossyScale) * 0.5f; return new Vector3 (Math.Abs (s.x), Math.Abs (s.y), Math.Abs (s.z)); } }
		internal bool Overlaps (BoxCollider other) {
			Vector3 a = Min, b = Max, c = other.Min, d = other.Max;
			return a.x < d.x && c.x < b.x && a.y < d.y && c.y < b.y && a.z < d.z && c.z < b.z;
		}
	}

	/// <summary>Keeps the torques and angle set on it; nothing turns, so rpm stays 0.</summary>
	public class WheelCollider : Collider {
		public float motorTorque, brakeTorque, steerAngle, rpm;
	}

	public class Rigidbody : Component {
		public float mass = 1;
		public bool isKinematic;
		public Vector3 centerOfMass;
		public RigidbodyInterpolation interpolation;
	}

	public class Collision {
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public static class Physics {
		public static bool Raycast (Ray ray, out RaycastHit hit) { return Raycast (ray.origin, ray.direction, out hit, float.PositiveInfinity); }

		/// <summary>The nearest enabled box on an active object; a box that holds the ray's start is not hit.</summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) {
			hit = new RaycastHit { distance = float.PositiveInfinity };
			foreach (BoxCollider box in Host.Boxes ()) {
				float near = 0, far = distance;
				Vector3 min = box.Min, max = box.Max;
				float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
				float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
				bool inside = true, missed = false;
				for (int i = 0; i < 3 && !missed; i++) {
					inside &= o [i] > lo [i] && o [i] < hi [i];
					if (Math.Abs (d [i]) < 1e-9) {
						missed = o [i] < lo [i] || o [i] > hi [i];
						continue;
					}
					float t1 = (lo [i] - o [i]) / d [i], t2 = (hi [i] - o [i]) / d [i];
					near = Math.Max (near, Math.Min (t1, t2));
					far = Math.Min (far, Math.Max (t1, t2));
					missed = near > far;
				}
				if (!missed && !inside && near < hit.distance) hit = new RaycastHit { collider = box, distance = near };
			}
			return hit.collider != null;
		}
	}

	public class AudioClip : Object {
		public AudioClip (string name) { this.name = name; }
	}

	public class AudioListener : Behaviour {
	}

	/// <summary>Prints "sound: NAME" for each clip it plays; pitch starts at 1.</summary>
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool playOnAwake = true, loop, isPlaying;
		public float volume = 1, pitch = 1;
		public AudioRolloffMode rolloffMode;
		public void PlayOneShot (AudioClip shot) { if (shot) Host.Print ("sound: " + shot.name); }
		public void Play () {
			isPlaying = true;
			PlayOneShot (clip);
		}
		public void PlayDelayed (float delay) { Host.Schedule (this, delay, -1, Play); }
		public void Stop () { isPlaying = false; }
	}

	public class AnimationState {
		public float length;
	}

	public class Animation : Behaviour {
		Dictionary<string, AnimationState> clips = new Dictionary<string, AnimationState> ();
		public string playing;
		public AnimationState this [string name] { get { return clips.ContainsKey (name) ? clips [name] : null; } }
		public bool Play (string name) {
			if (!clips.ContainsKey (name)) return false;
			playing = name;
			return true;
		}
		/// <summary>The host's part: a clip of that name and length.</summary>
		public void AddClip (string name, float length) { clips [name] = new AnimationState { length = length }; }
	}

	public class Sprite : Object {
		public Sprite (string name) { this.name = name; }
	}

	public class Texture2D : Object {
		public Texture2D (string name) { this.name = name; }
	}

	public class Renderer : Behaviour {
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TextMesh : Component {
		public string text;
	}

	/// <summary>Reads Resources/ beside the game: a clip or an image named after the file, without its extension.</summary>
	public static class Resources {
		public static Object Load (string path) { return Load (path, typeof(Object)); }
		public static T Load<T> (string path) where T : Object { return (T)Load (path, typeof(T)); }
		public static Object Load (string path, Type type) {
			string folder = Path.Combine (AppContext.BaseDirectory, "Resources");
			string file = Directory.Exists (folder) ? Directory.GetFiles (folder, path + ".*").FirstOrDefault () : null;
			if (file == null) return null;
			Object asset = Path.GetExtension (file) == ".png" ? (Object)new Texture2D (path) : new AudioClip (path);
			return type.IsInstanceOfType (asset) ? asset : null;
		}
	}

	public static class PlayerPrefs {
		internal static Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key, int defaultValue = 0) { return ints.ContainsKey (key) ? ints [key] : defaultValue; }
		public static void SetInt (string key, int value) { ints [key] = value; }
	}

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel (int index) { Host.pendingLoad = index; }
		public static void LoadLevel (string name) {
			int index = Host.scenes.FindIndex (s => s.Key == name);
			if (index < 0) Debug.LogError ("Level '" + name + "' is not in the build settings");
			else LoadLevel (index);
		}
		public static void OpenURL (string url) { Host.Print ("url: " + url); }
		public static void Quit () {
			Host.Print ("quit");
			Host.quit = true;
		}
	}

	public static class Debug {
		public static void Log (object message) { Host.Print ("" + message); }
		public static void LogError (object message) { Host.Print ("error: " + message); }
	}

	/// <summary>Records the lines drawn in the host's gizmo pass.</summary>
	public static class Gizmos {
		public static List<Vector3[]> lines = new List<Vector3[]> ();
		public static void DrawLine (Vector3 from, Vector3 to) { lines.Add (new[] { from, to }); }
	}
}
