// Stand-in for the engine's built-in components: renderers and sprites, 2D colliders and bodies,
// Animator and AudioSource (state only), Camera (orthographic view), and the Physics2D queries.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture2D : Object
	{
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object
	{
		internal Vector2 size;
		/// <summary>A sprite of the rectangle's size at 100 pixels a unit.</summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			// Pixels per unit are fixed at 100 and the pivot is ignored, so bounds stay centred on
			// the transform; Unity offsets them by the pivot.
			if (texture == null || rect.width > texture.width || rect.height > texture.height)
				throw new ArgumentException("Could not create sprite: rect outside the texture");
			return new Sprite { size = new Vector2(rect.width / 100f, rect.height / 100f) };
		}
	}

	public class AudioClip : Object { }

	public class Renderer : Component
	{
		public bool enabled = true;
		internal virtual Vector2 size { get { return Vector2.zero; } }
		/// <summary>World box from position, scale and the sprite's size.</summary>
		public Bounds bounds
		{
			get
			{
				var s = transform.lossyScale;
				return new Bounds(transform.position, new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), 0));
			}
		}
		/// <summary>Enabled, active, and its bounds overlap the main camera's view.</summary>
		public bool isVisible
		{
			get
			{
				// Unity gives true when any camera, the scene view included, rendered the object;
				// here only overlap with the main camera's view counts.
				var cam = Camera.main;
				if (!enabled || !gameObject.activeInHierarchy || cam == null) return false;
				Bounds b = bounds; Vector3 lo = cam.ViewportToWorldPoint(new Vector3(0, 0, 0)), hi = cam.ViewportToWorldPoint(new Vector3(1, 1, 0));
				return b.max.x >= lo.x && b.min.x <= hi.x && b.max.y >= lo.y && b.min.y <= hi.y;
			}
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		internal override Vector2 size { get { return sprite == null ? Vector2.zero : sprite.size; } }
	}

	/// <summary>
	/// Stores bools only: no clips play and no animation events fire, and unlike Unity it keeps any
	/// parameter name, defined or not.
	/// </summary>
	public class Animator : Behaviour
	{
		public float speed = 1;
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out var v) && v; }
	}

	public class AudioSource : Behaviour
	{
		public bool playOnAwake = true;
		public AudioClip clip;
		bool playing;
		/// <summary>How many one-shot sounds were started.</summary>
		public int oneShots;
		/// <summary>
		/// Stays true until Pause or deactivation; Unity's isPlaying turns false by itself when a
		/// non-looping clip ends.
		/// </summary>
		public bool isPlaying { get { return playing; } }
		public void Play() { playing = true; }
		public void Pause() { playing = false; }
		public void PlayOneShot(AudioClip clip, float volumeScale) { oneShots++; }
		internal void Activated(bool active) { playing = active && (playing || playOnAwake); }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		/// <summary>The active, enabled camera tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				foreach (var go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					var cam = go.GetComponent<Camera>();
					if (cam != null && cam.enabled) return cam;
				}
				return null;
			}
		}

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			var p = transform.position;
			// Always orthographic and blind to the camera's rotation, whereas a new Unity camera
			// is perspective.
			return new Vector3(p.x + (v.x - 0.5f) * 2 * orthographicSize * aspect, p.y + (v.y - 0.5f) * 2 * orthographicSize, p.z + v.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 v)
		{
			return ViewportToWorldPoint(new Vector3(v.x / Screen.width, v.y / Screen.height, v.z));
		}
	}

	public class Collision2D
	{
		public Collider2D collider { get; private set; }
		internal Collision2D(Collider2D other) { collider = other; }
	}

	public abstract class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;
		internal Vector2 center { get { return transform.position + Vector3.Scale(offset, transform.lossyScale); } }
		internal abstract Vector2 half { get; }
		internal bool Overlaps(Collider2D o)
		{
			if (this is CircleCollider2D a && o is CircleCollider2D b)
			{
				float r = a.worldRadius + b.worldRadius, dx = a.center.x - b.center.x, dy = a.center.y - b.center.y;
				return dx * dx + dy * dy <= r * r;
			}
			if (this is CircleCollider2D c) return o.BoxCircle(c);
			if (o is CircleCollider2D d) return BoxCircle(d);
			// Boxes stay axis-aligned here, while Unity's box colliders turn with their object's
			// rotation.
			return Math.Abs(center.x - o.center.x) <= half.x + o.half.x && Math.Abs(center.y - o.center.y) <= half.y + o.half.y;
		}
		bool BoxCircle(CircleCollider2D c)
		{
			float px = Mathf.Clamp(c.center.x, center.x - half.x, center.x + half.x), py = Mathf.Clamp(c.center.y, center.y - half.y, center.y + half.y);
			float dx = c.center.x - px, dy = c.center.y - py;
			return dx * dx + dy * dy <= c.worldRadius * c.worldRadius;
		}
		/// <summary>Where along the segment (0..1) it first meets this collider, or -1.</summary>
		internal float Hit(Vector2 from, Vector2 to)
		{
			Vector2 d = to - from;
			if (this is CircleCollider2D c)
			{
				Vector2 f = from - center;
				float a = d.x * d.x + d.y * d.y, b = 2 * (f.x * d.x + f.y * d.y), k = f.x * f.x + f.y * f.y - c.worldRadius * c.worldRadius;
				if (k <= 0) return 0;
				float disc = b * b - 4 * a * k;
				if (a == 0 || disc < 0) return -1;
				float t = (-b - (float)Math.Sqrt(disc)) / (2 * a);
				return t >= 0 && t <= 1 ? t : -1;
			}
			float tMin = 0, tMax = 1;
			float[] o = { from.x, from.y }, dir = { d.x, d.y }, lo = { center.x - half.x, center.y - half.y }, hi = { center.x + half.x, center.y + half.y };
			for (int i = 0; i < 2; i++)
			{
				if (Math.Abs(dir[i]) < 1e-7f) { if (o[i] < lo[i] || o[i] > hi[i]) return -1; continue; }
				float t1 = (lo[i] - o[i]) / dir[i], t2 = (hi[i] - o[i]) / dir[i];
				if (t1 > t2) { var s = t1; t1 = t2; t2 = s; }
				tMin = Math.Max(tMin, t1); tMax = Math.Min(tMax, t2);
				if (tMin > tMax) return -1;
			}
			return tMin;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		internal override Vector2 half { get { var s = transform.lossyScale; return new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2); } }
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal float worldRadius { get { var s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); } }
		internal override Vector2 half { get { return new Vector2(worldRadius, worldRadius); } }
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1, mass = 1;
		Vector2 force;
		public void AddForce(Vector2 force) { this.force = this.force + force; }
		internal void Step(float dt)
		{
			// No collision response or drag: bodies pass through colliders, unlike Unity.
			velocity = velocity + (force / mass + new Vector2(0, -9.81f * gravityScale)) * dt;
			force = Vector2.zero;
			transform.position = transform.position + (Vector3)(velocity * dt);
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider { get; internal set; }
		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public static class LayerMask
	{
		static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };
		/// <summary>Built-in layers keep their numbers; any other name gets the next free user layer (8 on).</summary>
		public static int NameToLayer(string layerName)
		{
			// Unity returns -1 for a layer name not defined in its settings; this stub registers
			// the name as a new layer.
			int i = names.IndexOf(layerName);
			if (i >= 0 && layerName != "") return i;
			names.Add(layerName);
			return names.Count - 1;
		}
	}

	public static class Physics2D
	{
		/// <summary>The first collider on the segment from start to end, in the layers of the mask.</summary>
		public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
		{
			Collider2D best = null; float bestT = 2;
			foreach (var go in World.objects.ToArray())
			{
				if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
				foreach (var c in go.components)
					if (c is Collider2D col && col.enabled && !col.destroyed)
					{
						float t = col.Hit(start, end);
						if (t >= 0 && t < bestT) { bestT = t; best = col; }
					}
			}
			return new RaycastHit2D { collider = best };
		}
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
		{
			direction.Normalize();
			return Linecast(origin, origin + direction * distance, ~(1 << 2));
		}
	}
}
