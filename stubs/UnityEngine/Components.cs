// Stand-in for Unity's built-in components (UnityEngine): colliders and physics queries, Rigidbody,
// Animator, audio, renderers, camera. They keep their fields; nothing is simulated or drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		internal bool enabledValue = true;
		public bool enabled { get { return enabledValue; } set { enabledValue = value; } }
		public bool isTrigger;
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
		/// <summary>The radius of a sphere around the centre that holds the collider.</summary>
		internal virtual float Extent { get { return 0.5f; } }
		internal Vector3 Center { get { return transform.position; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		internal override float Extent { get { return Vector3.Scale(size, transform.lossyScale).magnitude / 2; } }
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal override float Extent { get { return radius; } }
	}

	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f, height = 2f;
		internal override float Extent { get { return Math.Max(radius, height / 2); } }
	}

	public class WheelCollider : Collider { }

	public class Collision
	{
		public Collider collider;
		public Collision(Collider collider) { this.collider = collider; }
		/// <summary>As in Unity, the object of the collider's rigidbody when it has one.</summary>
		public GameObject gameObject { get { return rigidbody != null ? rigidbody.gameObject : collider.gameObject; } }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask m) { return m.value; }
		public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
	}

	/// <summary>Queries over the enabled colliders of active objects, each taken as a sphere.</summary>
	public static class Physics
	{
		public const int DefaultRaycastLayers = -5;
		static IEnumerable<Collider> Colliders(int layerMask)
		{
			return EngineHost.Objects().Where(g => g.activeInHierarchy && (layerMask & 1 << g.layer) != 0)
				.SelectMany(g => g.GetComponents<Collider>()).Where(c => c.enabled);
		}
		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = DefaultRaycastLayers)
		{
			return Colliders(layerMask).Where(c => Vector3.Distance(c.Center, position) <= radius + c.Extent).ToArray();
		}
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			return Raycast(ray.origin, ray.direction, out hit, maxDistance, layerMask);
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			hit = new RaycastHit { distance = Mathf.Infinity };
			direction = direction.normalized;
			foreach (Collider c in Colliders(layerMask))
			{
				Vector3 to = c.Center - origin;
				float along = Vector3.Dot(to, direction);
				float miss = (to - direction * along).sqrMagnitude, r = c.Extent;
				if (miss > r * r) continue;
				// An origin inside the sphere gives a hit at distance zero here, while Unity's
				// raycast does not detect a collider that the ray starts inside.
				float d = Math.Max(0, along - (float)Math.Sqrt(r * r - miss));
				if (along + r < 0 || d > maxDistance || d >= hit.distance) continue;
				hit = new RaycastHit { collider = c, distance = d, point = origin + direction * d, normal = (origin + direction * d - c.Center).normalized };
			}
			return hit.collider != null;
		}
	}

	public enum ForceMode { Impulse }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f, drag;
		public bool isKinematic, useGravity = true;
		public void AddExplosionForce(float force, Vector3 position, float radius, float upwards)
		{
			// The push is added at once as an impulse, while Unity's AddExplosionForce defaults to
			// ForceMode.Force.
			Vector3 away = transform.position - position;
			if (away.magnitude <= radius)
				AddForce((away.normalized + Vector3.up * upwards / Math.Max(radius, 1f)) * force * (1 - away.magnitude / radius), ForceMode.Impulse);
		}
		public void AddForce(Vector3 force, ForceMode mode) { velocity += force / mass; }
	}

	public class CharacterJoint : Component
	{
	}

	public struct AnimatorStateInfo
	{
		public float normalizedTime;
	}

	/// <summary>Keeps its parameters; the current state's normalizedTime grows by a second a unit.</summary>
	public class Animator : Behaviour
	{
		internal readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		float stateStart;
		public float speed = 1f;
		public bool applyRootMotion;
		/// <summary>
		/// Gives string.GetHashCode, so the ids differ from those Unity's StringToHash returns.
		/// </summary>
		public static int StringToHash(string name) { return name.GetHashCode(); }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && (bool)v; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public float GetFloat(string name) { object v; return parameters.TryGetValue(name, out v) ? (float)v : 0f; }
		/// <summary>
		/// The trigger stays true until set again, while Unity clears a trigger once a transition
		/// uses it.
		/// </summary>
		public void SetTrigger(string name) { parameters[name] = true; stateStart = Time.time; }
		public void ForceStateNormalizedTime(float t) { stateStart = Time.time - t; }
		/// <summary>
		/// The layer argument is ignored, and normalizedTime counts seconds times speed, not loops
		/// of the state's clip as in Unity.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo { normalizedTime = (Time.time - stateStart) * speed }; }
	}

	public class Animation : Behaviour
	{
		public bool Play() { return true; }
	}

	public class AudioClip : Object { }

	/// <summary>Plays until stopped; a clip that is not looped still counts as playing.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		/// <summary>
		/// Does nothing and leaves isPlaying unchanged, while Unity plays the clip.
		/// </summary>
		public void PlayOneShot(AudioClip c) { }
		public void PlayOneShot(AudioClip c, float volumeScale) { }
		public void Stop() { isPlaying = false; }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Vector2 mainTextureScale = new Vector2(1, 1);
	}

	public class Sprite : Object { }

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		readonly Vector3[] points = new Vector3[2];
		public void SetPosition(int index, Vector3 position) { points[index] = position; }
	}

	public class ParticleSystem : Component { }

	public class Light : Behaviour
	{
		public Color color = Color.white;
	}

	public class Camera : Behaviour
	{
		/// <summary>The first enabled camera tagged MainCamera on an active object.</summary>
		public static Camera main
		{
			get { return FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera") && c.enabled); }
		}
		public Ray ViewportPointToRay(Vector3 p)
		{
			// Spans a fixed angle on a square view, where Unity uses the camera's field of view
			// and aspect.
			return new Ray(transform.position, transform.rotation * new Vector3(p.x - 0.5f, p.y - 0.5f, 1f));
		}
		public Ray ScreenPointToRay(Vector3 p)
		{
			return ViewportPointToRay(new Vector3(p.x / Screen.width, p.y / Screen.height, 0));
		}
	}
}

namespace UnityEngine.Playables
{
	public class PlayableDirector : Behaviour
	{
		public void Pause() { }
	}
}
