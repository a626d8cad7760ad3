// Stand-in for Unity's built-in components and assets: plain state, with physics as state and
// queries only (no simulation).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture
	{
		/// <summary>
		/// Width and height are ignored, and SetPixels and Apply do nothing, unlike Unity, where
		/// the texture has that size and keeps its pixels.
		/// </summary>
		public Texture2D(int width, int height) { }

		public void SetPixels(Color[] colors) { }
		public void Apply() { }
	}

	public class Sprite : Object { }

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
		public string sortingLayerName = "Default";

		internal override Component Copy()
		{
			Renderer copy = (Renderer)base.Copy();
			copy.material = new Material { color = material.color };
			return copy;
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Camera : Behaviour
	{
		/// <summary>The first enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get { return Host.Live().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;

		public void Play() { isPlaying = true; }
	}

	/// <summary>Remembers the parameters and triggers it was given.</summary>
	public class Animator : Behaviour
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();

		public void SetTrigger(string name) { parameters[name] = true; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public void SetFloat(string name, float value) { parameters[name] = value; }

		internal override Component Copy()
		{
			Animator copy = (Animator)base.Copy();
			copy.parameters = new Dictionary<string, object>();
			return copy;
		}
	}

	public class AudioClip : Object
	{
		public float length { get; set; } = 1f;
	}

	/// <summary>Plays in the host's unscaled time: isPlaying holds until the clip's length has passed or Stop.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake = true;
		bool playing;
		float startedAt;

		public void Play() { playing = true; startedAt = Host.realTime; }
		public void Stop() { playing = false; }
		public bool isPlaying { get { return playing && clip != null && (loop || Host.realTime - startedAt < clip.length); } }
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
		public Color color = Color.white;

		/// <summary>The element's screen rect: position times the screen size, plus pixelInset.</summary>
		public Rect screenRect
		{
			get { return new Rect(transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height); }
		}

		public bool HitTest(Vector3 screenPosition) { return enabled && gameObject.activeInHierarchy && screenRect.Contains(screenPosition); }
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
		public Vector2 pixelOffset;
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;
		public bool fixedAngle = true;

		/// <summary>One physics step's worth (0.02 s, mass 1) goes into the velocity.</summary>
		public void AddForce(Vector2 force) { velocity += force * 0.02f; }
		public void AddTorque(float torque) { angularVelocity += torque * 0.02f; }
	}

	/// <summary>An axis-aligned box of the given size around its transform, for the queries.</summary>
	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 size = Vector2.one;

		internal bool Contains(Vector2 p)
		{
			Vector2 c = transform.position;
			return Math.Abs(p.x - c.x) <= size.x / 2 && Math.Abs(p.y - c.y) <= size.y / 2;
		}

		/// <summary>Slab test of the segment a-b against the box.</summary>
		internal bool Crosses(Vector2 a, Vector2 b)
		{
			Vector2 c = transform.position;
			float t0 = 0f, t1 = 1f;
			float[] from = { a.x, a.y }, dir = { b.x - a.x, b.y - a.y }, lo = { c.x - size.x / 2, c.y - size.y / 2 }, hi = { c.x + size.x / 2, c.y + size.y / 2 };
			for (int i = 0; i < 2; i++)
			{
				if (dir[i] == 0f)
				{
					if (from[i] < lo[i] || from[i] > hi[i]) return false;
					continue;
				}
				float ta = (lo[i] - from[i]) / dir[i], tb = (hi[i] - from[i]) / dir[i];
				t0 = Math.Max(t0, Math.Min(ta, tb));
				t1 = Math.Min(t1, Math.Max(ta, tb));
			}
			return t0 <= t1;
		}
	}

	public class Collision2D
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
	}

	public static class Physics2D
	{
		static IEnumerable<Collider2D> Colliders(int layerMask)
		{
			return Host.objects.Where(g => (layerMask & (1 << g.layer)) != 0 && g.activeInHierarchy).SelectMany(g => g.GetComponents<Collider2D>()).Where(c => c.enabled);
		}

		/// <summary>
		/// Gives only whether any enabled collider on the mask is crossed, triggers included,
		/// unlike Unity, whose Linecast returns a RaycastHit2D that also carries the hit.
		/// </summary>
		public static bool Linecast(Vector2 start, Vector2 end, int layerMask) { return Colliders(layerMask).Any(c => c.Crosses(start, end)); }
		public static Collider2D[] OverlapPointAll(Vector2 point, int layerMask) { return Colliders(layerMask).Where(c => c.Contains(point)).ToArray(); }
	}

	public static class LayerMask
	{
		internal static readonly Dictionary<string, int> layers = new Dictionary<string, int>();

		/// <summary>
		/// Unlike Unity, which knows all its built-in layer names, this stub resolves only
		/// "Default" and registered names; any other name gives -1.
		/// </summary>
		public static int NameToLayer(string layerName) { int v; return layerName == "Default" ? 0 : layers.TryGetValue(layerName, out v) ? v : -1; }
	}
}
