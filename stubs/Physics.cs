// Stand-in for Unity's physics: bodies that move by their velocity, sphere and circle colliders that
// touch, report and push apart, and a raycast against the spheres. No world gravity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

interface IBody {
	Vector3 Velocity { get; set; }
}

public enum RigidbodyConstraints { FreezeRotation = 1 }

public class Rigidbody : Component, IBody {
	public Vector3 velocity;
	public RigidbodyConstraints constraints;
	/// <summary>
	/// Stored but never read by Step; in Unity a body with it set falls under world gravity.
	/// </summary>
	public bool useGravity = true;
	Vector3 IBody.Velocity { get => velocity; set => velocity = value; }

	//--Mass 1: a force adds force * deltaTime to the velocity
	public void AddForce (Vector3 force) => velocity += force * Time.deltaTime;
	public void AddRelativeForce (Vector3 force) => AddForce(transform.rotation * force);
}

public class Rigidbody2D : Component, IBody {
	public Vector2 velocity;
	/// <summary>
	/// Never applied by Step, which only moves positions; Unity turns a 2D body by its angular
	/// velocity.
	/// </summary>
	public float angularVelocity;
	Vector3 IBody.Velocity { get => velocity; set => velocity = value; }

	public void AddRelativeForce (Vector2 relativeForce) => velocity = (Vector3)velocity + transform.rotation * relativeForce * Time.deltaTime;
}

public class Collider : Component {
	public bool enabled = true;
	public float radius = 0.5f;
}

public class Collider2D : Component {
	public bool enabled = true;
	public float radius = 0.5f;
}

public class Collision {
	public GameObject gameObject;
}

public class Collision2D {
	public GameObject gameObject;
}

public struct RaycastHit {
	public float distance;
}

public static class Physics {
	static HashSet<(Component, Component)> touching = new();

	public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity) {
		hitInfo = new RaycastHit { distance = maxDistance };
		var hit = false;
		foreach (var c in Engine.objects.SelectMany(o => o.components).OfType<Collider>().Where(c => c.enabled)) {
			var centre = c.transform.position - origin;
			float along = Vector3.Dot(centre, direction.normalized), square = Vector3.Dot(centre, centre), rr = c.radius * c.radius;
			float off = square - along * along;
			if (square <= rr || off > rr) continue;
			float distance = along - MathF.Sqrt(rr - off);
			if (distance >= 0 && distance <= hitInfo.distance) {
				hitInfo.distance = distance;
				hit = true;
			}
		}
		return hit;
	}

	static IBody BodyOf (Transform t) => t == null ? null : t.GetComponent<IBody>() ?? BodyOf(t.parent);

	//--One fixed step: bodies move, then each touching pair is pushed apart and told
	internal static void Step () {
		foreach (var b in Engine.objects.SelectMany(o => o.components).OfType<IBody>())
			((Component)b).transform.position += b.Velocity * Time.deltaTime;
		var shapes = new List<(Component c, float r, bool flat, IBody body)>();
		foreach (var c in Engine.objects.SelectMany(o => o.components)) {
			if (c is Collider s && s.enabled) shapes.Add((c, s.radius, false, BodyOf(c.transform)));
			if (c is Collider2D d && d.enabled) shapes.Add((c, d.radius, true, BodyOf(c.transform)));
		}
		var now = new HashSet<(Component, Component)>();
		for (int i = 0; i < shapes.Count; i++) for (int j = i + 1; j < shapes.Count; j++) {
			var (a, b) = (shapes[i], shapes[j]);
			if (a.flat != b.flat || a.body == b.body) continue;
			var line = b.c.transform.position - a.c.transform.position;
			if (a.flat) line.z = 0;
			float distance = line.magnitude, gap = a.r + b.r - distance;
			if (gap < -1e-3f) continue;
			now.Add((a.c, b.c));
			if (distance > 0) {
				var n = line * (1 / distance);
				float share = a.body != null && b.body != null ? 0.5f : 1;
				Part(a.body, -n, Math.Max(gap, 0) * share);
				Part(b.body, n, Math.Max(gap, 0) * share);
			}
			var message = (touching.Contains((a.c, b.c)) ? "OnCollisionStay" : "OnCollisionEnter") + (a.flat ? "2D" : "");
			Engine.Send(a.c.gameObject, message, a.flat ? new Collision2D { gameObject = b.c.gameObject } : new Collision { gameObject = b.c.gameObject });
			Engine.Send(b.c.gameObject, message, a.flat ? new Collision2D { gameObject = a.c.gameObject } : new Collision { gameObject = a.c.gameObject });
		}
		// No OnCollisionExit is sent when a pair stops touching, unlike Unity, which sends one.
		touching = now;
	}

	//--Moves a body away along the line and takes its velocity toward the other
	static void Part (IBody body, Vector3 away, float by) {
		if (body == null) return;
		((Component)body).transform.position += away * by;
		body.Velocity -= away * Math.Min(0, Vector3.Dot(body.Velocity, away));
	}
}

}
