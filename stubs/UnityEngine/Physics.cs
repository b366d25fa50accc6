// Stand-in of the Unity engine (UnityEngine): camera, picking and a plain physics.
// No physics engine: a body that is not kinematic and uses gravity falls (9.81 m/s2) until its bottom
// reaches y = 0, the table top, where it rests and sleeps. If it was given a force, a torque or an
// angular velocity since it last rested, it comes to rest on a random one of the 24 right-angle
// orientations; else it keeps its rotation, squared to the nearest one. A body that comes to rest
// overlapping a resting body is moved sideways, on the table, just out of its box. On landing it is sent
// OnCollisionEnter with the object tagged Table. Raycasts hit the nearest object that has a Collider,
// taken as the axis-aligned box of its position and scale.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Impulse }

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64
	}

	public class Collider : Component { }

	public class Collision
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Vector3 relativeVelocity;
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public class Rigidbody : Component
	{
		bool _kinematic;
		public bool useGravity = true;
		public RigidbodyConstraints constraints;
		internal bool sleeping, tumbled;
		internal float fallSpeed;
		Vector3 _angular;
		public bool isKinematic { get => _kinematic; set { if (_kinematic && !value) sleeping = false; _kinematic = value; } }
		public Vector3 angularVelocity { get => _angular; set { _angular = value; Push(); } }
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) => Push();
		public void AddForce(float x, float y, float z) => Push();
		public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) => Push();
		public void WakeUp() => sleeping = false;
		public bool IsSleeping() => sleeping;
		void Push() { if (!_kinematic) { tumbled = true; sleeping = false; } }
	}

	public static class Physics
	{
		static List<Quaternion> orientations;
		static List<Quaternion> Orientations => orientations ??= Enumerable.Range(0, 64)
			.Select(i => Quaternion.Euler(i % 4 * 90, i / 4 % 4 * 90, i / 16 * 90))
			.Aggregate(new List<Quaternion>(), (l, q) => { if (!l.Any(o => Math.Abs(Quaternion.Dot(o, q)) > 0.999f)) l.Add(q); return l; });

		internal static void Step(float dt)
		{
			foreach (Rigidbody body in Engine.Components<Rigidbody>())
			{
				if (body.isKinematic || !body.useGravity) continue;
				Transform t = body.transform;
				float half = Math.Abs(t.localScale.y) / 2;
				if (t.position.y - half > 1e-4f)
				{
					body.sleeping = false;
					body.fallSpeed += 9.81f * dt;
					Vector3 p = t.position;
					p.y = Math.Max(half, p.y - body.fallSpeed * dt);
					t.position = p;
				}
				if (t.position.y - half <= 1e-4f && !body.sleeping) Land(body, half);
			}
		}

		static void Land(Rigidbody body, float half)
		{
			Transform t = body.transform;
			float impact = body.fallSpeed;
			Vector3 p = t.position;
			p.y = half;
			t.position = p;
			t.rotation = body.tumbled ? Orientations[Random.Range(0, Orientations.Count)]
				: Orientations.OrderByDescending(o => Math.Abs(Quaternion.Dot(o, t.rotation))).First();
			body.fallSpeed = 0; body.tumbled = false; body.sleeping = true;
			// No contact between bodies: one that comes to rest in a resting body's box is moved sideways, just out of it.
			for (int i = 0; i < 10; i++)
			{
				Transform other = Engine.Components<Rigidbody>().FirstOrDefault(o => o != body && o.sleeping && !o.isKinematic && Depth(Gap(t, o.transform)) > 1e-5f)?.transform;
				if (other == null) break;
				Vector3 gap = Gap(t, other), d = t.position - other.position;
				if (gap.x < gap.z) p.x += d.x < 0 ? -gap.x : gap.x;
				else p.z += d.z < 0 ? -gap.z : gap.z;
				t.position = p;
			}
			GameObject table = GameObject.FindGameObjectWithTag("Table");
			if (table != null)
				Engine.SendMessage(body.gameObject, "OnCollisionEnter", new Collision { gameObject = table, relativeVelocity = new Vector3(0, impact, 0) });
		}

		static Vector3 Abs(Vector3 v) => new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z));

		// How far two boxes reach into each other along each axis; they overlap by the least of the three.
		static Vector3 Gap(Transform a, Transform b) => (Abs(a.localScale) + Abs(b.localScale)) / 2 - Abs(a.position - b.position);
		static float Depth(Vector3 gap) => Math.Min(gap.x, Math.Min(gap.y, gap.z));

		static float Axis(Vector3 v, int a) => a == 0 ? v.x : a == 1 ? v.y : v.z;

		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = default;
			float best = maxDistance;
			foreach (Collider c in Engine.Components<Collider>())
			{
				Vector3 p = c.transform.position, s = c.transform.localScale;
				float near = 0, far = best;
				bool miss = false;
				for (int a = 0; a < 3 && !miss; a++)
				{
					float o = Axis(ray.origin, a), d = Axis(ray.direction, a);
					float lo = Axis(p, a) - Math.Abs(Axis(s, a)) / 2, hi = lo + Math.Abs(Axis(s, a));
					if (Math.Abs(d) < 1e-9f) { miss = o < lo || o > hi; continue; }
					float t1 = (lo - o) / d, t2 = (hi - o) / d;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
					miss = near > far;
				}
				if (miss || near >= best) continue;
				best = near;
				hit = new RaycastHit { transform = c.transform };
			}
			return hit.transform != null;
		}
	}

	// Perspective, 60 degree vertical field of view.
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
		float TanHalf => (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
		float Aspect => (float)Screen.width / Screen.height;

		// Screen points have their origin bottom left.
		public Ray ScreenPointToRay(Vector3 p)
		{
			float x = (2 * p.x / Screen.width - 1) * TanHalf * Aspect, y = (2 * p.y / Screen.height - 1) * TanHalf;
			return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1));
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			if (l.z <= 1e-6f) return new Vector3(-1, -1, l.z);
			return new Vector3((l.x / (l.z * TanHalf * Aspect) + 1) / 2 * Screen.width, (l.y / (l.z * TanHalf) + 1) / 2 * Screen.height, l.z);
		}
	}
}
