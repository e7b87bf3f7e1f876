// Stand-in for the Unity 4 engine's components: physics (Rigidbody, BoxCollider, Physics), Camera, GUITexture, GUIText, TextMesh, Renderer, audio and Animator.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum RigidbodyInterpolation { None, Interpolate, Extrapolate }

	public enum CollisionDetectionMode { Discrete, Continuous, ContinuousDynamic }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f;
		public RigidbodyInterpolation interpolation;
		public CollisionDetectionMode collisionDetectionMode;

		/// <summary>
		/// Adds force / mass to velocity at once on each call, like ForceMode.Impulse, whereas
		/// Unity's default ForceMode.Force scales the change by the physics time step.
		/// </summary>
		public void AddForce(Vector3 force) { velocity = velocity + force * (1f / mass); }

		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }

		/// <summary>
		/// Empty in this stub, so no body is pushed; Unity applies the explosion force to the
		/// rigidbody.
		/// </summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier) { }
	}

	public class Collider : Component
	{
	}

	// An axis-aligned box in world space that moves with its object and its parents.
	public class BoxCollider : Collider
	{
		public Vector3 center;
		/// <summary>
		/// Unlike in Unity, size is not multiplied by the transform's scale.
		/// </summary>
		public Vector3 size = Vector3.one;
		public bool isTrigger;

		internal Vector3 Center { get { return transform.position + center; } }

		internal bool Overlaps(BoxCollider o)
		{
			Vector3 d = Center - o.Center;
			return Math.Abs(d.x) < (size.x + o.size.x) / 2 && Math.Abs(d.y) < (size.y + o.size.y) / 2 && Math.Abs(d.z) < (size.z + o.size.z) / 2;
		}

		internal bool Contains(float x, float y)
		{
			Vector3 c = Center;
			return Math.Abs(x - c.x) <= size.x / 2 && Math.Abs(y - c.y) <= size.y / 2;
		}
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;

		internal Collision(GameObject other, Vector3 point)
		{
			gameObject = other;
			contacts = new[] { new ContactPoint { point = point } };
		}
	}

	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		internal static BoxCollider[] Boxes()
		{
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<BoxCollider>()).ToArray();
		}

		// Rigidbodies move by their velocity; boxes that begin to overlap get OnTriggerEnter or OnCollisionEnter.
		internal static void Step()
		{
			// Unlike Unity, this stub applies no gravity and no collision response: bodies keep
			// their velocity and overlapping boxes pass through each other.
			foreach (Rigidbody body in Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody>()).ToArray())
				body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
			BoxCollider[] boxes = Boxes();
			Engine.Untouch(new HashSet<BoxCollider>(boxes));
			for (int i = 0; i < boxes.Length; i++)
				for (int j = i + 1; j < boxes.Length; j++)
					if (On(boxes[i]) && On(boxes[j])) Engine.Touch(boxes[i], boxes[j], boxes[i].Overlaps(boxes[j]));
		}

		static bool On(BoxCollider b) { return !b.destroyed && b.gameObject.activeInHierarchy; }

		// The ray goes along +z from a point of the x-y plane: the nearest box under it is hit.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			BoxCollider hit = Boxes().Where(b => b.Contains(ray.origin.x, ray.origin.y)).OrderBy(b => b.Center.z - b.size.z / 2).FirstOrDefault();
			hitInfo = new RaycastHit { collider = hit };
			return hit != null;
		}
	}

	// An orthographic view: PixelsPerUnit screen pixels to a world unit, centred on the camera.
	public class Camera : Behaviour
	{
		public const float PixelsPerUnit = 100f;
		public float fieldOfView = 60f;

		public static Camera main
		{
			get { return Engine.objects.Where(g => g.activeInHierarchy && g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 p = transform.position;
			return new Ray { origin = new Vector3(p.x + (position.x - Screen.width / 2f) / PixelsPerUnit, p.y + (position.y - Screen.height / 2f) / PixelsPerUnit, p.z) };
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = transform.position;
			return new Vector3(Screen.width / 2f + (position.x - p.x) * PixelsPerUnit, Screen.height / 2f + (position.y - p.y) * PixelsPerUnit, position.z - p.z);
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		public Texture2D(string name) { this.name = name; }
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Texture texture;

		// transform.position in viewport units and localScale times the screen, centred there, plus pixelInset.
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			Vector3 s = transform.localScale;
			float w = s.x * Screen.width, h = s.y * Screen.height;
			return new Rect(p.x * Screen.width - w / 2 + pixelInset.x, p.y * Screen.height - h / 2 + pixelInset.y, w + pixelInset.width, h + pixelInset.height);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
	}

	public class TextMesh : Component
	{
	}

	public class Material
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class AudioClip : Object
	{
	}

	// Keeps its state and plays nothing.
	public class AudioSource : Behaviour
	{
		public bool playOnAwake, loop;
		public AudioClip clip;
		public float panLevel, volume = 1f;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// isPlaying stays true until Stop, whereas in Unity it turns false when a non-looping clip
		/// ends.
		/// </summary>
		public void Play() { isPlaying = true; }

		public void Stop() { isPlaying = false; }

		public void PlayOneShot(AudioClip clip, float volumeScale) { }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
	}

	// Keeps its state and plays no animation.
	public class Animator : Behaviour
	{
		public float speed = 1f;
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) { bools[name] = value; }

		public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
	}
}
