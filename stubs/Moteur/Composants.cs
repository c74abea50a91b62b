// Stand-in for Unity's built-in components (Camera, renderers, colliders, Rigidbody, Animation, audio, GUIText/GUITexture,
// particles), its assets (Texture, Texture2D, MovieTexture, Material, Shader, Mesh, Font, TextAsset, AudioClip) and Physics.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		internal const float champVertical = 60f;
		public DepthTextureMode depthTextureMode { get; set; }

		/// The first enabled camera tagged MainCamera among active objects.
		public static Camera main =>
			Hote.objets.Where(g => !g.detruit && g.tag == "MainCamera" && g.activeInHierarchy)
				.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
		public static Camera mainCamera => main;

		// One fixed perspective projection: the camera at its transform, looking along its forward, vertical fov 60.
		static float TanDemi => (float)Math.Tan(champVertical * 0.5f * Mathf.Deg2Rad);
		static float Aspect => Screen.height > 0 ? (float)Screen.width / Screen.height : 16f / 9f;

		public Ray ScreenPointToRay(Vector3 position)
		{
			float x = (2f * position.x / Screen.width - 1f) * TanDemi * Aspect;
			float y = (2f * position.y / Screen.height - 1f) * TanDemi;
			return new Ray(transform.position, Quaternion.Mul(transform.rotation, new Vector3(x, y, 1f)));
		}
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 l = Quaternion.Mul(Quaternion.Inverse(transform.rotation), position - transform.position);
			if (Math.Abs(l.z) < 1e-6f) l.z = 1e-6f;
			return new Vector3((l.x / (l.z * TanDemi * Aspect) + 1f) * 0.5f * Screen.width,
				(l.y / (l.z * TanDemi) + 1f) * 0.5f * Screen.height, l.z);
		}
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		internal Material partage;
		[NonSerialized] bool instancie;
		/// Like Unity: the first read gives this renderer its own copy of the shared material.
		public Material material
		{
			get
			{
				if (!instancie) { partage = partage != null ? new Material(partage) : new Material("Default-Diffuse"); instancie = true; }
				return partage;
			}
			set { partage = value; instancie = true; }
		}
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer
	{
		internal Mesh maillage = new Mesh();
		public Mesh sharedMesh => maillage;
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		public Rigidbody attachedRigidbody
		{
			get { for (Transform t = transform; t != null; t = t.parent) { var r = t.go.GetComponent<Rigidbody>(); if (r != null) return r; } return null; }
		}
		/// Distance along the ray to this collider, or -1.
		internal virtual float Intersection(Ray r) => -1f;
	}
	public class SphereCollider : Collider
	{
		public float radius { get; set; } = 0.5f;
		public Vector3 center { get; set; }
		internal override float Intersection(Ray r)
		{
			Vector3 s = transform.lossyScale;
			float rayon = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
			Vector3 oc = r.origin - transform.TransformPoint(center);
			float b = Vector3.Dot(oc, r.direction), c = oc.SqrMag() - rayon * rayon, d = b * b - c;
			if (d < 0f) return -1f;
			float q = (float)Math.Sqrt(d), t = -b - q;
			if (t < 0f) t = -b + q;
			// An origin inside the sphere gives distance 0, a hit, whereas Unity's Physics.Raycast
			// does not detect a collider that the ray starts inside.
			return t < 0f ? -1f : (c < 0f ? 0f : t);
		}
	}
	public class BoxCollider : Collider
	{
		public Vector3 size { get; set; } = Vector3.one;
		public Vector3 center { get; set; }
		internal override float Intersection(Ray r)
		{
			// Slab test in the box's local space.
			Vector3 o = transform.InverseTransformPoint(r.origin), p = transform.InverseTransformPoint(r.origin + r.direction), d = p - o;
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			float[] oo = { o.x, o.y, o.z }, dd = { d.x, d.y, d.z }, cc = { center.x, center.y, center.z }, ss = { size.x, size.y, size.z };
			for (int i = 0; i < 3; i++)
			{
				float lo = cc[i] - ss[i] * 0.5f, hi = cc[i] + ss[i] * 0.5f;
				if (Math.Abs(dd[i]) < 1e-8f) { if (oo[i] < lo || oo[i] > hi) return -1f; continue; }
				float t1 = (lo - oo[i]) / dd[i], t2 = (hi - oo[i]) / dd[i];
				tmin = Math.Max(tmin, Math.Min(t1, t2));
				tmax = Math.Min(tmax, Math.Max(t1, t2));
			}
			if (tmax < Math.Max(tmin, 0f)) return -1f;
			// As with the sphere, an origin inside the box is a hit at 0 here, while Unity skips
			// such a collider.
			return Math.Max(tmin, 0f); // local t is world distance: d maps one world unit along the ray
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public bool useGravity { get; set; } = true;
	}

	public static class Physics
	{
		public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);
		const int IgnoreRaycast = 1 << 2;

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray, out hitInfo, Mathf.Infinity, ~IgnoreRaycast);
		/// The nearest enabled collider of an active object whose layer is in the mask.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float meilleure = float.PositiveInfinity;
			foreach (GameObject g in Hote.objets)
			{
				if (g.detruit || !g.activeInHierarchy || (layerMask & (1 << g.layer)) == 0) continue;
				foreach (Collider c in g.composants.OfType<Collider>())
				{
					if (!c.enabled || c.detruit) continue;
					float t = c.Intersection(ray);
					if (t >= 0f && t <= distance && t < meilleure)
					{
						meilleure = t;
						hitInfo = new RaycastHit { c = c, p = ray.GetPoint(t), dist = t };
					}
				}
			}
			return hitInfo.c != null;
		}
	}

	// ----- animation -----
	public class TrackedReference
	{
		public static implicit operator bool(TrackedReference exists) => !ReferenceEquals(exists, null);
	}
	public class AnimationState : TrackedReference
	{
		internal AnimationClip clip;
		public float speed { get; set; } = 1f;
		internal bool joue;
	}
	public class AnimationClip : Object
	{
		internal float length = 1f;
		internal AnimationClip() { }
	}

	public class Animation : Behaviour
	{
		/// The clips the host gives this object (placeholders named like the animations the scripts play).
		internal List<AnimationClip> clips = new List<AnimationClip>();
		[NonSerialized] Dictionary<string, AnimationState> etats;
		[NonSerialized] internal List<string> fileAttente = new List<string>();

		internal void AjouterClip(string nom, float longueur) => clips.Add(new AnimationClip { nom = nom, length = longueur });
		Dictionary<string, AnimationState> Etats
		{
			get
			{
				if (etats == null) etats = new Dictionary<string, AnimationState>();
				foreach (AnimationClip c in clips) if (!etats.ContainsKey(c.nom)) etats[c.nom] = new AnimationState { clip = c };
				return etats;
			}
		}
		public AnimationState this[string name] => Etats.TryGetValue(name, out AnimationState e) ? e : null;
		public AnimationClip GetClip(string name) => this[name]?.clip;
		public bool Play(string animation)
		{
			AnimationState e = this[animation];
			if (e == null)
			{
				Debug.LogWarning($"The animation state {animation} could not be played because it couldn't be found!");
				return false;
			}
			Stop();
			e.joue = true;
			return true;
		}
		public AnimationState PlayQueued(string animation)
		{
			AnimationState e = this[animation];
			if (e != null) fileAttente.Add(animation);
			return e;
		}
		public void Stop()
		{
			foreach (AnimationState e in Etats.Values) e.joue = false;
			fileAttente.Clear();
		}
	}

	// ----- audio -----
	public class AudioClip : Object
	{
		public float length { get; internal set; } = 1f;
		internal AudioClip() { }
	}
	public class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
	}
	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public float volume { get; set; } = 1f;
		[NonSerialized] double debut = -1;
		public bool isPlaying => debut >= 0 && clip != null && (loop || Time.reel - debut < clip.length);
		public void Play() => debut = Time.reel;
		public void Stop() => debut = -1;
		/// <summary>
		/// Empty here: Unity plays the clip once, scaled by volumeScale, while in this stub nothing
		/// plays.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
	}

	// ----- legacy GUI components and particles -----
	public class GUIText : Behaviour
	{
		public string text { get; set; } = "";
		public Font font { get; set; } = new Font { nom = "Arial" };
	}
	public class GUITexture : Behaviour
	{
	}
	public class ParticleEmitter : Component
	{
		public Vector3 localVelocity { get; set; }
		public Vector3 rndVelocity { get; set; }
		public Vector3 worldVelocity { get; set; }
		public float angularVelocity { get; set; }
		public float rndAngularVelocity { get; set; }
		public float minSize { get; set; } = 0.1f;
		public float maxSize { get; set; } = 0.1f;
	}
	public class ParticleSystem : Component
	{
		internal bool joue;
		/// <summary>
		/// Only sets a flag; no particles are emitted, unlike Unity.
		/// </summary>
		public void Play() => joue = true;
	}

	// ----- assets (blank placeholders: no art exists) -----
	public class Font : Object { internal Font() { } }
	public class Mesh : Object
	{
		internal Mesh() { }
		public Bounds bounds { get; set; } = new Bounds(Vector3.zero, Vector3.one);
	}
	public class Shader : Object
	{
		internal Shader() { }
		/// <summary>
		/// Always true here, whereas Unity reports whether the shader runs on the current graphics
		/// hardware.
		/// </summary>
		public bool isSupported => true;
		/// <summary>
		/// Any name gives a new shader named like it, whereas Unity returns null for a shader it
		/// cannot find.
		/// </summary>
		internal static Shader Find(string name) => new Shader { nom = name };
	}
	public class Material : Object
	{
		public Color color { get; set; } = Color.white;
		public Shader shader { get; set; } = Shader.Find("Diffuse");
		public Texture mainTexture { get; set; }
		internal Vector2 decalage, echelle = new Vector2(1f, 1f);
		internal Material(string contents) { nom = contents; }
		internal Material(Material source)
		{
			nom = source.nom;
			color = source.color; shader = source.shader; mainTexture = source.mainTexture;
			decalage = source.decalage; echelle = source.echelle;
		}
		internal Material() : this("") { }
		/// <summary>
		/// The property name is ignored: one offset and one scale serve every texture property,
		/// whereas Unity keeps them per named property.
		/// </summary>
		public void SetTextureOffset(string propertyName, Vector2 offset) => decalage = offset;
		public void SetTextureScale(string propertyName, Vector2 scale) => echelle = scale;
	}
	public class Texture : Object
	{
		internal int l = 64, h = 64;
		internal Texture() { }
		public virtual int width => l;
		public virtual int height => h;
	}
	public class Texture2D : Texture
	{
		internal Color[] pixels;
		internal Texture2D() { }
		public Texture2D(int width, int height) { l = width; h = height; pixels = new Color[width * height]; }
		public void SetPixels(Color[] colors)
		{
			if (colors.Length != l * h) throw new ArgumentException("Array size must be at least width*height");
			pixels = (Color[])colors.Clone();
		}
		/// <summary>
		/// Empty here: Unity uploads the changed pixels to the graphics card, while this stub has
		/// no graphics card to upload to.
		/// </summary>
		public void Apply() { }
	}
	public class MovieTexture : Texture
	{
		internal float duree = 1f;
		internal MovieTexture() { }
		[NonSerialized] double debut = -1;
		public bool isPlaying => debut >= 0 && Time.reel - debut < duree;
		public void Play() => debut = Time.reel;
	}
	public class TextAsset : Object
	{
		internal string contenu = "";
		internal TextAsset() { }
		public string text => contenu;
	}
}
