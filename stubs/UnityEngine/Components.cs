// Stand-in for the Unity engine (not the engine itself): sound, camera, animation, sprites, physics and navigation.
using System;

namespace UnityEngine
{
	public class AudioClip : Object { }
	public class Sprite : Object { }
	public class Texture2D : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool playOnAwake = true, loop;
		public float volume = 1;
		public bool isPlaying { get; private set; }

		void OnEnable() { if (playOnAwake && clip != null) Play(); }
		public void Play() { isPlaying = true; Console.WriteLine("[sound] " + clip.name); }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip oneShot) { Console.WriteLine("[sound] " + oneShot.name); }
	}

	// One screen pixel maps to one world unit: a plain stand-in for the renderer.
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	}

	public class Animator : Behaviour
	{
		public string state;
		/// <summary>
		/// This only records the state name, whereas Unity's Animator starts playing that state's
		/// animation.
		/// </summary>
		public void Play(string stateName) { state = stateName; }
	}

	public class SpriteRenderer : Behaviour { public Sprite sprite; }
	public class Rigidbody : Component { }

	public class Collider : Behaviour { internal virtual float Radius { get { return 0; } } }
	public class SphereCollider : Collider { public float radius = 0.5f; internal override float Radius { get { return radius; } } }
	public class CapsuleCollider : Collider { public float radius = 0.5f; internal override float Radius { get { return radius; } } }

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}

	public static class Physics
	{
		// Each collider is tested as a sphere of its radius around its position.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			foreach (GameObject go in Engine.objects)
				if (go.activeInHierarchy && (layerMask & (1 << go.layer)) != 0)
					foreach (Component c in go.components)
					{
						if (!(c is Collider col) || !col.enabled) continue;
						Vector3 toCentre = go.transform.position - ray.origin;
						float along = Vector3.Dot(toCentre, ray.direction);
						float miss = Vector3.Dot(toCentre, toCentre) - along * along, r2 = col.Radius * col.Radius;
						if (miss > r2) continue;
						// A ray that starts inside a sphere hits its far side here. Unity's
						// Physics.Raycast does not report a collider the ray starts inside.
						float inside = (float)Math.Sqrt(r2 - miss), d = along - inside < 0 ? along + inside : along - inside;
						if (d < 0 || d > maxDistance || d >= hitInfo.distance) continue;
						hitInfo = new RaycastHit { collider = col, point = ray.origin + ray.direction * d, distance = d };
					}
			return hitInfo.collider != null;
		}
	}
}

namespace UnityEngine.AI
{
	// Moves straight toward its destination at speed, in scaled time, and lands exactly on it.
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f, baseOffset;
		Vector3 destination;
		bool hasPath, stopped;

		public bool SetDestination(Vector3 target) { destination = target; hasPath = true; return true; }
		public void Stop() { stopped = true; }
		public void Resume() { stopped = false; }

		void Update()
		{
			if (hasPath && !stopped)
				transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
		}
	}
}
