// Stand-in for the Unity engine's components (camera, animator, texts, renderers, particles,
// colliders, audio) and Texture2D. Nothing is drawn or heard: sounds print the clip's name, and the
// screen that a texture reads is blank.
using System;
using System.IO;
using StbImageWriteSharp;

namespace UnityEngine {

	/// <summary>
	/// An orthographic camera looking at the z = 0 plane.
	/// </summary>
	public class Camera : Behaviour {
		public float orthographicSize = 5f;

		public static Camera main => Engine.FindAll<Camera>().Find(c => c.tag == "MainCamera");

		public Vector3 ScreenToWorldPoint(Vector3 position) {
			float height = 2f * orthographicSize, width = height * Screen.width / Screen.height;
			return new Vector3(transform.position.x + (position.x / Screen.width - 0.5f) * width,
				transform.position.y + (position.y / Screen.height - 0.5f) * height, transform.position.z + position.z);
		}
	}

	/// <summary>
	/// Keeps the last trigger, which names the state that the animation goes to.
	/// </summary>
	public class Animator : Behaviour {
		public string trigger { get; private set; }

		public void SetTrigger(string name) {
			trigger = name;
		}
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public class Material {
		public Color color = Color.white;
	}

	public class Renderer : Component {
		public Material material = new Material();

		internal override Component Clone(GameObject owner) {
			var c = (Renderer)base.Clone(owner);
			c.material = new Material { color = material.color };
			return c;
		}
	}

	public class SpriteRenderer : Renderer {
	}

	public class MeshRenderer : Renderer {
	}

	public class LineRenderer : Renderer {
		Vector3[] m_positions = new Vector3[2];

		public void SetPosition(int index, Vector3 position) {
			m_positions[index] = position;
		}

		internal override Component Clone(GameObject owner) {
			var c = (LineRenderer)base.Clone(owner);
			c.m_positions = (Vector3[])m_positions.Clone();
			return c;
		}
	}

	/// <summary>
	/// After Play it is stopped once its duration has passed.
	/// </summary>
	public class ParticleSystem : Component {
		public float duration = 1f;
		public Color startColor = Color.white;
		float m_stopTime;

		public bool isStopped => Time.time >= m_stopTime;

		public void Play() {
			m_stopTime = Time.time + duration;
		}
	}

	public class Collider : Component {
	}

	public class SphereCollider : Collider {
		public float radius = 0.5f;
	}

	public class Collision {
	}

	public class AudioClip : Object {
		public AudioClip(string name) {
			this.name = name;
		}
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
			Debug.Log("sound: " + clip?.name + (loop ? " (loop)" : ""));
		}

		public void PlayOneShot(AudioClip clip) {
			Debug.Log("sound: " + clip?.name);
		}

		public void Stop() {
			isPlaying = false;
		}
	}

	public enum TextureFormat {
		RGB24 = 3
	}

	public class Texture2D : Object {
		readonly int m_width, m_height;
		readonly byte[] m_pixels;

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) {
			m_width = width;
			m_height = height;
			m_pixels = new byte[width * height * 3];
		}

		/// <summary>
		/// There is no renderer, so the screen read is blank (black).
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY) {
			Array.Clear(m_pixels);
		}

		/// <summary>
		/// With no GPU to upload to, the pixels are already where EncodeToPNG reads them.
		/// </summary>
		public void Apply() {
		}

		public byte[] EncodeToPNG() {
			var png = new MemoryStream();
			new ImageWriter().WritePng(m_pixels, m_width, m_height, ColorComponents.RedGreenBlue, png);
			return png.ToArray();
		}
	}
}
