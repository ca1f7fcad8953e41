// Stand-in for Unity 4's built-in components; sound and particles print what they would play.
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine
{
	/// <summary>Orthographic, half height 5 units, on a 16:10 screen.</summary>
	public class Camera : Behaviour
	{
		/// <summary>
		/// The view is fixed at a half height of 5 units, whatever the camera's orthographicSize,
		/// which Unity reads instead.
		/// </summary>
		internal const float HalfHeight = 5f;
		internal const float HalfWidth = HalfHeight * Engine.ScreenWidth / Engine.ScreenHeight;

		/// <summary>The enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.Objects)
				{
					Camera cam = go.GetComponent<Camera>();
					if (cam != null && cam.enabled && go.tag == "MainCamera" && go.activeInHierarchy)
					{
						return cam;
					}
				}
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 screen)
		{
			Vector3 p = transform.position;
			return new Vector3(p.x + (screen.x / Engine.ScreenWidth - 0.5f) * 2 * HalfWidth,
				p.y + (screen.y / Engine.ScreenHeight - 0.5f) * 2 * HalfHeight, p.z + screen.z);
		}

		internal Vector3 WorldToScreenPoint(Vector3 world)
		{
			Vector3 p = transform.position;
			return new Vector3(((world.x - p.x) / (2 * HalfWidth) + 0.5f) * Engine.ScreenWidth,
				((world.y - p.y) / (2 * HalfHeight) + 0.5f) * Engine.ScreenHeight, 0f);
		}

		internal bool Sees(Vector3 world)
		{
			Vector3 p = transform.position;
			return System.Math.Abs(world.x - p.x) < HalfWidth && System.Math.Abs(world.y - p.y) < HalfHeight;
		}
	}

	public class Renderer : Component
	{
		Material _sharedMaterial;
		bool ownCopy;

		public bool enabled { get; set; } = true;

		/// <summary>The renderer's own copy of its shared material, made on first use.</summary>
		public Material material
		{
			get
			{
				if (!ownCopy && _sharedMaterial != null)
				{
					_sharedMaterial = new Material(_sharedMaterial);
					ownCopy = true;
				}
				return _sharedMaterial;
			}
		}

		public Material sharedMaterial
		{
			get { return _sharedMaterial; }
			set
			{
				_sharedMaterial = value;
				ownCopy = false;
			}
		}

		internal virtual string Picture
		{
			get { return _sharedMaterial != null && _sharedMaterial.mainTexture != null ? _sharedMaterial.mainTexture.name : null; }
		}

		internal override void CopyFrom(Component source, Cloner cloner)
		{
			Renderer r = (Renderer)source;
			enabled = r.enabled;
			_sharedMaterial = r._sharedMaterial;
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }

		internal override string Picture
		{
			get { return sprite != null ? sprite.name : null; }
		}

		internal override void CopyFrom(Component source, Cloner cloner)
		{
			base.CopyFrom(source, cloner);
			sprite = ((SpriteRenderer)source).sprite;
		}
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;

		internal override void CopyFrom(Component source, Cloner cloner)
		{
			enabled = ((Collider)source).enabled;
		}
	}

	public class TextMesh : Component
	{
		public string text { get; set; } = "";

		internal override void CopyFrom(Component source, Cloner cloner)
		{
			text = ((TextMesh)source).text;
		}
	}

	public class ParticleSystem : Component
	{
		/// <summary>
		/// Only prints the name and position, where Unity would emit particles.
		/// </summary>
		public void Play()
		{
			Vector3 p = transform.position;
			Engine.Print("particles: " + name + " at (" + p.x.ToString("0.##") + ", " + p.y.ToString("0.##") + ")");
		}
	}

	/// <summary>Plays nothing: it prints each one-shot and each start and stop of its clip.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }

		public bool loop { get; set; }

		public float volume { get; set; } = 1f;

		public bool isPlaying { get; private set; }

		public void PlayOneShot(AudioClip sound)
		{
			PlayOneShot(sound, 1f);
		}

		/// <summary>
		/// Ignores volumeScale and only prints the clip's name.
		/// </summary>
		public void PlayOneShot(AudioClip sound, float volumeScale)
		{
			Engine.Print("sound: " + (sound != null ? sound.name : "(none)"));
		}

		/// <summary>
		/// isPlaying stays true until Stop, even for a clip that is not looping, where Unity clears
		/// it once the clip ends.
		/// </summary>
		public void Play()
		{
			isPlaying = true;
			Engine.Print("music: " + (clip != null ? clip.name : "(none)") + " plays");
		}

		public void Stop()
		{
			if (isPlaying)
			{
				isPlaying = false;
				Engine.Print("music: stops");
			}
		}

		internal override void CopyFrom(Component source, Cloner cloner)
		{
			base.CopyFrom(source, cloner);
			AudioSource a = (AudioSource)source;
			clip = a.clip;
			loop = a.loop;
			volume = a.volume;
		}
	}

	/// <summary>Holds the integer parameters of its controller; a new controller starts them afresh.</summary>
	public class Animator : Behaviour
	{
		readonly Dictionary<string, int> integers = new Dictionary<string, int>();
		RuntimeAnimatorController controller;

		public RuntimeAnimatorController runtimeAnimatorController
		{
			get { return controller; }
			set
			{
				controller = value;
				integers.Clear();
			}
		}

		public void SetInteger(string name, int value)
		{
			integers[name] = value;
		}

		public int GetInteger(string name)
		{
			int value;
			return integers.TryGetValue(name, out value) ? value : 0;
		}

		internal override void CopyFrom(Component source, Cloner cloner)
		{
			base.CopyFrom(source, cloner);
			controller = ((Animator)source).controller;
		}
	}
}
