// A plain stand-in for the Unity engine: the built-in components and assets, kept as plain state
// where a renderer, a physics engine or a sound device would act.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		/// <summary>From the camera's position through point p of its view (0 to 1 on each side).</summary>
		public Ray ViewportPointToRay(Vector3 p)
		{
			float h = (float)System.Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * 2;
			Vector3 dir = new Vector3((p.x - 0.5f) * h * Screen.width / Screen.height, (p.y - 0.5f) * h, 1);
			return new Ray(transform.position, transform.rotation * dir);
		}
	}

	/// <summary>A unit box at its object's position, scaled by lossyScale.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
		Material instance;

		/// <summary>The first read copies sharedMaterial.</summary>
		public Material material
		{
			get
			{
				if (instance is null && sharedMaterial != null)
					instance = new Material(sharedMaterial);
				return instance;
			}
			set { instance = value; }
		}

		/// <summary>Text is as wide as its length times characterSize; anything else is a unit box.</summary>
		public Bounds bounds
		{
			get
			{
				TextMesh t = GetComponent<TextMesh>();
				float w = t != null ? (t.text ?? "").Length * t.characterSize : 1;
				return new Bounds { extents = new Vector3(w, t != null ? t.characterSize : 1, 1) * 0.5f };
			}
		}
	}

	public class Material : Object
	{
		public int renderQueue = 2000;
		public Texture mainTexture;
		public Material() { }
		public Material(Material source) { name = source.name; renderQueue = source.renderQueue; mainTexture = source.mainTexture; }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
		public Color color;
	}

	public class TextMesh : Component
	{
		public string text;
		public float characterSize = 1;
	}

	public class AnimationClip : Object
	{
	}

	public class AnimationState : Object
	{
		public AnimationClip clip;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		public AnimationState this[string name] { get { AnimationState s; return name != null && states.TryGetValue(name, out s) ? s : null; } }
		public void AddClip(AnimationClip clip, string newName) { states[newName] = new AnimationState { name = newName, clip = clip }; }
		public void CrossFade(string animation) { playing = animation; }
		public bool IsPlaying(string name) { return name == playing; }
	}

	public struct AnimatorStateInfo
	{
		internal string state;
		public bool IsName(string name) { return name == state; }
	}

	public class Animator : Behaviour
	{
		string state;
		public void Play(string stateName) { state = stateName; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { state = state }; }
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }

		/// <summary>Makes a "One shot audio" object at position playing the clip.</summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			GameObject go = new GameObject("One shot audio");
			go.transform.position = position;
			AudioSource source = go.AddComponent<AudioSource>();
			source.clip = clip;
			source.Play();
		}
	}

	public class ParticleSystem : Component
	{
	}
}
