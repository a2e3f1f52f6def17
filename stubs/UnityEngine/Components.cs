// Stand-in for the Unity engine (not rebuilt): rendering, audio, animation, particles and physics
// bodies keep the state the scripts set and read back; nothing is drawn, played or simulated.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}
	public class BoxCollider : Collider { }
	public class SphereCollider : Collider { }

	/// <summary>What OnCollisionEnter receives: the other object, as the host reports the contact.</summary>
	public class Collision
	{
		public GameObject gameObject { get; }
		public Collision(GameObject other) { gameObject = other; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool isKinematic;
		/// <summary>
		/// Adds the force straight to velocity, with no mass or time step, unlike Unity, which
		/// applies it through the physics step.
		/// </summary>
		public void AddForce(Vector3 force) => velocity += force;
		public void AddTorque(Vector3 torque) => angularVelocity += torque;
		public void Sleep() { }
		public void WakeUp() { }
	}

	public class Texture : Object { }
	public enum TextureFormat { ARGB32 }
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { }
		/// <summary>
		/// Any non-empty array counts as loaded and nothing is decoded, unlike Unity, which returns
		/// false for bytes that are not an image.
		/// </summary>
		public bool LoadImage(byte[] data) => data != null && data.Length > 0;
		public void Apply() { }
	}
	public class Sprite : Object { }
	public class Font : Object { }
	public class AudioClip : Object { public float length => 1f; }

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public Color color { get => colors.TryGetValue("_Color", out Color c) ? c : Color.white; set => SetColor("_Color", value); }
		public void SetColor(string prop, Color c) => colors[prop] = c;
		public void SetTexture(string prop, Texture t) => textures[prop] = t;
		public void SetTextureScale(string prop, Vector2 scale) { }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material _material;
		public Material material { get => _material ?? (_material = new Material { name = name }); set => _material = value; }
		internal override void ResetState() { _material = null; }
	}
	public class MeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer { public Sprite sprite; public Color color = Color.white; }
	public class LineRenderer : Renderer
	{
		readonly Dictionary<int, Vector3> positions = new Dictionary<int, Vector3>();
		public void SetPosition(int index, Vector3 p) => positions[index] = p;
	}

	public class Camera : Behaviour
	{
		public float aspect = 9f / 16f;
		public float depth;
		public static Camera main
		{
			get
			{
				GameObject g = GameObject.FindWithTag("MainCamera");
				return g == null ? null : g.GetComponent<Camera>();
			}
		}
		/// <summary>
		/// The point is ignored: the ray always starts at the camera and points along world +z.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 p) => new Ray(transform.position, Vector3.forward) { fromScreen = true };
		public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3(p.x / Screen.width, p.y / Screen.height, p.z);
		public Vector3 ViewportToWorldPoint(Vector3 p) => p;
		public Vector3 WorldToViewportPoint(Vector3 p) => p;
	}

	public class Light : Behaviour { public Color color = Color.white; }

	public class ParticleSystem : Component
	{
		bool playing;
		public void Play() => playing = true;
		public void Stop() => playing = false;
		public bool isPlaying => playing;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		bool playing;
		/// <summary>The clips played, last first (nothing sounds).</summary>
		public readonly List<AudioClip> played = new List<AudioClip>();
		public bool isPlaying => playing;
		public void Play() { playing = true; played.Insert(0, clip); }
		public void Stop() => playing = false;
		public void Pause() => playing = false;
		public void PlayOneShot(AudioClip c) => played.Insert(0, c);
	}


	/// <summary>A clip's play state; blank clips last one second.</summary>
	public class AnimationState
	{
		public string name;
		public float time;
		public float speed = 1f;
		public float length => 1f;
	}

	/// <summary>Keeps which clip plays; a clip (a blank one, of one second) counts as playing for its length or until crossfaded away.</summary>
	public class Animation : Behaviour, System.Collections.IEnumerable
	{
		public string playing;
		float started;
		public readonly List<string> played = new List<string>();
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		/// <summary>
		/// Any clip name gets a state here, unlike Unity, which gives null for a clip the Animation
		/// does not have.
		/// </summary>
		public AnimationState this[string clip] => states.TryGetValue(clip, out AnimationState s) ? s : states[clip] = new AnimationState { name = clip };
		public bool Play() => Play("default");
		public bool Play(string clip) { playing = clip; started = Time.time; played.Add(clip); return true; }
		public void CrossFade(string clip) => Play(clip);
		public void CrossFade(string clip, float fade) => Play(clip);
		public void CrossFadeQueued(string clip) => Play(clip);
		public void CrossFadeQueued(string clip, float fade) => Play(clip);
		public void Stop() => playing = null;
		public void Stop(string clip) { if (playing == clip) playing = null; }
		public bool IsPlaying(string clip) => playing == clip && isPlaying;
		public bool isPlaying => playing != null && Time.time - started < this[playing].length;
		public System.Collections.IEnumerator GetEnumerator() { foreach (string c in played.Distinct().ToList()) yield return this[c]; }
	}

	public class ScriptableObject : Object
	{
		public static ScriptableObject CreateInstance(Type type) => (ScriptableObject)Activator.CreateInstance(type);
	}

	/// <summary>
	/// Load never returns null: any path gives a new AudioClip, unlike Unity, which gives null when
	/// nothing is found at the path.
	/// </summary>
	public static class Resources
	{
		/// <summary>The only resources the game loads are its sound clips (SoundEffectController: "bom36").</summary>
		public static Object Load(string path) => new AudioClip { name = path };
	}
}
