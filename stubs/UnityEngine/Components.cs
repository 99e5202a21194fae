// Stand-in for Unity's camera, audio, art and animation components. Nothing is drawn or heard:
// textures and clips are blank placeholders with names, an AudioSource records what it plays, and
// an Animator runs the table of states of the controller that the host gives it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public int cullingMask = -1;

		public static Camera main
		{
			get
			{
				foreach (Camera c in Engine.Active<Camera>()) if (c.enabled && c.CompareTag("MainCamera")) return c;
				return null;
			}
		}

		float TanHalf { get { return (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2); } }
		float Aspect { get { return (float)Screen.width / Screen.height; } }
		Vector3 CameraDir(Vector3 screen)
		{
			float nx = screen.x / Screen.width * 2 - 1, ny = screen.y / Screen.height * 2 - 1;
			return new Vector3(nx * TanHalf * Aspect, ny * TanHalf, 1);
		}
		public Ray ScreenPointToRay(Vector3 screen) { return new Ray(transform.position, transform.rotation * CameraDir(screen)); }
		public Vector3 ScreenToWorldPoint(Vector3 screen) { return transform.position + transform.rotation * (CameraDir(screen) * screen.z); }
		public Vector3 WorldToScreenPoint(Vector3 world)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (world - transform.position);
			if (Math.Abs(l.z) < 1e-5f) return new Vector3(0, 0, l.z);
			return new Vector3((l.x / (l.z * TanHalf * Aspect) + 1) / 2 * Screen.width, (l.y / (l.z * TanHalf) + 1) / 2 * Screen.height, l.z);
		}
	}

	public class Texture : Object
	{
		public int width = 1, height = 1;
		public Texture() { }
		public Texture(string name) { this.name = name; }
	}

	public class Texture2D : Texture
	{
		Color[] pixels;
		public Texture2D(int width, int height) { this.width = width; this.height = height; pixels = new Color[width * height]; name = "Texture2D"; }
		public Texture2D(string name) : this(1, 1) { this.name = name; }
		public void SetPixel(int x, int y, Color c) { pixels[y * width + x] = c; }
		/// <summary>
		/// Empty here, unlike Unity, where Apply uploads the pixels set by SetPixel to the graphics
		/// card.
		/// </summary>
		public void Apply() { }
	}

	public class GUITexture : Behaviour
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Texture texture;
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
		public float characterSize = 1;
	}

	public class LensFlare : Behaviour { }

	public class AudioClip : Object
	{
		public float length = 1f;
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, mute, playOnAwake = true;
		public float pitch = 1f, volume = 1f;
		float playStart = -1;

		public bool isPlaying
		{
			get { return playStart >= 0 && clip != null && (loop || Time.time - playStart < clip.length / Math.Max(pitch, 0.01f)); }
		}
		public void Play() { playStart = Time.time; Record(clip); }
		public void Stop() { playStart = -1; }
		/// <summary>
		/// volumeScale is ignored here, unlike Unity, which scales the one-shot's volume by it.
		/// </summary>
		public void PlayOneShot(AudioClip c, float volumeScale) { Record(c); }
		void Record(AudioClip c)
		{
			if (c != null && !mute) Engine.sounds.Add(gameObject.name + ": " + c.name);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
		public static bool pause;
	}

	public enum AudioReverbPreset { Off, Generic, PaddedCell, Room, Bathroom, Livingroom, Stoneroom, Auditorium, Concerthall, Cave, Arena, Hangar, CarpetedHallway, Hallway, StoneCorridor, Alley, Forest, City, Mountains, Quarry, Plain, ParkingLot, SewerPipe, Underwater, Drugged, Dizzy, Psychotic, User }

	public class AudioReverbFilter : Behaviour
	{
		public AudioReverbPreset reverbPreset = AudioReverbPreset.User;
	}

	// the controller that the host gives a prefab's Animator: a table of states, each with its full
	// name, its length in seconds, and the rule that picks the state that follows from the parameters
	public class AnimatorState
	{
		public string fullName;
		public float length = 1f;
		public Func<Animator, string> next;
	}

	public class RuntimeAnimatorController : Object
	{
		public readonly List<AnimatorState> states = new List<AnimatorState>();
		public AnimatorState Get(string fullName) { return states.Find(s => s.fullName == fullName); }
	}

	public struct AnimatorStateInfo
	{
		internal string fullName;
		public float normalizedTime;
		public int nameHash { get { return Animator.StringToHash(fullName); } }
		public bool IsName(string name) { return fullName == name; }
	}

	public class Animator : Behaviour
	{
		public RuntimeAnimatorController runtimeAnimatorController;
		public float speed = 1f;
		AnimatorState state;
		float normalizedTime;
		Dictionary<string, float> floats = new Dictionary<string, float>();
		Dictionary<string, int> ints = new Dictionary<string, int>();
		Dictionary<string, bool> bools = new Dictionary<string, bool>();

		internal protected override void AfterCopy()
		{
			floats = new Dictionary<string, float>(floats);
			ints = new Dictionary<string, int>(ints);
			bools = new Dictionary<string, bool>(bools);
		}

		public static int StringToHash(string name) { int h = 17; foreach (char c in name ?? "") h = h * 31 + c; return h; }

		AnimatorState Current
		{
			get
			{
				if (state == null && runtimeAnimatorController != null && runtimeAnimatorController.states.Count > 0) state = runtimeAnimatorController.states[0];
				return state;
			}
		}
		/// <summary>
		/// The layer argument is ignored here, and every call reports the one state this stub
		/// tracks, unlike Unity, which gives the state of the layer at that index.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
		{
			return new AnimatorStateInfo { fullName = Current == null ? "" : Current.fullName, normalizedTime = normalizedTime };
		}
		/// <summary>
		/// dampTime and deltaTime are ignored, so the value is set at once, unlike Unity, which
		/// moves it toward the value over the damping time.
		/// </summary>
		public void SetFloat(string name, float value, float dampTime, float deltaTime) { floats[name] = value; }
		public void SetInteger(string name, int value) { ints[name] = value; }
		public void SetBool(string name, bool value) { bools[name] = value; }
		public float GetFloat(string name) { float v; return floats.TryGetValue(name, out v) ? v : 0; }
		public int GetInteger(string name) { int v; return ints.TryGetValue(name, out v) ? v : 0; }
		public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
		/// <summary>
		/// Both look-at calls do nothing here, unlike Unity, which turns the head and body IK
		/// toward the position.
		/// </summary>
		public void SetLookAtWeight(float weight, float body, float head, float eyes, float clamp) { }
		public void SetLookAtPosition(Vector3 position) { }

		internal void Tick(float dt)
		{
			if (!enabled || Current == null) return;
			normalizedTime += dt * speed / Math.Max(state.length, 0.01f);
			string next = state.next == null ? null : state.next(this);
			if (next != null && next != state.fullName)
			{
				AnimatorState s = runtimeAnimatorController.Get(next);
				if (s == null) throw new InvalidOperationException("Animator: no state " + next);
				state = s;
				normalizedTime = 0;
			}
		}
	}
}
