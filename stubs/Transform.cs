// Stand-in for Unity's Transform: a parent/child hierarchy with local position, rotation and scale,
// and only the members the game's scripts call.
using System.Collections.Generic;
using Num = System.Numerics;

namespace UnityEngine {

public class Transform : Component {
	public Vector3 localPosition;
	public Quaternion localRotation = Quaternion.identity;
	public Vector3 localScale = new(1, 1, 1);
	internal readonly List<Transform> children = new();
	Transform up_;

	Num.Matrix4x4 World => Num.Matrix4x4.CreateScale(localScale.num) * Num.Matrix4x4.CreateFromQuaternion(localRotation.num)
		* Num.Matrix4x4.CreateTranslation(localPosition.num) * (parent?.World ?? Num.Matrix4x4.Identity);

	//--Setting the parent keeps the world pose
	public Transform parent {
		get => up_;
		set {
			var p = position;
			var r = rotation;
			up_?.children.Remove(this);
			up_ = value;
			value?.children.Add(this);
			// Only position and rotation are kept here; localScale stays as it was, whereas Unity
			// adjusts it to keep the world scale.
			position = p;
			rotation = r;
		}
	}

	public Vector3 position {
		get => new(World.Translation);
		set {
			Num.Matrix4x4.Invert(parent?.World ?? Num.Matrix4x4.Identity, out var inverse);
			localPosition = new(Num.Vector3.Transform(value.num, inverse));
		}
	}

	public Quaternion rotation {
		get => parent == null ? localRotation : parent.rotation * localRotation;
		set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
	}

	public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
	public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
	public Vector3 up { get => rotation * Vector3.up; set => rotation = Quaternion.FromToRotation(Vector3.up, value); }

	public void Rotate (Vector3 eulerAngles) => localRotation = localRotation * Quaternion.Euler(eulerAngles);
	public void Rotate (float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle));
	public Vector3 TransformDirection (Vector3 direction) => rotation * direction;
	public Vector3 TransformPoint (float x, float y, float z) => new(Num.Vector3.Transform(new Num.Vector3(x, y, z), World));

	public Transform Find (string name) {
		var t = this;
		foreach (var part in name.Split('/')) t = t?.children.Find(c => c.gameObject.name == part);
		return t;
	}
}

}
