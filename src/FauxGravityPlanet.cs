using UnityEngine;

public class FauxGravityPlanet : MonoBehaviour {
	
	/// <summary>
	/// Negative, so the pull along the outward direction points to the centre.
	/// </summary>
	public float GRAVITY = -10;

	/// <summary>
	/// Slerp with 50*deltaTime reaches 1 at 50 fps or lower, snapping the body upright.
	/// </summary>
	public void Attract(Transform body){
		
		//--Gets direction between player and planet
		Vector3 gravityUp = (body.position - transform.position).normalized;
		//--Gets up direction
		Vector3 localUp = body.up;
		
		//--Adds force
		body.rigidbody.AddForce(gravityUp * GRAVITY);
		
		//--Gets rotation towards centre
		Quaternion targetRotation = Quaternion.FromToRotation(body.up, gravityUp) * body.rotation;
		
		//--Slerp to rotation towards 
		body.rotation = Quaternion.Slerp(body.rotation, targetRotation, 50 * Time.deltaTime);
		
	}
	
	
}
