// Stand-in for Unity's Vector2, Vector3, Quaternion and Color: only what the game's scripts call,
// with Unity's conventions (left-handed, y up, Euler angles in degrees applied z, then x, then y).
// System.Numerics does the arithmetic.
using System;
using Num = System.Numerics;

namespace UnityEngine {

public struct Vector2 {
	public float x, y;
	public Vector2 (float x, float y) { this.x = x; this.y = y; }

	public static Vector2 up => new(0, 1);
	public static Vector2 zero => new(0, 0);
	public static float Distance (Vector2 a, Vector2 b) => ((Vector3)a - b).magnitude;

	public static Vector2 operator * (Vector2 a, float d) => new(a.x * d, a.y * d);
	public static Vector2 operator - (Vector2 a) => new(-a.x, -a.y);
	public static implicit operator Vector3 (Vector2 v) => new(v.x, v.y, 0);
	public static implicit operator Vector2 (Vector3 v) => new(v.x, v.y);
}

public struct Vector3 {
	public float x, y, z;
	public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	internal Vector3 (Num.Vector3 v) : this(v.X, v.Y, v.Z) { }
	internal Num.Vector3 num => new(x, y, z);

	public static Vector3 up => new(0, 1, 0);
	public static Vector3 forward => new(0, 0, 1);
	public static Vector3 left => new(-1, 0, 0);
	public static Vector3 right => new(1, 0, 0);
	public float magnitude => num.Length();
	public Vector3 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : new Vector3();
	public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;
	public static float Dot (Vector3 a, Vector3 b) => Num.Vector3.Dot(a.num, b.num);
	public static Vector3 Lerp (Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);

	public static Vector3 operator + (Vector3 a, Vector3 b) => new(a.num + b.num);
	public static Vector3 operator - (Vector3 a, Vector3 b) => new(a.num - b.num);
	public static Vector3 operator - (Vector3 a) => new(-a.num);
	public static Vector3 operator * (Vector3 a, float d) => new(a.num * d);
}

public struct Quaternion {
	public float x, y, z, w;
	internal Quaternion (Num.Quaternion q) { x = q.X; y = q.Y; z = q.Z; w = q.W; }
	internal Num.Quaternion num => new(x, y, z, w);

	public static Quaternion identity => new(Num.Quaternion.Identity);
	public static Quaternion operator * (Quaternion a, Quaternion b) => new(a.num * b.num);
	public static Vector3 operator * (Quaternion q, Vector3 v) => new(Num.Vector3.Transform(v.num, q.num));
	internal static Quaternion Inverse (Quaternion q) => new(Num.Quaternion.Inverse(q.num));

	static Quaternion Axis (Vector3 axis, float degrees) => new(Num.Quaternion.CreateFromAxisAngle(axis.num, degrees * MathF.PI / 180));
	internal static Quaternion Euler (Vector3 e) => Axis(Vector3.up, e.y) * Axis(Vector3.right, e.x) * Axis(Vector3.forward, e.z);

	//--The angles Euler turns back into, each in [0, 360); pitch clamps at 90
	internal Vector3 eulerAngles {
		get {
			float pitch = MathF.Asin(Math.Clamp(-2 * (y * z - w * x), -1, 1));
			float yaw = MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
			float roll = MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
			return new Vector3(Degrees(pitch), Degrees(yaw), Degrees(roll));
		}
	}

	static float Degrees (float radians) => (radians * 180 / MathF.PI % 360 + 360) % 360;

	public static Quaternion LookRotation (Vector3 forward) => LookRotation(forward, Vector3.up);
	public static Quaternion LookRotation (Vector3 forward, Vector3 upwards) {
		var z = forward.normalized.num;
		var x = Num.Vector3.Normalize(Num.Vector3.Cross(upwards.num, z));
		if (z == Num.Vector3.Zero) return identity;
		if (float.IsNaN(x.X)) return FromToRotation(Vector3.forward, forward);
		var y = Num.Vector3.Cross(z, x);
		return new(Num.Quaternion.CreateFromRotationMatrix(new Num.Matrix4x4(x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1)));
	}

	public static Quaternion FromToRotation (Vector3 fromDirection, Vector3 toDirection) {
		var a = fromDirection.normalized.num;
		var b = toDirection.normalized.num;
		if (a == Num.Vector3.Zero || b == Num.Vector3.Zero) return identity;
		var c = Num.Vector3.Cross(a, b);
		return new(Num.Quaternion.Normalize(new Num.Quaternion(c, 1 + Num.Vector3.Dot(a, b))));
	}

	public static Quaternion Slerp (Quaternion a, Quaternion b, float t) => new(Num.Quaternion.Slerp(a.num, b.num, Math.Clamp(t, 0, 1)));
}

//--Only the alpha is kept: it is all that the scripts change and the host shows
public struct Color {
	public float a;
	/// <summary>
	/// Only a is stored; Unity's Color keeps r, g and b as well, which this stub drops.
	/// </summary>
	public Color (float r, float g, float b, float a) => this.a = a;
}

}
